/*
 * Spawns critical-hit markers at random points inside a rotated ellipse around this object.
 * FixedUpdate counts fixed time and, once it passes defaultTimeInterval plus a random
 * timeInterval, starts spawnCrit, which waits that long again before instantiating. UpdateParam
 * sets the level's range and starts one extra spawn right away.
 */
using UnityEngine;
using System.Collections;

public class critPoint : MonoBehaviour
{
    public GameObject critObject;
    public float elipsA;
    public float elipsB;
    public float elipsF;
    public float angleA;

    public float defaultTimeInterval;
    public float minTimeInterval;
    public float maxTimeInterval;
    public float timeInterval;

    float spawnTimer;

    public int level;
    public float[] minTimeIntervals = new float[10];
    public float[] maxTimeIntervals = new float[10];

    //Обновление уровня 
    public void UpdateParam(int newLevel)
    {
        level = newLevel;
        // level is 1-based, so it must be at least 1 and within the length of both interval
        // arrays.
        minTimeInterval = minTimeIntervals[level-1];
        maxTimeInterval = maxTimeIntervals[level-1];
        calculateNewTimeInterval();
        if (gameObject.activeSelf)
        {
            StartCoroutine(spawnCrit());
        }
    }

    void Awake()
    {
        angleA = 0.017453292f * angleA;
    }

    
    Vector3 returnNewPoint()
    {
        angleA = Random.Range(0, 360);
        // The int draw from 0 to 359 becomes radians for Mathf.Cos and Mathf.Sin.
        angleA = 0.017453292f * angleA;
        float rX = Random.Range(-elipsA, elipsA);
        float rY = Random.Range(-elipsB, elipsB);

        // Each axis is scaled by its own random factor, so points fill the ellipse with semi-axes
        // elipsA and elipsB rather than lying on its edge.
        float x = rX * Mathf.Cos(angleA);
        float y = rY * Mathf.Sin(angleA);

        // Rotates the point by elipsF, which is used directly as radians.
        float vectX = x * Mathf.Cos(elipsF) + y * Mathf.Sin(elipsF);
        float vectY = -x * Mathf.Sin(elipsF) + y * Mathf.Cos(elipsF);

        Vector3 newPoint = new Vector3(vectX + transform.position.x, vectY + transform.position.y, transform.position.z);
        return newPoint;
    }

    public void calculateNewTimeInterval()
    {
        timeInterval = Random.Range(minTimeInterval, maxTimeInterval);
    }


    //Отсчет времени до следующего критического попадания
    void FixedUpdate()
    {
        spawnTimer += Time.fixedDeltaTime;
        if(spawnTimer > (defaultTimeInterval + timeInterval))
        {
            calculateNewTimeInterval();
            StartCoroutine(spawnCrit());
            spawnTimer = 0;
        }
    }

    //Спавн критического попадания
    IEnumerator spawnCrit()
    {
        // Reads timeInterval when it starts, which FixedUpdate has just recalculated.
        yield return new WaitForSeconds(timeInterval + defaultTimeInterval);
        Instantiate(critObject, returnNewPoint(), Quaternion.identity);
    }
}
