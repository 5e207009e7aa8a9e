using UnityEngine;

/// <summary>
/// The lesson's hints, one up at a time in one place. Every hint shown is remembered; a hint moves on
/// to the next after stepTime seconds, but not to one that a break shows (2 and 7, from GemScript).
/// Showing the last one saves "wastraining", so the next start goes to the camp.
/// </summary>
public class trainingManager : MonoBehaviour
{
    public GameObject[] hints = new GameObject[8];
    public float stepTime = 5;
    bool[] shown;
    int current;
    float timer;

    void Awake()
    {
        shown = new bool[hints.Length];
    }

    void Start()
    {
        ActiveSprite(0);
    }

    void Update()
    {
        timer += Time.deltaTime;
        int next = current + 1;
        if (timer >= stepTime && next < hints.Length && next != 2 && next != 7)
        {
            ActiveSprite(next);
        }
    }

    public void ActiveSprite(int id)
    {
        hints[current].SetActive(false);
        hints[id].SetActive(true);
        current = id;
        timer = 0;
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
