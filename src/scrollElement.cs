/*
 * The unrolling scroll panel for one building. hideAction(skills, true) fills the labels from the
 * first skill's building, picks the condition text and dark button from upManager, fills the skill
 * rows and plays the unpack animation. hideAction(..., false) plays the hide animation.
 * FixedUpdate then disables the panel once no animation is playing and lets scene clicks through.
 * An extra object set by activeAnotherObject shows now or after the open animation, and hides when
 * the panel closes.
 */
using UnityEngine;

public class scrollElement : MonoBehaviour {

	public TextMesh BuildNameLabel;
	public TextMesh BuilUpgradeCostLabel;
	public TextMesh conditionLabel;
	[HideInInspector]
	public Build parentBuild;
	public SkillElement[] skillsInScroll = new SkillElement[3];
	public string decomposeAnimationName;
	public string hideAnimationName;
	sceneUiCORE ui_CORE;
	sceneCORE global_CORE;
	[HideInInspector]
	public upManager upManagerObj;
	Animation myAnimComponent;
	public GameObject[] scillsElement=new GameObject[3];
	public GameObject darkButton;
	public skillUpMeneger skillUpM;
	bool hideNow=true;
	GameObject anotherActivateObj;
	public AudioSource EffectAudioSource;
	public AudioClip scrollHideClip;
	public AudioClip scrollUnpackClip;
	bool wasActivatedAnotherObj=false;
	bool activeObjAfterAnim=false;
	void Awake(){
		myAnimComponent = GetComponent<Animation> ();
		ui_CORE = GameObject.Find ("CORES").GetComponent<sceneUiCORE> ();
		global_CORE = GameObject.Find ("CORES").GetComponent<sceneCORE> ();
		upManagerObj = GameObject.Find ("CORES").GetComponent<upManager> ();
		}

	/// <summary>
	/// With afterAnim, the object waits until FixedUpdate sees the open animation finish.
	/// </summary>
	public void activeAnotherObject(GameObject needActive, bool afterAnim=false){
		anotherActivateObj = needActive;
		if (!afterAnim) {
			needActive.SetActive (true);
				} else {
		activeObjAfterAnim = true;
				}
		wasActivatedAnotherObj = true;
	}
	/// <summary>
	/// Fills the rows in order, skill i into skillsInScroll[i].
	/// </summary>
	void generateScllElements(skill[] skills,bool activeSkill=true){
		for(int i=0; i<skills.Length; i++){
			skillsInScroll[i].setParametrs(skills[i]);
		}
	}
	void deactiveSkill(bool newStay){
		for (int i=0; i<scillsElement.Length; i++) {
						scillsElement [i].SetActive (newStay);
				}
	}
	public void hideAction(skill[] skills,bool hide,bool needAnim=true,bool activeSkill=true)
	{
		if (hide) {
			// The opening path needs skills to hold at least one element, since the building comes
			// from skills[0]. The closing path never reads skills, so it may be null.
			parentBuild=skills[0].myBuild;
				BuildNameLabel.text=parentBuild.name+" "+parentBuild.level.ToString()+" Ур.";
				BuilUpgradeCostLabel.text=parentBuild.levelUpgradeCost.ToString();
				// The building's own condition text is followed by the level text from
				// upManager.getUpCondition.
				conditionLabel.text = parentBuild.upgradeCondition + upManagerObj.getUpCondition (parentBuild);
				hideNow=false;
				// When upManager allows an upgrade, the dark button is hidden and the label
				// becomes an upgrade prompt in brown. Otherwise the condition stays and is
				// coloured red.
				if(upManagerObj.canUpBuild(parentBuild)){
					darkButton.SetActive(false);
					conditionLabel.text="Улучшить "+parentBuild.BuildNameLvl+" до "+(parentBuild.level+1).ToString()+" Ур.";
					conditionLabel.color=new Color32(111,71,0,255);
				}else{
					darkButton.SetActive(true);
				conditionLabel.color=Color.red;
				}
				if(activeSkill){
				generateScllElements(skills,true);
				deactiveSkill(true);
					}
			// With activeSkill false, the skill rows stay hidden and are not refilled.
			if(!activeSkill)
				deactiveSkill(false);
			if(needAnim)
				hideAnimation(hide);
				EffectAudioSource.PlayOneShot (scrollUnpackClip);

				}else{
			if(needAnim)
				hideAnimation(hide);	
				// hideNow lets FixedUpdate deactivate the panel. Without an animation, that
				// happens at the next physics step.
				hideNow=true;
			if(this.wasActivatedAnotherObj == true)
				anotherActivateObj.SetActive(false);
							// Any deferred extra object is cancelled along with the closed one.
							wasActivatedAnotherObj=false;
			activeObjAfterAnim=false;
				EffectAudioSource.PlayOneShot (scrollHideClip);
				}
				              // The skill-slot manager is refreshed on both opening and closing.
				              skillUpM.OnEnableMe ();
	}
	public bool getCanUpBuild(){
				// An upgrade needs three things: upManager's level rule passes, the player has the
				// coins, and no upgrade is running.
				if (upManagerObj.canUpBuild (parentBuild) && 
						global_CORE.moneyEnough (parentBuild.levelUpgradeCost) && !parentBuild.upgradingNow)
						return true;
								else
										return false;
		}
	void hideAnimation(bool forwardAnim)
	{
		if(forwardAnim)
			myAnimComponent.CrossFade (decomposeAnimationName);
		if(!forwardAnim)
			myAnimComponent.CrossFade (hideAnimationName);
	}
	public void levelUpBuild(){
		if (upManagerObj.canUpBuild (parentBuild)) {
				// Only upManager's level rule is checked here; the coin check is done by the
				// caller.
				parentBuild.upMyLevel (false);
						} 
	}
	void FixedUpdate(){
		if (hideNow && !myAnimComponent.isPlaying) {
						ui_CORE.canClickSceneElement = true;
						this.gameObject.SetActive (false);
				}
		// A deferred object is shown only while the panel is open and the unpack animation has
		// stopped.
		if (!hideNow && !myAnimComponent.isPlaying && activeObjAfterAnim) {
						anotherActivateObj.SetActive (true);
			activeObjAfterAnim=false;
				}
	}
}
