/*
 * Owns the stone's name label and two columns of scrollText labels. GemScript fills column 0 with
 * cost, health and defence on each stone change, and gemParametrs updates health after each hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class playScrollUi : MonoBehaviour
{
    public TextMesh stoneName;

    float currentHealth;
    float maxHealth;

    [SerializeField]
    public List<scrollText> firstColumn = new List<scrollText>();
    [SerializeField]
    public List<scrollText> secondColumn = new List<scrollText>();
    
    //При смене камня.
    public void setNewStoneParam(gemParametrs gemparam)
    {
        stoneName.text = gemparam.stoneName;
        currentHealth = gemparam.stoneHealth;
        maxHealth = currentHealth;
    }
    //установка нового значения текста внутри первого или второго списка, по указанному id
    public void setNewValueToTextElement(int idColumn, int idLabel, string newValue)
    {
        // Column ids other than 0 and 1 are ignored, and idLabel must be within that column's
        // list.
        switch(idColumn)
        {
            case 0:
                firstColumn[idLabel].setNewText(newValue);
                break;
            case 1:
                secondColumn[idLabel].setNewText(newValue);
                break;
        }
    }
}
