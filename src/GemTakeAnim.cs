/*
 * Plays a one-shot effect when enabled and hides the object when it is done. With the legacy
 * Animation it waits until playback stops; with an Animator it waits delayTime seconds of fixed
 * time instead.
 */
using UnityEngine;

public class gemTakeAnim : MonoBehaviour
{
    public bool useAnimator;
    public Animation myAnimComponent;
    public Animator myAnimatorComponent;
    bool playing;
    public float delayTime;
    float timer;
    float time = 1.0f;

    void OnEnable()
    {
        time = delayTime;
        playing = true;
        if (!useAnimator)
        {
            myAnimComponent.Play();
        }
            

    }

    bool timeDelay()
    {
        if (timer < time)
        {
            timer+= Time.fixedDeltaTime;
        }
        else
        {
            // The timer is reset here rather than in OnEnable, so the next enable starts from zero
            // after a completed delay.
            timer = 0;
            return true;
        }
        return false;
    }



    void FixedUpdate()
    {
        if(playing)
        {
            if (!useAnimator)
            {
                if (!myAnimComponent.isPlaying)
                {
                    playing = false;
                    gameObject.SetActive(false);
                }
            }
            if (useAnimator)
            {
                if(timeDelay())
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }





}
