/*
 * A slider that trades gems for coins. The line's renderer bounds give the slider range, and each
 * gem owns an equal slice of it. Dragging the runner along the line picks a gem count, and the
 * text shows that count and the boosted coin amount. Pressing the buy button applies the trade
 * through sceneCORE. If activeWithBuy set a pending skill or building, that upgrade is then
 * completed and the slider closes. With zero gems the helpers return early and the gem shop opens
 * instead.
 */
using UnityEngine;

public class coinTranslate : MonoBehaviour {

	public GameObject allLine;
	public GameObject runer;
	public GameObject buyButton;
	public Camera mainCamera;
	public activeBuildButton shop;
	public float coinPerGem=5000;
	public TextMesh translateTextMesh;

	float xLeft;
	float xRight;
	public  float gemsValue;
	float currentGems;
	float currentCoins;
	float oneGemLength;
	float currentPrice;
	float playerCoin;
	sceneCORE globalCore;
	sceneUiCORE uiCore;
	bool needSendMessage = false;
	GameObject skillObj;
	GameObject buildObj;
	void OnEnable () {
		if (globalCore == null) {
			globalCore=GameObject.Find("CORES").GetComponent<sceneCORE>();
		}
		if (uiCore == null) {
			uiCore=GameObject.Find("CORES").GetComponent<sceneUiCORE>();
		}
		// SetActive(false) does not end this method, so the code below still runs; the helpers it
		// calls return early on zero gems.
		if (globalCore.getGems () == 0) {
						shop.virtualUpButton ();
			this.gameObject.SetActive(false);
				}
		xLeft = allLine.renderer.bounds.min.x;
		xRight = allLine.renderer.bounds.max.x;
		calculateLengths ();
		playerCoin = globalCore.getCoin ();
		setStayWithValue (0);
	}
	void calculateLengths(){
		if (globalCore.getGems() == 0) {
			return;
				}
		gemsValue = globalCore.getGems ();
		oneGemLength = (Mathf.Abs(xLeft - xRight) / gemsValue);
	}

	void move (Vector3 point) {
		if (globalCore.getGems() == 0) {
			return;
				}
		runer.transform.position = 
			new Vector3 (Mathf.Clamp(point.x, xLeft, xRight), runer.transform.position.y, runer.transform.position.z);
	}
	public void setStayWithValue(int val){
		if (globalCore.getGems() == 0) {
			return;
				}
		// Turns a coin amount into gems, rounded up. For example, 12000 with coinPerGem 5000 gives
		// 2.4, then 3. A zero or negative amount clamps the runner to the left end.
		float tempVal = (float)val / coinPerGem;
		gemsValue = Mathf.CeilToInt (tempVal);
		// The tiny offset puts the runner just past the gem boundary, so the floor in returnString
		// gives the whole gem count.
		Vector3 setVector = new Vector3 ((0.0001f+oneGemLength * gemsValue) + xLeft, runer.transform.position.y, runer.transform.position.z);
		move (setVector);
		translateTextMesh.text = returnString ();
	}
	public void activeWithBuy(int val,GameObject fUpObj){
		buildObj = null;
		playerCoin = globalCore.getCoin ();
		// The slider starts at the coin shortfall, the price minus the coins the player already
		// has.
		int tempValue = val - (int)playerCoin;
		setStayWithValue (tempValue);
		needSendMessage = true;
		skillObj = fUpObj;
		currentPrice = (float)val;
	}
	public void activeWithBuy(int val,Build BuildObj){
		skillObj = null;
		playerCoin = globalCore.getCoin ();
		int tempValue = val - (int)playerCoin;
		setStayWithValue (tempValue);
		needSendMessage = true;
		buildObj = BuildObj.gameObject;
		currentPrice = (float)val;
	}
	/// <summary>
	/// Reads the gem count from the runner's distance to the left end. It converts that count to
	/// coins with a bonus: ×1 under 50, ×1.1 under 100, ×1.2 under 740, ×1.3 under 2990, and ×1.4
	/// above. For example, 120 gems gives 5000×120×1.2 = 720000, shown as "120 -&gt; 720K". It also
	/// stores the amounts the buy button will apply.
	/// </summary>
	string returnString(){
		float Stride = Mathf.Abs(xLeft - runer.transform.position.x);
		float gemsCount = Mathf.Floor (Stride / oneGemLength);
		float toBoostValue;
		if (gemsCount < 50)
						toBoostValue = 1f;
		else if (gemsCount < 100)
						toBoostValue = 1.1f;
		else if (gemsCount < 220)
						toBoostValue = 1.2f;
		else if (gemsCount < 740)
						toBoostValue = 1.2f;
		else if (gemsCount < 2990)
						toBoostValue = 1.3f;
		else if (gemsCount < 9900)
						toBoostValue = 1.4f;
		else
				toBoostValue = 1.4f;
		
		currentCoins = Mathf.RoundToInt(coinPerGem * gemsCount * toBoostValue);
		currentGems = gemsCount;
		string returnString1 = gemsCount.ToString ();
		string returnString2 = " -> " + (currentCoins / 1000f).ToString () + "K";
		return returnString1 + returnString2;
	}

	void Update() {
				// While the button is held, the runner follows only rays that hit the line itself.
				if (Input.GetMouseButton (0)) {
						runRay = mainCamera.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (runRay, out rayHit, 1000f)) {
								if (rayHit.collider.gameObject == allLine) {
										move (rayHit.point);
										translateTextMesh.text = returnString ();
								}

						}
				}
		if (Input.GetMouseButtonDown (0)) {
			runRay = mainCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (runRay, out rayHit, 1000f)) {
					if (rayHit.collider.gameObject == buyButton) {
					    // The stored coins are added and the gems subtracted, then the slice width
					    // is recomputed from the new gem total.
					    globalCore.setNewCoinValue ((int)currentCoins, true); 
						globalCore.setNewGemsValue (-((int)currentGems), true);
						gemsValue = gemsValue - currentGems;
						currentGems = 0;
						calculateLengths ();
						translateTextMesh.text = returnString ();
						if (needSendMessage) {
								// A pending skill purchase is completed with forciblyUp, and the
								// skill's building is told activeOut.
								if (skillObj != null) {
										skillObj.GetComponent<skillBuyButton> ().forciblyUp ();
									skillObj.GetComponent<skillBuyButton> ().myScrollElement.parentBuild.activeOut();
									needSendMessage = false;
									}
								if (buildObj != null) {
										buildObj.GetComponent<Build> ().upMyLevel (false);
										needSendMessage = false;
									this.gameObject.SetActive(false);
									} 
						}
					// Scene clicks are allowed again and the slider closes after any purchase.
					uiCore.canClickSceneElement = true;
					this.gameObject.SetActive(false);	
					}
			}
		}
	}
	/// <summary>
	/// Ray state shared by both raycasts in Update.
	/// </summary>
	Ray runRay;
	RaycastHit rayHit;
	
	
}
