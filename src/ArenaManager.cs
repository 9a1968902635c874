using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaderboard screen. It runs a chain: push score, then top list, then own rank.
/// </summary>
public class ArenaManager : MonoBehaviour
{
    public Text lbName;         // ten nguoi choi
    public Text lbXephang;      // so thu hang hien tai trong bang xep hang
    public Text lbTaiSan;       // so tien hien tai
    public Transform m_Parent;  // noi chua cac dong cua bang xep hang
    public ItemRankScripts m_Item; // vat the dể hiển thị bảng kếp hạng
    public LoadingScripts m_Loading;// vật dể có sự load
    
    // update len server diem so cua nguoi choi
    private void UpdateArenaScore(long score)
    {
        // The score goes through the UpdateScore CloudScript function. The leaderboard is read
        // only after it succeeds, so it includes the new score.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest
        {
            FunctionName = "UpdateScore",
            FunctionParameter = new
            {
                Score = score
            },
            GeneratePlayStreamEvent = true,

        },
        (ExecuteCloudScriptResult result) =>
        {
            Debug.Log("update new score");
            GetLeaderboard();

        }, OnPlayFabError);
    }

    // lay bang xep hang dể hiển thị lên
    void GetLeaderboard()
    {
        // Returns at most 25 entries. Each entry adds a new row under m_Parent.
        PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest
        {
            StatisticName = "Score",
            MaxResultsCount = 25
        },
            (GetLeaderboardResult result) =>
            {
                foreach(var entry in result.Leaderboard)
                {
                    ItemRankScripts item = Instantiate<ItemRankScripts>(m_Item);
                    // Highlights the row that belongs to the logged-in player.
                    if (entry.PlayFabId == PlayFabAuthManager.PlayFabId)
                    {
                        item.SetData(entry, true);
                    }else
                    {
                        item.SetData(entry, false);
                    }
                    item.transform.SetParent(m_Parent, false);
                }
            // Runs after the rows are built, which keeps the calls in order.
            GetListRankAroundPlayer();
            }, OnPlayFabError);
    }
    
    // lay vị tri của thanh vien trong bảng xep hạng
    void GetListRankAroundPlayer()
    {
        PlayFabClientAPI.GetLeaderboardAroundPlayer(new GetLeaderboardAroundPlayerRequest
        {
            StatisticName = "Score",
            MaxResultsCount = 1
        },
            (GetLeaderboardAroundPlayerResult result) =>
            {
                lbName.text = result.Leaderboard[0].DisplayName;
                // Position is zero-based, so position 0 shows as rank 1.
                lbXephang.text = string.Format("{0}", result.Leaderboard[0].Position + 1);
                lbTaiSan.text = Carry.Convert(result.Leaderboard[0].StatValue);
                // The last step hides the loading indicator; on any error OnPlayFabError hides it.
                m_Loading.HideLoad();
            }, OnPlayFabError);
    }

    void OnPlayFabError(PlayFabError error)
    {
        Debug.Log(error.ErrorMessage);
        m_Loading.HideLoad();
    }
    
    void Start()
    {
        m_Loading.ShowLoad();
        UpdateArenaScore(ScoreManager.Instance.GetScore());
    }

    // nut quay ve trang chu
    public void OnBack()
    {
        SoundScripts.Instance.PlayClick();
        SceneManager.LoadScene("main");
    }

    // bam nut dien thoai để quay lại
    private void Update() {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Back is ignored while loading is shown.
            if (!m_Loading.gameObject.activeSelf)
            {
                SoundScripts.Instance.PlayClick();
                SceneManager.LoadScene("main");
            }
        }
    }
}
