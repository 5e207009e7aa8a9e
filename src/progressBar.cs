/*
 * Scales its x relative to the scale it had when first enabled, growing with value when upOrDown
 * is set and shrinking as value grows otherwise.
 */
using UnityEngine;

public class progressBar : MonoBehaviour
{

    public bool upOrDown;
    bool wasActivated;
    float startXScale;

    void OnEnable()
    {
        if (!wasActivated)
        {
            startXScale = transform.localScale.x;
            wasActivated = true;
        }
    }

    //Специальная небольшая функция для того, чтоб не писать в трех местах вырожения ниже
    public void setNewScale(float maxValue, float value)
    {
        float koef = 0;
        koef = value / maxValue;
        if(upOrDown)
        {
            float xScaleRes = startXScale * koef;
            transform.localScale = new Vector3(xScaleRes, transform.localScale.y, 1);
        }
        else
        {
            // Start scale 2 with value 25 of 100: set gives 0.5, unset gives 1.5.
            float xScaleRes = startXScale - (startXScale*koef);
            transform.localScale = new Vector3(xScaleRes, transform.localScale.y, 1);
        }
    }
}
