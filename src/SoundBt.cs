/*
 * Shows an on or off icon that matches the shared sound setting, and flips that setting when
 * clicked.
 */
using UnityEngine;

public class SoundBt : MonoBehaviour
{
    public GameObject OnSound;
    public GameObject OffSound;

    private void Start()
    {
        if(SoundScripts.Instance.m_OnSound == true)
        {
            OnSound.SetActive(true);
            OffSound.SetActive(false);
        }
        else
        {
            OnSound.SetActive(false);
            OffSound.SetActive(true);
        }
    }
    public void OnSoundClick()
    {
        // The click plays before the toggle, so it is heard only when sound is being turned off.
        SoundScripts.Instance.PlayClick();
        SoundScripts.Instance.BatAm();
        Debug.Log(SoundScripts.Instance.m_OnSound.ToString());
        if (SoundScripts.Instance.m_OnSound == true)
        {
            OnSound.SetActive(true);
            OffSound.SetActive(false);
        }
        else
        {
            OnSound.SetActive(false);
            OffSound.SetActive(true);
        }
    }
}
