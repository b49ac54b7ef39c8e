/*
 * Tests the BrivaVia game services that hang off one "Lantelin" hub: currencies and their labels,
 * the food energy and its refill timer, daily and overall stats, tiered achievements, the day,
 * hour, minute and eight-hour checkers, the reward path, rating and social links. Each test builds
 * the hub with Hub, wires its own extra components, activates the hub and moves time forward with
 * Frames. Persistence is checked by replacing the hub with Again and reading values back through
 * the new one. So every assertion after Again shows what was saved, not what stayed in memory.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BrivaVia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using DateTime = System.DateTime;

public class BrivaViaTests : SceneTest
{
    /// <summary>
    /// Builds the hub every test starts from: a SimpleSaver registered with SaverManager, Gold and
    /// Gems currencies, a Food energy with a 10-second refill span, four next-time checkers, a
    /// Timer and a SocialManager. Callers set their own fields before calling SetActive(true) on
    /// the result.
    /// </summary>
    private static GameObject Hub()
    {
        GameObject s = Obj("Lantelin");
        s.AddComponent<SaverManager>().Lantelin = s.AddComponent<SimpleSaver>();
        CurrencyManager c = s.AddComponent<CurrencyManager>();
        c.Gold = Obj("Gold", s).AddComponent<Currency>();
        c.Gems = Obj("Gems", s).AddComponent<Currency>();
        Energy food = Obj("Food", s).AddComponent<Energy>();
        food.replenishDuration = new TimerSpan { seconds = 10 };
        s.AddComponent<EnergyManager>().Food = food;
        NextTimeChecker n = s.AddComponent<NextTimeChecker>();
        n.SignUp_RewardPath = Obj("PathDay", s).AddComponent<NextDayChecker>();
        n.Quests = Obj("QuestsDay", s).AddComponent<NextDayChecker>();
        // RewardPathClaimsOncePerGameDay overwrites a save key that contains this child's name,
        // Path8h.
        n.SignUp_RewardPath_8h = Obj("Path8h", s).AddComponent<NextGameDayChecker_Hours>();
        n.Quests_8h = Obj("Quests8h", s).AddComponent<NextGameDayChecker_Hours>();
        s.AddComponent<BrivaVia.Timer>();
        s.AddComponent<SocialManager>();
        return s;
    }

    // A fresh hub on the same save file.
    private static GameObject Again(GameObject old)
    {
        // Unity destroys objects at the end of the frame, so this frame lets the old hub go before
        // a new hub with the same names is built.
        Object.Destroy(old);
        Frames(1);
        return Hub();
    }

    private static Text Txt(GameObject s)
    {
        return Obj("Text", s).AddComponent<Text>();
    }

    [Fact]
    public void GoldSpentShowsInLabelAndIsReadBack()
    {
        GameObject s = Hub();
        CurrencyLabel label = Obj("Label", s).AddComponent<CurrencyLabel>();
        label.text = Txt(s);
        label.gold = true;
        s.SetActive(true);
        Frames(1);
        // Gold starts at 10 on a fresh save.
        Assert.Equal("10", label.text.text);

        // Spending 25 from 10 leaves the label at 0, not -15, and Gems stays at 10.
        Lantelin.Currency.Gold.Amount -= 25;
        Assert.Equal("0", label.text.text);
        Assert.Equal(10, Lantelin.Currency.Gems.Amount);

        // Reading 0 through a new hub shows that the clamped amount was saved.
        s = Again(s);
        s.SetActive(true);
        Assert.Equal(0, Lantelin.Currency.Gold.Amount);
    }

    [Fact]
    public void GemsLabelFollowsGemsOnlyUntilDestroyed()
    {
        GameObject s = Hub();
        CurrencyLabel label = Obj("Label", s).AddComponent<CurrencyLabel>();
        label.text = Txt(s);
        s.SetActive(true);
        Frames(1);
        Lantelin.Currency.Gold.Amount = 3;
        Lantelin.Currency.Gems.Amount += 5;
        // With gold left unset the label follows Gems, so 10 plus 5 shows 15, and setting Gold to
        // 3 does not touch it.
        Assert.Equal("15", label.text.text);

        // Once the label is destroyed and a frame has passed, changes to Gems no longer rewrite
        // its text.
        Object.Destroy(label);
        Frames(1);
        Lantelin.Currency.Gems.Amount = 1;
        Assert.Equal("15", label.text.text);
    }

    [Fact]
    public void SpentFoodShowsInLabelsAndCountsDown()
    {
        GameObject s = Hub();
        EnergyLabel amount = Obj("Amount", s).AddComponent<EnergyLabel>();
        amount.text = Txt(s);
        EnergyTimeLabel time = Obj("Time", s).AddComponent<EnergyTimeLabel>();
        time.text = Txt(s);
        s.SetActive(true);
        Frames(1);
        // A full Food of 5 shows 5/5, and the time label shows MAX while nothing is refilling.
        Assert.Equal(("5/5", "MAX"), (amount.text.text, time.text.text));

        // Spending 2 starts the 10-second refill, and ten frames later the countdown reads 00:09.
        Lantelin.Energy.Food.CurrentAmount -= 2;
        Frames(10);
        Assert.Equal(("3/5", "00:09"), (amount.text.text, time.text.text));

        // Back at the maximum, the refill stops and SecondsToReplenish reports -1.
        Lantelin.Energy.Food.CurrentAmount += 2;
        Assert.Equal(-1, Lantelin.Energy.Food.SecondsToReplenish);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void FoodRefillsAfterTimeAwayUpToMax(int saved)
    {
        GameObject s = Hub();
        SimpleSaver save = s.GetComponent<SimpleSaver>();
        // The test writes by hand the entries the Timer reads for the Food action: the list of
        // action names, then the name, span, next due time and running flag, each under this
        // prefix.
        const string t = "Timer.TimerAction.Energy.Food.";
        save.Save(new List<string> { "Energy.Food" }, "Timer.TimerActionNames");
        save.Save("Energy.Food", t + "name");
        save.Save(10, t + "span.seconds");
        // The next refill fell due 35 s ago. With a 10 s span, due times fall at 35, 25, 15 and 5
        // s ago. A saved 1 therefore reaches exactly 5, and a saved 2 is held at the maximum of 5.
        save.Save(DateTime.Now.AddSeconds(-35).ToBinary(), t + "nextActionDateTime");
        save.Save(true, t + "isRunning");
        save.Save(saved, "Energy.Food.currentAmount");
        s.SetActive(true);
        Frames(11);
        Assert.Equal(5, Lantelin.Energy.Food.CurrentAmount);
        Assert.Equal(-1, Lantelin.Energy.Food.SecondsToReplenish);
    }

    [Fact]
    public void ResetDailyKeepsOverallAndResetOverallClearsIt()
    {
        GameObject s = Hub();
        // The stats sit under the StatsManager object, and its two resets reach the int, float and
        // bool kinds alike.
        StatsManager m = Obj("Stats", s).AddComponent<StatsManager>();
        Stat_Int kills = Obj("Kills", m.gameObject).AddComponent<Stat_Int>();
        Stat_Float walked = Obj("Walked", m.gameObject).AddComponent<Stat_Float>();
        Stat_Bool won = Obj("Won", m.gameObject).AddComponent<Stat_Bool>();
        s.SetActive(true);
        kills.Add(3);
        walked.Add(1.5f);
        won.SetTrue();

        // ResetDaily zeroes each Daily value (3, 1.5, true) and keeps each Overall value.
        m.ResetDaily();
        Assert.Equal((0, 3), (kills.Daily, kills.Overall));
        Assert.Equal((0f, 1.5f), (walked.Daily, walked.Overall));
        Assert.Equal((false, true), (won.Daily, won.Overall));

        kills.Add(2);
        // ResetOverall does the reverse: the 2 added after the daily reset stays in Daily, while
        // every Overall goes back to zero or false.
        m.ResetOverall();
        Assert.Equal((2, 0), (kills.Daily, kills.Overall));
        Assert.Equal((0f, false), (walked.Overall, won.Overall));
    }

    [Fact]
    public void IntAchievementPaysEachTierOnceInOrder()
    {
        GameObject s = Hub();
        CurrencyManager c = s.GetComponent<CurrencyManager>();
        Stat_Int kills = Obj("Kills", s).AddComponent<Stat_Int>();
        Achievement_Int a = Obj("Killer", s).AddComponent<Achievement_Int>();
        a.sourceStat = kills;
        // Tier 0 pays 20 Gems at 5 kills and tier 1 pays 30 Gold at 10 kills. Both currencies
        // start at 10.
        a.tiers = new[] {
            new Tier_Int { limit = 5, rewardAmount = 20, rewardCurrency = c.Gems },
            new Tier_Int { limit = 10, rewardAmount = 30, rewardCurrency = c.Gold } };
        s.SetActive(true);
        // Six kills reach only tier 0. The claim pays 20 Gems (10 to 30) and moves CurrentTier to
        // 1, and the second claim, at 6 of 10, pays nothing.
        kills.Add(6);
        a.Claim();
        Assert.Equal((30, 10, 1), (c.Gems.Amount, c.Gold.Amount, a.CurrentTier));
        a.Claim();
        Assert.Equal(10, c.Gold.Amount);

        // At 10 kills the first claim pays tier 1 (Gold 10 to 40). The second claim finds the last
        // tier already claimed and pays nothing.
        kills.Add(4);
        a.Claim();
        a.Claim();
        Assert.Equal((40, 30, true), (c.Gold.Amount, c.Gems.Amount, a.CurrentTierClaimed));

        s = Again(s);
        // This new achievement has the same object name and no tiers or stat set, yet it reads
        // back tier 1 as claimed.
        a = Obj("Killer", s).AddComponent<Achievement_Int>();
        s.SetActive(true);
        Assert.Equal((1, true), (a.CurrentTier, a.CurrentTierClaimed));
    }

    [Fact]
    public void BoolTiersReadTheirOwnStatAndFloatLimitIsInclusive()
    {
        GameObject s = Hub();
        Currency gems = s.GetComponent<CurrencyManager>().Gems;
        Stat_Bool won = Obj("Won", s).AddComponent<Stat_Bool>();
        Stat_Bool wonTwice = Obj("WonTwice", s).AddComponent<Stat_Bool>();
        Achievement_Bool b = Obj("Winner", s).AddComponent<Achievement_Bool>();
        // Each bool tier reads its own stat, so tier 1 waits on wonTwice even after won is true.
        b.tiers = new[] {
            new Tier_Bool { boolStat = won, rewardCurrency = gems, rewardAmount = 5 },
            new Tier_Bool { boolStat = wonTwice, rewardCurrency = gems, rewardAmount = 50 } };
        Stat_Float walked = Obj("Walked", s).AddComponent<Stat_Float>();
        Achievement_Float f = Obj("Walker", s).AddComponent<Achievement_Float>();
        f.sourceStat = walked;
        f.tiers = new[] { new Tier_Float { limit = 2.5f, rewardAmount = 7, rewardCurrency = gems } };
        s.SetActive(true);
        // No condition is met yet, so neither claim pays and Gems stays at 10.
        b.Claim();
        f.Claim();
        Assert.Equal(10, gems.Amount);

        won.SetTrue();
        // The 2.5 walked equals the float limit, and that counts as reached.
        walked.Add(2.5f);
        // Gems goes 10 + 5 (bool tier 0) + 7 (float tier) = 22. The repeated claims pay nothing,
        // and bool tier 1 stays unclaimed while wonTwice is false.
        b.Claim();
        b.Claim();
        f.Claim();
        f.Claim();
        Assert.Equal(22, gems.Amount);
        Assert.Equal((1, false, true), (b.CurrentTier, b.CurrentTierClaimed, f.CurrentTierClaimed));
    }

    [Fact]
    public void DayHourMinuteCheckersAreDueUntilCheckedEvenAfterReload()
    {
        GameObject s = null;
        NextHourChecker hour = null;
        NextMinuteChecker minute = null;
        // Builds a fresh hub on the first call and a reloaded hub after that, adding new hour and
        // minute checkers each time.
        void Build()
        {
            s = s == null ? Hub() : Again(s);
            hour = Obj("Hour", s).AddComponent<NextHourChecker>();
            minute = Obj("Minute", s).AddComponent<NextMinuteChecker>();
            s.SetActive(true);
        }
        Build();
        NextDayChecker day = Lantelin.NextTimeChecker.Quests;
        // On an empty save every checker reports due.
        Assert.True(day.IsNextDay() && hour.IsNextHour() && minute.IsNextMinute());
        day.SetCheckAtNow();
        hour.SetCheckAtNow();
        minute.SetCheckAtNow();
        Assert.False(day.IsNextDay() || hour.IsNextHour() || minute.IsNextMinute());

        // After the reload the checked times come from the save, so none of the three is due. The
        // SignUp_RewardPath day checker was never checked and is still due.
        Build();
        Assert.False(Lantelin.NextTimeChecker.Quests.IsNextDay() || hour.IsNextHour() || minute.IsNextMinute());
        Assert.True(Lantelin.NextTimeChecker.SignUp_RewardPath.IsNextDay());
    }

    [Fact]
    public void UtilsCompareCalendarPeriodsAndFormatSeconds()
    {
        // 23:59:59 is one second before midnight, so two seconds later falls on the next calendar
        // day.
        DateTime late = new DateTime(2024, 3, 1, 23, 59, 59);
        // The later time goes first. Swapped, as in the third case, the result is false.
        Assert.True(Lantelin.Utils.IsAtLeastNextDay(late.AddSeconds(2), late));
        Assert.False(Lantelin.Utils.IsAtLeastNextDay(late, late.Date));
        Assert.False(Lantelin.Utils.IsAtLeastNextDay(late, late.AddSeconds(2)));
        // 23:00:59 to 23:59:59 is 59 minutes but still the same hour.
        Assert.False(Lantelin.Utils.IsAtLeastNextHour(late, late.AddMinutes(-59)));
        // 23:58:59 to 23:59:00 is one second but a new minute, whereas 23:59:01 to 23:59:59 stays
        // inside one minute.
        Assert.True(Lantelin.Utils.IsAtLeastNextMinute(late.AddSeconds(-59), late.AddSeconds(-60)));
        Assert.False(Lantelin.Utils.IsAtLeastNextMinute(late, late.AddSeconds(-58)));
        // 125 s is 2 min 5 s, and 3725 s is 1 h 2 min 5 s.
        Assert.Equal("02:05", Lantelin.Utils.GetFormattedTime_Minutes(125));
        Assert.Equal("01:02:05", Lantelin.Utils.GetFormattedTime_Hours(3725));
    }

    [Fact]
    public void GameDayCheckerWaitsForTheNextBlockAndLabelCountsDown()
    {
        GameObject s = Hub();
        NextGameDayHoursTimeLabel label = Obj("Label", s).AddComponent<NextGameDayHoursTimeLabel>();
        label.rewardPath = true;
        label.text = Txt(s);
        s.SetActive(true);
        NextGameDayChecker_Hours g = Lantelin.NextTimeChecker.SignUp_RewardPath_8h;
        Assert.True(g.IsNextGameDay());
        // While a game day is due, the label shows zero time left.
        Assert.Equal("00:00:00", label.text.text);

        g.SetCheckAtNow();
        Assert.False(g.IsNextGameDay());
        DateTime now = DateTime.Now;
        // Blocks start every eight hours. For example, at 13:20 the next start is 13 / 8 * 8 + 8 =
        // 16, so 16:00. From 16:00 on the sum is 24, which is the next midnight.
        DateTime next = now.Date.AddHours(now.Hour / 8 * 8 + 8);
        int left = (int)(next - now).TotalSeconds;
        // The range allows one second of truncation between the test's clock reading and the
        // checker's.
        Assert.InRange(g.GetSecondToNextGameDay(), left - 1, left);

        Frames(10);
        int later = g.GetSecondToNextGameDay();
        // The label can trail the checker by a second, so either text passes.
        Assert.Contains(label.text.text, new[] {
            Lantelin.Utils.GetFormattedTime_Hours(later), Lantelin.Utils.GetFormattedTime_Hours(later + 1) });

        // A label in a fresh scene over the save counts down to the saved boundary from its first refresh.
        s = Again(s);
        label = Obj("Label", s).AddComponent<NextGameDayHoursTimeLabel>();
        label.rewardPath = true;
        label.text = Txt(s);
        // The time left is read before activation and the label reads the clock after it, so the
        // label may show one second less.
        left = (int)(next - DateTime.Now).TotalSeconds;
        s.SetActive(true);
        Assert.Contains(label.text.text, new[] {
            Lantelin.Utils.GetFormattedTime_Hours(left), Lantelin.Utils.GetFormattedTime_Hours(left - 1) });
    }

    [Fact]
    public void RewardPathClaimsOncePerGameDay()
    {
        GameObject s = null;
        // Builds or reloads the hub and adds a RewardPath, then waits one frame after activation
        // before handing it back.
        RewardPath Build()
        {
            s = s == null ? Hub() : Again(s);
            RewardPath r = Obj("Path", s).AddComponent<RewardPath>();
            s.SetActive(true);
            Frames(1);
            return r;
        }
        RewardPath p = Build();
        int claims = 0;
        p.CurrentRewardClaimedEvent += () => claims++;
        Assert.False(p.IsRewardClaimed(0));
        // A second claim in the same game day is ignored: the event fires once and only reward 0
        // is marked.
        p.ClaimCurrentReward();
        p.ClaimCurrentReward();
        Assert.Equal(1, claims);
        Assert.True(p.IsRewardClaimed(0) && !p.IsRewardClaimed(1));

        // After a reload in the same game day the path stays on reward 0, still marked as claimed.
        p = Build();
        Assert.Equal(0, p.CurrentReward);
        Assert.True(p.IsRewardClaimed(0));

        // Moves the Path8h checker's saved boundary an hour into the past. The reloaded path then
        // sees a new game day and moves to reward 1, while reward 0 stays claimed.
        s.GetComponent<SimpleSaver>().Save(DateTime.Now.AddHours(-1).ToBinary(), "NextGameDayChecker_Hours.Path8h.nextGameDay");
        p = Build();
        Assert.Equal(1, p.CurrentReward);
        Assert.False(p.IsRewardClaimed(1));
        p.ClaimCurrentReward();
        Assert.True(p.IsRewardClaimed(0) && p.IsRewardClaimed(1));
    }

    [Fact]
    public void RateMeOpensOnlyASetLinkAndRemembersRating()
    {
        GameObject s = Hub();
        RateMe r = Obj("Rate", s).AddComponent<RateMe>();
        s.SetActive(true);
        // With no Google Play link set, opening logs no OpenURL.
        r.OpenRateMe();
        Assert.DoesNotContain("OpenURL", Log);
        r.GooglePlay_link = "market://details?id=quiz";
        r.OpenRateMe();
        Assert.Contains("OpenURL: market://details?id=quiz", Log);
        // Opening the link does not set AlreadyRated. Only the assignment below does, and the
        // value survives the reload.
        Assert.False(r.AlreadyRated);

        r.AlreadyRated = true;
        s = Again(s);
        r = Obj("Rate", s).AddComponent<RateMe>();
        s.SetActive(true);
        Assert.True(r.AlreadyRated);
    }

    [Fact]
    public void SocialButtonsOpenTheManagersSetLinks()
    {
        GameObject s = Hub();
        SocialManager m = s.GetComponent<SocialManager>();
        // The web button has an empty link to open.
        m.webUrl = "";
        SocialButton Button(bool facebook, bool web, bool more)
        {
            SocialButton b = Obj("Button", s).AddComponent<SocialButton>();
            // A button with none of the other three flags set becomes the twitter button.
            b.twitter = !(facebook || web || more);
            (b.facebook, b.web, b.moreGames) = (facebook, web, more);
            return b;
        }
        SocialButton[] buttons = {
            Button(false, false, false), Button(true, false, false), Button(false, true, false), Button(false, false, true) };
        s.SetActive(true);
        foreach (SocialButton b in buttons) b.Tapped();
        Assert.Contains("OpenURL: " + m.twitterUrl, Log);
        Assert.Contains("OpenURL: " + m.facebookUrl, Log);
        Assert.Contains("OpenURL: " + m.googlePlay_MoreGames, Log);
        // Four taps give three URLs: twitter, facebook and more games. The web button, with its
        // empty link, adds nothing.
        Assert.Equal(3, Regex.Matches(Log, "OpenURL").Count);
    }
}
