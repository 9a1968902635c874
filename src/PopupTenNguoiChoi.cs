/*
 * Prompts for a player name until one is saved: at start the popup hides if the "Ten" key already
 * exists in PlayerPrefs, and LuuTen saves the typed text and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupTenNguoiChoi : MonoBehaviour {

    public InputField txtTen;

    private string keyTenNGuoiChoi = "Ten";
    private void Start()
    {
        if (PlayerPrefs.HasKey(keyTenNGuoiChoi))
        {
            gameObject.SetActive(false);
            string s = PlayerPrefs.GetString(keyTenNGuoiChoi);
            Debug.Log(s);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void LuuTen ()
    {
        gameObject.SetActive(false);
        // An empty entry is saved too, and it still stops the prompt on later starts, since only
        // the key's presence is checked.
        PlayerPrefs.SetString(keyTenNGuoiChoi, txtTen.text);
    }
}
