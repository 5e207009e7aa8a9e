/*
 * A tap wipes all PlayerPrefs, sets the dlAll flag and reloads scene 0. Awake then sees the flag,
 * wipes again and clears it.
 */
using UnityEngine;

public class RESTART : MonoBehaviour {

	void Awake ()
	{

		if (PlayerPrefs.GetInt ("dlAll",0) == 1){

			Debug.Log ("DELETE ALL");
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt ("dlAll",0);
	
		}

	}
	void OnMouseUpAsButton ()

	{
		PlayerPrefs.DeleteAll();

		PlayerPrefs.SetInt ("dlAll",1);

		Application.LoadLevel(0);

	}
}
