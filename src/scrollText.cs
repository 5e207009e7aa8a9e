/*
 * One stat label: the text mesh shows mainString followed by a value, shortened to thousands when
 * long.
 */
using UnityEngine;

[System.Serializable]
public class scrollText
{
    public string mainString;
    public string valueString;
    public int fontSize;
    public TextMesh myTextMesh;
    public bool roundToInt;
    public bool convertToK = true;

    public void setFontSize(int size)
    {
        fontSize = size;
        myTextMesh.fontSize = size;
    }

    public void setNewText(string newValueString)
    {
        string resVal = convertValue(newValueString);

        myTextMesh.text = mainString + resVal;
    }

    public string convertValue(string strValue)
    {
        // Values over 6 characters become floored thousands, so 2500000 shows as 2500K; the string
        // must parse as a number.
        if (strValue.Length > 6 && convertToK)
        {
            float a = float.Parse(strValue);
            float b = Mathf.Floor(a / 1000);

            if (roundToInt)
            {
                b = Mathf.Round(b);
            }

            return b.ToString() + "K";
        }
        return strValue;
    }

    /// <summary>
    /// Returns the stored pair, which setNewText does not update.
    /// </summary>
    public string returnMyString()
    {
        return mainString+valueString;
    }

}
