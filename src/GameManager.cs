/*
 * Runs one betting round of a three-reel game: chips placed on betting squares are tallied per
 * square, the three slots are started, their faces are grouped, and each face pays out the stake
 * on its square. The UI calls Cuoc, Quay and ResetCuoc, and UpdateKetQua counts face reports, with
 * the third report starting the payout coroutine. Two fields gate every action: dangquay blocks
 * betting and resetting while a round plays, and dacuoctien records whether the standing bets in
 * lstcuoc were already charged this round. Every score change goes through ScoreManager and is
 * followed by an UPDATE_SCORE notification, which OnEvent uses to refresh the score label.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour , IListener{

	/// <summary>
	/// Set by the first GameManager to wake; later ones never replace it, and the setter below
	/// discards any assignment.
	/// </summary>
	private static GameManager instance = null;
    public static GameManager Instance
    {
        get
        {
            return instance;
        }

        set
        {
        }
    }

    public Slot slot1;
    public Slot slot2;
    public Slot slot3;
    /// <summary>
    /// Value of one chip, kept equal to lstGiaTriCuoc[idCuocHienTai]; Start and ChonTienCuoc set
    /// both together.
    /// </summary>
    private int MucCuocHienTai;
    public ItemDatCuoc[] itemDatCuocs;

    /// <summary>
    /// Chip values; idCuocHienTai indexes this array and spriteMenhGia in parallel, so
    /// spriteMenhGia needs at least 8 sprites.
    /// </summary>
    int[] lstGiaTriCuoc = new int[] { 2, 5, 10, 20, 50, 100, 200, 500 };
    public TextThongBao[] lstTextThongBao;
    public Image imgDangChon;
    public Sprite[] spriteMenhGia;
    int idCuocHienTai;

    /// <summary>
    /// Pool of 100 chip objects filled in Start; an inactive entry is free, so at most 100 chips
    /// can lie on the table until ResetCuoc deactivates them all.
    /// </summary>
    private TienScript[] lstTien = new TienScript[100];
    public TienScript m_Tien;
    /// <summary>
    /// True from the start of a spin until KetThucVan ends the round without autoplay; while it is
    /// set, Cuoc and ResetCuoc only show a message.
    /// </summary>
    private bool dangquay;
    /// <summary>
    /// True once the standing total in lstcuoc has been taken from the score this round, so it is
    /// not taken again; Quay clears it when the spin starts.
    /// </summary>
    private bool dacuoctien;
    private bool thang;
    public Text lbScore;
    public Toggle CheckTuDong;
    public GameObject PopupRate;

    public AdManager m_ads;

    /// <summary>
    /// Stake per betting square, indexed by ItemDatCuoc.ID when betting and by face value when
    /// paying out, so both must run 0 to 5. Stakes stay after a round and are replayed by the next
    /// spin until ResetCuoc clears them.
    /// </summary>
    int[] lstcuoc = new int[6];

    public GameObject ThongBaoKhongDuTien;
    public GameObject ThongBaoCuoc;

    public Text lbThongBaoKhongDuTien;
    public Text lbThongBaoCuoc;

    /// <summary>
    /// Number of results whose display has finished this round; KetThucVan compares it with
    /// lstketqua.Count.
    /// </summary>
    int updateketqua;
    /// <summary>
    /// Half-width, in world units, of the area around a betting square where a chip lands.
    /// </summary>
    float khoangkhach = 0.6f;

    /// <summary>
    /// Distinct faces of the current spin with how many reels showed each, e.g. faces 3, 3, 1 give
    /// {3,2} and {1,1}.
    /// </summary>
    List<KetQua> lstketqua = new List<KetQua>();
    /// <summary>
    /// Reels that have reported this spin; the third report starts the payout.
    /// </summary>
    private int solanve;
    /// <summary>
    /// Rounds finished since the last full-screen ad; KetThucVan counts it.
    /// </summary>
    private int count;
    public Transform posTien;

    public GameObject popup;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        

        DanhGiaGame();
        dacuoctien = false;
        idCuocHienTai = 0;
        MucCuocHienTai = lstGiaTriCuoc[idCuocHienTai];
        HienThiDangChon();

        // Chips are created once, up front, so betting only ever toggles them on and off.
        for (int i = 0; i < lstTien.Length; i++)
        {
            TienScript t = Instantiate(m_Tien);
            t.gameObject.SetActive( false);
            lstTien[i] = t;
        }
        lbScore.text = Carry.Convert(ScoreManager.Instance.GetScore());
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_SCORE, this);
    }

    void DanhGiaGame ()
    {
        // Launch counter in PlayerPrefs, read before it is incremented: the first launch reads 0
        // and stores 1, so the rating popup first appears on the fifth launch and on every later
        // one until the DaDanhGia key exists.
        int count = PlayerPrefs.GetInt("SoLanVaoGame");
        if (count >= 4)
        {
            if (!PlayerPrefs.HasKey("DaDanhGia"))
            {
                PopupRate.SetActive(true);
            }
        }
        count += 1;
        PlayerPrefs.SetInt("SoLanVaoGame", count);
    }
    public void ChonTienCuoc(int id)
    {
        // id must be a valid index into lstGiaTriCuoc (0 to 7) and spriteMenhGia; it is not
        // range-checked.
        idCuocHienTai = id;
        MucCuocHienTai = lstGiaTriCuoc[idCuocHienTai];
        HienThiDangChon();
        SoundScripts.Instance.PlayChonTienCuoc();
    }

    void HienThiDangChon()
    {
        imgDangChon.sprite = spriteMenhGia[idCuocHienTai];
    }
    public void Cuoc(ItemDatCuoc item)
    {
        if (!dangquay)
        {
            Transform target = item.transform;
            // Taken first, so a full pool stops the bet before any score is charged.
            TienScript t = GetTien();

            if (t == null)
            {
                ThongBaoCuoc.SetActive(true);
                lbThongBaoCuoc.text = "Bạn chỉ được cược tối đa 100 lần";
            }
            else if (ScoreManager.Instance.GetScore() >= MucCuocHienTai)
            {
                // On the first bet of a round, the bets carried over from the last round are
                // charged as a whole before the new chip. If the score can't cover them they are
                // cleared instead, and no refund is needed because nothing was taken.
                if (!dacuoctien)
                {
                    int tiencuoc = GetTongTienCuoc();
                    if (tiencuoc > ScoreManager.Instance.GetScore())
                    {
                        ResetCuoc();
                        m_ads.OnShowPopupAds1();
                        return;
                    }
                    ScoreManager.Instance.UpdateScore(-tiencuoc);
                    EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this, null);
                    dacuoctien = true;
                }

                // Checked again because charging the carried-over total may have just dropped the
                // score below one chip.
                if (ScoreManager.Instance.GetScore() >= MucCuocHienTai)
                {
                    t.gameObject.SetActive(true);
                    // The chip lands at a random point within ±0.6 of the square's centre, with a
                    // random whole-degree rotation from 0 to 359, since the integer overload
                    // excludes 360.
                    float x = Random.Range(target.position.x - khoangkhach, target.position.x + khoangkhach);
                    float y = Random.Range(target.position.y - khoangkhach, target.position.y + khoangkhach);
                    int angle = Random.Range(0, 360);
                    t.transform.position = new Vector3(x, y, 0);
                    t.transform.eulerAngles = new Vector3(0, 0, angle);
                    t.SetGiaTri(spriteMenhGia[idCuocHienTai]);

                    // The chip's value is charged at once and added to that square's stake, e.g.
                    // two 10-chips on square 2 make lstcuoc[2] = 20.
                    lstcuoc[item.ID] += MucCuocHienTai;
                    ScoreManager.Instance.UpdateScore(-MucCuocHienTai);
                    SoundScripts.Instance.PlayChonTienCuoc();
                    EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this, null);
                }
                else
                {
                    m_ads.OnShowPopupAds1();
                }
            }
            else
            {
                // Bets are cleared only if they were not yet charged this round; once charged,
                // they stay on for the spin.
                if (!dacuoctien)
                {
                    ResetCuoc();  
                }
                m_ads.OnShowPopupAds1();
            }
        }
        else
        {
            if (CheckTuDong.isOn)
            {
                ThongBaoCuoc.SetActive(true);
                lbThongBaoCuoc.text = "Đang quay tự động bạn không thể cược thêm\nTắt quay tự động và cược thêm khi kết thúc ván hiện tại";
            }
            else
            {
                ThongBaoCuoc.SetActive(true);
                lbThongBaoCuoc.text = "Bạn không thể cược thêm tại thời điểm này\n vui lòng cược thêm ở ván sau";
            }
        }
    }

    int GetTongTienCuoc()
    {
        int value = 0;
        for (int i = 0; i < lstcuoc.Length; i++)
        {
            value += lstcuoc[i];
        }
        return value;
    }
    /// <summary>
    /// Returns the first inactive pooled chip, or null when all 100 are on the table.
    /// </summary>
    TienScript GetTien()
    {
        for (int i = 0; i < lstTien.Length; i++)
        {
            if (!lstTien[i].gameObject.activeSelf)
            {
                return lstTien[i];
            }
        }
        return null;
    }

    public void Quay()
    {
        if (!dangquay)
        {
            // an text
            for (int i = 0; i < itemDatCuocs.Length; i++)
            {
                itemDatCuocs[i].HideText();
            }


            // A fresh list, so faces from the previous spin don't merge with this one.
            lstketqua = new List<KetQua>();
            // Charges the standing bets unless a bet placed this round already did. When the score
            // can't cover them, they are cleared and no spin starts.
            if (!dacuoctien)
            {
                int tiencuoc = GetTongTienCuoc();
                if (tiencuoc > ScoreManager.Instance.GetScore())
                {
                    ResetCuoc();
                    m_ads.OnShowPopupAds1();
                    return;
                }
                ScoreManager.Instance.UpdateScore(-tiencuoc);
                EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this, null);
            }
            // Cleared so that the first bet of the next round charges the bets carried over from
            // this one.
            dacuoctien = false;
            dangquay = true;
            solanve = 0;
            SoundScripts.Instance.PlaySoundStartSpin();
            StartCoroutine(BatDauQuay(false));
        }
    }

    /// <summary>
    /// Starts the three slots 0.1 s apart and plays the spin sound 0.1 s after the last one starts.
    /// </summary>
    IEnumerator BatDauQuay(bool canthiep)
    {
        slot1.BatDauQuay();
 
        yield return new WaitForSeconds(0.1f);
        slot2.BatDauQuay();
        yield return new WaitForSeconds(0.1f);
        slot3.BatDauQuay();


        yield return new WaitForSeconds(0.1f);
        SoundScripts.Instance.PlaySoundSlot();

    }

    /// <summary>
    /// Each report either raises the count of a face already listed or adds the face with count 1,
    /// so after three reports lstketqua holds one to three entries whose counts sum to 3.
    /// </summary>
    public void UpdateKetQua(int giatri, int id)
    {
        solanve++;
        bool b = false;
            for (int i = 0; i < lstketqua.Count; i++)
            {
                if (lstketqua[i].GiaTri == giatri)
                {
                    lstketqua[i].SoLan++;
                    b = true;
                }
            }
            if (!b)
            {
                lstketqua.Add(new KetQua(giatri, 1));
            }

        // Reset on every report, so the round-end count in KetThucVan starts from zero for this
        // spin.
        updateketqua = 0;

        // Only the third report starts the payout; a fourth report in the same spin would not
        // start it again.
        if (solanve == 3)
        {

            StartCoroutine(TinhTienCuoc());
        }
    }

    /// <summary>
    /// Shows the first distinct face 0.5 s after the last reel, then one more each second, in the
    /// order the faces were first reported.
    /// </summary>
    IEnumerator TinhTienCuoc()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < lstketqua.Count; i++)
        {
            bool lancuoi = false;
            if (i == lstketqua.Count -1)
            {
                lancuoi = true;
            }
            HienKetQua(lstketqua[i],i, lancuoi);
            yield return new WaitForSeconds(1f);
        }
    }

    void QuayLai()
    {
        // an text
        for (int i = 0; i < itemDatCuocs.Length; i++)
        {
            itemDatCuocs[i].HideText();
        }

        lstketqua = new List<KetQua>();
        // Does the same as Quay, for autoplay. If the carried-over bets can't be paid, autoplay
        // stops; dangquay is cleared before ResetCuoc because ResetCuoc only shows a message while
        // a round is marked as playing.
        if (!dacuoctien)
        {
            int tiencuoc = GetTongTienCuoc();
            if (tiencuoc > ScoreManager.Instance.GetScore())
            {
                dangquay = false;
                CheckTuDong.isOn = false;
                ResetCuoc();
                m_ads.OnShowPopupAds1();
                return;
            }
            ScoreManager.Instance.UpdateScore(-tiencuoc);
            EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this, null);
        }
        dacuoctien = false;
        dangquay = true;
        solanve = 0;
        SoundScripts.Instance.PlaySoundStartSpin();
        StartCoroutine(BatDauQuay(false));
    }

    void HienKetQua(KetQua ketqua, int id, bool lancuoi)
    {
        int giatri = ketqua.GiaTri;
        int songiam = ketqua.SoLan;
        itemDatCuocs[giatri].Rung();
        itemDatCuocs[giatri].ShowText(songiam);
        if (lstcuoc[giatri] != 0)
        {
            // The payout returns the stake plus one stake per reel showing the face: a stake of 10
            // on a face shown twice gives 10 × (2 + 1) = 30.
            int tien = lstcuoc[giatri] * (songiam + 1);
            // id is the result's position in lstketqua (0 to 2), so each result uses its own
            // floating text, and lstTextThongBao needs at least 3 entries.
            lstTextThongBao[id].transform.position = itemDatCuocs[giatri].transform.position;
            lstTextThongBao[id].Move(tien,posTien.transform.position);
            SoundScripts.Instance.PlaySoundGetCoin();
        }
        else
        {
            SoundScripts.Instance.PlaySoundGetCoin1();
            // With no stake there is nothing to animate, so this result is counted as finished at
            // once.
            KetThucVan();
        }
    }
    public void KetThucVan()
    {
        // Each call counts one finished result, and the round ends only when every distinct face
        // is counted; e.g. a spin showing 1, 4, 4 needs two calls.
        updateketqua++;
        if (updateketqua >= lstketqua.Count)
        {
            updateketqua = 0;
            // With autoplay on, the next spin starts at once with the same bets; otherwise betting
            // is unlocked.
            if (CheckTuDong.isOn)
            {
                QuayLai();
            }
            else
            {
                dangquay = false;
            }
            // Ads are paced by finished rounds: the fifth round shows one ad outside Android, and
            // the tenth shows another and restarts the count.
            count++;
            if (count >= 10)
            {
                count = 0;
                AdmobManager.Instance.ShowAds();
            }
            if (count == 5)
            {
                if (Application.platform != RuntimePlatform.Android)
                {
                    m_ads.ShowAd();
                }
            }
               
        }
    }


    public void OnHome()
    {
        SceneManager.LoadScene("main");
        SoundScripts.Instance.PlayClick();
    }

    public void ResetCuoc()
    {
        if (!dangquay)
        {
            // If the standing bets were charged this round, each stake is paid back before it is
            // cleared; otherwise nothing was taken, so they are only zeroed.
            if (dacuoctien)
            {
                for (int i = 0; i < lstcuoc.Length; i++)
                {
                    ScoreManager.Instance.UpdateScore(lstcuoc[i]);
                    lstcuoc[i] = 0;
                }
                EventManager.Instance.PostNotification(EVENT_TYPE.UPDATE_SCORE, this, null);
            }
            for (int i = 0; i < lstcuoc.Length; i++)
            {
                lstcuoc[i] = 0;
            }


            // Takes every chip off the table and returns it to the pool.
            for (int i = 0; i < lstTien.Length; i++)
            {
                lstTien[i].gameObject.SetActive(false);
            }
            SoundScripts.Instance.PlayClick();
        }
        else
        {
            if (CheckTuDong.isOn)
            {
                ThongBaoCuoc.SetActive(true);
                lbThongBaoCuoc.text = "Bạn không thể rút tiền khi đang quay tự động\nTắt quay tự động và rút tiền khi chưa bắt đầu quay hoặc khi kết thúc ván chơi";
            }
            else
            {
                ThongBaoCuoc.SetActive(true);
                lbThongBaoCuoc.text = "Bạn không thể rút tiền tại thời điểm này\nChỉ có thể rút tiền khi chưa bắt đầu quay hoặc khi kết thúc ván chơi";
            }
        }
    }
    private void Update()
    {
        // Escape toggles the in-game popup open or closed.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (popup.activeSelf)
            {
                SoundScripts.Instance.PlayClick();
                popup.SetActive(false);
            }
            else
            {
                SoundScripts.Instance.PlayClick();
                popup.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Refreshes the score label from ScoreManager on UPDATE_SCORE, the one event registered in
    /// Start; any other event is ignored.
    /// </summary>
    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Pram = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_SCORE:
                {
                    lbScore.text = Carry.Convert(ScoreManager.Instance.GetScore());
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
}

/// <summary>
/// Holds one distinct reel face (GiaTri) and the number of reels that showed it (SoLan).
/// </summary>
public class KetQua
{
    public KetQua(int giatri, int solan)
    {
        GiaTri = giatri;
        SoLan = solan;
    }
    public int GiaTri { get; set; }
    public int SoLan { get; set; }
}
