/*
 * On a click, starts a Google Play connection if one is not initialized yet. After 0.3 s it loads
 * "camp" when the saved wastraining flag is 1, or "LessonGamePlay" otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class inCamp2 : MonoBehaviour
{

    index myIndex;
    int wasTrained;
	// Use this for initialization
	void Awake ()
    {
        myIndex = GetComponent<index>();
        // Read once in Awake, so a later change in this scene is not seen.
        wasTrained = PlayerPrefs.GetInt("wastraining", 0);
	}
	
	IEnumerator startLoad()
    {
        Debug.Log("START");
       yield return new WaitForSeconds(0.3f);
       if (wasTrained == 1)
       {
           Application.LoadLevel("camp");
       }
       else
       {
           Application.LoadLevel("LessonGamePlay");
       }
    }

    void OnMouseDown()
    {
       
        //if not authenticated, start authentication process
        if (!SA_Singleton<GooglePlayConnection>.instance.isInitialized)
        {
            SA_Singleton<GooglePlayConnection>.instance.connect();
        }
        StartCoroutine("startLoad");
    }
}
