/*
 * Drives the clicked stone. Each strike, whether from the mouse, a critical marker or the
 * auto-clicker, passes damage through the current gemParametrs, refreshes the health bar, plays a
 * sound and shakes the sprite. When a strike breaks the stone, destroying grades the elapsed time
 * into a level from 0 to 3, pays out through destroyMe, may raise the unlock index, stores new
 * star records and may drop an artefact. setNewStone must run before any strike, because
 * stoneParam is only assigned there; gemManager.Start makes that call.
 */
using UnityEngine;
using System.Collections;

public class GemScript : MonoBehaviour
{
    public trainingManager trmng;
    public SpriteRenderer gemRender;
    public GameObject gemAnimation;
    public GameObject dustAnimation;
    public AchiveScript achivManager;
    Sprite stoneSprite;
    gemParametrs stoneParam;
    playCORE global_CORE;
    pickerCORE pick_CORE;
    playScrollUi scroll_CORE;
    public gemManager myManager;
    public progressBar healthBar;
    ParticleEmitter strikeEmmit;
    [HideInInspector]
    public bool firstClick;
    public AudioSource EffectAudioSource;
    public AudioClip crashStoneClip;
    public AudioClip[] strikeClips = new AudioClip[5];
    public stoneBreakUI stoneBrokeUI;
    float stoneTime;
    float stoneBestTime;
    float stoneNormTime;
    float stoneBadTime;

    //Shake Params
    Vector3 startPos;
    public float minX;
    public float minY;
    public float maxX;
    public float maxY;
    

    /// <summary>
    /// Percent chance that a broken stone drops an artefact, copied from pickerCORE in Start.
    /// </summary>
    float artefactChange;
    float artefactTimer;
    /// <summary>
    /// Seconds of fixed time that must pass between artefact drops; the timer is reset only when an
    /// artefact actually spawns.
    /// </summary>
    public float artefactTime = 400;
    /*Модификаторы награды за разбитый камень
     * В зависимости от времени, за которое удалось
     * разбить камень
     */
    public float[] precentPerResult = new float[] { 0, 50, 100, 200 };

    //prefabsObj, имеющие небольшой шанс заспавнится перед камнем
    public Artefact[] artefacts = new Artefact[3];

    private void Awake()
    {
        // Needs an object named CORES that carries all three core components.
        global_CORE = GameObject.Find("CORES").GetComponent<playCORE>();
        pick_CORE = GameObject.Find("CORES").GetComponent<pickerCORE>();
        scroll_CORE = GameObject.Find("CORES").GetComponent<playScrollUi>();
        strikeEmmit = GetComponent<ParticleEmitter>();
        // The shake coroutine always returns the sprite to this position, so moving the object
        // after wake is undone by the next strike.
        startPos = transform.position;
        // Restores the cooldown saved in OnDisable, so the wait carries over between sessions.
        artefactTimer = PlayerPrefs.GetFloat("artTimer", artefactTimer);
    }

    void Start()
    {
        artefactChange = pick_CORE.artefactPrecent;
    }

    //Изминения при смене камня
    public void setNewStone(gemParametrs stoneSettings, bool needAnim = true)
    {
        firstClick = false;
        stoneParam = stoneSettings;
        stoneSprite = stoneParam.stoneSprite;
        gemRender.sprite = stoneSprite;
        // Resets health and loads the saved record before the UI and the health bar read them.
        stoneParam.switchMe();
        if (needAnim)
        {
            dustGetAnimatioN();
        }
        scroll_CORE.setNewStoneParam(stoneParam);
        scroll_CORE.setNewValueToTextElement(0, 0, stoneParam.stoneCost.ToString() );
        scroll_CORE.setNewValueToTextElement(0, 1, stoneParam.stoneHealth.ToString());
        scroll_CORE.setNewValueToTextElement(0, 2, stoneParam.stoneDef.ToString());

        healthBar.setNewScale(stoneParam.stoneHealth, stoneParam.currentHealth);

        stoneTime = 0;

        stoneBestTime = stoneSettings.bestTimeForStone;
        stoneNormTime = stoneSettings.normTimeForStone;
        stoneBadTime = stoneSettings.badTimeForStone;

        stoneBrokeUI.offAllStars();
        // With moment set, the saved record's stars appear at once instead of one by one.
        stoneBrokeUI.enableMe(stoneSettings.returnBestStoneTime(), stoneBestTime, stoneNormTime, stoneBadTime, true);
    }

    void OnMouseDown()
    {
        strike();
    }

    //При щелчке по камню
    public void strike(bool autoStrike = false)
    {
        if(!firstClick)
        {
            firstClick = true;
        }
        strikeEmmit.emit = true;
        // StrikeMe returns true once health reaches zero; destroyMe then restores full health, so
        // the same stone can be struck again.
        if (stoneParam.StrikeMe(pick_CORE,global_CORE,scroll_CORE,autoStrike))
        {
            dustGetAnimatioN();
            destroying();

        }
        healthBar.setNewScale(stoneParam.stoneHealth, stoneParam.currentHealth); 
        int randomPlace = Random.Range(0, strikeClips.Length);
        // A new clip starts only when none is playing, so rapid clicks do not stack sounds.
        if(!EffectAudioSource.isPlaying)
        {
            EffectAudioSource.PlayOneShot(strikeClips[randomPlace]);
        }
        StartCoroutine(WaitAndPrint(0.002f));
    }

