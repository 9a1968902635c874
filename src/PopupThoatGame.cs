/*
 * Exit-confirmation popup: hidden in Awake, opened by the home button, closed by Huy and toggled
 * by Escape; Thoat quits the application.
 */
using UnityEngine;

public class PopupThoatGame : MonoBehaviour {

    public GameObject popup;
	void Awake () {
        popup.SetActive(false);
	}
	
	void Start () {
		
	}

    public void OnHomButton ()
    {
        SoundScripts.Instance.PlayClick();
        popup.SetActive(true);
    }

    public void Huy ()
    {
        SoundScripts.Instance.PlayClick();
        popup.SetActive(false);
    }

    public void Thoat ()
    {
        // Application.Quit is ignored when running in the Unity editor.
        Application.Quit();
    }
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (popup.activeSelf)
            {
                SoundScripts.Instance.PlayClick();
                popup.SetActive(false);
            }
            else
            {
                SoundScripts.Instance.PlayClick();
                popup.SetActive(true);
            }
        }
    }
  
}
