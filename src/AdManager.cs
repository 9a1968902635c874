/*
 * Pays coins for watching a Unity Ads rewarded video. OnShowPopupAds or OnShowPopupAds1 store the
 * reward from ScoreManager in tiencong and, on Android, open AdsPopup. OnShowAd then closes the
 * popup and runs ShowAd, and AdCallbackhandler later credits tiencong if the video finished.
 * Because tiencong is shared between these steps, a popup method has to run before the callback
 * reads it. On other platforms no video plays: OnShowPopupAds credits a reduced amount at once,
 * and OnShowPopupAds1 only shows a message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    [SerializeField] private GameObject btQua = null;
    public Text lbThongBaoNhanTien;
    public GameObject PopupNhanTien;
    public Text lbThongBao;
    public GameObject AdsPopup;

    [SerializeField] private ThoiGianHienHopQua m_ThoiGianQua = null;
    [SerializeField] private GameManager m_GameManager = null;

    int tiencong;
    [SerializeField]
    private string gameID = "YOUR_ANDROID_GAME_ID";
    
    /// <summary>
    /// Initializes the ad SDK in Awake with an ID chosen by platform, so the SDK is set up early in
    /// the object's life.
    /// </summary>
    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            gameID = "YOUR_ANDROID_GAME_ID";
        }
        else
        {
            gameID = "YOUR_IOS_GAME_ID";
        }
        Advertisement.Initialize (gameID);
    }

    /// <summary>
    /// Returns true only when the video has started; the reward is decided later in
    /// AdCallbackhandler. When no video is ready it returns false and, on Android, shows a no-video
    /// message instead.
    /// </summary>
    public bool ShowAd()
    {
        string zone = "rewardedVideoZone";
       
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;  
        if(Advertisement.IsReady(zone))
        {
             Advertisement.Show(zone, options);
            return true;
        }
        else{
            if (Application.platform == RuntimePlatform.Android)
            {
                lbThongBaoNhanTien.text = "Không có video để hiển thị\nVui lòng kiểm tra kết nối mạng và thử lại ";
                PopupNhanTien.SetActive(true);
            }

            return false;
        }
         
    }

    void AdCallbackhandler(ShowResult result)
    {
        // All of this handler's work, including hiding AdsPopup, runs only on Android; on other
        // platforms the result is ignored.
        if (Application.platform == RuntimePlatform.Android)
        {
            AdsPopup.SetActive(false);
        switch(result)
        {
            case ShowResult.Finished:
                // Credits the amount stored by the last popup method, then posts UPDATE_SCORE so
                // that listeners refresh.
                ScoreManager.Instance.UpdateScore(tiencong);
                EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this);
                lbThongBaoNhanTien.text = "Bạn được nhận " + tiencong + "K";
                PopupNhanTien.SetActive(true);
                Debug.Log("Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
        // Restarts the timer for every result, not only for a finished video.
        TimeManager.Instance.BatDauDemGioLai();
        }
        
    }

    /// <summary>
    /// Pauses the game by setting timeScale to 0 while an ad shows. The one-frame yield gives
    /// isShowing time to turn true; the loop then waits until the ad ends and restores the saved
    /// scale.
    /// </summary>
    IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }

    public void OnShowPopupAds()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            tiencong = ScoreManager.Instance.GetTienCong();
            lbThongBao.text = "Bạn có muốn nhận thêm tiền.\nMỗi ngày đăng nhập bạn sẽ được tặng 500K \nHoặc xem 1 đoạn video ngắn để nhận thêm " + tiencong + "K";
            AdsPopup.SetActive(true);
        }else{
            tiencong = ScoreManager.Instance.GetTienCong();
            // The non-Android reward is 30% of the amount, truncated and capped at 5000. For
            // example, 20000 gives 6000, which is capped to 5000, and 10000 gives 3000.
            tiencong = (int)(tiencong * 0.3f);
            if (tiencong > 5000)
            {
                tiencong = 5000;
            }
            ScoreManager.Instance.UpdateScore(tiencong);
		    EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this);
            lbThongBaoNhanTien.text = "Bạn được tặng " + tiencong + "K";
            PopupNhanTien.SetActive(true);
            TimeManager.Instance.BatDauDemGioLai();
        }

    }

    /// <summary>
    /// Variant for a player who cannot cover a bet; on platforms other than Android it only shows a
    /// message and grants nothing.
    /// </summary>
    public void OnShowPopupAds1()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
           tiencong = ScoreManager.Instance.GetTienCong();
           lbThongBao.text = "Bạn không đủ tiền cược.\nMỗi ngày đăng nhập bạn sẽ được tặng 500K \nHoặc xem 1 đoạn video ngắn để nhận " + tiencong + "K"; 
           AdsPopup.SetActive(true);
        
        }
        else{
            lbThongBaoNhanTien.text = "Bạn không đủ tiền cược.";
            PopupNhanTien.SetActive(true);
        }
         
    }

    public void OnShowAd()
    {
        // Hides the offer popup before ShowAd; if no video is ready, the popup stays closed.
        AdsPopup.SetActive(false);
        ShowAd();
    }

    
}
