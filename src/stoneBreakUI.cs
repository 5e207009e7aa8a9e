/*
 * Shows 0 to 3 stars for a break time measured against three thresholds, all at once when moment
 * is set and otherwise one every 0.2 seconds through a coroutine. offAllStars cancels a pending
 * reveal and hides every star; GemScript calls it before showing a stone's saved record.
 */
using UnityEngine;
using System.Collections;

public class stoneBreakUI : MonoBehaviour
{
    int enableStar;
    /// <summary>
    /// Needs at least three objects, one for each possible star.
    /// </summary>
    public GameObject[] stars = new GameObject[3];

    public void enableMe(float strikeTime,float bestRecordTime, float normRecordTime, float badTRecordTime, bool moment = false)
    {
        if(strikeTime < bestRecordTime)
        {
            enableStar = 3;
        }
        else
        {
            // A time equal to a threshold goes to the next band down, as GemScript grades it.
            if(strikeTime >= bestRecordTime && strikeTime < normRecordTime)
            {
                enableStar = 2;
            }
            else
            {
                if(strikeTime >= normRecordTime && strikeTime < badTRecordTime)
                {
                    enableStar = 1;
                }
                else
                {
                    enableStar = 0;
                }
            }
        }

        if(!moment)
        {
            StartCoroutine("checkTime");
        }
        if(moment)
        {
            for(int i = 0; i < enableStar;i++)
            {
                stars[i].SetActive(true);
            }
        }
    }

    IEnumerator checkTime()
    {
        // Reads the shared enableStar at each step, so a new enableMe call during a reveal changes
        // how many stars appear.
        for(int i = 0; i < enableStar;i++)
        {
            yield return new WaitForSeconds(0.2f);
            stars[i].SetActive(true);
        }
    }

    public void offAllStars()
    {
        StopAllCoroutines();
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
    }

}
