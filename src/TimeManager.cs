/*
 * Runs one persistent countdown for a reward button. The first wait is 30 seconds and each restart
 * through BatDauDemGioLai is 300 seconds. The button stays disabled until the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    private static TimeManager instance = null;
    [HideInInspector]
    public float CurrentTime;
    private float TimeStart;
   
    // get qua
    bool StartCount = false;
    public static TimeManager Instance { get => instance; set => instance = value; }
   
    float ThoiGianNhanQua = 60;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            ThoiGianNhanQua = 30f;
            // ThoiGianHienHopQua.Instance must already be set here, because starting the count
            // disables its button.
            BatDauDemGio();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    void Start()
    {
    }

    void Update()
    {
        if (StartCount == true)
        {
            // Real time ignores timeScale. With 30 seconds started at time 100, at time 112 this
            // gives 18.
            CurrentTime = ThoiGianNhanQua - (Time.realtimeSinceStartup - TimeStart);
            if (CurrentTime <= 0)
            {
                StartCount = false;
                CurrentTime = 0;
                ThoiGianHienHopQua.Instance.SetEnableButton(true);
            }
        }
    }
    void BatDauDemGio()
    {
        StartCount = true;
        TimeStart = Time.realtimeSinceStartup;
        CurrentTime = ThoiGianNhanQua;
        ThoiGianHienHopQua.Instance.SetEnableButton(false);

    }

    public void BatDauDemGioLai()
    {
        ThoiGianNhanQua = 300;
        BatDauDemGio();
    }


}
