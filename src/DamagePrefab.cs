using UnityEngine;

/// <summary>
/// A floating damage number; it switches itself off after lifeTime seconds, so damagePoint's pool
/// can show it again.
/// </summary>
public class DamagePrefab : MonoBehaviour
{
    public float lifeTime = 1.0f;
    float lifeTimer;

    void OnEnable()
    {
        lifeTimer = 0;
    }

    void FixedUpdate()
    {
        lifeTimer += Time.fixedDeltaTime;
        if (lifeTimer > lifeTime)
        {
            gameObject.SetActive(false);
        }
    }

    public void setText(string newText)
    {
        GetComponent<TextMesh>().text = newText;
    }
}
