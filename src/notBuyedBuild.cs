/*
 * Locks a building until it is bought. The "<building name>_BUYED" key in PlayerPrefs marks a
 * purchase; while the key is absent, the Build is disabled, the building shows the locked sprite
 * and the linked objects stay hidden. A click opens the acceptance window with this building's
 * texts. Update waits for the window to close, then reads its answer. With acceptance and enough
 * coins, it charges the price, saves the key, enables the building, starts its visualUpgrade
 * coroutine for upTime and removes the lock.
 */
using UnityEngine;

public class notBuyedBuild : MonoBehaviour {
	public Build myBuild;
	public AcceptionWindow byWindow;
	public sceneCORE core;
	public int priceBuild;
	public Sprite notBuySprite;
	public GameObject[] offObject = new GameObject[3];
	public int FontWidthSize;
	public TextMesh nameMesh;
	public TextMesh descriptionMesh;
	public TextMesh skillMesh;
	public string name;
	public string descr;
	public string skills;
	public float upTime=5;
	public AudioClip Click;
	public AudioSource AudioS;
	int buyedIndex;
	string NameBuild;
	bool acceptionWindowWasActived= false;




	void Awake(){
		NameBuild = myBuild.name;
		// Any stored value other than -1 counts as bought, and the lock object disables itself.
		buyedIndex = PlayerPrefs.GetInt (NameBuild + "_BUYED", -1);
		if(buyedIndex == -1){
			GameObject BuildObject=myBuild.gameObject;
			myBuild.enabled = false;
			BuildObject.GetComponent<SpriteRenderer>().sprite = notBuySprite;
				// descr.Length is read again on each pass, so the loop also covers the characters
				// pushed right by inserts. With FontWidthSize 10, breaks land at 10, 21 and 32.
				for(int i=0; i < descr.Length; i++){
					// Adds a line break after every FontWidthSize characters. Each insert makes
					// the string one longer, so a line with its break is FontWidthSize+1 long.
					if(i%(FontWidthSize+1) == FontWidthSize){
						descr = descr.Insert(i, "\n");
						}
					}
			for(int i=0;i<offObject.Length;i++){
				offObject[i].SetActive(false);
					}
			}else{
				this.gameObject.SetActive(false);
				}
	}

	void OnMouseUpAsButton(){
		Invoke ("InvokeButton", 0.001f);
		if (Click != null)
						AudioS.PlayOneShot (Click);
		}
	void InvokeButton(){
		if(buyedIndex == -1){
			byWindow.activeAsseption ();
			acceptionWindowWasActived = true;
				nameMesh.text = name;
				descriptionMesh.text = descr;
				skillMesh.text = skills;
			}
	}
				void Update(){
					// While locked, the linked objects are forced off every frame, even if
					// something else enables them.
					for (int i =0; i<offObject.Length; i++) {
							if (offObject [i].activeSelf)
									offObject [i].SetActive (false);
					}
					// activeNow false means the window has closed, so its answer is read once
					// here.
					if (acceptionWindowWasActived && !byWindow.activeNow) {
					bool status = byWindow.returnStatus ();
					if (status) {
						if (core.moneyEnough (priceBuild)) {
								core.setNewCoinValue (-priceBuild, true);
							PlayerPrefs.SetInt (NameBuild + "_BUYED", 1);
								myBuild.enabled = true;
								myBuild.StartCoroutine ("visualUpgrade", upTime);
								for (int i=0; i<offObject.Length; i++) {
										offObject [i].SetActive (true);
								}
								this.gameObject.SetActive (false);
						} else {
								// A decline or a shortfall clears the flag, so another click is
								// needed before the answer is read again.
								acceptionWindowWasActived=false;
						}
					} else {
							acceptionWindowWasActived=false;
					}
			}
		}
}
