/*
 * Serializable shop entries. A gem item adds gemsVal through setNewGemsValue. An artefact item
 * checks for at least cost gems, deducts them, adds one to the PlayerPrefs count under artefactId
 * and returns whether it bought.
 */
using UnityEngine;
using System;

[Serializable]
public class ShopItemGem{
	
	public Sprite sprite;
	public string name;
	public int cost;
	public string description;

	public int gemsVal=5;

	
	public void buy(sceneCORE mainCore){
		mainCore.setNewGemsValue(gemsVal,true);
	}
	
}
[Serializable]
public class ShopItemArtefact{
	
	public Sprite sprite;
	public string name;
	public int cost;
	public string description;

	public string artefactId;

	public bool Buy(sceneCORE cor, activeBuildButton shopB){

			if (cor.getGems()>=cost)
			{
				cor.setNewGemsValue(-cost,true);
				
				// A missing key reads as 0, so the first purchase stores 1.
				int result = PlayerPrefs.GetInt(artefactId);
				PlayerPrefs.SetInt(artefactId,result+1);
				
				return true;
				
			}

		return false;

	}
	
}
