/*
 * Keeps one coin balance that persists across scenes. It loads the balance from PlayerPrefs as a
 * string when first created and writes it back when the app pauses, resumes or quits. Other code
 * adds to it with UpdateScore and reads it with GetScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    private static ScoreManager instance = null;
    private long Score;
    private string keyScore = "Score";
    public static ScoreManager Instance { get => instance; set => instance = value; }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadScore();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void UpdateScore(int x)
    {
        Debug.LogError("update tien " + x);
        Score += x;
    }

    public long GetScore()
    {
        return Score;
    }

    void SaveScore()
    {
        PlayerPrefs.SetString(keyScore, Score.ToString());
    }

    void LoadScore()
    {
        if (PlayerPrefs.HasKey(keyScore))
        {
            Score = long.Parse(PlayerPrefs.GetString(keyScore));
        }
        else
        {
            // With no saved key the balance starts at 500 and is saved at once, so later runs take
            // the parse branch.
            Score = 500;
            SaveScore();
        }
    }

    void OnApplicationQuit()
    {
        SaveScore();
    }

    private void OnApplicationPause(bool pause)
    {
        // The pause flag is not checked, so this saves on both pause and resume.
        SaveScore();
    }

    public int GetTienCong()
    {
        // percent is 65 to 74, since Range's int upper bound is exclusive. With Score 1000 and
        // percent 70 the result is 700. Above 10000 it is capped, and below 100 it becomes 500
        // times the percent, which is 325 to 370.
        int percent = UnityEngine.Random.Range(65, 75);
        int tiencong = (int)( Score * ( percent/100f));
        if(tiencong > 10000)
        {
            tiencong = 10000;
        }
        if( tiencong < 100 )
        {
            tiencong = (int)(500 *( percent/100f));
        }
       
        return tiencong;
    }
}
