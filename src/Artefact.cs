/*
 * Runs a timed buff artefact whose charge count is stored in PlayerPrefs under myId. Start loads
 * that count and caches the core values its type will change. A tap spends a charge and calls
 * switchAction, which swaps those values for boosted ones and starts artefactBuff. After buffTime,
 * artefactBuff calls switchAction again to restore the cached values. canActive lets only one
 * artefact in the artefacts array run at a time.
 */
using UnityEngine;
using System.Collections;

public class Artefact : MonoBehaviour {

	public enum artefactTypes {

		strength,
		autoClick,
	    critikalDamage
		
	}

	/// <summary>
	/// Peer artefacts checked by canActive; every slot must be assigned, since each one is read.
	/// </summary>
	public Artefact[] artefacts = new Artefact[3];

	public artefactTypes myType;
	public AudioSource ASource;
	public AudioClip AClip;
	public string name;
	public bool active;
	public float buffTime;
	public pickerCORE upCore;
	public critPoint critCore;
	public TextMesh nameMesh;
	public TextMesh valueMesh;
	public GameObject offSprite;
	public GameObject onSprite;
	public GameObject particles;

	/// <summary>
	/// Core values captured in Start and written back when the buff ends; which core fields they
	/// hold depends on myType.
	/// </summary>
	private float myDefaultVal=0;
	private float myDefaultVal2=0;
	private float myDefaultVal3=0;

	public float newFactor;
	public GameObject anim;
	public int value;
	public string myId;
	public SpriteRenderer spriteComponent;
	public Sprite mySprite;
	public GameObject effect;

	private Color colorbegin;

	public float autoClickActiveSpeed=0.3f;
	public float autoClickDamage=2.5f;

	/// <summary>
	/// Vibration setting shared with offVibration through the "vibr" key and read once in Start; 0
	/// turns vibration off.
	/// </summary>
	public int vibr=1;
	public void Start () {

		colorbegin = valueMesh.color;

		value = PlayerPrefs.GetInt(myId,0);

		vibr = PlayerPrefs.GetInt("vibr",1);

		if (value != 0)
		{
		offSprite.SetActive(false);
		onSprite.SetActive(true);
		}
		upCore = GameObject.Find("CORES").GetComponent<pickerCORE>();

		// Defaults must be captured here, before any buff runs, otherwise switchAction would later
		// restore boosted values as if they were the originals.
		switch(myType){
		
		case artefactTypes.strength: 
				myDefaultVal = upCore.damage;
				break;
		case artefactTypes.autoClick: 
				myDefaultVal = upCore.autoClickDamage;
				myDefaultVal2 = upCore.autoClickTime;
				myDefaultVal3 = upCore.autoClickActive;

				break;
		case artefactTypes.critikalDamage:
				myDefaultVal = critCore.minTimeInterval;
				myDefaultVal2 = critCore.maxTimeInterval;
				myDefaultVal3 = upCore.pickerKritK;
			break;
		}
	}

	/// <summary>
	/// Adds one stored charge, saves it at once and vibrates unless the setting is 0.
	/// </summary>
	public void addone(){
		value++;
		PlayerPrefs.SetInt(myId,value);
		onSprite.SetActive(true);
		offSprite.SetActive(false);

		if (vibr!=0) Handheld.Vibrate();

	}

	/// <summary>
	/// Acts only when no charges are stored, this artefact is idle and canActive allows it.
	/// </summary>
	public void ActiveMe(bool withButton = false){
		
	if (value==0){
			
		if (!active){

			if (canActive())
			{
				switchAction();
				nameMesh.text = name;
				valueMesh.color = Color.green;
				spriteComponent.sprite = mySprite;
				effect.SetActive(true);
			
				anim.SetActive(true);
			}
						
				}
			
			}
		}

