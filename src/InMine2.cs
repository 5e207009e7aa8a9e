/*
 * Loads the gameplay scene when the object is clicked.
 */
using UnityEngine;

public class InMine2 : MonoBehaviour {

	void OnMouseDown ()
	{
	
		Application.LoadLevel("gameplay");
		
	}

}
