/*
 * Fills one leaderboard row from a PlayFab entry, showing dots for a missing entry, and colours
 * the row yellow for the player's own entry and white otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayFab.ClientModels;


public class ItemRankScripts : MonoBehaviour
{

    public Text lbNum;
    public Text lbName;
    public Text lbScore;

    // Use this for initialization
    void Start()
    {

    }

    public void SetData(PlayerLeaderboardEntry data, bool nguoichoi)
    {
        if (data == null)
        {
            lbNum.text = "...";
            lbName.text = "..." ;
            lbScore.text = "...";
        }
        else
        {
            // Position is zero-based, so the top entry shows as "1.".
            lbNum.text = (data.Position + 1) + ".";
            lbName.text = data.DisplayName;
            lbScore.text = Carry.Convert(data.StatValue);
        }
        if (nguoichoi)
        {
            lbNum.color = Color.yellow;
            lbName.color = Color.yellow;
            lbScore.color = Color.yellow;
        }
        else
        {
            lbNum.color = Color.white;
            lbName.color = Color.white;
            lbScore.color = Color.white;
        }
    }
}
