using UnityEngine;

/// <summary>
/// The mine's purse: coins and gems come from the camp's saved keys, show through mainUi and are
/// written back by SaveChanges before the camp loads.
/// </summary>
public class playCORE : MonoBehaviour
{
    public AchiveScript achivManager;
    int coinValue;
    int gemsValue;
    mainUi ui;

    void Awake()
    {
        ui = GetComponent<mainUi>();
        newCoin(PlayerPrefs.GetInt("coin", 0));
        newGems(PlayerPrefs.GetInt("gems", 0));
    }

    public void newCoin(int value, bool plus = false)
    {
        coinValue = plus ? coinValue + value : value;
        ui.setNewCoinValue(coinValue);
        if (plus && value > 0)
        {
            achivManager.newProfitCoin(value);
        }
    }

    public void newGems(int value, bool plus = false)
    {
        gemsValue = plus ? gemsValue + value : value;
        ui.setNewGemsValue(gemsValue);
    }

    public void SaveChanges()
    {
        PlayerPrefs.SetInt("coin", coinValue);
        PlayerPrefs.SetInt("gems", gemsValue);
    }
}
