/*
 * Exercises the mine scene: breaking stones by taps, crits and the auto clicker, the stone arrows,
 * artefacts, achievements, the training lesson and the way back to the camp. Crit steps frames
 * until a random crit exists. Hints lists which of eight hint objects are present, so a test can
 * wait on random spawns and follow the lesson step by step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MineTests : GameTest
{
    static GameObject Crit()
    {
        // Gives up after 600 frames and then returns null.
        for (int i = 0; i < 600 && Find("Crit(Clone)") == null; i++) Engine.Frame();
        return Find("Crit(Clone)");
    }

    [Fact]
    public void J14_BreakingAStonePaysByStarsSavesTheRecordAndUnlocksTheNext()
    {
        Load("gameplay");
        Tap("Stone");
        // The first stone has 10 strength and the pick does 1 damage, so one tap leaves 9 and a
        // damage text shows 1.
        Assert.Equal(("Прочность: 9", "1"), (Text("StoneHealth"), Text("DamageText(Clone)")));
        Tap("Stone", 9);
        // The tenth tap breaks it. A quick break earns 1000 coins, and the next stone shows full
        // strength 10.
        Assert.Equal(("1000", "Прочность: 10"), (Text("coins"), Text("StoneHealth")));
        Assert.True(PlayerPrefs.GetFloat("Granite_time") < 4);
        // The break unlocks stone 1 and records 3 stars and 1 broken stone.
        Assert.Equal((1, 3, 1), (PlayerPrefs.GetInt("loadUnlockId"), PlayerPrefs.GetInt("drStars"), PlayerPrefs.GetInt("brStones")));
        Engine.Wait(0.6f);
        Assert.NotNull(Find("Star3"));
        // The stars appear after a short delay, and the right arrow now shows because the next
        // stone is unlocked.
        Assert.True(Get<SpriteRenderer>("ArrowRight").enabled);
    }

    [Fact]
    public void J15_ArrowsSwitchBetweenUnlockedStonesAndTheChoiceIsRemembered()
    {
        PlayerPrefs.SetInt("loadUnlockId", 1);
        Load("gameplay");
        // The first stone has nothing to its left.
        Assert.False(Get<SpriteRenderer>("ArrowLeft").enabled);
        Tap("ArrowRight");
        Assert.Equal(("Basalt", "2", "basalt"), (Text("StoneName"), Text("RockNum"), Sprite("Stone")));
        // Basalt is the last unlocked stone, so the right arrow hides and a further tap changes
        // nothing.
        Assert.False(Get<SpriteRenderer>("ArrowRight").enabled);
        Tap("ArrowRight");
        Assert.Equal("Basalt", Text("StoneName"));
        Load("gameplay");
        // The chosen stone is restored after a reload.
        Assert.Equal("Basalt", Text("StoneName"));
        Assert.True(Get<SpriteRenderer>("ArrowLeft").enabled);
    }

    [Fact]
    public void J16_ACritSpawnsInTheEllipseStrikesWithTheCritFactorOrVanishes()
    {
        Load("gameplay");
        GameObject crit = Crit();
        Vector3 p = crit.transform.position;
        // These bounds are the box around an ellipse with half-axes 1 and 0.5.
        Assert.True(System.Math.Abs(p.x) <= 1 && System.Math.Abs(p.y) <= 0.5f);
        Engine.Click(p.x, p.y);
        // A crit hit multiplies the damage of 1 by 3, leaving 7 of 10, shown in red.
        Assert.Equal("Прочность: 7", Text("StoneHealth"));
        Assert.Equal(Color.red, Get<TextMesh>("DamageText(Clone)").color);
        Crit();
        // A crit that is not tapped disappears within 1.1 seconds.
        Engine.Wait(1.1f);
        Assert.Null(Find("Crit(Clone)"));
    }

    [Fact]
    public void J17_AnOwnedArtefactStartsByATapAndIsRestoredAfterBuffTime()
    {
        PlayerPrefs.SetInt("artStrength", 1);
        Load("gameplay");
        Tap("ArtStrength");
        // Starting the artefact doubles damage from 1 to 2 and uses up the one owned copy.
        Assert.Equal(("Урон: 2", "Сила", 0), (Text("PickDamage"), Text("ArtName"), PlayerPrefs.GetInt("artStrength")));
        Tap("Stone");
        Assert.Equal("Прочность: 8", Text("StoneHealth"));
        // After ten seconds the buff ends, damage returns to 1 and the button shows as off.
        Engine.Wait(10);
        Assert.Equal("Урон: 1", Text("PickDamage"));
        Assert.NotNull(Find("ArtStrengthOff"));
        Assert.Null(Find("ArtEffect"));
    }

    [Fact]
    public void J18_AchievementTiersPayGemsReportAndAreSavedOnDisable()
    {
        Load("gameplay");
        // Eleven taps reach the first clicks tier, and the three-star break reaches the first
        // stars tier. One broken stone is still short of the stones tier.
        Tap("Stone", 11);
        string reports = log.ToString();
        Assert.Contains("achievement clicks_1", reports);
        Assert.Contains("achievement stars_1", reports);
        Assert.DoesNotContain("achievement stones_1", reports);
        Application.LoadLevel("camp");
        Engine.Frame();
        // Leaving the scene disables its objects, and that is when the counters are saved.
        Assert.Equal((11, 1, 1, 3), (PlayerPrefs.GetInt("clickLevel"), PlayerPrefs.GetInt("clickL"), PlayerPrefs.GetInt("stonesLevel"), PlayerPrefs.GetInt("starsLevel")));
    }

    [Fact]
    public void J19_ToCampCarriesTheMinesPurseToTheCamp()
    {
        Load("gameplay");
        Tap("Stone", 10);
        // A break may drop gems, so their count is read here instead of being fixed.
        string gems = Text("gems");
        Tap("ToCamp");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(("1000", gems), (Text("coins"), Text("gems")));
    }

    [Fact]
    public void J20_TheAutoClickerStrikesClickPerSecondTimesASecond()
    {
        Load("gameplay");
        // The clicker starts inactive, which GameObject.Find cannot see, so it is taken from the
        // engine's full object list.
        Engine.objects.First(g => g.name == "RoboClicker").SetActive(true);
        Engine.Wait(1.1f);
        // Within 1.1 seconds it strikes ten times and breaks the first stone for 1000 coins.
        Assert.Equal(("1000", 1), (Text("coins"), PlayerPrefs.GetInt("brStones")));
    }

    static string Hints()
    {
        return string.Join(",", Enumerable.Range(0, 8).Where(i => Find("Hint" + i) != null));
    }

    [Fact]
    public void J21_TrainingShowsOneHintAtATimeStepsOnAndFollowsTheBreaks()
    {
        Load("LessonGamePlay");
        Assert.Equal("0", Hints());
        Engine.Wait(30);
        Assert.Equal("1", Hints());
        Tap("Stone", 10);
        // Breaking the stone moves the lesson to hint 2, but training is not yet marked as done.
        Assert.Equal("2", Hints());
        Assert.Equal(0, PlayerPrefs.GetInt("wastraining"));
        Engine.Wait(60);
        Assert.Equal("6", Hints());
        Tap("Stone", 10);
        Assert.Equal("7", Hints());
        // The second break finishes the lesson at hint 7 and saves the training flag as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("wastraining"));
    }
}
