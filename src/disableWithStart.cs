/*
 * Switches its object off at the end of every frame in which it is active.
 */
using UnityEngine;

public class disableWithStart : MonoBehaviour
{
    void LateUpdate()
    {
        gameObject.SetActive(false);
    }

}
