/*
 * Short-lived clickable critical-hit marker: on wake it finds the KamenObj-tagged stone, destroys
 * itself after lifeTime seconds of fixed time, and a click first triggers the stone's critical
 * strike.
 */
using UnityEngine;

public class critObject : MonoBehaviour
{
    float lifeTimer;
    public float lifeTime = 1.0f;
    public GemScript gemObject;

    private void Awake()
    {
        gemObject = GameObject.FindWithTag("KamenObj").GetComponent<GemScript>();
    }

    private void FixedUpdate()
    {
        lifeTimer += Time.fixedDeltaTime;
        if(lifeTimer > lifeTime)
        {
            Destroy(gameObject);
        }
    }

    void OnMouseUpAsButton()
    {
        Debug.Log("STRIKE");
        gemObject.outStrike();
        Destroy(gameObject);
    }
}