    //При клике на критический урон
    public void outStrike()
    {
        strikeEmmit.emit = true;
        // Passing krit true asks pickerCORE for critical damage. Unlike strike, this does not set
        // firstClick, so a crit alone does not start the timer.
        if (stoneParam.StrikeMe(pick_CORE, global_CORE, scroll_CORE, false, true))
        {
            dustGetAnimatioN();
            destroying();
        }
        healthBar.setNewScale(stoneParam.stoneHealth, stoneParam.currentHealth);
        int randomPlace = Random.Range(0, strikeClips.Length);
        if (!EffectAudioSource.isPlaying)
        {
            EffectAudioSource.PlayOneShot(strikeClips[randomPlace]);
        }
        StartCoroutine(WaitAndPrint(0.002f));
    }

    IEnumerator WaitAndPrint(float waitTime)
    {
       // The int overload gives 15 to 19 jumps to random offsets around startPos, ending back at
       // startPos; overlapping shakes from fast clicks all finish there.
       int localCount = Random.Range(15,20);

        for(int i = 0; i < localCount ; i++)
        {
            Vector3 rndVect = new Vector3(startPos.x + Random.Range(minX, maxX), startPos.y + Random.Range(minY, maxY), startPos.z);
            transform.position = rndVect;
            yield return new WaitForSeconds(waitTime);
        }
        transform.position = startPos;
    }
    public void gemGetAnimation()
    {
        gemAnimation.SetActive(true);
    }

    public void dustGetAnimatioN()
    {
        dustAnimation.SetActive(true);
    }

    /// <summary>
    /// Lower times score higher: with thresholds 4, 8 and 15, a time of 6 gives 2, and 15 or more
    /// gives 0. The result indexes precentPerResult, which therefore needs four entries.
    /// </summary>
    int returnlevelWithTime(float time)
    {
        int stoneLevel;
        if (time < stoneBestTime)
        {
            stoneLevel = 3;
        }
        else
        {
            if (time < stoneNormTime)
            {
                stoneLevel = 2;
            }
            else
            {
                if(time < stoneBadTime)
                {
                    stoneLevel = 1;
                }
                else
                {
                    stoneLevel = 0;
                }
            }
        }
        return stoneLevel;
    }

    //При разрушении камня
    void destroying()
    {
        achivManager.newBrokeStone();
        EffectAudioSource.PlayOneShot(crashStoneClip);
        int stoneLevel = returnlevelWithTime(stoneTime);

        // The saved record is graded with the same thresholds, so the two levels compare directly;
        // the default record of 1000 grades 0 whenever the bad threshold is below it.
        int lastRecord = returnlevelWithTime(stoneParam.returnBestStoneTime());

        // Coins are stoneCost times the chosen entry: a cost of 5 at level 2 pays 5 * 100 = 500.
        stoneParam.destroyMe(pick_CORE, global_CORE, scroll_CORE, this, precentPerResult[stoneLevel]);
        // Breaking the highest unlocked stone unlocks the next one.
        if(needUnlock())
        {
            myManager.upIdUnlock();
        }
        //Запись затраченого времени и отображение итогов
        if(stoneLevel > lastRecord)
        {
            stoneBrokeUI.enableMe(stoneTime, stoneBestTime, stoneNormTime, stoneBadTime);
            int starPoints = PlayerPrefs.GetInt("drStars");
            starPoints += (stoneLevel - lastRecord);
            PlayerPrefs.SetInt("drStars", starPoints);
            stoneParam.setBestStoneTime(stoneTime);
            achivManager.newThreeStars(stoneLevel - lastRecord);
        }
        stoneTime = 0;
        

        // The int overload of Random.Range yields 0 to 99, so artefactChange works as a percent;
        // the cooldown must also have run out.
        float rnd = Random.Range(0,100);
        if(rnd < artefactChange && artefactTimer > artefactTime)
        {
            artefactTimer = 0;
            int rndRan = Random.Range(0, artefacts.Length);
            artefacts[rndRan].ActiveMe(false);
            int artPoints = PlayerPrefs.GetInt("drArts", 0);
            artPoints++;
            PlayerPrefs.SetInt("drArts", artPoints);
        }

        // Clearing firstClick stops the timer until the next first strike.
        firstClick = false;
        // The training manager is optional: step 2 shows on the first break, and on a later break
        // step 7 replaces step 6 once.
        if(trmng!=null)
        {
            if (!trmng.wasactive(2))
            {
                trmng.ActiveSprite(2);
            }
            else
            {
                if (!trmng.wasactive(7))
                {
                    trmng.ActiveSprite(7);
                    trmng.DeactiveSprite(6);
                }
            }
        }
    }

    bool needUnlock()
    {
        if(stoneParam.stoneId == myManager.idUnlock)
        {
            return true;
        }
        return false;
    }

    void FixedUpdate()
    {
        if(firstClick)
        {
            stoneTime += Time.fixedDeltaTime;
        }
        artefactTimer += Time.fixedDeltaTime;
    }

    void OnDisable()
    {
        // Saved here so that Awake can restore the cooldown next time.
        PlayerPrefs.SetFloat("artTimer", artefactTimer);
    }
}
