/*
 * Toggles the shared "vibr" setting and shows it on an index button, where slot 0 means on and
 * slot 1 means off. Turning it on flashes slot 1, and the button then settles back on slot 0.
 */
using UnityEngine;

public class offVibration : MonoBehaviour {

	public index myIndex;

	public int enabledVibr=1;

	void Awake () {
	
			enabledVibr = PlayerPrefs.GetInt("vibr",1);

		if (enabledVibr == 1)
		{
			myIndex.visualClick(0,0);
		} else {
			myIndex.visualClick(1,1);
		}
	}

	void OnMouseUpAsButton()
	{
	
		if (enabledVibr == 1)
		{
			myIndex.visualClick(1,1);
			enabledVibr = 0;

			PlayerPrefs.SetInt("vibr",0);
		} else {
			myIndex.visualClick(1,0);
			enabledVibr = 1;
			
			PlayerPrefs.SetInt("vibr",1);
		}



	}

}
