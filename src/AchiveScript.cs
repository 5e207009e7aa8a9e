/*
 * Tracks four counters (clicks, three-star results, profit events and broken stones), each with
 * its own tier index. When a counter passes the threshold of its current tier, the code plays the
 * gem animation, grants that tier's gems through playCs, reports the tier's Google Play
 * achievement and moves to the next tier. OnEnable loads counters and tiers from PlayerPrefs and
 * OnDisable writes them back.
 */
using UnityEngine;

public class AchiveScript : MonoBehaviour
{
    /// <summary>
    /// Per-tier thresholds. The matching ...Id and ...G arrays are read at the same tier index, so
    /// they need at least as many entries as the threshold array.
    /// </summary>
    public int[] clicksPerLevel = new int[5];
    public int[] thStarsPerLevel = new int[5];
    public int[] profitPerLevel = new int[5];
    public int[] stonesPerLevel = new int[5];

    public string[] clickAchivmentsId = new string[5];
    public string[] starskAchivmentsId = new string[5];
    public string[] profitAchivmentsId = new string[5];
    public string[] stonesAchivmentsId = new string[5];

    public int[] clicksPerLevelG = new int[5];
    public int[] thStarsPerLevelG = new int[5];
    public int[] profitPerLevelG = new int[5];
    public int[] stonesPerLevelG = new int[5];

    public GemScript gemCs;
    public playCORE playCs;

    int clickLevel, starsLevel, profitLevel, stonesLevel;
    int click, threeStars, profitCoin, brokenStones;
    public bool destroySaves;
    // Use this for initialization
    void OnEnable ()
    {
        // Counter keys end in "Level" and tier keys end in "L". Both sets match the keys written
        // in OnDisable.
        click = PlayerPrefs.GetInt("clickLevel", 0);
        threeStars = PlayerPrefs.GetInt("starsLevel", 0);
        profitCoin =  PlayerPrefs.GetInt("profitLevel", 0);
        brokenStones = PlayerPrefs.GetInt("stonesLevel", 0);


        clickLevel =  PlayerPrefs.GetInt("clickL", 0);
        starsLevel =  PlayerPrefs.GetInt("starsL", 0);
        profitLevel =  PlayerPrefs.GetInt("profitL", 0);
        stonesLevel =  PlayerPrefs.GetInt("stonesL", 0);
    }

    //START ACHIVES FUNCTIONS
    public void newBrokeStone()
    {
        brokenStones++;

        // The comparison is strict, so with a threshold of 10 the reward comes on the 11th stone.
        // At most one tier is crossed per call, and nothing more is given once the tier index
        // reaches the array length.
        if(stonesLevel < stonesPerLevel.Length && brokenStones > stonesPerLevel[stonesLevel])
        {
            gemCs.gemGetAnimation();
            playCs.newGems(stonesPerLevelG[stonesLevel], true);
            SA_Singleton<GooglePlayManager>.instance.reportAchievementById(stonesAchivmentsId[stonesLevel]);
            stonesLevel++;
        }
    }
    public void newThreeStars(int newStar)
    {
        // Adds newStar, so one call can land far past a threshold yet still advance only one tier.
        threeStars += newStar;
        if (starsLevel < thStarsPerLevel.Length && threeStars > thStarsPerLevel[starsLevel])
        {
            gemCs.gemGetAnimation();
            playCs.newGems(thStarsPerLevelG[starsLevel], true);

            SA_Singleton<GooglePlayManager>.instance.reportAchievementById(starskAchivmentsId[starsLevel]);
            starsLevel++;
        }
    }
    public void newProfitCoin(int coin)
    {
        // Counts one per call. The coin argument is not added.
        profitCoin++;

        if (profitLevel < profitPerLevel.Length && profitCoin > profitPerLevel[profitLevel])
        {
            gemCs.gemGetAnimation();
            playCs.newGems(profitPerLevelG[profitLevel], true);
            SA_Singleton<GooglePlayManager>.instance.reportAchievementById(profitAchivmentsId[profitLevel]);
            profitLevel++;
        }

    }
    //END ACHIVES FUNCTIONS

	// Update is called once per frame
	public void Update ()
    {
        // Every left press anywhere counts. Counting stops once all click tiers are reached.
        if (Input.GetMouseButtonDown(0) && clickLevel < clicksPerLevel.Length)
        {
            click++;
            if (click > clicksPerLevel[clickLevel])
            {
                SA_Singleton<GooglePlayManager>.instance.reportAchievementById(clickAchivmentsId[clickLevel]);
                gemCs.gemGetAnimation();
                playCs.newGems(clicksPerLevelG[clickLevel], true);
                clickLevel++;
            }
        }
	}

    void OnDisable()
    {
        PlayerPrefs.SetInt("clickLevel", click);
        PlayerPrefs.SetInt("starsLevel", threeStars);
        PlayerPrefs.SetInt("profitLevel", profitCoin);
        PlayerPrefs.SetInt("stonesLevel", brokenStones);


        PlayerPrefs.SetInt("clickL", clickLevel);
        PlayerPrefs.SetInt("starsL", starsLevel);
        PlayerPrefs.SetInt("profitL", profitLevel);
        PlayerPrefs.SetInt("stonesL", stonesLevel);
        // When destroySaves is set, the values just written are erased along with every other
        // PlayerPrefs key.
        if(destroySaves)
        PlayerPrefs.DeleteAll();
    }
}
