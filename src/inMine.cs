/*
 * A Build whose own OnMouseDown always opens anotherUiElement before the skill scroll, whatever
 * needActiveAnotherElement holds. Everything else is inherited.
 */
using UnityEngine;

public class inMine : Build
{

    void OnMouseDown()
    {
        if (canClickMe)
        {
            EffectAudioSource.PlayOneShot(clickClip);
        }
        else
        {
            EffectAudioSource.clip = upgradeClip;
            if (!EffectAudioSource.isPlaying)
            {
                EffectAudioSource.Play();
            }
        }
      
        if (ui_CORE.canClickSceneElement && canClickMe)
        {
            ui_CORE.setAnotherObjctActive(anotherUiElement, true);
            ui_CORE.setScrollActive(mySkills.ToArray(), true, true, activeSkills, true);
        }
    }

}
