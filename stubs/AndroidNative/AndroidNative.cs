// Stand-ins for the Android plug-ins: AdMob banners and Google Play sign-in, achievements and
// leaderboards. No service is reached: connecting succeeds here and every call is logged.
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    static T single;
    public static T instance { get { if (single == null) single = new T(); return single; } }
}

public class GooglePlayConnection
{
    public bool isInitialized;

    public void connect()
    {
        isInitialized = true;
        Debug.Log("Google Play: connected");
    }

    public static bool CheckState() { return SA_Singleton<GooglePlayConnection>.instance.isInitialized; }
}

public class GooglePlayManager
{
    public void reportAchievementById(string id) { Debug.Log("Google Play: achievement " + id); }
    public void incrementAchievementById(string id, int steps) { Debug.Log("Google Play: achievement " + id + " +" + steps); }
    public void showLeaderBoardById(string id) { Debug.Log("Google Play: leaderboard " + id); }
}

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
    public void Refresh() { Debug.Log("AdMob: banner refreshed"); }
}

public class AndroidAdMobController
{
    public void Init(string adUnitId) { Debug.Log("AdMob: init " + adUnitId); }
    public void AddTestDevice(string deviceId) { Debug.Log("AdMob: test device " + deviceId); }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        Debug.Log("AdMob: banner " + size + " at " + anchor);
        return new GoogleMobileAdBanner();
    }
}
