/*
 * Shows the coin and gem totals as TextMesh text and opens the shared scroll panel. Opening the
 * panel clears canClickSceneElement, which Build checks before taking a click or refreshing its
 * timer text. Nothing in this class sets the flag back.
 */
using UnityEngine;

public class sceneUiCORE : MonoBehaviour
{


    public TextMesh moneyScore;
    public TextMesh gemsScore;
    public GameObject mainScroll;


    /// <summary>
    /// The last coin value shown. With plus true, setNewCoinValue adds to it.
    /// </summary>
    public int coinsInUI;
    scrollElement mScrollComponent;
    public bool scrollActive = false;

    public bool canClickSceneElement = true;

    void Awake()
    {
        mScrollComponent = mainScroll.GetComponent<scrollElement>();
    }

    public void setNewCoinValue(int newValue, bool plus = false)
    {
        if (!plus)
        {
            coinsInUI = newValue;
            moneyScore.text = convertValue(newValue.ToString());
        }
        else
        {
            coinsInUI += newValue;
            moneyScore.text = convertValue(coinsInUI.ToString());
        }
    }

    public string convertValue(string strValue)
    {
        // Values longer than six characters are shown in thousands, rounded down: 1234567 gives
        // 1234K.
        if (strValue.Length > 6)
        {
            string forReturn;
            int cif = int.Parse(strValue);
            forReturn = Mathf.Floor(cif / 1000f).ToString() + "K";
            return forReturn;
        }
        return strValue;
    }

    public void setNewGemsValue(int newValue)
    {
        gemsScore.text = convertValue(newValue.ToString());
    }

    public void setScrollActive(skill[] skills, bool newActive, bool needAnims = true, bool activSkills = true, bool isBuild = true)
    {
        canClickSceneElement = false;
        mainScroll.SetActive(true);
        mScrollComponent.hideAction(skills, newActive, needAnims, activSkills);
        scrollActive = newActive;

    }

    /// <summary>
    /// Acts only when hideClip is null, and does nothing when a clip is given. A value of -1 just
    /// shows the element without calling coinTranslate.
    /// </summary>
    public void activeEndependenceElement(GameObject uiElement, int value = -1, GameObject skillObj = null, AnimationClip hideClip = null)
    {
        if (hideClip == null)
        {
            uiElement.SetActive(true);

            if (value != -1)
            {
                uiElement.GetComponent<coinTranslate>().activeWithBuy(value, skillObj);
            }
        }

    }

    /// <summary>
    /// The same for a building, with no hideClip check.
    /// </summary>
    public void activeEndependenceElement(GameObject uiElement, int value = -1, Build buildObj = null)
    {
        uiElement.SetActive(true);
        if (value != -1)
        {
            uiElement.GetComponent<coinTranslate>().activeWithBuy(value, buildObj);
        }
    }



    public void setAnotherObjctActive(GameObject obj, bool afterAnim = false)
    {
        mScrollComponent.activeAnotherObject(obj, afterAnim);
    }


}
