/*
 * On click, plays a sound, saves playCORE state found on CORES, then loads the camp scene.
 */
using UnityEngine;

public class InCamp : MonoBehaviour {

	public AudioSource EffectAudioSourse;
	public AudioClip MyClip;
	
	void OnMouseDown ()
	{
		EffectAudioSourse.PlayOneShot(MyClip);
		GameObject.Find("CORES").GetComponent<playCORE>().SaveChanges();
		Application.LoadLevel("camp");
	
	}
}
