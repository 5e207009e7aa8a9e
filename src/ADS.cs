/*
 * Keeps one bottom-centre AdMob banner alive across scene loads and reloads it on a timer. Awake
 * sets up the shared controller, registers two test devices and creates the banner, and
 * FixedUpdate then refreshes it every restartTime seconds.
 */
using UnityEngine;

public class ADS : MonoBehaviour {

	private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000"; 
		
	private GoogleMobileAdBanner banner1;

	private float timer=0;
	public float restartTime = 60f;

	void Awake () {
		DontDestroyOnLoad(gameObject);

		SA_Singleton<AndroidAdMobController>.instance.Init(MY_BANNERS_AD_UNIT_ID);
		SA_Singleton<AndroidAdMobController>.instance.AddTestDevice("TEST_DEVICE_ID_1");
		SA_Singleton<AndroidAdMobController>.instance.AddTestDevice("TEST_DEVICE_ID_2");
		banner1 = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
	}

	void FixedUpdate () {

		timer += Time.fixedDeltaTime;
	
		if (timer >= restartTime){
	
			B1Refresh ();
			// Resetting to zero instead of subtracting restartTime drops any overshoot, so the
			// refresh period is a few physics steps longer than restartTime.
			timer=0;
	
		}
	
	}

	void B1Refresh(){
	
		banner1.Refresh();
	
	}
	
}
