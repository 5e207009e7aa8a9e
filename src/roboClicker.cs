/*
 * Auto-clicker: after each second of frame time it strikes the stone clickPerSecond times in one
 * frame, and any time past the second is dropped.
 */
using UnityEngine;

public class roboClicker : MonoBehaviour
{
    public GemScript script;
    float secondTimer;
    public int clickPerSecond = 10;

    void Update()
    {
        secondTimer += Time.deltaTime;

        if(secondTimer >1)
        {
            secondTimer = 0;
            for(int i = 0; i < clickPerSecond;i++)
            {
                script.strike();
            }
        }
    }
    

}
