/*
 * Logs the player in to PlayFab with a custom ID taken from the device, grants a score bonus once
 * per calendar day, and makes sure the account has a display name before the pending scene opens.
 * One instance survives scene loads and is reached through Instance. LogIn records which scene to
 * open afterwards, and both the login callback and a successful rename load it; an empty name
 * means stay put. MainUI reads the DaDangNhap and DaDoiTen flags to choose between opening the
 * leaderboard, asking for a name, or logging in again.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayFabAuthManager : MonoBehaviour
{
    public static string PlayFabId = string.Empty;

    public delegate void PlayFabReturnPlayerCheckCompleteHandler(LinkTypes linkType);
    public static event PlayFabReturnPlayerCheckCompleteHandler OnReturnPlayerCheckComplete;

    public delegate void PlatFormCheckCompleteHandler(LinkTypes linkType);
    public static event PlatFormCheckCompleteHandler OnPlatFormCheckComplete;

    public delegate void PlayFabAuthenticationCompleteHandler(LinkTypes linkType, LoginResult result);
    public static event PlayFabAuthenticationCompleteHandler OnPlayFabAuthComplete;

    public delegate void PlayFabAuthenticationErrorHandler(LinkTypes linkType, PlayFabError error);
    public static event PlayFabAuthenticationErrorHandler OnPlayFabAuthError;

    private static LinkTypes _linkType = LinkTypes.None;

    public static UserAccountInfo AccountInfo;
    private static bool _isRegistered;

    public WebRequestType PlayFabRequestType = WebRequestType.HttpWebRequest;
    public bool TestMode = true;
    public bool ShowDebug = true;
    public enum LinkTypes
    {
        PlayFab
        , Facebook
        , Google
        , Steam
        , Kongregate
        , Custom
        , Ios
        , Android
        , None = -1
    }

    public static PlayFabAuthManager Instance { get; private set; }
    public Text lbLogin;

    public GameObject PopupDangNhap;
    public GameObject BtThuLai;
    public GameObject BtHuy;
    public GameObject PopupTangQua;
    public Button BtHuyDoiTen;

    public GameObject PopupDoiTen;
    public Button BtDoiTen;
    public Text lbTextDoiTen;
    public InputField txtTen;


    /// <summary>
    /// PlayerPrefs key holding the server time of the last login that earned the daily bonus.
    /// </summary>
    private string KeyLastLogin = "LastLogin";

    [HideInInspector]
    public bool DaDangNhap;
    [HideInInspector]
    public bool DaDoiTen;

    /// <summary>
    /// Scene to load once login and naming are done; an empty string means none.
    /// </summary>
    private string sceneAfterLogin;

    public GameObject loadingObj;
    private string TitleId;



    private void Awake()
    {
        // The first instance persists across scenes; any later copy is destroyed at once, so its
        // Start never begins a second login.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            if (Application.platform == RuntimePlatform.Android)
            {
                TitleId = "YOUR_ANDROID_TITLE_ID";
            }
            else
            {
                TitleId = "YOUR_TITLE_ID";
            }


            // Set before any request, so every call goes to the title chosen for this platform.
            PlayFabSettings.TitleId = TitleId;
        }
        else
        {
            DestroyImmediate(gameObject);
        }

    }

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 100;
        // Logs in at startup with no scene to load afterwards.
        if (!DaDangNhap)
        {
            LogIn(string.Empty);
        }       
    }

    public void LogIn(string s)
    {
        sceneAfterLogin = s;
        PopupDangNhap.SetActive(true);
        PopupDoiTen.SetActive(false);
        BtHuy.SetActive(false);
        BtThuLai.SetActive(false);
        DaDangNhap = false;
        lbLogin.text = string.Empty;
        loadingObj.SetActive(true);    
        // A fixed ID is used in the macOS editor; elsewhere the device identifier becomes the
        // custom ID, and CreateAccount makes the first login on a device create its account.
        var deviceID = "000011";
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            deviceID = SystemInfo.deviceUniqueIdentifier;
        }
         // Asks for account info in the login response; the success handler reads LastLogin and
         // DisplayName from it.
         GetPlayerCombinedInfoRequestParams loadPlayerInfo = new GetPlayerCombinedInfoRequestParams { GetUserAccountInfo = true };
       LoginWithCustomIDRequest loginWithDeviceRequest = new LoginWithCustomIDRequest
        {
            TitleId = TitleId,
            CreateAccount = true,
            InfoRequestParameters = loadPlayerInfo,
            CustomId = deviceID

        };
        PlayFabClientAPI.LoginWithCustomID(loginWithDeviceRequest, result =>
        {
            PlayFabId = result.PlayFabId;
            PopupDangNhap.SetActive(false);
            DaDangNhap = true;

            // The server's last-login time, compared by calendar day with the time stored in
            // PlayerPrefs.
            DateTime dt = result.InfoResultPayload.AccountInfo.TitleInfo.LastLogin.Value;
            // nhan qua

            if (PlayerPrefs.HasKey(KeyLastLogin))
            {
                DateTime lastlogin = DateTime.Parse(PlayerPrefs.GetString(KeyLastLogin));
                // The bonus is per calendar day, not per 24 hours: a later login the same day gets
                // nothing, while one just after midnight gets 500. The stored time only advances
                // when the bonus is granted.
                if (lastlogin.Day != dt.Day || lastlogin.Month != dt.Month || lastlogin.Year != dt.Year)
                {
                    PopupTangQua.SetActive(true);
                    ScoreManager.Instance.UpdateScore(500);
                    PlayerPrefs.SetString(KeyLastLogin, dt.ToString());
                }
                else
                {
                    Debug.Log("skdfslkf");
                    PopupTangQua.SetActive(false);
                }

            }
            else
            {
                // With no stored time, this is the first login on this device, and it always earns
                // the bonus.
                Debug.Log("skdfslkf");
                PopupTangQua.SetActive(true);      
                ScoreManager.Instance.UpdateScore(500);
                PlayerPrefs.SetString(KeyLastLogin, dt.ToString());
            }



            // A new account, or one without a display name, must pick a name first; the pending
            // scene is then loaded by the rename handler instead of here.
            if (result.NewlyCreated)
            {
                HienBangDoiTen();
            }
            else
            {
                string name = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
                if (name == string.Empty || name == null)
                {
                    HienBangDoiTen();
                }
                else
                {
                    DaDoiTen = true;
                    MainUI.Instance.HienThongBaoChiaSeFb();
                    if (sceneAfterLogin != string.Empty)
                    {
                        SceneManager.LoadScene(sceneAfterLogin);
                    }
                }

            }
        }, error =>
        {
            // On failure the loading indicator is hidden and the retry and cancel buttons appear.
            DaDangNhap = false;
            loadingObj.SetActive(false);
            lbLogin.text = "Không thể đăng nhập\nđăng nhập để tham gia xếp hạng cùng người chơi khác";
            BtHuy.SetActive(true);
            BtThuLai.SetActive(true);
        },null);
    }

    public void OnChangeName()
    {
        // Sends the typed text as the display name. On failure, the buttons DoiTen disabled are
        // enabled again and the cancel button is shown, so the player can leave the popup.
        PlayFabClientAPI.UpdateUserTitleDisplayName(
          new UpdateUserTitleDisplayNameRequest
          {
              DisplayName = txtTen.text
          },
          result =>
          {
              DaDoiTen = true;
              PopupDoiTen.SetActive(false);
              if (sceneAfterLogin != string.Empty)
              {
                  SceneManager.LoadScene(sceneAfterLogin);
              }
          },
          error=>
          {
              BtDoiTen.interactable = true;
              BtHuyDoiTen.interactable = true;
              PopupDoiTen.SetActive(true);
              DaDoiTen = false;
              BtHuyDoiTen.gameObject.SetActive(true);
              lbTextDoiTen.text = "Xảy ra lỗi (trùng tên người chơi hoặc vui lòng kiểm tra kết nối mạng)";
          }, 
          null);

    }

    private static string _CustomGuid = string.Empty;

    /// <summary>
    /// Opens the rename popup with its cancel button hidden, so the first prompt can't be
    /// dismissed; cancel appears only after a failed rename.
    /// </summary>
    public void HienBangDoiTen ()
    {
        PopupDangNhap.SetActive(false);
        BtDoiTen.interactable = true;
        DaDoiTen = false;
        PopupDoiTen.SetActive(true);
        BtHuyDoiTen.gameObject.SetActive(false);
    }

    public void HuyDangNhap()
    {
        // Cancelling login goes on to the main-menu share popup without logging in.
        PopupDangNhap.SetActive(false);
        MainUI.Instance.HienThongBaoChiaSeFb();
    }

    public void ThuDangNhapLai ()
    {
        // Retries with the same pending scene as the failed attempt.
        LogIn(sceneAfterLogin);
    }
    public void DoiTen()
    {
     
        // Blank or whitespace-only names are rejected locally. Otherwise both buttons stay
        // disabled until the request returns, which blocks a second submit.
        if (txtTen.text.Trim() != string.Empty)
        {
            BtDoiTen.interactable = false;
            BtHuyDoiTen.interactable = false;
            OnChangeName();
        }
        else
        {
            lbTextDoiTen.text = "Tên người chơi không hợp lệ";
        }
    }

    public void HuyDoiTen ()
    {
        PopupDoiTen.SetActive(false);
        MainUI.Instance.HienThongBaoChiaSeFb();
    }
}
