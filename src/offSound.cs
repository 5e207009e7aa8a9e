/*
 * A toggle button that mutes or restores every AudioSource on either effectSource or musicSource,
 * chosen by disabledEffectSourceOrMusic. The state is kept in PlayerPrefs under "SOUND" plus the
 * bool's text, so an effects button and a music button use separate keys. Start applies a saved 0
 * by zeroing the volumes and tinting the sprite orange. Each click flips the state, sets the
 * volume to 1 or 0, saves 1 or 0 and sets the tint.
 */
using UnityEngine;

public class offSound : MonoBehaviour
{
    public GameObject effectSource;
    public GameObject musicSource;
    public bool disabledEffectSourceOrMusic;
    public SpriteRenderer myRender;
    /// <summary>
    /// Starts true. Start sets it false only when the saved value is 0.
    /// </summary>
    bool enabledS = true;
	// Use this for initialization
	void Start ()
    {
        // bool.ToString gives "True" or "False", so the keys are SOUNDTrue and SOUNDFalse. The
        // default of 1 means sound is on when nothing is saved.
        int soundChek = PlayerPrefs.GetInt("SOUND" + disabledEffectSourceOrMusic.ToString(), 1);
        if (soundChek == 0)
        {

            if (disabledEffectSourceOrMusic)
            {
                AudioSource[] effects = effectSource.GetComponents<AudioSource>();
                for (int i = 0; i < effects.Length; i++)
                {
                    effects[i].volume = 0;
                }
                enabledS = false;
                enabledS = false;
                myRender.color = new Color32(255, 164, 0, 255);
            }
            else
            {
                // GetComponents collects AudioSources on that one GameObject only, not on its
                // children.
                AudioSource[] music = musicSource.GetComponents<AudioSource>();
                for (int i = 0; i < music.Length; i++)
                {
                    music[i].volume = 0;
                }
                enabledS = false;
                enabledS = false;
                myRender.color = new Color32(255, 164, 0, 255);
            }
        }
    }

    void OnMouseUpAsButton()
    {
        if (disabledEffectSourceOrMusic)
        {
            if (!enabledS)
            {
                AudioSource[] effects = effectSource.GetComponents<AudioSource>();
                for (int i = 0; i < effects.Length; i++)
                {
                    // Restoring sets volume 1, not whatever volume the source had before muting.
                    effects[i].volume = 1;
                }
                enabledS = true;
                PlayerPrefs.SetInt("SOUND" + disabledEffectSourceOrMusic.ToString(), 1);
                myRender.color = Color.white;
            }
            else
            {
                AudioSource[] effects = effectSource.GetComponents<AudioSource>();
                for (int i = 0; i < effects.Length; i++)
                {
                    effects[i].volume = 0;
                }
                enabledS = false;
                PlayerPrefs.SetInt("SOUND" + disabledEffectSourceOrMusic.ToString(), 0);
                myRender.color = new Color32(255, 164, 0, 255);
            }
        }
        else
        {
            if (!enabledS)
            {
                AudioSource[] music = musicSource.GetComponents<AudioSource>();
                for (int i = 0; i < music.Length; i++)
                {
                    music[i].volume = 1;
                }
                enabledS = true;
                PlayerPrefs.SetInt("SOUND" + disabledEffectSourceOrMusic.ToString(), 1);
                myRender.color = Color.white;
            }
            else
            {
                AudioSource[] music = musicSource.GetComponents<AudioSource>();
                for (int i = 0; i < music.Length; i++)
                {
                    music[i].volume = 0;
                }
                enabledS = false;
                PlayerPrefs.SetInt("SOUND" + disabledEffectSourceOrMusic.ToString(), 0);
                myRender.color = new Color32(255, 164, 0, 255);
            }
        }
    }

}
