/*
 * A rating popup that starts hidden. Rating hides it, stores DaDanhGia as 1 in PlayerPrefs and
 * opens the store page for the current platform.
 */
using UnityEngine;

public class PopupRateGame : MonoBehaviour
{

    public PopupRateGame()
    {

    }

    private void Awake()
    {
        gameObject.SetActive(false);
    }

    public void OnRate()
    {
        gameObject.SetActive(false);
        PlayerPrefs.SetInt("DaDanhGia", 1);
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=com.example.game");
        }
        else
        {
            Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID");
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        SoundScripts.Instance.PlayClick();
    }

}
