/*
 * Holds one persistent AudioSource player for the game's sound effects, plus a global on/off flag
 * read from PlayerPrefs. Each Play method plays its clip once at full volume and does nothing
 * while the flag is off. BatAm flips the flag and saves it.
 */
using UnityEngine;

public class SoundScripts : MonoBehaviour
{
    private static SoundScripts instance = null;
    private AudioSource m_Source;
    [HideInInspector]
    public bool m_OnSound;

    public AudioClip AuBet;
    public AudioClip AuThua1;
    public AudioClip AuThua2;
    public AudioClip PlaySlot;
    public AudioClip AuGetCoin;
    public AudioClip AuGetCoin1;
    public AudioClip AuPause;
    public AudioClip AuStartSpin;
    public AudioClip Click;
    public AudioClip AuChonTienCuoc;
    
    public static SoundScripts Instance { get => instance; set => instance = value; }
    private string KeySEVolume = "SEVolume";

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A later copy removes only this component and leaves its GameObject in place; it
            // still reads the flag below.
            DestroyImmediate(this);
        }

        if (PlayerPrefs.HasKey("OnSound"))
        {
            // Stored as 1 for on and 0 for off; a missing key means sound is on.
            m_OnSound = PlayerPrefs.GetInt("OnSound") == 1;
        }
        else
        {
            m_OnSound = true;
        }
    }

    void Start()
    {
        // The source comes from this object and is set only in Start, so the Play methods rely on
        // Start having run.
        m_Source = GetComponent<AudioSource>();
    }

    public void BatAm()
    {
        m_OnSound = !m_OnSound;
        PlayerPrefs.SetInt("OnSound", m_OnSound ? 1 : 0);
    }

    public void PlaySoundBet()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(AuBet, 1f);
        }
    }
    public void PlayThua()
    {
        if (m_OnSound == true)
        {
            // Range with int bounds returns 0 or 1, so either losing clip plays with even odds.
            int ran = Random.Range(0, 2);
            if (ran == 0)
            {
                m_Source.PlayOneShot(AuThua1, 1f);
            }
            else
            {
                m_Source.PlayOneShot(AuThua2, 1f);
            }
        }
    }

    public void PlaySoundSlot()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(PlaySlot, 1f);
        }
    }

    public void PlaySoundGetCoin()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(AuGetCoin, 1f);
        }
    }
    public void PlaySoundGetCoin1()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(AuGetCoin1, 1f);
        }
    }
    public void PlaySoundPause()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(AuPause, 1f);
        }
    }


    public void PlaySoundStartSpin()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(AuStartSpin, 1f);
        }
    }
    public void PlayClick()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(Click, 1f);
        }
    }
    public void PlayChonTienCuoc()
    {
        if (m_OnSound == true)
        {
            m_Source.PlayOneShot(AuChonTienCuoc, 1f);
        }
    } 
}
