/*
 * Floats a won amount from its start to a target point, then credits it. Move shows the text,
 * waits one second and slides it at 10 units per second. On arrival the label hides itself, adds
 * the amount to ScoreManager, posts UPDATE_SCORE and ends the round through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextThongBao : MonoBehaviour
{
    private Text lb;
    private bool move;
    private Vector3 v;
    private int scoreGet;
    private bool LanCuoi;
    void Start()
    {
        lb = GetComponent<Text>();
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (move)
        {
            transform.position = Vector3.MoveTowards(transform.position, v, Time.deltaTime * 10);
            if(transform.position == v)
            {
                lb.text = string.Empty;
                gameObject.SetActive(false);
                move = false;
                ScoreManager.Instance.UpdateScore(scoreGet);
                EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this, null);
                GameManager.Instance.KetThucVan();

            }
        }
    }
   public void Move( int s ,Vector3 pos)
    {
        
        LanCuoi = false;
        // The object is activated before StartCoroutine, which cannot run on an inactive object.
        gameObject.SetActive(true);
        v = pos;
        lb.text = Carry.Convert(s);
        scoreGet = s;
        StartCoroutine(Show());
    }
    IEnumerator Show()
    {
        yield return new WaitForSeconds(1f);
        move = true;
    }

    /// <summary>
    /// Shows text with no motion and no score change.
    /// </summary>
    public void OnlyShow(string s)
    {
        gameObject.SetActive(true);
        lb.text = s;
    }
    public void CheckLanCuoi(bool b)
    {
        LanCuoi = b;
    }
}
