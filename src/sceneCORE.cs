/*
 * Holds the coin and gem totals, passes every change to sceneUiCORE's text and saves it to
 * PlayerPrefs. Awake loads the totals, or takes the _TEST inspector values when needLoadValue is
 * off. FixedUpdate pays coinPerSecond about once per second, and OnDisable stamps the time so
 * OnEnable can pay for the seconds spent away.
 */
using UnityEngine;
using System;

public class sceneCORE : MonoBehaviour {

    public int sceneCoinVlue_TEST;
    public int sceneGemsValue_TEST;
    public bool needLoadValue;
    /// <summary>
    /// Static, so the totals outlive scene loads and are shared by all instances. instance points
    /// at the last one to run Awake.
    /// </summary>
    static int coinValue;
    static int gemsValue;

    public int defaultLoadValueCoin;
    public int defaultLoadValueGem; 

    /// <summary>
    /// Coins per second for each level, read at profitPrecentLevel-1. The saved level must be from
    /// 1 to the array length.
    /// </summary>
    public float[] coinPerSecondLevelsState = new float[25]; 
    float coinPerSecond;
    float coinPerSecondLevel;
    float secTimer;
    float coinFraction;

    public bool clearSaves;

    sceneUiCORE ui_CORE;
    public static sceneUiCORE staticUI_CORE;
    float gameTime;
    float allCoin;

    public static sceneCORE instance;

    public static void newGemsVal(int newVal)
    {
        instance.setNewGemsValue(newVal, true);
    }

	void Awake () 
    {
        instance = this;
        ui_CORE = GameObject.Find("CORES").GetComponent<sceneUiCORE>();
		if (needLoadValue)
		{
			loadDefaultValue();
		}
		if (!needLoadValue)
		{
			coinValue = sceneCoinVlue_TEST;
			gemsValue = sceneGemsValue_TEST;

		}

		ui_CORE.setNewCoinValue(coinValue);
		ui_CORE.setNewGemsValue(gemsValue);
        saveChanges();
        }

    /// <summary>
    /// Call this after changing profitPrecentLevel so the new rate applies. Otherwise the rate is
    /// read only in OnEnable.
    /// </summary>
    public void UPDATE()
    {
        coinPerSecondLevel = PlayerPrefs.GetInt("profitPrecentLevel", 1);
        coinPerSecond = coinPerSecondLevelsState[(int)coinPerSecondLevel - 1];
    }

    void OnDisable()
    {
        DateTime currentDate = System.DateTime.Now;

        int year = currentDate.Year;
        int month = currentDate.Month;
        int day = currentDate.Day;
        int hour = currentDate.Hour;
        int minute = currentDate.Minute;
        int second = currentDate.Second;

        PlayerPrefs.SetInt("lastYear", year);
        PlayerPrefs.SetInt("latMonth", month);
        PlayerPrefs.SetInt("lastDay", day);
        PlayerPrefs.SetInt("lastHour", hour);
        PlayerPrefs.SetInt("lastMinute", minute);
        PlayerPrefs.SetInt("lastSecond", currentDate.Second);

    }

    /// <summary>
    /// Unity runs Awake before OnEnable on the same object, so ui_CORE is set before the offline
    /// payout calls setNewCoinValue.
    /// </summary>
    void OnEnable()
    {
        coinPerSecondLevel = PlayerPrefs.GetInt("profitPrecentLevel", 1);
        coinPerSecond = coinPerSecondLevelsState[(int)coinPerSecondLevel - 1];
      

        int lastYear = PlayerPrefs.GetInt("lastYear", -1);
        int latMonth = PlayerPrefs.GetInt("latMonth", -1);
        int lastDay = PlayerPrefs.GetInt("lastDay", -1);
        int lastHour = PlayerPrefs.GetInt("lastHour", -1);
        int lastMinute = PlayerPrefs.GetInt("lastMinute", -1);
        int lastSecond = PlayerPrefs.GetInt("lastSecond", -1);


        // The month key's default of -1 marks that no stamp was saved, as on the first run.
        if (latMonth != -1)
        {
            DateTime currentDate = System.DateTime.Now;
            DateTime oldDate = new DateTime(lastYear, latMonth, lastDay, lastHour, lastMinute, lastSecond);
            TimeSpan sp = currentDate - oldDate;
            // Whole seconds away times the rate, truncated to whole coins. Example: 3600.9 s away at
            // 2.7 coins/s gives 3600*2.7 = 9720 coins. A clock moved back earns nothing.
            setNewCoinValue((int)(Math.Max(0, (int)sp.TotalSeconds) * coinPerSecond), true);
        }     
    }

