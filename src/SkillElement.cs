/*
 * Fills one skill row of a building scroll: the icon, the name and description with wrapped lines,
 * and the cost. The cost is red when the player lacks the coins and is shortened for large values.
 * setParametrs must run before needUpSkill or levelUpAction, because those two use the skill and
 * building it stores. levelUpAction asks the building to raise the skill, then refills the row
 * from the skill's saved level.
 */
using UnityEngine;

public class SkillElement : MonoBehaviour {

	public SpriteRenderer scillIcon;
	public TextMesh LabelName;
	public TextMesh LabelCost;
	public GameObject upBuildText;
	skill currentSkill;
	[HideInInspector]
	public int cost;
	[HideInInspector]
	public int buildUpCost;
	Build currentBuild;
	sceneCORE global_CORE;
	public int symbolsCountName;
	public int symbolsCountDescription;

	void Awake(){
		global_CORE = GameObject.Find ("CORES").GetComponent<sceneCORE>();
	}
	public void setParametrs(skill skill){
		scillIcon.sprite = skill.icon;
		// The skill's saved level is loaded first, so the cost and description read below match
		// that level.
		skill.loadMyChanges ();
		LabelName.text = parseString (skill.Name, symbolsCountName) + "\n" + parseString (skill.Description, symbolsCountDescription);
		LabelCost.text = convertValue (skill.cost.ToString());
		cost = skill.cost;
		currentBuild = skill.myBuild;
		currentSkill = skill;
		visualUpgrade();
	}
	public string parseString(string s, int parseValue){
		// Breaks the text every parseValue characters. Each insert is placed (i+1)*parseValue
		// characters in, past the i line breaks already inserted.
		int stringCount=s.Length/parseValue;
		for(int i=0; i < stringCount; i++){
				s = s.Insert((i+1) * parseValue + i, "\n");
				}
		return s;
	}

	public void visualUpgrade(){
				if (!global_CORE.moneyEnough (cost)) {
						LabelCost.color = Color.red;
				} else {
						LabelCost.color = Color.white;
				}
		}
	/// <summary>
	/// Only strings of seven or more characters are shortened. For example, 1234567 gives 1234.567,
	/// which floors to "1234K", while 999999 is returned unchanged.
	/// </summary>
	public string convertValue(string strValue){
		if (strValue.Length > 6) {
						int intValue = int.Parse (strValue);
						return Mathf.Floor (intValue / 1000f) + "K";
				} else {
						return strValue;
				}
	}
	/// <summary>
	/// Returns true only while the skill may still rise. The hard cap is level 50. Below that, the
	/// skill may not pass skillsPerLevel times the building level; for example, 5 and building
	/// level 2 allow skill level 10. Reaching that limit clears the cost and shows the
	/// building-upgrade hint. If the skill is under the limit but has run out of per-level
	/// descriptions, "MAX LEVEL" is shown.
	/// </summary>
	public bool needUpSkill(){
		if (currentSkill.myLevel == 50) {
						LabelCost.text = "MAX LEVEL";
						upBuildText.SetActive (false);
						return false;
				}
		if (currentSkill.myLevel < currentBuild.skillsPerLevel * currentBuild.level) {
						if (currentSkill.myLevel < currentSkill.DescriptionsPerLevel.Length) {
								upBuildText.SetActive (false);
								return true;
						}
				} else {
						LabelCost.text = string.Empty;
						upBuildText.SetActive (true);
						return false;
		}
		LabelCost.text = "MAX LEVEL";
		upBuildText.SetActive (false);
		return false;
				
	}
	public void levelUpAction(int id){
		currentBuild.upSkillLevel (id);
		// The row is refilled after the upgrade so that the cost, text and colour reflect the new
		// saved level.
		setParametrs (currentSkill);
		visualUpgrade ();
	}
}
