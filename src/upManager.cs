/*
 * Sets the building level rules. No building may reach maxLevel. Any other building with
 * haveUpCondition may not pass the main building's level; for example, with the main building at
 * level 3, a building at 3 stays locked. getUpCondition gives the level text for the condition
 * label: the main building's current level, or the next level for any other building.
 */
using UnityEngine;

public class upManager : MonoBehaviour {

	public Build mainBuild;
	public Build[] anotherBuilds = new Build[4];
	public bool inCamp;
	public int maxLevel;
	int buildachiveLevel;


	public bool canUpBuild(Build checkBuild){
		if (checkBuild.level >= maxLevel)
						return false;
		if (checkBuild != mainBuild) {
		    	if(checkBuild.level >= mainBuild.level && checkBuild.haveUpCondition)
			    	return false;
				}
		return true;
	}
	public string getUpCondition(Build bld){
		if (mainBuild == bld) {
						return mainBuild.level.ToString () + " ур.";
				} else {
						return (bld.level + 1).ToString () + " ур.";
				}
	}
}
