using UnityEngine;

/// <summary>
/// The pick: damage by the saved damageLevel, the crit factor, the gem and artefact chances in
/// percent, and the auto strikes while an autoClick artefact runs.
/// </summary>
public class pickerCORE : MonoBehaviour
{
    public int[] damagePerLevel = new int[25];
    public int damage;
    public float pickerKritK = 3;
    public float gemsPrecent = 50;
    public float artefactPrecent = 10;
    public float autoClickDamage = 1;
    public float autoClickTime = 1;
    public int autoClickActive;
    public critPoint critCore;
    public damagePoint dmgPoint;
    public GemScript gem;
    playScrollUi scroll_CORE;
    float autoClickTimer;

    void Awake()
    {
        scroll_CORE = GetComponent<playScrollUi>();
        // The saved level is 1-based, as the camp's skills keep it.
        damage = damagePerLevel[PlayerPrefs.GetInt("damageLevel", 1) - 1];
    }

    void Start()
    {
        critCore.UpdateParam(PlayerPrefs.GetInt("critLevel", 1));
        UpdateText();
    }

    //Урон одного удара; авто-удары числа не показывают
    public float takeDamage(bool krit, bool autoClick)
    {
        float result = damage;
        if (krit)
        {
            result *= pickerKritK;
        }
        if (!autoClick)
        {
            dmgPoint.spawnDmgPref(result, krit ? Color.red : Color.white);
        }
        return result;
    }

    public bool takeGems()
    {
        return Random.Range(0, 100) < gemsPrecent;
    }

    public void UpdateText()
    {
        scroll_CORE.setNewValueToTextElement(1, 0, damage.ToString());
        scroll_CORE.setNewValueToTextElement(1, 1, pickerKritK.ToString());
    }

    void FixedUpdate()
    {
        if (autoClickActive == 1)
        {
            autoClickTimer += Time.fixedDeltaTime;
            if (autoClickTimer > autoClickTime)
            {
                autoClickTimer = 0;
                gem.strike(true);
            }
        }
    }
}
