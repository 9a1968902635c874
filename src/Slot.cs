/*
 * Animates one reel of images sliding toward pEnd, wrapping each image to the top of the strip as
 * it arrives. BatDauQuay picks a target index from 0 to 5 and starts the spin. Update then speeds
 * up, slows down and stops once the target image lands on pEnd. UpdateVitri then lines up the
 * strip and reports the result, with ID, to GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public Image[] lstImg;
    public Transform pEnd;
    public float Speed;
    private float yDistance;
    private int KetQua = 0;

    private bool quay;
    private bool tangtoc;
    public int ID;
    bool cham = false;
    void Start()
    {
        // Spacing between neighbouring images; this needs at least two images, placed in stacking
        // order.
        yDistance = lstImg[1].transform.position.y - lstImg[0].transform.position.y;
    }

    void Update()
    {
        if (quay)
        {
            UpdateSlot();
        }
    }
    void UpdateSlot() 
    {
        if (tangtoc)
        {
            // Starting from 1 and gaining 12 per second, the speed reaches 28 after about 2.25
            // seconds, and acceleration ends there.
            Speed += Time.deltaTime * 12;
            if(Speed >= 28)
            {
                tangtoc = false;
            }
        }
        for (int i = 0; i < lstImg.Length; i++)
        {
            lstImg[i].transform.position = Vector3.MoveTowards(lstImg[i].transform.position, pEnd.transform.position, Speed * Time.deltaTime);
            if (lstImg[i].transform.position == pEnd.transform.position)
            {
                int truoc = i - 1;
                if (truoc < 0)
                {
                    truoc = lstImg.Length - 1;
                }
                // Once slowing has brought speed to 6, the next arrival of the target image drops
                // speed to 2. That also meets the stop test below in the same pass.
                if (cham && lstImg[KetQua].transform.position == pEnd.transform.position)
                {
                    Speed = 2;
                    cham = false;
                }
                if (Speed <= 3 && lstImg[KetQua].transform.position == pEnd.transform.position)
                {
                    quay = false;
                    StartCoroutine(UpdateVitri());
                }
                // An image that reached pEnd wraps to one spacing above its predecessor, keeping
                // the strip continuous. The first image's predecessor only moves later this frame,
                // so it wraps above where that one will be.
                Vector3 viTriTruoc = lstImg[truoc].transform.position;
                if (truoc > i)
                {
                    viTriTruoc = Vector3.MoveTowards(viTriTruoc, pEnd.transform.position, Speed * Time.deltaTime);
                }
                lstImg[i].transform.position = viTriTruoc + new Vector3(0, yDistance, 0);
            }

            // This sits inside the image loop, so the slowdown of 2.5 per second is applied once
            // per image each frame.
            if (!tangtoc && Speed > 6)
            {
                Speed -= Time.deltaTime * 2.5f;
                if(Speed <= 6)
                {
                    cham = true;
                }
            }
        }
    }

    public void BatDauQuay() 
    {
        quay = true;
        KetQua = Random.Range(0, 6);
        Speed = 1;
        tangtoc = true;
    }
    IEnumerator UpdateVitri()
    {
        yield return new WaitForEndOfFrame();
         // The reported result is the image after the one that stopped at pEnd, wrapping 5 to 0.
         KetQua = KetQua + 1;
        if (KetQua >= 6)
        {
            KetQua = 0;
        }

        // Lays the images out upward from the result, one spacing each. With result 2, image 2
        // sits one spacing above pEnd and image 3 two spacings; images 0 and 1 follow after the
        // last.
        int id = 1;
        for (int i = KetQua; i < lstImg.Length; i++)
        {
            lstImg[i].transform.position = pEnd.transform.position + new Vector3(0, yDistance * id, 0);
            id++;
        }
        if (KetQua > 0)
        {
            for (int i = 0; i < KetQua; i++)
            {
                lstImg[i].transform.position = pEnd.transform.position + new Vector3(0, yDistance * id, 0);
                id++;
            }
        }
        SoundScripts.Instance.PlaySoundPause();
        GameManager.Instance.UpdateKetQua(KetQua, ID);
    }
}
