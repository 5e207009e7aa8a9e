/*
 * Serializable skill data. The level is saved in PlayerPrefs under myLevelKey, with 1 as the
 * default. Cost and description are read from per-level tables at index level-1, so level 1 uses
 * costsTab[0].
 */
using UnityEngine;

[System.Serializable]
public class skill {
		[SerializeField]
	public string Name;
	    [SerializeField]
		public int cost;
		[SerializeField]
		public string Description;
		[SerializeField]
		public Sprite icon;
		[SerializeField]
		public Build myBuild;
		public int myLevel;
		public string myLevelKey;
		public int[] costsTab= new int[5];
		public string[] DescriptionsPerLevel= new string[25];
	public void loadMyChanges(){
		myLevel = PlayerPrefs.GetInt(myLevelKey,1);
		cost = costsTab [myLevel-1];
		Description = DescriptionsPerLevel [myLevel - 1];
	}
	public int getLevel(){
		myLevel = PlayerPrefs.GetInt (myLevelKey, 1);
		return myLevel;
	}
	/// <summary>
	/// Raises the saved level and loads the matching cost and description; for example, a saved
	/// level 2 becomes 3, and the cost is read from costsTab[2]. myLevel itself is only refreshed
	/// by getLevel or loadMyChanges.
	/// </summary>
	public void levelUp(){
		int temp = PlayerPrefs.GetInt (myLevelKey, 1);
		temp += 1;
		PlayerPrefs.SetInt (myLevelKey, temp);
		cost = costsTab [temp - 1];
		Description = DescriptionsPerLevel [temp - 1];
	}
}
