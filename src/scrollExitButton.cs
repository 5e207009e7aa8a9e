/*
 * Pressing closes the parent scroll with its hide animation and clears the UI's scroll flag.
 */
using UnityEngine;

public class scrollExitButton : MonoBehaviour {

	public scrollElement myParentElement;
	public sceneUiCORE ui;

	void OnMouseDown(){
		myParentElement.hideAction (null, false,true,true);
		ui.scrollActive = false;	
	}

}
