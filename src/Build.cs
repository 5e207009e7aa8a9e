/*
 * A clickable building with a level and, for each level, a cost, an upgrade duration and a sprite,
 * plus a list of skills. upMyLevel pays the cost and starts a timed upgrade whose start is stamped
 * in PlayerPrefs. FixedUpdate advances it through upgrading and calls UP when time runs out, which
 * raises the level and loads the next level's values. OnDisable saves an unfinished upgrade's
 * elapsed time with a fresh stamp, and OnEnable adds the time spent away to resume it.
 * visualUpgrade runs a display-only countdown that changes no level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using DarkTonic.MasterAudio;


public class Build : MonoBehaviour
{
    public string buildName;
    public string upgradeCondition;
    public string BuildNameLvl;
    /// <summary>
    /// Read at level-1, so level 1 uses element 0. Every level reached needs an entry here, in
    /// upgradesTime and in levelsSprites.
    /// </summary>
    public int[] levelsUpgradeCosts = new int[25];
    public int levelUpgradeCost;


    public int[] upgradesTime = new int[25];
    public int upgradeTime;
    [HideInInspector]
    public bool upgradingNow;
    [HideInInspector]
    public float upgradeTimer;

    public Sprite[] levelsSprites = new Sprite[5];


    public int level;
    public TextMesh timerMesh;

    [HideInInspector]
    public sceneUiCORE ui_CORE;
    public int skillsPerLevel = 5;
    [HideInInspector]
    public SpriteRenderer myRenderer;

    [HideInInspector]
    public sceneCORE global_CORE;

    [SerializeField]
    public List<skill> mySkills = new List<skill>();

    [HideInInspector]
    public bool canClickMe = true;

    public bool autoupdateWithBuild;
    //ACHIVES
    public bool achiveBuild;
    public int[] gemsWithAchive = new int[5];
    public string[] achivsId = new string[5];
    //ACHIVES END


    public bool activeSkills = true;
    public bool haveUpCondition = true;
    public bool deactiveMeInUpdate = true;


    public Build parentBuild;
    public bool needActiveAnotherElement;
    public GameObject anotherUiElement;

    public AudioSource EffectAudioSource;
    public AudioClip upgradeClip;
    public AudioClip clickClip;

    public progressBar myUpgradeBar;
    public bool fakeTimer;
    float fakeUpgradeTime;

    public Sprite brokenSprite;


    /// <summary>
    /// Passing wasPriced as true skips both the money check and the charge. OnEnable uses this to
    /// restart an upgrade already paid for.
    /// </summary>
    public void upMyLevel(bool wasPriced = false)
    {
        if (global_CORE.moneyEnough(levelUpgradeCost) ||wasPriced)
        {
            if (!wasPriced)
            {
                global_CORE.setNewCoinValue(-(levelUpgradeCost), true);
            }
            upgradingNow = true;


            timerMesh.gameObject.SetActive(true);
            // The text is only refreshed while no scroll panel is open, since setScrollActive
            // clears this flag.
            if (ui_CORE.canClickSceneElement)
            {
                timerMesh.text = upgradeTime.ToString();
            }
            if(deactiveMeInUpdate)
               canClickMe = false;
            EffectAudioSource.PlayOneShot(upgradeClip);

            // The start is stored as six ints keyed by buildName. OnEnable rebuilds a DateTime
            // from them, and a year of -1 (no key) means no upgrade is pending.
            DateTime currentDate = System.DateTime.Now;

            int year = currentDate.Year;
            int month = currentDate.Month;
            int day = currentDate.Day;
            int hour = currentDate.Hour;
            int minute = currentDate.Minute;
            int second = currentDate.Second;

            PlayerPrefs.SetInt("lastYear_" + buildName, year);
            PlayerPrefs.SetInt("latMonth_"+buildName, month);
            PlayerPrefs.SetInt("lastDay_" + buildName, day);
            PlayerPrefs.SetInt("lastHour_" + buildName, hour);
            PlayerPrefs.SetInt("lastMinute_" + buildName, minute);
            PlayerPrefs.SetInt("lastSecond_" + buildName, currentDate.Second);
        }
    }
    public void UP()
    {

        //ACHIVMENTS
        if (achiveBuild)
        {
            // This reads level-1 before the increment, so finishing level 1 reports achivsId[0].
            SA_Singleton<GooglePlayManager>.instance.incrementAchievementById(achivsId[level-1], 100);
        }
        //ACHINVTS END
        EffectAudioSource.Stop();
        level++;
        // Saved under the GameObject's name, the key OnEnable reads, so buildings sharing a name
        // share a level.
        PlayerPrefs.SetInt(gameObject.name, level);
        // After the increment, level-1 picks the new level's entry: going from 1 to 2 reads
        // element 1.
        levelUpgradeCost = levelsUpgradeCosts[level-1];
        upgradeTime = upgradesTime[level-1];
        myRenderer.sprite = levelsSprites[level-1];
        timerMesh.gameObject.SetActive(false);
        canClickMe = true;

        // Clears the saved start and timer so OnEnable will not resume a finished upgrade, nor add
        // its time to the next one.
        PlayerPrefs.DeleteKey("lastYear_" + buildName);
        PlayerPrefs.DeleteKey("latMonth_" + buildName);
        PlayerPrefs.DeleteKey("lastDay_" + buildName);
        PlayerPrefs.DeleteKey("lastHour_" + buildName);
        PlayerPrefs.DeleteKey("lastMinute_" + buildName);
        PlayerPrefs.DeleteKey("lastSecond_" + buildName);
        PlayerPrefs.DeleteKey("lastUpTimer_" + buildName);

        upgradingNow = false; upgradeTimer = 0;

        //ACHIVES
        if (achiveBuild)
        {
            // Uses the new level's index, so the reward for reaching level 2 is gemsWithAchive[1].
            global_CORE.setNewGemsValue(gemsWithAchive[level - 1], true);
        }
        //ACHIVES END
    }

    /// <summary>
    /// Advances upgradeTimer by one fixed step and returns true once it exceeds upgradeTime. The
    /// bar is set from the value before this step.
    /// </summary>
    public bool upgrading()
    {
        myUpgradeBar.setNewScale(upgradeTime, upgradeTimer);

        upgradeTimer += Time.fixedDeltaTime;
        float temps = upgradeTime - upgradeTimer;
        if (ui_CORE.canClickSceneElement)
        {
            // Splits the remaining seconds into hours:minutes:seconds with no zero padding.
            // Example: 3725 s left gives 1, then 125 % 60 splits into 2 and 5, so the text reads
            // "1:2:5".
            timerMesh.text = Mathf.FloorToInt(temps / 3600) + ":";
            temps %= 3600;
            timerMesh.text += Mathf.FloorToInt(temps / 60) + ":";
            temps %= 60;

            timerMesh.text += Mathf.FloorToInt(temps).ToString();
        }
        // The test is strict, so the upgrade ends on the first step after upgradeTime has fully
        // elapsed. A resumed timer already past the end finishes on the next fixed step.
        if (upgradeTimer > upgradeTime)
        {
           
            return true;
        }
        else
        {
            return false;
        }
    }

    void FixedUpdate()
    {
        if (upgradingNow)
        {
            if (upgrading())
            {
                UP();
                upgradingNow = false;
                upgradeTimer = 0;
            }
        }

        // The fake countdown runs apart from upgradingNow. If both run at once, both add to the
        // same upgradeTimer.
        if(fakeTimer)
        {
            upgradeTimer += Time.fixedDeltaTime;
            myUpgradeBar.setNewScale(fakeUpgradeTime, upgradeTimer);
            if (ui_CORE.canClickSceneElement)
            {
                float temps = fakeUpgradeTime - upgradeTimer;
                timerMesh.text = Mathf.FloorToInt(temps / 3600) + ":";
                temps %= 3600;
                timerMesh.text += Mathf.FloorToInt(temps / 60) + ":";
                temps %= 60;

                timerMesh.text += Mathf.FloorToInt(temps).ToString();
            }
        }

    }

    /// <summary>
    /// Coroutine that shows brokenSprite, the upgrade sound and the timer for upTimeFake seconds.
    /// It then restores the current level's cost, time and sprite without touching level or
    /// PlayerPrefs.
    /// </summary>
    public IEnumerator visualUpgrade(float upTimeFake)
    {
        GetComponent<SpriteRenderer>().sprite = brokenSprite;
        
        
        fakeUpgradeTime = upTimeFake;
        upgradeTime = Mathf.FloorToInt(upTimeFake);
        fakeTimer = true;


        timerMesh.gameObject.SetActive(true);
        if (ui_CORE.canClickSceneElement)
        {
            timerMesh.text = upgradeTime.ToString();
        }
        if (deactiveMeInUpdate)
            canClickMe = false;
        EffectAudioSource.PlayOneShot(upgradeClip);

        yield return new WaitForSeconds(upTimeFake);


        EffectAudioSource.Stop();
        levelUpgradeCost = levelsUpgradeCosts[level - 1];
        upgradeTime = upgradesTime[level - 1];
        myRenderer.sprite = levelsSprites[level - 1];
        timerMesh.gameObject.SetActive(false);
        canClickMe = true;

        upgradeTimer = 0;
        fakeTimer = false;
    }

    /// <summary>
    /// Performs the same restore as the end of visualUpgrade, at once. It does not stop a running
    /// visualUpgrade coroutine.
    /// </summary>
    public void fakeUp()
    {
        EffectAudioSource.Stop();
        levelUpgradeCost = levelsUpgradeCosts[level - 1];
        upgradeTime = upgradesTime[level - 1];
        myRenderer.sprite = levelsSprites[level - 1];
        timerMesh.gameObject.SetActive(false);
        canClickMe = true;

        upgradeTimer = 0;
        fakeTimer = false;

    }

    /// <summary>
    /// Returns true in every case, so the result does not show whether the skill rose. A skill is
    /// raised only when it is under the cap and affordable.
    /// </summary>
    public bool upSkillLevel(int idSkill)
    {

        if (canUpSkill(idSkill))
        {
            if (global_CORE.moneyEnough(mySkills[idSkill].cost))
            {
                global_CORE.setNewCoinValue(-(mySkills[idSkill].cost), true);
                mySkills[idSkill].levelUp();
            }
        }
        return true;
    }

    bool canUpSkill(int skillId)
    {
        // Cap example: at building level 2 with skillsPerLevel 5, a skill can reach 10, and the
        // step from 10 to 11 is refused.
        if (mySkills[skillId].getLevel() + 1 > level * skillsPerLevel)//получить ограничение скилла по уровню
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// While upgrading (canClickMe false), a click starts the upgrade sound if it is not playing
    /// and opens nothing. The panel opens only when no scroll panel is already open, and opening it
    /// then blocks further scene clicks.
    /// </summary>
    void OnMouseDown()
    {

        if (canClickMe)
        {
            EffectAudioSource.PlayOneShot(clickClip);
        }
        else
        {
            EffectAudioSource.clip = upgradeClip;
            if (!EffectAudioSource.isPlaying)
            {
                EffectAudioSource.Play();
            }
        }



        if (ui_CORE.canClickSceneElement && canClickMe)
        {

            ui_CORE.setScrollActive(mySkills.ToArray(), true, true, activeSkills, true);
            
            if (needActiveAnotherElement)
            {
                ui_CORE.setAnotherObjctActive(anotherUiElement, true);
            }

        }

    }

    /// <summary>
    /// Public copy of the click handling, usable without a mouse click.
    /// </summary>
    public void activeOut()
    {

        if (canClickMe)
        {
            EffectAudioSource.PlayOneShot(clickClip);
        }
        else
        {
            EffectAudioSource.clip = upgradeClip;
            if (!EffectAudioSource.isPlaying)
            {
                EffectAudioSource.Play();
            }
        }



        if (ui_CORE.canClickSceneElement && canClickMe)
        {

            ui_CORE.setScrollActive(mySkills.ToArray(), true, true, activeSkills, true);

            if (needActiveAnotherElement)
            {
                ui_CORE.setAnotherObjctActive(anotherUiElement, true);
            }

        }
    }

    void OnEnable()
    {
        //ACHIVES
        if (achiveBuild && level == 1)
        {
            // Runs before level is loaded below, so it tests the field's existing value, such as
            // the inspector value on first enable.
            SA_Singleton<GooglePlayManager>.instance.reportAchievementById(achivsId[level - 1]);
        }
        //ACHIVES END
        ui_CORE = GameObject.Find("CORES").GetComponent<sceneUiCORE>();
        myRenderer = GetComponent<SpriteRenderer>();
        global_CORE = GameObject.Find("CORES").GetComponent<sceneCORE>();
        level = PlayerPrefs.GetInt(this.gameObject.name, 1);
        levelUpgradeCost = levelsUpgradeCosts[level - 1];
        upgradeTime = upgradesTime[level - 1];
        myRenderer.sprite = levelsSprites[level - 1];
        timerMesh.gameObject.SetActive(false);




        int lastYear = PlayerPrefs.GetInt("lastYear_" + buildName, -1);
        int latMonth = PlayerPrefs.GetInt("latMonth_" + buildName, -1);
        int lastDay = PlayerPrefs.GetInt("lastDay_" + buildName, -1);
        int lastHour = PlayerPrefs.GetInt("lastHour_" + buildName, -1);
        int lastMinute = PlayerPrefs.GetInt("lastMinute_" + buildName, -1);
        int lastSecond = PlayerPrefs.GetInt("lastSecond_" + buildName, -1);



            // The year key is the marker, which relies on all six keys being written and deleted
            // together.
            if (lastYear != -1)
            {
                DateTime oldDate = new DateTime(lastYear, latMonth, lastDay, lastHour, lastMinute, lastSecond);
                DateTime currentDate = System.DateTime.Now;
                TimeSpan sp = currentDate - oldDate;
                upgradingNow = true;
                // Wall-clock time since the stamp plus the fixed-step time saved at the last
                // disable. Example: 100 s counted before disabling and 50 s away gives 150 s.
                upgradeTimer = (float)sp.TotalSeconds + PlayerPrefs.GetFloat("lastUpTimer_" + buildName, 0);


                // Saved now because upMyLevel(true) below restamps with the current time, so the
                // saved time and the new stamp again describe the same moment.
                PlayerPrefs.SetFloat("lastUpTimer_" + buildName, upgradeTimer);



                // Restarts without charging. upMyLevel does not reset upgradeTimer, so the resumed
                // value is kept.
                upMyLevel(true);
               
            }


    }

    void OnDisable()
    {
        // When idle, only the six stamp keys are removed here. UP deletes lastUpTimer.
        if (!upgradingNow)
        {
            PlayerPrefs.DeleteKey("lastYear_" + buildName);
            PlayerPrefs.DeleteKey("latMonth_" + buildName);
            PlayerPrefs.DeleteKey("lastDay_" + buildName);
            PlayerPrefs.DeleteKey("lastHour_" + buildName);
            PlayerPrefs.DeleteKey("lastMinute_" + buildName);
            PlayerPrefs.DeleteKey("lastSecond_" + buildName);
        }
        else
        {
            // Saves the counted time and stamps now, so the next OnEnable adds only the time spent
            // away.
            PlayerPrefs.SetFloat("lastUpTimer_" + buildName, upgradeTimer);
            DateTime currentDate = System.DateTime.Now;

            int year = currentDate.Year;
            int month = currentDate.Month;
            int day = currentDate.Day;
            int hour = currentDate.Hour;
            int minute = currentDate.Minute;
            int second = currentDate.Second;

            PlayerPrefs.SetInt("lastYear_" + buildName, year);
            PlayerPrefs.SetInt("latMonth_" + buildName, month);
            PlayerPrefs.SetInt("lastDay_" + buildName, day);
            PlayerPrefs.SetInt("lastHour_" + buildName, hour);
            PlayerPrefs.SetInt("lastMinute_" + buildName, minute);
            PlayerPrefs.SetInt("lastSecond_" + buildName, currentDate.Second);
        }
    }
}