    void loadDefaultValue()
    {

        if (clearSaves)
        {
            // Wipes every PlayerPrefs key, including other scripts' levels and stamps, before the
            // totals fall back to the defaults.
            PlayerPrefs.DeleteAll();
        }

        coinValue = PlayerPrefs.GetInt("coin", defaultLoadValueCoin);
        gemsValue = PlayerPrefs.GetInt("gems", defaultLoadValueGem);
        gameTime = PlayerPrefs.GetInt("gameTime", 0);
        allCoin = PlayerPrefs.GetInt("allCoin", 0);
        saveChanges();
       
    }

    public void saveChanges()
    {
        PlayerPrefs.SetInt("coin", coinValue);
        PlayerPrefs.SetInt("gems", gemsValue);
        // gameTime and allCoin are truncated to ints when saved.
        PlayerPrefs.SetInt("gameTime", (int)gameTime);
        PlayerPrefs.SetInt("allCoin", (int)allCoin);
    }

	/// <summary>
	/// With plus false, sets the total. With plus true, adds newCoin, which is negative when
	/// spending. Only positive additions raise allCoin, so spending never lowers it. Every call
	/// saves.
	/// </summary>
	public void setNewCoinValue(int newCoin, bool plus = false)
	{
		if (!plus)
		{
            coinValue = newCoin;
            ui_CORE.setNewCoinValue(coinValue);
		}
		if (plus)
		{
			coinValue += newCoin;
            ui_CORE.setNewCoinValue(coinValue);
		}
        if (newCoin > 0 && plus)
        {
            allCoin += newCoin;
        }
		saveChanges();
    }


	/// <summary>
	/// Pays once the timer passes 1 s, then resets it to 0 and drops the leftover, so each payout
	/// comes slightly more than a second apart. Whole coins are paid; a fraction of a coin waits for
	/// the next payout.
	/// </summary>
	void FixedUpdate()
	{
        secTimer += Time.fixedDeltaTime;
        if (secTimer > 1)
        {
            secTimer = 0;
            coinFraction += coinPerSecond;
            // Example at 0.4 coins/s: the fraction goes 0.4, 0.8, then 1.2, which pays 1 and keeps
            // 0.2. A payout of 0 still goes through and saves.
            setNewCoinValue((int)coinFraction, true);
            coinFraction -= (int)coinFraction;
        }
        // Counts fixed-step seconds and is saved along with each payout.
        gameTime += Time.fixedDeltaTime;
	}

	/// <summary>
	/// Unlike coins, added gems feed no running total.
	/// </summary>
	public void setNewGemsValue(int newGems, bool plus = false)
	{
		if (!plus)
		{
			gemsValue = newGems;
		}
		if (plus)
		{
			gemsValue += newGems;
		}
		ui_CORE.setNewGemsValue(gemsValue);
        saveChanges();
	}

	public int getCoin()
	{
		return coinValue;
	}
	public int getGems()
	{
		return gemsValue;
	}
	/// <summary>
	/// Inclusive: a price equal to the total is affordable and leaves 0.
	/// </summary>
	public bool moneyEnough(int price)
	{
		if (coinValue >= price)
		{
			return true;
		}
		return false;
	}
}
