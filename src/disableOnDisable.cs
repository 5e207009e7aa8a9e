/*
 * Deactivates the whole GameObject whenever this component is disabled.
 */
using UnityEngine;

public class disableOnDisable : MonoBehaviour {

	void OnDisable(){
		gameObject.SetActive(false);
	}

}
