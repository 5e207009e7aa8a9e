/*
 * After pause seconds from Start, if playOnPause is set, switches mySource to nextClip and plays
 * it on loop. Otherwise nothing happens.
 */
using UnityEngine;
using System.Collections;

public class PlayAudioPause : MonoBehaviour {

	public AudioClip nextClip;
	public AudioSource mySource;


	public bool playOnPause;

	public float pause;

    void Start()
    {
        StartCoroutine("wait");
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(pause);
        if (playOnPause)
        {
            mySource.clip = nextClip;
            mySource.Play();
            mySource.loop = true;
        }
    }
}
