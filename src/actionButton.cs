/*
 * A pressed map button plays a sound, switches the level through actionCore and tints the sprite.
 * It shrinks to 80% of its start scale, then eases back. FixedUpdate moves the scale toward the
 * target each physics step, at a rate of Time.deltaTime units per second.
 */
using UnityEngine;

public class actionButton : MonoBehaviour {
	SpriteRenderer myRenderer;
	public Color hoverColor;
	bool anim=false;
	 Vector3 stLocScale;
	 Vector3 animScale;
	actionCore actions= new actionCore();
	public int nextLevel=1;
	public bool needAnims=true;
	public AudioSource EffectAudioSource;
	public AudioClip enterMineClip;

	void Awake(){
		myRenderer=GetComponent<SpriteRenderer>();
		stLocScale = transform.localScale;
		// The pressed scale is the start scale times 0.8 on every axis, for example (1,1,1) to
		// (0.8,0.8,0.8).
		animScale = new Vector3 (stLocScale.x*0.8f, stLocScale.y*0.8f, stLocScale.z*0.8f);
	}
	void activeAction(){
		EffectAudioSource.PlayOneShot (enterMineClip);
		actions.switchLevel (nextLevel);
	}
	void OnMouseDown(){
		activeAction ();
		anim = true;
		myRenderer.color = hoverColor;
	}

	void FixedUpdate(){
		if (anim && transform.localScale != animScale) {
						transform.localScale = Vector3.MoveTowards (transform.localScale, animScale, Time.deltaTime);
				} else
						anim = false;
		if (!anim && transform.localScale != stLocScale) {
						transform.localScale = Vector3.MoveTowards (transform.localScale, stLocScale, Time.deltaTime);
				}

	}
	
}
