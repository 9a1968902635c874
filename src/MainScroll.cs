using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls images endlessly toward pEnd; sprites are assigned cycling through the first six of
/// lstSprite.
/// </summary>
public class MainScroll : MonoBehaviour
{

    public Sprite[] lstSprite;
    public Image[] lstImg;
    public Transform pEnd, pStart;
    public float Speed;
    float xDistance;
    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 100;
        int i = 0;
        for (int j = 0; j < lstImg.Length; j++)
        {
            lstImg[j].sprite = lstSprite[i];
            i++;
            if (i >= 6)
            {
                i = 0;
            }
        }
        // Spacing taken from the first two images; the layout assumes every image is evenly spaced
        // by this amount.
        xDistance = lstImg[0].transform.position.x - lstImg[1].transform.position.x;
    }

    private void Update()
    {
        for (int i = 0; i < lstImg.Length; i++)
        {
            lstImg[i].transform.position = Vector3.MoveTowards(lstImg[i].transform.position, pEnd.transform.position, Speed * Time.deltaTime);
            // An image reaching pEnd is moved one spacing behind its predecessor in the array
            // (wrapping to the last, which only moves later this frame, so behind where it will
            // be), keeping the row continuous; this relies on images being ordered along the path.
            if (lstImg[i].transform.position == pEnd.transform.position)
            {
                int j = i - 1;
                if (j < 0)
                {
                    j = lstImg.Length - 1;
                }
                Vector3 viTriTruoc = lstImg[j].transform.position;
                if (j > i)
                {
                    viTriTruoc = Vector3.MoveTowards(viTriTruoc, pEnd.transform.position, Speed * Time.deltaTime);
                }
                lstImg[i].transform.position = viTriTruoc - new Vector3(xDistance, 0,0);
            }
        }
    }
}
