/*
 * Covers the menu's start button, the ad banner and wiping saves, plus clearing saves from the
 * camp settings.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void J1_StartConnectsAndGoesToTheLessonFirstThenToTheCamp()
    {
        SA_Singleton<GooglePlayConnection>.instance.isInitialized = false;
        Load("menu");
        Tap("Start");
        // Start does not switch scenes at once. After 0.3 s the connection is initialised and,
        // with no training flag saved, level 3 loads.
        Assert.Equal(0, Application.loadedLevel);
        Engine.Wait(0.3f);
        Assert.True(SA_Singleton<GooglePlayConnection>.instance.isInitialized);
        Assert.Equal(3, Application.loadedLevel);

        PlayerPrefs.SetInt("wastraining", 1);
        Load("menu");
        Tap("Start");
        Engine.Wait(0.3f);
        // With the training flag set, start goes to level 2, the camp.
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void J2_TheBannerRefreshesEveryRestartTimeAndSurvivesSceneLoads()
    {
        Load("menu");
        Assert.Contains("AdMob: banner BANNER", log.ToString());
        Engine.Wait(121);
        // 121 seconds span two refresh periods, so the refresh message appears exactly twice.
        Assert.Equal(2, log.ToString().Split("banner refreshed").Length - 1);
        Application.LoadLevel("camp");
        Engine.Frame();
        // The ads object stays alive across the scene load.
        Assert.NotNull(Find("ADS"));
    }

    [Fact]
    public void J3_ResetWipesEverySaveAndClearSavesReloadsTheCamp()
    {
        PlayerPrefs.SetInt("coin", 500);
        Load("menu");
        Tap("Reset");
        Assert.Equal(-1, PlayerPrefs.GetInt("coin", -1));
        // Reset deletes every key and then writes dlAll as 0, so coin falls back to its default.
        Assert.Equal(0, PlayerPrefs.GetInt("dlAll", -1));
        Assert.Contains("DELETE ALL", log.ToString());

        PlayerPrefs.SetInt("coin", 500);
        PlayerPrefs.SetInt("profitPrecentLevel", 4);
        Load("camp");
        Tap("SettingsButton");
        Tap("ClearSaves");
        // ClearSaves reloads the camp, where the purse is back at 300 and the skill key is gone.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("300", Text("coins"));
        Assert.Equal(-1, PlayerPrefs.GetInt("profitPrecentLevel", -1));
    }
}
