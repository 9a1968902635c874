/*
 * A message popup that hides itself on Awake and shows text through SetText. It holds a tien
 * amount set by SetTien, which OnClose passes to ScoreManager before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpScritps : MonoBehaviour
{

    public Text lbContent;
    private int tien;

    public PopUpScritps()
    {

    }

    private void Awake()
    {
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    public void OnClose()
    {
        ScoreManager.Instance.UpdateScore(tien);
        // Reset so that a later close without a new SetTien passes zero.
        tien = 0;
        SoundScripts.Instance.PlayClick();
        gameObject.SetActive(false);
    }

    public void SetText(string s)
    {
        lbContent.text = s;
    }

    public void SetTien(int tien1)
    {
        this.tien = tien1;
    }

}
