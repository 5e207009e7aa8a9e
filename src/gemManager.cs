/*
 * Keeps the ordered list of stone definitions, the index of the shown stone and the highest
 * unlocked index, and hands the chosen entry to GemScript. Start restores both indices from
 * PlayerPrefs and shows the saved stone, and later moves go through switchGem; GemScript raises
 * idUnlock after the top stone breaks. gemParametrs holds one stone's stats, its current health
 * and its best time, and applies strikes and payouts for GemScript.
 */
using UnityEngine;
using System.Collections.Generic;

public class gemManager : MonoBehaviour
{
    //Текущий камень
    int id;
    /// <summary>
    /// Highest stone index that may be shown; switchGem and canRender refuse anything above it.
    /// </summary>
    [HideInInspector]
    public int idUnlock;
    public bool test;

    /// <summary>
    /// When set, the saved value replaces setUnlockId even if test is also on.
    /// </summary>
    public bool loadUnlockId;
    public int setUnlockId;

    public TextMesh rockNum;
    public GemScript currentGem;

    [SerializeField]
    public List<gemParametrs> gems = new List<gemParametrs>();

    public void upIdUnlock()
    {
        // Saved at once so the unlock persists; switchGem accepts the new index right away.
        idUnlock++;
        PlayerPrefs.SetInt("loadUnlockId", idUnlock);
    }

    void Start()
    {
        if (test)
        {
            idUnlock = setUnlockId;
        }
        if(loadUnlockId)
        {
            idUnlock = PlayerPrefs.GetInt("loadUnlockId",0);
        }
        // id is still 0 here, so the saved index works as a shift and selects that stone directly,
        // without animation.
        int idshift = PlayerPrefs.GetInt("finishStoneId", 0);

        switchGem(idshift,false);

        rockNum.text = (id + 1).ToString();
    }

    //Смена камня на 1 или -1
    public bool switchGem(int idShift, bool anim = true)
    {
        // The target must be in the list and not above idUnlock: with id 2 and idUnlock 2, a shift
        // of +1 returns false and nothing changes.
        if (id + idShift > -1 && id + idShift < gems.Count && idUnlock >= id + idShift)
        {
            id += idShift;
            currentGem.setNewStone(gems[id], anim);
            // The shown stone is saved so that Start can restore it next time.
            PlayerPrefs.SetInt("finishStoneId", id);
            rockNum.text = (id+1).ToString();
            return true;
        }
        else
        {
            return false;
        }

    }
    //Проверка, доступен ли камень по флагу открытия.
    public bool canRender(int idShift)
    {
        // Same test as switchGem without switching, so callers can check a neighbour first.
        if (id + idShift > -1 && id + idShift < gems.Count && idUnlock >= id + idShift)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
/// <summary>
/// Per-stone settings edited in the inspector; saved records are keyed by stoneName, so no two
/// stones should share a name.
/// </summary>
[System.Serializable]
public class gemParametrs
{
    public Sprite stoneSprite;
    public string stoneName;
    public int stoneHealth;
    public int stoneCost;
    public int stoneId;
    public int stoneDef;
    public bool stoneUnlock;
    [HideInInspector]
    public float currentHealth;
    //Количество самоцветов, получаемых при разрушении камня
    public int gemsInStone = 1;
    /// <summary>
    /// Time thresholds in seconds for levels 3, 2 and 1; grading assumes they rise in this order.
    /// </summary>
    public float bestTimeForStone = 4;
    public float normTimeForStone = 8;
    public float badTimeForStone = 15;
    /// <summary>
    /// Same default as the PlayerPrefs lookup in switchMe, used when no record is saved.
    /// </summary>
    public float bestStoneTime = 1000;
    //Сброс здоровья и загрузка рекорда при смене камня.
    public void switchMe()
    {
        currentHealth = stoneHealth;
        bestStoneTime = PlayerPrefs.GetFloat(stoneName + "_time", 1000);
    }
    public void stoneGemsWasGet()
    {
        PlayerPrefs.SetFloat(stoneName + "_gem", 0);
    }
    //установка времени разрушения камня
    public void setBestStoneTime(float time)
    {
        bestStoneTime = time;
        PlayerPrefs.SetFloat(stoneName + "_time", time);
    }
    public float returnBestStoneTime()
    {
        return bestStoneTime;
    }
    //Ударяем по камню
    //Лишние параметры, это обратная связь с игровым ядром для перестроения обрабатываемых значений.
    //Возвращает булевое значение. Если камень был уничтожен - тру. 
    public bool StrikeMe(pickerCORE pick, playCORE main_CORE, playScrollUi scrollCore, bool autoClick = false, bool krit = false)
    {
        float damagedHealth;

        if(!autoClick)
        {
            // Defence is subtracted once per hit. Manual hits may be critical, while auto hits are
            // first multiplied by autoClickDamage.
            damagedHealth = pick.takeDamage(krit, false) - stoneDef;
        }
        else
        {
            damagedHealth = pick.takeDamage(false, true)*pick.autoClickDamage - stoneDef;
        }
        
        // Hits at or below defence do nothing: damage 12.3 against defence 5 removes Ceil(7.3) =
        // 8, while 4 against 5 removes nothing.
        if (damagedHealth > 0)
        {
            currentHealth -= Mathf.Ceil(damagedHealth);
            string strHealth;
            if (currentHealth <= 0)
            {
                // Once broken, the label shows full health, matching the reset that destroyMe
                // performs.
                strHealth = stoneHealth.ToString();
            }
            else
            {
                strHealth = currentHealth.ToString();
            }
            scrollCore.setNewValueToTextElement(0, 1, strHealth);
        }
        if (currentHealth <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //Разрушение камня: начисление монет и самоцветов, сброс здоровья
    public void destroyMe(pickerCORE pick, playCORE main_CORE, playScrollUi scrollCore, GemScript parentGem, float coinPrecent)
    {
        // The product is truncated to an int after multiplying.
        main_CORE.newCoin((int)(stoneCost*coinPrecent), true);


        // Gems need firstClick, which only strike sets, and pickerCORE's approval.
        if (parentGem.firstClick && pick.takeGems())
        {
            main_CORE.newGems(gemsInStone, true);
            parentGem.gemGetAnimation();
            int drGems = PlayerPrefs.GetInt("drGems", 0);
            drGems += gemsInStone;
            PlayerPrefs.SetInt("drGems", drGems);
        }
        int brStones = PlayerPrefs.GetInt("brStones", 0);
        brStones++;
        PlayerPrefs.SetInt("brStones", brStones);

        // Full health again, so the same stone starts over.
        currentHealth = stoneHealth;
    }
}
