/*
 * Checks the numeric rules behind the camp and the mine. These include level caps for upgrades and
 * skills, gem prices for speed-ups and the coin exchange, star grading by time, stone defence,
 * offline income and upgrades that resume after a restart, refused purchases, the auto-click and
 * crit artefacts, and drop chances. Some tests call component methods directly, such as
 * canUpBuild, setStayWithValue and enableMe, to probe values that taps alone do not reach.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void UpgradesAreCappedByMaxLevelAndOtherBuildingsByTheMainBuildingsLevel()
    {
        PlayerPrefs.SetInt("Townhall", 5);
        PlayerPrefs.SetInt("Mine", 5);
        Load("camp");
        upManager up = Get<upManager>("CORES");
        Build townhall = Get<Build>("Townhall"), mine = Get<Build>("Mine");
        // At level 5 the townhall is at its maximum, and the mine may not pass the townhall's
        // level.
        Assert.False(up.canUpBuild(townhall));
        Assert.False(up.canUpBuild(mine));
        townhall.level = mine.level = 4;
        Assert.True(up.canUpBuild(townhall));
        // With both at 4 the townhall can rise, but the mine would pass it, so it cannot.
        Assert.False(up.canUpBuild(mine));
        mine.haveUpCondition = false;
        // Clearing haveUpCondition removes the cap set by the main building.
        Assert.True(up.canUpBuild(mine));
        townhall.level = 5;
        Tap("Townhall");
        Engine.Frame();
        // The scroll is refreshed one frame later and shows MAX LEVEL with an empty condition.
        Assert.Equal(("MAX LEVEL", ""), (Text("BuildUpText"), Text("Condition")));
    }

    [Fact]
    public void SkillsStopAtBuildingLevelTimesSkillsPerLevelAndShowMaxLevelAtTheLastLevel()
    {
        PlayerPrefs.SetInt("coin", 10000);
        PlayerPrefs.SetInt("profitPrecentLevel", 5);
        Load("camp");
        Tap("Townhall");
        Tap("Buy1");
        // With the townhall at level 1 the skill is already at its cap of 5. The purchase is
        // refused, coins stay at 10000, and the upgrade-building and dark markers show.
        Assert.Equal((5, "10000"), (PlayerPrefs.GetInt("profitPrecentLevel"), Text("coins")));
        Assert.NotNull(Find("UpBuild1"));
        Assert.NotNull(Find("Dark1"));

        PlayerPrefs.SetInt("Townhall", 2);
        Load("camp");
        // Townhall level 2 lifts the cap, and a five-entry description list makes level 5 the
        // last, so the cost reads MAX LEVEL.
        Get<Build>("Townhall").mySkills[0].DescriptionsPerLevel = new[] { "1", "2", "3", "4", "5" };
        Tap("Townhall");
        Assert.Equal("MAX LEVEL", Text("SkillCost1"));
    }

    [Fact]
    public void SpeedUpCostsAGemPerStartedTwoMinutesAndSendsTheShortToTheGemShop()
    {
        PlayerPrefs.SetInt("coin", 100000);
        PlayerPrefs.SetInt("gems", 1);
        PlayerPrefs.SetInt("Townhall", 3);
        Load("camp");
        Tap("Townhall");
        Tap("BuildUp");
        Tap("SpeedUp");
        // The upgrade from level 3 has more than two minutes left, which costs 2 gems, one per
        // started two minutes.
        Assert.Equal("2", Text("SpeedGems"));
        Tap("SpeedYes");
        // With only 1 gem the gem shop opens, no gem is spent and the upgrade keeps running.
        Assert.NotNull(Find("GemShopPanel"));
        Assert.True(Get<Build>("Townhall").upgradingNow);
        Assert.Equal("1", Text("gems"));
        Tap("GemShopExit");
        Engine.Wait(31);
        Tap("SpeedUp");
        // After 31 more seconds the rest fits in one started block, so the price drops to 1.
        Assert.Equal("1", Text("SpeedGems"));
        Tap("SpeedYes");
        // After paying 1 of 1 gem the purse ends at 3, so this finished upgrade paid 3 gems.
        Assert.Equal((4, "3"), (Get<Build>("Townhall").level, Text("gems")));
    }

    [Fact]
    public void ConvertRoundsTheShortfallUpToWholeGemsAndBoostsLargeExchanges()
    {
        PlayerPrefs.SetInt("coin", 0);
        PlayerPrefs.SetInt("gems", 1000);
        Load("camp");
        Tap("Townhall");
        Tap("Buy1");
        coinTranslate convert = Get<coinTranslate>("Convert");
        convert.setStayWithValue(12000);
        // 12000 short is 2.4 gems, rounded up to 3, which at 5000 coins a gem shows 15K.
        Assert.Equal("3 -> 15K", Text("ConvertText"));
        convert.setStayWithValue(245000);
        // 245000 is exactly 49 gems, with no boost.
        Assert.Equal("49 -> 245K", Text("ConvertText"));
        convert.setStayWithValue(250000);
        // 250000 is 50 gems, and here the coins are boosted by 10 percent to 275K.
        Assert.Equal("50 -> 275K", Text("ConvertText"));
        convert.setStayWithValue(600000);
        // 600000 is 120 gems, boosted by 20 percent to 720K.
        Assert.Equal("120 -> 720K", Text("ConvertText"));
    }

    [Fact]
    public void StarsAreGradedByBreakTimeAndOnlyTheGainOverTheRecordCounts()
    {
        Load("gameplay");
        Tap("Stone");
        Engine.Wait(5);
        Tap("Stone", 9);
        // A break after about five seconds earns 2 stars and 500 coins.
        Assert.Equal(("500", 2), (Text("coins"), PlayerPrefs.GetInt("drStars")));
        Tap("Stone", 10);
        // The quick second break lifts the record to 3 stars and adds 1000, ending at 1500.
        Assert.Equal(("1500", 3), (Text("coins"), PlayerPrefs.GetInt("drStars")));

        stoneBreakUI stars = Get<stoneBreakUI>("Stars");
        foreach (var (time, shown) in new[] { (3.9f, 3), (4f, 2), (8f, 1), (15f, 0) })
        {
            stars.offAllStars();
            // With thresholds 4, 8 and 15, a time under 4 gives three stars, under 8 two and under
            // 15 one. 4 gives two, 8 gives one and 15 gives none.
            stars.enableMe(time, 4, 8, 15, true);
            // Counts how many of the three star objects exist.
            Assert.Equal(shown, new[] { "Star1", "Star2", "Star3" }.Length - Array.FindAll(new[] { "Star1", "Star2", "Star3" }, s => Find(s) == null).Length);
        }
    }

    [Fact]
    public void DefenceAbsorbsAWeakHitAndIsTakenFromAStrongOne()
    {
        PlayerPrefs.SetInt("loadUnlockId", 1);
        PlayerPrefs.SetInt("finishStoneId", 1);
        Load("gameplay");
        Tap("Stone");
        // On this stone a 1-damage hit is absorbed, so strength stays at 30.
        Assert.Equal("Прочность: 30", Text("StoneHealth"));
        PlayerPrefs.SetInt("damageLevel", 3);
        Load("gameplay");
        Tap("Stone");
        // Damage 3 takes 2, from 30 to 28, so the hit loses one point to the stone.
        Assert.Equal(("Прочность: 28", "Урон: 3"), (Text("StoneHealth"), Text("PickDamage")));
    }

    [Fact]
    public void TimeAwayPaysOfflineIncomeAndAnUpgradeCarriesOnOverARestart()
    {
        DateTime hourAgo = DateTime.Now.AddHours(-1);
        string[] keys = { "lastYear", "latMonth", "lastDay", "lastHour", "lastMinute", "lastSecond" };
        int[] parts = { hourAgo.Year, hourAgo.Month, hourAgo.Day, hourAgo.Hour, hourAgo.Minute, hourAgo.Second };
        for (int i = 0; i < 6; i++) PlayerPrefs.SetInt(keys[i], parts[i]);
        Load("camp");
        // An hour away at 1 coin a second is 3600 on top of the default 300. The range allows for
        // seconds passing during the test.
        Assert.InRange(int.Parse(Text("coins")), 3900, 3902);

        Tap("Townhall");
        Tap("BuildUp");
        Engine.Wait(2);
        Application.LoadLevel("camp");
        Engine.Frame();
        Build townhall = Get<Build>("Townhall");
        Assert.True(townhall.upgradingNow);
        // The 100 coins paid for the upgrade show, and the timer carried over the reload.
        Assert.InRange(int.Parse(Text("coins")), 3800, 3803);
        // Eight more seconds complete the ten-second upgrade.
        Engine.Wait(8);
        Assert.Equal(2, townhall.level);

        // The next upgrade, cut off with no OnDisable, resumes from its own start only.
        Tap("Townhall");
        Tap("BuildUp");
        Assert.Empty(Engine.errors);
        Engine.Reset();
        Load("camp");
        Assert.InRange(Get<Build>("Townhall").upgradeTimer, 0, 1.5f);

        Engine.End();
        // An upgrade start stamped an hour ago with no time counted finishes on the first frames,
        // taking the townhall to 3.
        for (int i = 0; i < 6; i++) PlayerPrefs.SetInt(keys[i] + "_Townhall", parts[i]);
        PlayerPrefs.SetFloat("lastUpTimer_Townhall", 0);
        Load("camp");
        Engine.Frame();
        Assert.Equal(3, Get<Build>("Townhall").level);

        // A clock set back while away takes no coins.
        Engine.End();
        // The purse is read before loading, because a saved time in the future must change
        // nothing.
        string coins = PlayerPrefs.GetInt("coin").ToString();
        DateTime hourAhead = DateTime.Now.AddHours(1);
        int[] ahead = { hourAhead.Year, hourAhead.Month, hourAhead.Day, hourAhead.Hour, hourAhead.Minute, hourAhead.Second };
        for (int i = 0; i < 6; i++) PlayerPrefs.SetInt(keys[i], ahead[i]);
        Load("camp");
        Assert.Equal(coins, Text("coins"));
    }

    [Fact]
    public void PurchasesShortOfMoneyAreRefused()
    {
        PlayerPrefs.SetInt("coin", 50);
        PlayerPrefs.SetInt("gems", 0);
        Load("camp");
        Tap("Townhall");
        Tap("BuildUp");
        Engine.Wait(0.1f);
        // 50 coins against a price of 100 and no gems sends the player to the gem shop, and the
        // upgrade does not start.
        Assert.NotNull(Find("GemShopPanel"));
        Assert.False(Get<Build>("Townhall").upgradingNow);
        Tap("GemShopExit");
        Tap("ShopLock");
        Tap("BuyYes");
        Assert.NotNull(Find("ShopLock"));
        // The shop purchase is refused as well, and its bought key is never written.
        Assert.Equal(("50", -1), (Text("coins"), PlayerPrefs.GetInt("Shop_BUYED", -1)));
    }

    [Fact]
    public void AutoClickStrikesByItselfAndCritArtefactSpeedsAndStrengthensCrits()
    {
        PlayerPrefs.SetInt("artAuto", 1);
        PlayerPrefs.SetInt("artCrit", 1);
        Load("gameplay");
        Tap("ArtAuto");
        Engine.Wait(0.5f);
        // In half a second the auto click alone takes 3 strength.
        Assert.Equal("Прочность: 7", Text("StoneHealth"));
        Engine.Wait(10);
        Assert.Equal(0, Get<pickerCORE>("CORES").autoClickActive);
        string health = Text("StoneHealth");
        Engine.Wait(1);
        // When the buff ends, autoClickActive is 0 and the stone takes no further damage.
        Assert.Equal(health, Text("StoneHealth"));

        Tap("ArtCrit");
        // The crit artefact doubles the crit factor from 3 to 6 and a crit spawns within 0.3
        // seconds.
        Assert.Equal("Крит x6", Text("PickCrit"));
        Engine.Wait(0.3f);
        Assert.NotNull(Find("Crit(Clone)"));
        Engine.Wait(10);
        Assert.Equal("Крит x3", Text("PickCrit"));
        // After the buff both the factor and the minimum spawn interval return to 3.
        Assert.Equal(3f, Get<critPoint>("CritPoint").minTimeInterval);
    }

    [Fact]
    public void ABreakMayDropAnArtefactAndGemsByTheirChances()
    {
        PlayerPrefs.SetFloat("artTimer", 100);
        Engine.Load(1);
        pickerCORE pick = Get<pickerCORE>("CORES");
        // Chances of 100 make both the gem and the artefact drop on this break.
        pick.gemsPrecent = pick.artefactPrecent = 100;
        Tap("Stone", 10);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("drGems"), PlayerPrefs.GetInt("drArts")));
        Assert.NotEqual("", Text("ArtName"));
        pick.gemsPrecent = 0;
        Tap("Stone", 10);
        // With the gem chance at 0 no gem drops, and the artefact count also stays at 1 on the
        // second break.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("drGems"), PlayerPrefs.GetInt("drArts")));
    }
}
