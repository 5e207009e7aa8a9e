/*
 * Clicking wipes every PlayerPrefs key and reloads the current scene.
 */
using UnityEngine;

public class clearSavesButton : MonoBehaviour {

	void OnMouseUpAsButton () {
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (Application.loadedLevel);
	}
}
