/*
 * On a click, it shows or hides another UI object, can close the camp scroll through the shared
 * sceneUiCORE, plays a click animation through index and plays a sound.
 */
using UnityEngine;

public class ScrollActionButton : MonoBehaviour {
	public GameObject AnotherGUIElement;
	public bool newStay=true;
	public bool inCamp=true;
	public bool scrollHide=false;
	public AudioClip Click;
	public AudioSource AudioS;
	sceneUiCORE ui_CORE;
	index myIndex;
	public bool notCanClick=true;
	void Awake(){
		if (inCamp) {
						// ui_CORE is only looked up in camp, so outside camp it stays null.
						ui_CORE = GameObject.Find ("CORES").GetComponent<sceneUiCORE> ();
				}
		if(myIndex == null){
			myIndex=this.GetComponent<index>();
			}
	}
	void OnMouseUpAsButton () {
		AnotherGUIElement.SetActive (newStay);
		if(scrollHide && ui_CORE.scrollActive)
			ui_CORE.setScrollActive(null,false,false,true,true);
		myIndex.visualClick (1,0);
		if (inCamp && notCanClick) {
			// Showing the other element (newStay true) blocks clicks on scene elements, and hiding
			// it allows them again.
			ui_CORE.canClickSceneElement = !newStay;
		}
		if (Click != null)
						AudioS.PlayOneShot (Click);
	}
}
