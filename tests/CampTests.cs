/*
 * Drives the camp scene through the GameTest helpers. Each test seeds saves with PlayerPrefs,
 * loads a scene, taps objects by name and checks the texts, sprites, saved keys and console output
 * that result. The tests cover the purse and its income tick, the building scroll, skill
 * purchases, timed upgrades and gem speed-ups, the coin exchange, buying a locked building, the
 * artefact and gem shops, settings and the two ways into the mine. GameTest wipes saves and resets
 * the engine before each test, so every value asserted here follows from the keys set at the top
 * of that test.
 */
using System;
using UnityEngine;
using Xunit;

public class CampTests : GameTest
{
    [Fact]
    public void J4_ThePurseLoadsDefaultsPaysIncomeEverySecondAndShortensLongValues()
    {
        Load("camp");
        // With no saves the purse starts at 300 coins and 5 gems, and one second at the base
        // income adds a single coin.
        Assert.Equal(("300", "5"), (Text("coins"), Text("gems")));
        Engine.Wait(1.1f);
        Assert.Equal("301", Text("coins"));

        // Skill level 3 pays 3 coins a tick, so 999998 becomes 1000001. The saved key keeps the
        // exact sum while the label shortens it to 1000K.
        PlayerPrefs.SetInt("coin", 999998);
        PlayerPrefs.SetInt("profitPrecentLevel", 3);
        Load("camp");
        Engine.Wait(1.1f);
        Assert.Equal("1000K", Text("coins"));
        Assert.Equal(1000001, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void J5_ABuildingTapOpensItsScrollWhichBlocksSceneTapsUntilClosed()
    {
        PlayerPrefs.SetInt("coin", 60);
        Load("camp");
        Tap("Townhall");
        Assert.Equal(("Townhall 1 Ур.", "100"), (Text("BuildName"), Text("BuildCost")));
        Assert.Equal("Улучшить Townhall до 2 Ур.", Text("Condition"));
        Assert.Equal(("Profit\nДоход 1/сек", "50"), (Text("SkillName1"), Text("SkillCost1")));
        // While the scroll is open, a tap on another building must leave it showing the townhall.
        Tap("Mine");
        Assert.Equal("Townhall 1 Ур.", Text("BuildName"));
        Tap("ScrollExit");
        Assert.Null(Find("Scroll"));
        // Once the scroll is closed, building taps work again.
        Tap("Mine");
        Assert.Equal(("Mine 1 Ур.", "Нужна ратуша 2 ур."), (Text("BuildName"), Text("Condition")));
        Assert.Equal(Color.red, Get<TextMesh>("SkillCost3").color);
        Assert.NotNull(Find("MineEnter"));
    }

    [Fact]
    public void J6_BuyingASkillChargesSavesAndRaisesTheIncome()
    {
        PlayerPrefs.SetInt("coin", 1000);
        Load("camp");
        Tap("Townhall");
        // The second skill slot only appears after the first skill has been bought.
        Assert.Null(Find("Skill2"));
        Tap("Buy1");
        Assert.Equal(2, PlayerPrefs.GetInt("profitPrecentLevel"));
        // Paying 50 of 1000 leaves 950 and the next level is priced at 100. Income goes from 1 to
        // 2 coins a second, so one tick gives 952.
        Assert.Equal(("950", "100"), (Text("coins"), Text("SkillCost1")));
        Assert.NotNull(Find("Skill2"));
        Engine.Wait(1.1f);
        Assert.Equal("952", Text("coins"));
    }

    [Fact]
    public void J7_AnUpgradeChargesCountsDownAndRaisesTheLevel()
    {
        PlayerPrefs.SetInt("coin", 1000);
        Load("camp");
        Tap("Townhall");
        Tap("BuildUp");
        Build townhall = Get<Build>("Townhall");
        Assert.True(townhall.upgradingNow);
        Assert.Equal("900", Text("coins"));
        // The first upgrade runs ten seconds, and the timer shows hours:minutes:seconds, already
        // at 9 right after the start.
        Assert.Equal("0:0:9", Text("TownhallTimer"));
        Engine.Wait(10);
        Assert.Equal(2, townhall.level);
        Assert.Equal(2, PlayerPrefs.GetInt("Townhall"));
        // Finishing switches the sprite and pays one gem, taking the 5 starting gems to 6.
        Assert.Equal(("townhall_2", "6"), (Sprite("Townhall"), Text("gems")));
        Assert.Null(Find("TownhallTimer"));
        Assert.NotNull(Find("TownhallSmokeFx"));
        Assert.Contains("achievement townhall_1 +100", log.ToString());
        Tap("Townhall");
        Assert.Equal("500", Text("BuildCost"));
    }

    [Fact]
    public void J8_SpeedUpPaysGemsAndFinishesTheUpgradeAtOnce()
    {
        PlayerPrefs.SetInt("coin", 1000);
        Load("camp");
        Tap("Townhall");
        Tap("BuildUp");
        Tap("SpeedUp");
        // The remaining time costs 1 gem. 5 gems minus 1, plus the gem the finished upgrade pays,
        // leaves 5 again.
        Assert.Equal("1", Text("SpeedGems"));
        Tap("SpeedYes");
        Assert.Equal(2, Get<Build>("Townhall").level);
        Assert.Equal("5", Text("gems"));
        Assert.Null(Find("SpeedWindow"));
    }

    [Fact]
    public void J9_ConvertTurnsTheShortfallIntoGemsAndFinishesThePurchase()
    {
        PlayerPrefs.SetInt("coin", 10);
        Load("camp");
        Tap("Townhall");
        Tap("Buy1");
        // 10 coins against a cost of 50 leaves 40 short, rounded up to 1 gem that buys 5K coins.
        // The click at this point raises the offer to 3 gems.
        Assert.Equal("1 -> 5K", Text("ConvertText"));
        Engine.Click(0.4f, -4);
        Assert.Equal("3 -> 15K", Text("ConvertText"));
        Tap("ConvertBuy");
        Assert.Null(Find("Convert"));
        // 10 + 15000 - 50 = 14960 coins and 5 - 3 = 2 gems. The pending skill is bought and the
        // scroll stays open.
        Assert.Equal(("14960", "2"), (Text("coins"), Text("gems")));
        Assert.Equal(2, PlayerPrefs.GetInt("profitPrecentLevel"));
        Assert.NotNull(Find("Scroll"));

        // Opened later with no purchase pending, an exchange buys no skill.
        Get<sceneUiCORE>("CORES").activeEndependenceElement(Get<skillBuyButton>("Buy1").donateBoard, -1, (Build)null);
        Tap("ConvertBuy");
        Assert.Equal(2, PlayerPrefs.GetInt("profitPrecentLevel"));
    }

    [Fact]
    public void J10_ALockedBuildingIsBoughtThroughItsWindow()
    {
        PlayerPrefs.SetInt("coin", 1000);
        Load("camp");
        // The lock object sits over the unbought shop, and tapping it opens the purchase window.
        Tap("ShopLock");
        Assert.Equal("Магазин", Text("BuyName"));
        Tap("BuyYes");
        Assert.Equal(1, PlayerPrefs.GetInt("Shop_BUYED"));
        // The purchase takes 200 of 1000 coins. The shop shows its broken sprite until five
        // seconds later.
        Assert.Equal(("800", "shop_broken"), (Text("coins"), Sprite("Shop")));
        Assert.Null(Find("ShopLock"));
        Engine.Wait(5);
        Assert.Equal("shop_1", Sprite("Shop"));
        Tap("Shop");
        Assert.Equal("Shop 1 Ур.", Text("BuildName"));
    }

    [Fact]
    public void J11_TheArtefactShopSellsForGemsAndSendsTheShortToTheGemShop()
    {
        Load("camp");
        Tap("ArtShop");
        Assert.Equal("Сила", Text("ArtShopName0"));
        // At 5 gems the second item is affordable and the third is not.
        Assert.Equal((Color.white, Color.red), (Get<TextMesh>("ArtShopCost1").color, Get<TextMesh>("ArtShopCost2").color));
        Tap("0");
        Assert.Equal(("2", 1), (Text("gems"), PlayerPrefs.GetInt("artStrength")));
        // The first buy cost 3 gems and left 2, so the second item is now short and the tap swaps
        // the panel for the gem shop.
        Tap("1");
        Assert.Null(Find("ArtShopPanel"));
        Assert.Equal("Горсть самоцветов", Text("GemShopName0"));
        // Gems added straight through the shop show at once, 2 + 10.
        InGameShop.AddGems(10);
        Assert.Equal("12", Text("gems"));
        Tap("GemShopExit");
        Assert.Null(Find("GemShopPanel"));

        // The artefact bought here is counted in the mine scene and its button shows as on.
        Load("gameplay");
        Assert.Equal(1, Get<Artefact>("ArtStrength").value);
        Assert.NotNull(Find("ArtStrengthOn"));
    }

    [Fact]
    public void J12_SettingsMuteAndRememberSoundSwitchVibrationAndShowTheBoard()
    {
        SA_Singleton<GooglePlayConnection>.instance.connect();
        Load("camp");
        Tap("SettingsButton");
        // The settings panel is open, so this building tap opens no scroll.
        Tap("Townhall");
        Assert.Null(Find("Scroll"));
        Tap("SoundFx");
        Tap("Vibration");
        Tap("Leaderboard");
        Assert.Equal(0f, Get<AudioSource>("Effects").volume);
        Assert.Equal(("vibration_off", 0), (Sprite("Vibration"), PlayerPrefs.GetInt("vibr", 1)));
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", log.ToString());
        Tap("SettingsClose");
        Assert.Null(Find("SettingsPanel"));
        // After a reload the muted effects stay at 0 while the untouched music is still at full
        // volume.
        Load("camp");
        Assert.Equal((0f, 1f), (Get<AudioSource>("Effects").volume, Get<AudioSource>("Music").volume));
    }

    [Fact]
    public void J13_MineEnterAndToMineLoadTheMine()
    {
        Load("camp");
        Tap("ToMine");
        // Index 1 is the scene the other tests load as gameplay.
        Assert.Equal(1, Application.loadedLevel);
        Load("camp");
        Tap("Mine");
        Tap("MineEnter");
        Assert.Equal(1, Application.loadedLevel);
    }
}
