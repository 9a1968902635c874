/*
 * Drives the main menu: starting a game, reaching the leaderboard through the login and naming
 * steps of PlayFabAuthManager, the share and reward popups, and the store rating link.
 * PlayFabAuthManager calls the share popup after login or cancel through Instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class MainUI : MonoBehaviour
{
    private static MainUI instance = null;
    public static MainUI Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }

    /// <summary>
    /// _dahien is reset each time this menu loads, so the share popup can show once per visit; only
    /// the first MainUI becomes Instance.
    /// </summary>
    private void Awake()
    {
        _dahien = false;
        if (instance == null)
        {
            instance = this;
        }
    }


    int x;
    public PopUpScritps popupFb;
    bool _dahien;

    public GameObject TenNguoiChoi;

    // Use this for initialization
    void Start()
    {
        x++;
        AdmobManager.Instance.ShowAds();
    }

    public void OnPlayGame()
    {
        SceneManager.LoadScene("play");
        SoundScripts.Instance.PlayClick();
    }

    /// <summary>
    /// The leaderboard opens only for a logged-in player who has a name. A missing name opens the
    /// rename popup, and a player not logged in starts a login that opens the leaderboard on
    /// success.
    /// </summary>
    public void OnOpenBxh()
    {
        if (PlayFabAuthManager.Instance.DaDangNhap)
        {
            if (PlayFabAuthManager.Instance.DaDoiTen)
            {
                SceneManager.LoadScene("bxh");
                SoundScripts.Instance.PlayClick();
            }
            else
            {
                PlayFabAuthManager.Instance.HienBangDoiTen();
            }
        }
        else
        {
            PlayFabAuthManager.Instance.LogIn("bxh");
        }
    }

    public void LuuTenNguoiChoi()
    {

    }

    /// <summary>
    /// The popup appears once per visit, but a fresh interstitial is requested on every call.
    /// </summary>
    public void HienThongBaoChiaSeFb ()
    {
        if (!_dahien)
        {
            _dahien = true;
            popupFb.SetText("Chia sẻ facebook để nhận 500K");
            popupFb.gameObject.SetActive(true);
        }
        AdmobManager.Instance.RequestInterstitial();
    }

    /// <summary>
    /// Shows the reward popup and hands it an amount of 500.
    /// </summary>
    public void HienThongBaoCongTienFb ()
    {
        popupFb.SetText("Bạn được nhận 500K");
        popupFb.SetTien(500);
        popupFb.gameObject.SetActive(true);
    }

    public void OnRateGame ()
    {
        // Opens the Android store page on Android and the iOS store page on every other platform.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=com.dorriren.baucua");
        }
        else
        {
            Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_ID");
        }
    }
}
