/*
 * Holds the coin and gem totals shown in two text meshes; with plus set the value is added to the
 * total, otherwise it replaces the total.
 */
using UnityEngine;

public class mainUi : MonoBehaviour
{
    public TextMesh coinValue;
    public TextMesh gemsValue;

    int coinVal;
    int gemsVal;

    public void setNewCoinValue(int newVal, bool plus = false)
    {
        if(!plus)
        {
            coinVal = newVal;
        }
        if(plus)
        {
            coinVal += newVal;
        }
        coinValue.text = convertValue(coinVal.ToString());
    }

    public void setNewGemsValue(int newVal, bool plus = false)
    {
        if (!plus)
        {
            gemsVal = newVal;
        }
        if (plus)
        {
            gemsVal += newVal;
        }
        gemsValue.text = convertValue(gemsVal.ToString());
    }

    public string convertValue(string strValue)
    {
        // Only strings over 6 characters are shortened: 1234567 shows as 1234K, while 999999 stays
        // as it is.
        if(strValue.Length > 6)
        {
            int a = int.Parse(strValue);
            
            return Mathf.Floor(a / 1000f).ToString()+"K";
        }
        return strValue;
    }

}
