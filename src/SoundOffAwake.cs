/*
 * Mutes a sound group at startup from a saved setting. The key is "SOUND" plus the flag's text:
 * "SOUNDTrue" selects effects and "SOUNDFalse" selects music. A stored 0 sets every AudioSource on
 * the chosen object to zero volume, while a missing key counts as sound on.
 */
using UnityEngine;

public class SoundOffAwake : MonoBehaviour {

	public GameObject effectSource;
	public GameObject musicSource;
	
	public bool disabledEffectSourceOrMusic;
	
	private bool enabledS = true;

	
	void Awake () {
		
		int goda = PlayerPrefs.GetInt("SOUND"+disabledEffectSourceOrMusic.ToString(),1);
		
		if (goda == 0)
		{
			if (disabledEffectSourceOrMusic)
			{
			


				AudioSource[] audios = effectSource.GetComponents<AudioSource>();
				
				for (int i = 0; i < audios.Length; i++)
				{
					audios[i].volume = 0;
				}	


				enabledS = false;

				enabledS = false;
			}
			else{

				AudioSource[] audios = musicSource.GetComponents<AudioSource>();
				
				for (int i = 0; i < audios.Length; i++)
				{
					audios[i].volume = 0;
				}	

				enabledS = false;

				enabledS = false;
			}
		}
		
		
	}
	
	
}
