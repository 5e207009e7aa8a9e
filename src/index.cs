/*
 * Animates a tappable icon. Pressing swaps to look slot 1 and shrinks the icon to 85% scale. On
 * release it grows back and, when returnColor is set, reapplies the resting slot startIndexLOCAL.
 * indexParametrs holds a sprite and tint for each slot, setIndexParameters applies them, and
 * visualClick lets other scripts set both the current look and the one to return to.
 */
using UnityEngine;
using System;

[Serializable]
public class indexParametrs{

	public Sprite icon;
	public Color renderColor;
}

public class index : MonoBehaviour {



	public GameObject mainIcon;
	public TextMesh indexTest;

	public bool changeSprite=true;
	public bool scaleSprite=true;
	public float clickSpeed=3;
	public bool returnColor=true;

	public AudioSource audioSource;
	public AudioClip clickClip;

	SpriteRenderer  myRenderer;

	public indexParametrs[] indexBase = new indexParametrs[3];

	public bool tooriginalScaleOnDisable;

	public bool needText;

	public bool active;

	float timer=0.3f;
	public bool changeColor;

	bool clicked=false;

	float currentTime=0;

	int startIndexLOCAL=0;


	Vector3 startScale;
	Vector3 finishScale;
	
	void Awake () {

		if(myRenderer == null)
		myRenderer = mainIcon.GetComponent<SpriteRenderer>();

		if (active)
		{
			setIndexActive(active);
		}

		if (!active)
		{
			setIndexActive(false);
		}

		startScale = transform.localScale;


		// The pressed scale is 85% of the start scale, e.g. 2 becomes 1.7.
		finishScale = new Vector3(startScale.x*0.85f,startScale.y*0.85f,startScale.z*0.85f);

	}

	public void setIndexActive(bool newStay){

			mainIcon.SetActive(newStay);
		if (needText)
			{
			indexTest.gameObject.SetActive(newStay);
			}

	}
	/// <summary>
	/// parametrsId must be a valid index into indexBase.
	/// </summary>
	public void setIndexParameters(int parametrsId){

		if (changeSprite){
			myRenderer.sprite = indexBase[parametrsId].icon;

			}
		if (changeColor){
		myRenderer.color = indexBase[parametrsId].renderColor;
		}
	

	}
	
	void FixedUpdate () {

		if(clicked){

			currentTime+=Time.fixedDeltaTime;

			// MoveTowards moves clickSpeed units per second; with 3 and a 0.02 s step, going from
			// 1 to 0.85 takes three steps.
			if (scaleSprite)
			transform.localScale = Vector3.MoveTowards(transform.localScale,finishScale,Time.deltaTime*clickSpeed);

			if (currentTime > timer && !clicked) {

				setIndexParameters(startIndexLOCAL);
				currentTime = 0;
			}
		}
		else {
			// MoveTowards lands exactly on its target, so this equality ends the grow-back.
			if (transform.localScale != startScale)
			{
				transform.localScale = Vector3.MoveTowards(transform.localScale,startScale,Time.deltaTime*clickSpeed); 
			}
			else
			{
				
				// Runs on every idle step, so a look set by visualClick lasts only if it matches
				// startIndexLOCAL.
				if (returnColor) setIndexParameters(startIndexLOCAL);
				
			}

		}
	
	}



	public void visualClick (int clickIndex, int startIndex=0){
		startIndexLOCAL = startIndex;
		setIndexParameters(clickIndex);

	}

	void OnMouseDown()
	{
		audioSource.clip = clickClip;
		audioSource.Play();
		startIndexLOCAL = 0;
		setIndexParameters(1);
		clicked = true;
	}

	void OnMouseExit(){
	clicked = false;
	}
	void OnMouseUp(){
	
		clicked = false;
	
	}

	void OnDisable(){
	
	if (tooriginalScaleOnDisable)	
	{
			clicked = false;
			transform.localScale = startScale;

		}
	}
}
