using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the gift button of the play scene: off with the seconds left while TimeManager counts
/// down, on when the gift can be taken.
/// </summary>
public class ThoiGianHienHopQua : MonoBehaviour
{
    private static ThoiGianHienHopQua instance = null;
    public static ThoiGianHienHopQua Instance { get => instance; set => instance = value; }

    public Button btQua;
    public Text lbThoiGian;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // TimeManager is kept across scenes, so a later visit takes up its countdown.
        SetEnableButton(TimeManager.Instance.CurrentTime <= 0);
    }

    void Update()
    {
        if (!btQua.interactable)
        {
            lbThoiGian.text = Mathf.CeilToInt(TimeManager.Instance.CurrentTime) + "s";
        }
    }

    public void SetEnableButton(bool b)
    {
        btQua.interactable = b;
        lbThoiGian.gameObject.SetActive(!b);
    }
}
