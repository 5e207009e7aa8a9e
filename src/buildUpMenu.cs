/*
 * Offers to finish a building's upgrade early for gems. A click opens the confirmation window.
 * While the window is open, Update recomputes the gem price from the time left and mirrors the
 * building's timer text. A later mouse release raycasts for the yes or exit buttons. Paying
 * finishes either a real upgrade (UP) or a fake timer (fakeUp). Too few gems opens the gem shop
 * instead.
 */
using UnityEngine;

public class buildUpMenu : MonoBehaviour {

	public Build myBuild;
	Ray yesRay;
	RaycastHit yesHit;
	public Camera mainCam;
	public sceneCORE globalCore;
	public GameObject asseptionWindow;
	public activeBuildButton plusGemButton;
	public int gemsValUpPerMinute;
	public int ostPrice; 
	public TextMesh gemvalText;
	public TextMesh timerMesh;
	bool active = false ;

	void OnMouseUpAsButton(){
		// The short delay keeps the mouse release that opened the window from being read by Update
		// as a choice inside it.
		Invoke ("ActiveInvok", 0.05f);
	}
	void ActiveInvok(){
				active = true;
		        asseptionWindow.SetActive (true);
	}
	void Update(){
		if (active) {
			// The price is the seconds left divided by 120, rounded up. For example, 300-60 = 240
			// s gives 2, and with gemsValUpPerMinute 3 the cost is 6 gems.
			ostPrice=Mathf.CeilToInt((myBuild.upgradeTime-myBuild.upgradeTimer)/120f);
			gemvalText.text=(ostPrice*gemsValUpPerMinute).ToString();
			timerMesh.text=myBuild.timerMesh.text;		
		}
		// The window closes by itself once the building is neither upgrading nor running its fake
		// timer.
		if (!myBuild.upgradingNow && !myBuild.fakeTimer) {
						asseptionWindow.SetActive(false);
				}





		if (active && Input.GetMouseButtonUp(0)) {
						yesRay = mainCam.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (yesRay, out yesHit, 1000f)) {
								if (yesHit.collider.gameObject.tag == "yesButton") {
										if (globalCore.getGems () >= ostPrice * gemsValUpPerMinute) {
												globalCore.setNewGemsValue (-ostPrice * gemsValUpPerMinute, true);
												if (!myBuild.fakeTimer) {
														myBuild.UP ();
												} else {
														// In the fake-timer case, the timer's coroutines are
														// stopped before fakeUp completes it.
														myBuild.StopAllCoroutines ();
														myBuild.fakeUp ();
												}
												active = false;
												asseptionWindow.SetActive (false);
										} else if (globalCore.getGems () <= ostPrice * gemsValUpPerMinute) {
												plusGemButton.virtualUpButton ();
												active = false;
												asseptionWindow.SetActive (false);
										}
								} else if (yesHit.collider.tag == "Exit") {
										active = false;
										asseptionWindow.SetActive (false);
								}
						}
				}
	}
	void OnDisable(){
		active = false;
		// If the window object is already destroyed, the error is logged rather than thrown.
		try{
		asseptionWindow.SetActive (false);
				}catch(MissingReferenceException e){
						Debug.Log("Mis Reference : "+e);
				}
	}


	
}
