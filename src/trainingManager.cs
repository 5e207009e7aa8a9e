using UnityEngine;

/// <summary>
/// The lesson's hints. Every hint shown is remembered; showing the last one saves "wastraining", so
/// the next start goes to the camp.
/// </summary>
public class trainingManager : MonoBehaviour
{
    public GameObject[] hints = new GameObject[8];
    bool[] shown;

    void Awake()
    {
        shown = new bool[hints.Length];
    }

    void Start()
    {
        ActiveSprite(0);
    }

    public void ActiveSprite(int id)
    {
        hints[id].SetActive(true);
        shown[id] = true;
        if (id == hints.Length - 1)
        {
            PlayerPrefs.SetInt("wastraining", 1);
        }
    }

    public void DeactiveSprite(int id)
    {
        hints[id].SetActive(false);
    }

    public bool wasactive(int id)
    {
        return shown[id];
    }
}
