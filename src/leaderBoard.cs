/*
 * On a click, opens the Google Play leaderboard UI only when the connection check passes.
 */
using UnityEngine;

public class leaderBoard : MonoBehaviour
{
    
    void OnMouseUpAsButton()
    {
        int  clicks = PlayerPrefs.GetInt("clickLevel");
        if (GooglePlayConnection.CheckState())
        {
            SA_Singleton<GooglePlayManager>.instance.showLeaderBoardById("YOUR_LEADERBOARD_ID");
        }
    }
}
