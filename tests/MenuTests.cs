/*
 * Plays the menu side of the game through GameTest's helpers: each fact starts on a fresh folder,
 * sends typed commands and checks the printed screens, the accounts that Server.Load returns, the
 * score and the saved settings. Game time moves only through "wait" commands and the helpers, so
 * timed screens can be checked just before and just after they change. PlayFabClientAPI.Offline is
 * switched on inside a test to make login or ranking calls fail, then switched off to let a retry
 * succeed. A second player is made by passing another device name, which gives it its own CustomId
 * and its own prefs file.
 */
using System;
using System.Linq;
using System.Reflection;
using PlayFab;
using PlayFab.Internal;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void J1_LoadScreenThenMainMenuAfterThreeSeconds()
    {
        SystemInfo.deviceUniqueIdentifier = "device";
        // The Start helper waits the full 3 s at once, so the load is done by hand here to split
        // the wait into 2.5 s and 0.5 s.
        string load = Capture(() => Engine.Start("load")) + Do("wait 2.5");
        Assert.Contains("== load ==", load);
        Assert.DoesNotContain("== main ==", load);
        Assert.Contains("== main ==", Do("wait 0.5"));
    }

    [Fact]
    public void J2_BannerScrollsAndWrapsRound()
    {
        Assert.Contains("banner: bau cua tom ca ga nai", Start());
        // The banner shifts one word per second: after one second the first word has moved to the
        // end.
        Assert.Contains("banner: cua tom ca ga nai bau", Do("wait 1"));
        // Sorting the images by x and subtracting each from the next checks that every gap still
        // equals Scenes.Spacing to three decimals after scrolling; x of 0, s and 2s give the gaps
        // s and s.
        float[] x = Engine.Objects.Single(o => o.name == "MainScroll").GetComponent<MainScroll>().lstImg.Select(i => i.transform.position.x).OrderBy(v => v).ToArray();
        Assert.All(x.Skip(1).Zip(x, (a, b) => a - b), gap => Assert.Equal(Scenes.Spacing, gap, 3));
    }

    [Fact]
    public void J3_FirstLoginCreatesTheAccountAsksForANameAndGivesTheGift()
    {
        string screen = Start();
        // Single also checks that exactly one account exists after the first start.
        Assert.Equal("device", Server.Load().Single().CustomId);
        Assert.Contains("lbTextDoiTen:", screen);
        Assert.Contains("lbTangQua:", screen);
        Assert.Equal(1000, Score);
    }

    [Fact]
    public void DailyGiftOnceACalendarDay()
    {
        Menu();
        Assert.DoesNotContain("lbTangQua:", Restart());
        Assert.Equal(1000, Score);
        // Moving LastLogin back one day makes the next start count as a new day, so the score goes
        // from 1000 to 1500.
        PlayerPrefs.SetString("LastLogin", DateTime.UtcNow.AddDays(-1).ToString());
        Assert.Contains("lbTangQua:", Restart());
        Assert.Equal(1500, Score);
    }

    [Fact]
    public void J3_LoginErrorCanBeRetried()
    {
        PlayFabClientAPI.Offline = true;
        Assert.Contains("Không thể đăng nhập", Start());
        // While Offline stays on, each retry fails the same way.
        Assert.Contains("Không thể đăng nhập", Do("retry"));
        PlayFabClientAPI.Offline = false;
        Assert.Contains("lbTextDoiTen:", Do("retry"));
    }

    [Fact]
    public void J3_CancelledLoginGoesToTheSharePromptAndRankingLogsInFirst()
    {
        PlayFabClientAPI.Offline = true;
        Start();
        Assert.Contains("lbContent: Chia sẻ facebook để nhận 500K", Do("cancel"));
        PlayFabClientAPI.Offline = false;
        // Even with login now working, "ranking" first asks for a name, and only renaming opens
        // the ranking screen.
        Assert.Contains("lbTextDoiTen:", Do("ok", "ranking"));
        Assert.Contains("== bxh ==", Do("type name An", "rename"));
    }

    [Fact]
    public void J4_BlankAndTakenNamesAreRefusedAndMayBeSkipped()
    {
        // The name An is taken first on the device "other", so the default device's try below hits
        // the duplicate-name error.
        Menu("An", "other");
        Start();
        Assert.Contains("Tên người chơi không hợp lệ", Do("type name   ", "rename"));
        string taken = Do("type name An", "rename");
        Assert.Contains("Xảy ra lỗi (trùng tên người chơi", taken);
        Assert.Contains(" skip", taken);
        Assert.Contains("lbContent: Chia sẻ facebook", Do("skip"));
        // Skipping leaves the default device's account with no display name.
        Assert.Null(Server.Load().Single(p => p.CustomId == "device").DisplayName);
    }

    [Fact]
    public void J5_LocalNameAskedUntilStored()
    {
        Assert.Contains("lbTen:", Start());
        Do("type localname Bình", "save");
        Assert.Equal("Bình", PlayerPrefs.GetString("Ten"));
        Assert.DoesNotContain("lbTen:", Restart());
    }

    [Fact]
    public void J6_SharePromptOncePerVisitAndAFreshInterstitialOnEachCall()
    {
        Menu();
        Assert.Contains("lbContent: Chia sẻ facebook để nhận 500K", Restart());
        Do("ok");
        // Reading the private interstitial field before and after the call shows that each call
        // sets a different object there, while the screen shows no share prompt a second time.
        FieldInfo ad = typeof(AdmobManager).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic);
        object before = ad.GetValue(AdmobManager.Instance);
        MainUI.Instance.HienThongBaoChiaSeFb();
        Assert.NotSame(before, ad.GetValue(AdmobManager.Instance));
        Assert.DoesNotContain("lbContent:", Program.Screen());
    }

    [Fact]
    public void J7_FacebookSharePays500OnClose()
    {
        Menu();
        Assert.Contains("lbContent: Bạn được nhận 500K", Do("share"));
        Do("ok");
        // The 500 is paid when the message is closed: 1000 + 500 = 1500.
        Assert.Equal(1500, Score);
    }

    [Fact]
    public void J8_RankingListsPlayersHighestFirstWithTheOwnRowAndRank()
    {
        Menu("Binh", "other");
        // Binh's 2,000 K in the listing below is the 1000 K gift plus this 1000.
        ScoreManager.Instance.UpdateScore(1000);
        Do("ranking");
        Menu("An");
        string bxh = Do("ranking");
        // Removing \r makes the expected text hold on any line ending; the player's own row is
        // rank 2 and drawn in yellow.
        Assert.Contains("name: An\nrank: 2\nassets: 1,000 K\n"
            + "#: 1.\nplayer: Binh\nscore: 2,000 K\n"
            + "#: 2. (yellow)\nplayer: An (yellow)\nscore: 1,000 K (yellow)", bxh.Replace("\r", ""));
        Assert.Contains("== main ==", Do("back"));
        Assert.Contains("== main ==", Do("ranking", "esc"));
    }

    [Fact]
    public void RankingHidesLoadingWhenACallFailsAndEscapeGoesBack()
    {
        Menu();
        PlayFabClientAPI.Offline = true;
        // With calls failing, the loading label must not stay on screen, and escape still returns
        // to the menu.
        Assert.DoesNotContain("lbLoading:", Do("ranking"));
        Assert.Contains("== main ==", Do("esc"));
    }
}
