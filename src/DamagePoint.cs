/*
 * Shows floating damage numbers near this object from a growing pool. An inactive pooled label is
 * reused when one exists; otherwise the prefab is instantiated and added to the pool. Each label
 * is placed at a random offset and coloured by the caller, and values above 10000 are shown in
 * thousands.
 */
using UnityEngine;
using System.Collections.Generic;

public class damagePoint : MonoBehaviour {
    public GameObject damagePrefab;
    public float[] rndX = new float[2];
    public float[] rndY = new float[2];
    /// <summary>
    /// Pooled labels are reused only while inactive, so something else has to switch them off after
    /// they are shown.
    /// </summary>
    public List<GameObject> spawnsPrefabs = new List<GameObject>();

    public void spawnDmgPref(float damage, Color textColor)
    {
        bool b = false;
        for (int i = 0; i < spawnsPrefabs.Count; i++)
        {
            if(!spawnsPrefabs[i].activeSelf)
            {
                spawnsPrefabs[i].transform.position = returnNewPoint();
                string strDamage1 = damage.ToString();
                // 12345 becomes 12.345, rounds to 12 and shows as 12K; exactly 10000 is not above
                // the limit, so it shows in full.
                if (damage > 10000)
                {
                    damage /= 1000;
                    damage = Mathf.RoundToInt(damage);
                    strDamage1 = damage.ToString() + "K";
                }
                spawnsPrefabs[i].SetActive(true);
                spawnsPrefabs[i].GetComponent<DamagePrefab>().setText(strDamage1);
                spawnsPrefabs[i].GetComponent<TextMesh>().color = textColor;
                b = true;
                break;
            }
        }

        if(!b)
        {
            GameObject damObj = (GameObject)Instantiate(damagePrefab, returnNewPoint(), Quaternion.identity);
            spawnsPrefabs.Add(damObj);
            string strDamage = damage.ToString();
            if (damage > 10000)
            {
                damage /= 1000;
                damage = Mathf.RoundToInt(damage);
                strDamage = damage.ToString() + "K";
            }
            damObj.GetComponent<DamagePrefab>().setText(strDamage);
            damObj.GetComponent<TextMesh>().color = textColor;
        }
    }


    Vector3 returnNewPoint()
    {
        // The x and y offsets are drawn independently from their own ranges, and z is kept from
        // this object.
        float rX = Random.Range(rndX[0], rndX[1]);
        float rY = Random.Range(rndY[0], rndY[1]);

        Vector3 newPoint = new Vector3(transform.position.x + rX, transform.position.y + rY, transform.position.z);
        return newPoint;
    }
}
