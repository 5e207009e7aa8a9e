/*
 * Shows, hides and handles clicks on an arrow tied to one gem shift. A click asks gemManager to
 * switch by shiftId and hides the arrow when it refuses, and each fixed step also matches
 * visibility to canRender.
 */
using UnityEngine;

public class ArrowU : MonoBehaviour {

	public int shiftId;
	public gemManager gemsManager;

	public AudioSource EffectAudioSource;
	public AudioClip clickClip;
	
	bool iEnabled=true;

	void OnMouseDown () {

		if (!gemsManager.switchGem(shiftId,true)){
			
			renderer.enabled=false;
			iEnabled = false;
		
		} else {
			
			renderer.enabled = true;
			iEnabled = true;
			EffectAudioSource.PlayOneShot(clickClip);
		}

	}

	void FixedUpdate () {

		if (gemsManager.canRender(shiftId)){
		
			if (!iEnabled){
			
				renderer.enabled=true;
				iEnabled = true;
			
			}
			
		}

		if (!gemsManager.canRender(shiftId)){
			
			if (iEnabled){
				
				renderer.enabled=false;
				iEnabled = false;
				
			}
			
		}		

	}

}
