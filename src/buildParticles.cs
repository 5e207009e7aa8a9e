/*
 * Turns a particle object on or off from the parent building's level and upgrade state. The check
 * runs in every physics step.
 */
using UnityEngine;

public class buildParticles : MonoBehaviour {

	public GameObject particleObject;
	public Build myParent;
	public int myMinLevel;
	public bool onAfterLevel=false;
	public bool test =false;

	void OnEnable(){
		// On enable, the particles show only when the level is strictly above myMinLevel.
		if (myParent.level > myMinLevel)
						particleObject.SetActive (true);
	}
	void FixedUpdate () {
		// During a real or fake upgrade the particles are always hidden.
		if (myParent.upgradingNow || myParent.fakeTimer) {
			particleObject.SetActive(false);
				} else {
						// Without onAfterLevel, nothing changes unless test is set. Then the
						// particles show exactly at myMinLevel and hide at any other level.
						if (!onAfterLevel) {
								if (test) {
					if (myParent.level == myMinLevel && particleObject.activeSelf == false)
						particleObject.SetActive (true);
					else if (myParent.level != myMinLevel && particleObject.activeSelf == true)
						particleObject.SetActive (false);
				}
			} else {
								// With onAfterLevel, they turn on from myMinLevel upward, and this
								// branch never turns them off.
								if (myParent.level >= myMinLevel)
										if (particleObject.activeSelf == false)
												particleObject.SetActive (true);
						}

				}
	}
}
