/*
 * Opens a three-slot shop panel for gems or artefacts and handles purchases while it is open. A
 * tap plays a sound and calls Spike after 0.05 seconds, which shows the panel and fills in names,
 * descriptions and icons. While the panel is open, Update raycasts each mouse release to find buy
 * and exit buttons and recolours the cost labels against the gem count.
 */
using UnityEngine;

public class InGameShop : MonoBehaviour {


	public enum types{

		gems,
		artefacts
	
	}

	public AudioSource mySource;
	public AudioClip myClip;

	public activeBuildButton shop;

	public GameObject Shop_GMO;
	public bool wasActivated=false;

	Ray ray;
	RaycastHit ray_hit;
	public Camera rayCam;

	public BoxCollider bcgCollider;

	public sceneCORE main_Core;

	public types MyType;

	/// <summary>
	/// Items are written into the mesh arrays by index, so neither list may be longer than the
	/// three mesh slots.
	/// </summary>
	public ShopItemGem[] items = new ShopItemGem[3];
	public ShopItemArtefact[] itemsart = new ShopItemArtefact[3];

	public TextMesh[] NameMeshes = new TextMesh[3];
	public TextMesh[] DescrMeshes = new TextMesh[3];
	public TextMesh[] Costmeshes = new TextMesh[3];

	public SpriteRenderer[] LogoMeshes = new SpriteRenderer[3];


	void OnMouseUpAsButton ()
	{
	
		mySource.PlayOneShot(myClip);
		
		Invoke("Spike",0.05f);


	}




	public void Spike()
	{
		Shop_GMO.SetActive(true);

		wasActivated = true;
		bcgCollider.enabled = true;

		switch(MyType){
	
			case types.gems:

				for (int i = 0; i<items.Length; i++)
				{
					NameMeshes[i].text = items[i].name;
					DescrMeshes[i].text = items[i].description;
					LogoMeshes[i].sprite = items[i].sprite;
				}
				break;
			case types.artefacts:

				for (int i = 0; i<itemsart.Length; i++)
				{
					NameMeshes[i].text = itemsart[i].name;
					DescrMeshes[i].text = itemsart[i].description;
					LogoMeshes[i].sprite = itemsart[i].sprite;
					
				}
				break;
		
		}

	}

	/// <summary>
	/// Colours are set here as well so the first frame is right; red marks a cost above the current
	/// gems.
	/// </summary>
	void OnEnable()
	{
	
		if (MyType == types.artefacts)
		{
			for (int i = 0; i<itemsart.Length; i++)
			{
				if (itemsart[i].cost > main_Core.getGems()) Costmeshes[i].color = Color.red;
				else Costmeshes[i].color = Color.white;
			}
		}
	}
	public static void AddGems(int coin)
	{
		sceneCORE.newGemsVal(coin);
	}

	 

	void Update(){

		if (wasActivated){

			if(Input.GetMouseButtonUp(0)){
					
					ray = rayCam.ScreenPointToRay(Input.mousePosition);
					if(Physics.Raycast(ray,out ray_hit,1000))
					{
						
						if (ray_hit.collider.gameObject.tag == "buyButton"){

							// The buy button's GameObject name must be its slot number, such as
							// "0" or "2"; any other name makes int.Parse throw.
							int itemIndex = int.Parse (ray_hit.collider.gameObject.name);
							
							switch(MyType){

							// Gem purchases are not handled on this path.
							case types.gems:

								break;
							case types.artefacts:
								// When Buy returns false because there are too few gems, the panel
								// closes and shop.virtualUpButton is called; a successful purchase
								// leaves the panel open.
								if (!itemsart[itemIndex].Buy(main_Core,shop))
								{
								
									Shop_GMO.SetActive(false);
									bcgCollider.enabled = false;
									wasActivated = false;
								
								shop.virtualUpButton();

								}
								break;


							}
						}

						else if(ray_hit.collider.gameObject.tag == "Exit"){
							
							Shop_GMO.SetActive(false);
							bcgCollider.enabled = false;
							wasActivated = false;
						}
					}
				
			}

			
			// Rechecked every frame while open, so labels turn red right after a purchase lowers
			// the gems.
			if (MyType == types.artefacts)
			{
				for (int i = 0; i<itemsart.Length; i++)
				{
					if (itemsart[i].cost > main_Core.getGems()) Costmeshes[i].color = Color.red;
					else Costmeshes[i].color = Color.white;
				}
			}

		}

	}

}
