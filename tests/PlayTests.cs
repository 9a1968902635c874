/*
 * Drives the game through scripted taps and waits, then checks the balance, screen text and scene
 * objects. Each test starts from Menu or Start and sends commands through Do, which returns the
 * screen output. Balances are counted in K and start at 1,000 in play, so each step's cost can be
 * traced from there. The chip, bet, spin, auto, reset, gift and video rules are checked against
 * that balance.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void J9_ChosenChipShowsAndSetsTheStake()
    {
        Menu();
        Assert.Contains("chip: 2K", Do("play"));
        Assert.Contains("chip: 50K", Do("chip4"));
        Do("bet0");
        // Chip 4 is worth 50 K, so one bet takes 1,000 down to 950.
        Assert.Equal(950, Score);
    }

    [Fact]
    public void J10_BetPlacesAChipOnTheSymbolAndMovesTheBalance()
    {
        Menu();
        string screen = Do("play", "chip2", "bet3");
        // Carriage returns are stripped so the trailing newline check also works on screen text
        // with CRLF line endings.
        Assert.Contains("lbScore: 990 K\n", screen.Replace("\r", ""));
        // Single requires exactly one active chip object, so a stray second chip fails the test.
        TienScript chip = Engine.Objects.Select(o => o.GetComponent<TienScript>()).Single(t => t != null && t.gameObject.activeSelf);
        Vector3 d = chip.transform.position - Engine.Objects.Single(o => o.name == "bet3").transform.position;
        // A tolerance of 0.6 on each axis lets the chip sit near the bet spot rather than exactly
        // on it.
        Assert.True(System.Math.Abs(d.x) <= 0.6f && System.Math.Abs(d.y) <= 0.6f);
        Assert.Equal("10K", chip.render.sprite.name);
    }

    [Fact]
    public void AtMostOneHundredChips()
    {
        Menu();
        Do("play");
        Do(Enumerable.Repeat("bet0", 100).ToArray());
        Assert.Contains("Bạn chỉ được cược tối đa 100 lần", Do("bet1"));
        // The default chip is 2 K, so 100 accepted bets cost 200, and the refused 101st bet leaves
        // 800.
        Assert.Equal(800, Score);
    }

    [Fact]
    public void NoBetOrResetWhileSpinning()
    {
        Menu();
        Do("play", "bet0", "spin");
        Assert.Contains("Bạn không thể cược thêm tại thời điểm này", Do("bet1"));
        Assert.Contains("Bạn không thể rút tiền tại thời điểm này", Do("close", "reset"));
        Do("close", "auto");
        Assert.Contains("Đang quay tự động bạn không thể cược thêm", Do("bet1"));
        Assert.Contains("Bạn không thể rút tiền khi đang quay tự động", Do("close", "reset"));
        // Only the first bet counted, so neither the refused bets nor the refused resets changed
        // the balance.
        Assert.Equal(998, Score);
    }

    [Fact]
    public void J11_EachShownSymbolPaysStakeTimesCountPlusOne()
    {
        Menu();
        // Six 10 K stakes cover every symbol, so every shown symbol pays and 60 K leaves 940.
        Do("play", "chip2", "bet0", "bet1", "bet2", "bet3", "bet4", "bet5", "spin", "wait 1");
        float[] y = GameManager.Instance.slot1.lstImg.Select(i => i.transform.position.y).OrderBy(v => v).ToArray();
        // After one second the reel images must be evenly spaced, equal to Scenes.Spacing within
        // three decimal places.
        Assert.All(y.Skip(1).Zip(y, (a, b) => a - b), gap => Assert.Equal(Scenes.Spacing, gap, 3));
        string screen = Do("wait 11");
        // Only the last reels line counts, because earlier lines show reels still moving.
        var shown = Regex.Matches(screen, "reels: (.*)").Last().Groups[1].Value.Trim().Split(' ').GroupBy(s => s);
        // Each distinct symbol pays 10 × (count + 1), so reels with the same symbol twice plus one
        // other symbol pay 30 + 20, giving 990.
        Assert.Equal(940 + shown.Sum(g => 10 * (g.Count() + 1)), Score);
        foreach (var g in shown.Where(g => g.Count() > 1))
        {
            Assert.Contains(g.Key + ": x" + g.Count(), Program.Screen());
        }
    }

    [Fact]
    public void LastRoundStakesAreChargedAgainAndResetDropsThemWithoutRefund()
    {
        Menu();
        Do("play", "bet0", "bet1", "spin", "wait 12");
        long after = Score;
        Do("spin");
        // The two 2 K stakes stay on the table and are charged again, 4 K in total.
        Assert.Equal(after - 4, Score);
        Do("wait 12");
        after = Score;
        Do("reset", "spin");
        // Reset after a finished round drops the stakes without any refund, so the next spin has
        // nothing to charge.
        Assert.Equal(after, Score);
    }

    [Fact]
    public void J12_AutoSpinRepeatsRoundsAndStopsWhenTheStakesCannotBeCovered()
    {
        Menu();
        string rounds = Do("play", "bet0", "auto", "spin", "wait 12");
        // Two or more start sounds within 12 seconds show that auto started a second round by
        // itself.
        Assert.True(Regex.Matches(rounds, @"\[sound AuStartSpin\]").Count >= 2);
        // Even a triple on the symbol (8 K) leaves less than the 2 K stake.
        ScoreManager.Instance.UpdateScore(-(int)Score - 100);
        string stopped = Do("wait 12");
        Assert.Contains("auto: off", stopped);
        Assert.Contains("Bạn không đủ tiền cược.", stopped);
    }

    [Fact]
    public void J13_ResetRefundsThisRoundsChipsAndClearsTheTable()
    {
        Menu();
        string screen = Do("play", "bet0", "bet0", "bet2", "reset");
        // The chips placed this round, 6 K in total, are all refunded.
        Assert.Equal(1000, Score);
        Assert.Contains("table: 0 chips", screen);
    }

    [Fact]
    public void J14_BalanceStartsAt500AndIsKeptOnPauseAndQuit()
    {
        Assert.DoesNotContain("Exception", Start());
        // A fresh start stores the string 500, yet play shows 1,000 K.
        Assert.Equal("500", PlayerPrefs.GetString("Score"));
        Assert.Contains("lbScore: 1,000 K", Do("play"));
        Do("bet0");
        Engine.Send("OnApplicationPause", true);
        Assert.Equal("998", PlayerPrefs.GetString("Score"));
        Do("bet0");
        // No pause follows the second bet, so the saved 996 must come from the quit path.
        Restart();
        Assert.Equal(996, Score);
    }

    [Fact]
    public void J15_ScoreLabelFollowsEveryChangeOnEachVisit()
    {
        Menu();
        Do("play");
        UnityEngine.UI.Text firstVisit = GameManager.Instance.lbScore;
        Do("home", "exit", "play");
        Assert.Contains("lbScore: 998 K", Do("bet0"));
        // The label kept from the first visit stays at 1,000 K, so only the current visit's label
        // follows the balance.
        Assert.Equal("1,000 K", firstVisit.text);
        Assert.Contains("lbScore: 1,000 K", Do("reset"));
        string round = Do("bet0", "spin", "wait 12");
        // The last label line after the round must equal the balance as formatted by
        // Carry.Convert.
        Assert.EndsWith("lbScore: " + Carry.Convert(Score), Regex.Matches(round, "lbScore: .*").Last().Value.Trim());
    }

    [Fact]
    public void J16_GiftButtonOffFor30SecondsThenPaysAndCountsDown300()
    {
        Menu();
        // 1,000 + 19,000 puts the balance at 20,000.
        ScoreManager.Instance.UpdateScore(19000);
        Assert.Contains("lbThoiGian: 30s", Do("play"));
        Assert.Contains("nothing to tap: gift", Do("gift"));
        Do("wait 30");
        string paid = Do("gift");
        Assert.Contains("Bạn được tặng 3000K", paid);
        Assert.Contains("lbThoiGian: 300s", paid);
        // 20,000 plus the 3,000 gift gives 23,000.
        Assert.Equal(23000, Score);
        Do("ok", "home", "exit", "play");
        Assert.Contains("lbThoiGian: 300s", Program.Screen());
    }

    [Fact]
    public void J16_J18_OnAndroidTheGiftOffersAVideoThatPays()
    {
        Application.platform = RuntimePlatform.Android;
        Menu();
        ScoreManager.Instance.UpdateScore(19000);
        Do("play", "wait 30");
        Assert.Contains("xem 1 đoạn video ngắn để nhận thêm 10000K", Do("gift"));
        string watched = Do("watch");
        Assert.Contains("[video ad rewardedVideoZone plays]", watched);
        Assert.Contains("Bạn được nhận 10000K", watched);
        Assert.Contains("lbThoiGian: 300s", watched);
        // 20,000 plus the 10,000 video reward gives 30,000.
        Assert.Equal(30000, Score);
    }

    [Fact]
    public void TienCongIs65To74PercentCappedAt10000WithA500Floor()
    {
        Start();
        ScoreManager sm = ScoreManager.Instance;
        sm.UpdateScore(20000 - (int)Score);
        // 70% of 20,000 would be 14,000, so the cap of 10,000 applies.
        Assert.Equal(10000, sm.GetTienCong());
        sm.UpdateScore(2000 - (int)Score);
        // The amount is random, so it is sampled 50 times: 65% to 74% of 2,000 gives 1,300 to
        // 1,480.
        Assert.All(Enumerable.Range(0, 50), i => Assert.InRange(sm.GetTienCong(), 1300, 1480));
        sm.UpdateScore(100 - (int)Score);
        // Below 500 the floor applies, and 65% to 74% of 500 gives 325 to 370.
        Assert.All(Enumerable.Range(0, 50), i => Assert.InRange(sm.GetTienCong(), 325, 370));
    }

    [Fact]
    public void J17_NotEnoughMoneyShowsAMessageOrOnAndroidAVideoThatPays()
    {
        Menu();
        Do("play", "chip7", "bet0", "bet0");
        // Chip 7 is large enough that the third bet cannot be covered.
        Assert.Contains("lbNhanTien: Bạn không đủ tiền cược.", Do("bet0"));
        Application.platform = RuntimePlatform.Android;
        Assert.Contains("Bạn không đủ tiền cược.\nMỗi ngày", Do("ok", "bet0"));
        Do("watch");
        // The balance ends in the same 325 to 370 band that GetTienCong gives at the 500 floor.
        Assert.InRange(Score, 325, 370);
    }

    [Fact]
    public void J18_FifthRoundShowsARewardedVideoOffAndroid()
    {
        Menu();
        // Other tests allow 12 seconds per round, so these 60 seconds of auto play cover the fifth
        // round.
        Do("play", "bet0", "auto", "spin", "wait 20");
        Assert.Contains("[video ad rewardedVideoZone plays]", Do("wait 40"));
    }

    [Fact]
    public void J19_InterstitialAtEachMenuStartAndEveryTenthRound()
    {
        Menu();
        Do("play", "bet0", "auto", "spin", "wait 50");
        Assert.Contains("[interstitial ad", Do("wait 50"));
        // Auto is switched off and the round is allowed to finish before leaving, so later visits
        // start no new rounds.
        Do("auto", "wait 10", "home");
        for (int visit = 0; visit < 3; visit++)
        {
            // Each return to the menu must show an interstitial.
            Assert.Contains("[interstitial ad", Do("exit"));
            Do("play", "home");
        }
    }

    [Fact]
    public void J20_RatePromptFromTheFifthPlayVisitUntilRated()
    {
        Menu();
        for (int visit = 1; visit <= 4; visit++)
        {
            Assert.DoesNotContain("lbRate:", Do("play"));
            Do("home", "exit");
        }
        Assert.Contains("lbRate:", Do("play"));
        // Choosing later does not stop the prompt from appearing on the next visit.
        Do("later", "home", "exit");
        Assert.Contains("lbRate:", Do("play"));
        Assert.Contains("[open itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID]", Do("rate"));
        Do("home", "exit");
        // After rating, the prompt no longer appears on play visits.
        Assert.DoesNotContain("lbRate:", Do("play"));
        // The menu's rate button opens a different store link from the one opened by the prompt.
        Assert.Contains("[open itms-apps://itunes.apple.com/app/idYOUR_APP_ID]", Do("home", "exit", "rate"));
    }

    [Fact]
    public void J21_SoundSettingIsKeptAndSilencesEffects()
    {
        Menu();
        string off = Do("sound");
        // The click still sounds on the tap that turns sound off.
        Assert.Contains("[sound Click]", off);
        Assert.Contains("sound: off", off);
        Assert.DoesNotContain("[sound", Do("play", "bet0"));
        Assert.Contains("sound: off", Restart());
    }

    [Fact]
    public void J22_QuitPopupsOpenCloseAndLeave()
    {
        Menu();
        Assert.Contains("lbThoat:", Do("quit"));
        // Stay closes the popup, and Escape opens it again.
        Assert.DoesNotContain("lbThoat:", Do("stay"));
        Assert.Contains("lbThoat:", Do("esc"));
        Do("exit");
        // Exit from the menu popup quits the application.
        Assert.True(Engine.Quitting);
        Start();
        Assert.Contains("lbThoat: Bạn có muốn về màn hình chính?", Do("play", "home"));
        Assert.DoesNotContain("lbThoat:", Do("stay"));
        Assert.Contains("lbThoat:", Do("esc"));
        // In play, Escape toggles the popup, so a second press closes it.
        Assert.DoesNotContain("lbThoat:", Do("esc"));
        Assert.Contains("== main ==", Do("home", "exit"));
    }
}
