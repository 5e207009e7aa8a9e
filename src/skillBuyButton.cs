/*
 * The buy button on a skill row (skillUp true) or on the building's upgrade row (skillUp false).
 * With enough coins, it levels up directly. If coins plus gems converted at coinPerGems cover the
 * price, it opens donateBoard, the coin converter, for the price. Otherwise it opens the gem
 * purchase after a short delay. After each click it messages every object tagged "updating".
 * Update refreshes the colours and the dark button after any mouse release.
 */
using UnityEngine;

public class skillBuyButton : MonoBehaviour {

	public int myId;
	public SkillElement myParentElement;
	public scrollElement myScrollElement;
	sceneCORE global_CORE;
	sceneUiCORE UI_CORE;
	index myIndex;
	public bool skillUp=true;
	public bool needAnims=true;
	public bool toShop=true;
	public bool needHideScroll=false;
	bool updateStats=false;
	public Color hoverColor;
	public AudioSource EffectAudioSource;
	public AudioClip buyClip;
	public AudioClip notBuyClip;
	public GameObject donateBoard;
	public GameObject plusGemButton;
	public GameObject darkButton;
	public TextMesh buildUpText;
	public int coinPerGems;
	public float animSpeed = 5f;
	GameObject[] updateObjects = new GameObject[2];


	void Awake(){		
		// Every object tagged "updating" at wake-up gets an "UPDATE" message after each click.
		updateObjects= GameObject.FindGameObjectsWithTag("updating");
		global_CORE = GameObject.Find ("CORES").GetComponent<sceneCORE> ();
		UI_CORE=GameObject.Find ("CORES").GetComponent<sceneUiCORE> ();
		if(myIndex == null){
			myIndex=this.GetComponent<index>();
				}
	}
	void OnEnable(){
		updateStats = true;
					}
		public void upSkill(){
		if (global_CORE.moneyEnough (myParentElement.cost)) {
				myParentElement.levelUpAction(myId);
				EffectAudioSource.PlayOneShot (buyClip);
				} else {
						// Example: a cost of 12000 with 2000 coins and 3 gems at 5000 each gives
						// 17000, so the converter opens instead of the gem shop.
						if ((coinPerGems * global_CORE.getGems ()+global_CORE.getCoin())>=(myParentElement.cost) && toShop) {
								UI_CORE.setScrollActive (null, false, false, true, true);
								// This object is handed over as the pending buyer; coinTranslate
								// calls forciblyUp on the object it holds once the trade is done.
								UI_CORE.activeEndependenceElement (donateBoard, myParentElement.cost, this.gameObject,(AnimationClip)null);
						} else if(toShop){
								UI_CORE.setScrollActive(null, false, false, true, true);
								Invoke("invokeMessage",0.05f);
								}
				EffectAudioSource.PlayOneShot (notBuyClip);
				}  
		updateStats = true;
	}
	void invokeMessage(){
		plusGemButton.SendMessage ("virtualUpButton");
			}
	/// <summary>
	/// Levels the skill up without a coin check, for use after the coin converter has paid.
	/// </summary>
	public void forciblyUp(){
		myParentElement.levelUpAction (myId);
	}
	public void upBuild(){
				// The price is parsed from the scroll's cost label, so that label must hold a
				// plain integer; scrollElement fills it from levelUpgradeCost.
				if (global_CORE.moneyEnough (int.Parse (myScrollElement.BuilUpgradeCostLabel.text))) {
						myScrollElement.levelUpBuild ();
						EffectAudioSource.PlayOneShot (buyClip);
				} else {
						if ((coinPerGems * global_CORE.getGems ()+global_CORE.getCoin())>=(int.Parse (myScrollElement.BuilUpgradeCostLabel.text))&& toShop) {
								UI_CORE.activeEndependenceElement (donateBoard, int.Parse(myScrollElement.BuilUpgradeCostLabel.text), myScrollElement.parentBuild);
								EffectAudioSource.PlayOneShot (notBuyClip);
						} else if(toShop) {
								UI_CORE.setScrollActive(null, false, true, true, true);
								Invoke("invokeMessage",0.07f);
								}
				} 
	}
		void OnMouseUpAsButton () {
				if (skillUp)
						upSkill ();
		if (!skillUp){
			upBuild();
			// After a building purchase attempt, the scroll is always closed.
			UI_CORE.setScrollActive(null, false, true, true,true);
			}
				myIndex.visualClick (1,0);
				for (int i=0; i<updateObjects.Length; i++) {
					updateObjects[i].SendMessage("UPDATE");
			}
		}
	void Update(){
		if(Input.GetMouseButtonUp(0))
			myParentElement.visualUpgrade ();
		// The building row is white when the building can be upgraded and red otherwise. At level
		// 5 it shows "MAX LEVEL" and the dark button, and the condition text is cleared.
		if (updateStats && !skillUp) {
						if (myScrollElement.getCanUpBuild ()) {
										buildUpText.color = Color.white;
										updateStats = false;
								} else {
										buildUpText.color = Color.red;
										updateStats = false;
										if (myScrollElement.parentBuild.level == 5) {
												myScrollElement.conditionLabel.text = string.Empty;
												buildUpText.text = "MAX LEVEL";
												buildUpText.color = Color.white;
												darkButton.SetActive (true);

										}
								}
				}
		// A building that is upgrading always shows the dark button.
		if (myScrollElement.parentBuild.upgradingNow && !darkButton.activeSelf) {
				darkButton.SetActive(true);
				}
		if (updateStats && skillUp) {
			// On a skill row, the dark button shows exactly when needUpSkill refuses another
			// level.
			if(!myParentElement.needUpSkill()){
				darkButton.SetActive(true);
					}else{
				darkButton.SetActive(false);
				}
			updateStats=false;
				}
		// Any mouse release schedules the refresh above for the next frame.
		if (Input.GetMouseButtonUp (0)) {
						updateStats = true;
				}
	}
	void OnDisable(){
		if(darkButton != null ) 
			darkButton.SetActive (false);
	}
}
