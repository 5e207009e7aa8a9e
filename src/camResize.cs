/*
 * On wake, sets the orthographic size to size / aspect * orthPrecent: 5 / 0.5 * 1 gives 10.
 */
using UnityEngine;

public class camResize : MonoBehaviour
{

    float pixelH;
    Camera myCamComponent;

    public float orthPrecent;

    void Awake()
    {
        myCamComponent = GetComponent<Camera>();

        float fitOrthSize = (myCamComponent.orthographicSize / myCamComponent.aspect)* orthPrecent;
        myCamComponent.orthographicSize = fitOrthSize;

    }

}
