/*
 * Keeps the particle emitter off except for delayTime seconds of fixed time after something turns
 * it on; the timer runs only while emitting.
 */
using UnityEngine;

public class offEmitDelay : MonoBehaviour
{

    ParticleEmitter emitter;
    float timer;
    public float delayTime = 0.5f;

    void Awake()
    {
        emitter = GetComponent<ParticleEmitter>();
        emitter.emit = false;
    }

    void FixedUpdate()
    {
        if(emitter.emit)
        {
            timer += Time.fixedDeltaTime;
            if(timer > delayTime)
            {
                emitter.emit = false;
                timer = 0;
            }
        }
    }


}
