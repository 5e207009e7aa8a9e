/*
 * For checkBuild only, the second and third skill slots stay hidden while its first skill is at
 * level 1. The check reads the cached myLevel field and runs when the scroll calls OnEnableMe and
 * on every mouse release. Disabling this object shows both slots again.
 */
using UnityEngine;

public class skillUpMeneger : MonoBehaviour {

	public GameObject sell1;
	public GameObject sell2;
	public GameObject sell3;
	public scrollElement scroll;
	public Build checkBuild;

	public void OnEnableMe(){
		if (scroll.parentBuild == checkBuild) {
			if (checkBuild.mySkills [0].myLevel == 1) {
								sell2.SetActive (false);
								sell3.SetActive (false);
						} else {
		sell2.SetActive (true);
		sell3.SetActive (true);
						}
				}
	}
	void Update(){
				if (Input.GetMouseButtonUp (0))
						OnEnableMe ();

	}
	void OnDisable(){
		sell2.SetActive (true);
				sell3.SetActive (true);
	}
}
