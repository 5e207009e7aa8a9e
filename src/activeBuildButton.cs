using UnityEngine;

/// <summary>
/// The plus-gems button: the gem shop, which other scripts also open as a tap would.
/// </summary>
public class activeBuildButton : InGameShop
{
    public void virtualUpButton()
    {
        Invoke("Spike", 0.05f);
    }
}
