/*
 * One betting square: its ID selects its stake entry, it shakes when its face comes up, and it
 * labels how many reels showed that face.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDatCuoc : MonoBehaviour {
    public TextThongBao lb;

    public int ID;
    
    void Start()
    {
    }

    public void Rung()
    {
        iTween.ShakePosition(this.gameObject, new Vector3(0.1f, 0.1f, 0), 0.5f);
    }

    public void ShowText(int num)
    {
        // A single match shows no label; two or three show "x2" or "x3".
        if (num != 1)
        {
            lb.OnlyShow("x" + num);
        }
        else
        {
            lb.gameObject.SetActive(false);
        }
    }

    public void HideText()
    {
        lb.gameObject.SetActive(false);
    }
}
