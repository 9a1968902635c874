/*
 * An exit-confirmation popup that hides itself on Awake. OnHomButton shows it, Huy hides it, and
 * Thoat loads the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PopupThoatManChoi : MonoBehaviour
{

    public PopupThoatManChoi()
    {

    }

    void Awake()
    {
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    public void OnHomButton()
    {
        SoundScripts.Instance.PlayClick();
        gameObject.SetActive(true);
    }

    public void Huy()
    {
        SoundScripts.Instance.PlayClick();
        gameObject.SetActive(false);
    }

    public void Thoat()
    {
        SceneManager.LoadScene("main");
        // LoadScene finishes on a later frame, so this click still plays.
        SoundScripts.Instance.PlayClick();
    }
}