	/// <summary>
	/// With at least one stored charge, a tap spends one, saves the new count and starts the buff
	/// if no peer is running.
	/// </summary>
	void OnMouseUpAsButton()
	{
		if (value > 0)
		{
				ActiveMe();
				value--;
			PlayerPrefs.SetInt(myId,value);
			
				if (!active){
				if (canActive()){
					switchAction();
					nameMesh.text = name;
					valueMesh.color = Color.green;
					spriteComponent.sprite = mySprite;
					effect.SetActive(true);
					
					anim.SetActive(true);
					
				}
			}
		}
	}

	/// <summary>
	/// Hides anim four seconds after being started as a coroutine.
	/// </summary>
	public IEnumerator offPause(){
	
		yield return new WaitForSeconds(4f);
		
		anim.SetActive(false);

	}

	/// <summary>
	/// Returns false as soon as any peer is active, and true for an empty array.
	/// </summary>
	bool canActive()
	{
	 for (int i = 0; i < artefacts.Length; i++)
	 {
			if (artefacts[i].active) return false;
	 }

	 return true;
	}

	/// <summary>
	/// Toggles on the active flag: when idle it applies the boost and starts artefactBuff, and when
	/// active it writes back the cached defaults. upCore.UpdateText runs in both cases.
	/// </summary>
	public void switchAction(){
		
		switch(myType){
		
		case artefactTypes.strength: 
			if (active){
				
				upCore.damage = (int)myDefaultVal;
				onSprite.SetActive(false);
				offSprite.SetActive(true);
				particles.SetActive(false);
				active = false;
			}
			else {upCore.damage = (int)(myDefaultVal*newFactor);
				onSprite.SetActive(true);
				offSprite.SetActive(false);
				particles.SetActive(true);
				StartCoroutine("artefactBuff");
				active = true;
			
			}
			
			break;
		case artefactTypes.autoClick: 
			if (active){

				upCore.autoClickDamage = myDefaultVal;
				upCore.autoClickTime = myDefaultVal2;
				upCore.autoClickActive = (int)myDefaultVal3;
				onSprite.SetActive(false);
				offSprite.SetActive(true);
				particles.SetActive(false);
				active = false;
			} 
			else {
				
				// Auto-click uses fixed inspector values instead of a factor, and the cached
				// autoClickActive is cast back to int on restore.
				upCore.autoClickDamage = autoClickDamage;
				upCore.autoClickTime = autoClickActiveSpeed;
				upCore.autoClickActive = 1;
				onSprite.SetActive(true);
				offSprite.SetActive(false);
				particles.SetActive(true);
				StartCoroutine("artefactBuff");
				active = true;
				
			}
				break;
		case artefactTypes.critikalDamage:
			if (active){
				
				critCore.minTimeInterval = myDefaultVal;
				critCore.maxTimeInterval = myDefaultVal2;
				upCore.pickerKritK = myDefaultVal3;
				Debug.Log(myDefaultVal + " " + myDefaultVal2);
				onSprite.SetActive(false);
				offSprite.SetActive(true);
				particles.SetActive(false);
				active = false;
			} 
			else {
				
				// The critical buff narrows the crit timer to 0 to 0.1 seconds and recomputes it
				// at once, then scales pickerKritK by newFactor, e.g. 2 × 1.5 = 3.
				critCore.minTimeInterval = 0;
				critCore.maxTimeInterval = 0.1f;
				upCore.pickerKritK = myDefaultVal3*newFactor;
				critCore.calculateNewTimeInterval();
				onSprite.SetActive(true);
				offSprite.SetActive(false);
				particles.SetActive(true);
				
				StartCoroutine("artefactBuff");
				active = true;
				
			}
			break;
	
		}
		upCore.UpdateText();
	}

	/// <summary>
	/// After buffTime, switchAction reverts because active is still true. Its off branch shows
	/// offSprite, so onSprite is turned back on here when charges remain.
	/// </summary>
	IEnumerator artefactBuff()
	{
		yield return new WaitForSeconds(buffTime);
			effect.SetActive(false);
						
			switchAction();
			valueMesh.color = colorbegin;

			if (value > 0)
			{
				offSprite.SetActive(false);
				onSprite.SetActive(true);
			}

	}

}
