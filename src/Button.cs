/*
 * Holds a button's icon, audio clip and flags; clicking it does nothing.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public Sprite buttonIcon;
	public bool audio;
	public AudioClip buttonClip;
	public bool active = true;

	public void ClickMe(){
	}
}
