/*
 * Hides its object on the first frame only, since Start never repeats.
 */
using UnityEngine;

public class DisabledOnStart : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
