/*
 * Shows an interstitial ad from Chartboost or AdMob, whichever has one loaded. Start initialises
 * both SDKs once per run and requests a fresh ad on each instance. ShowInterstial can be called
 * from anywhere, and in the Game scene it only shows on every second call.
 */
using UnityEngine;

public class InterstitialIntegration : MonoBehaviour {

	private const string CHARTBOOST_INTERSTITIAL_UNIT_ID = "YOUR_CHARTBOOST_INTERSTITIAL_UNIT_ID";
	private const string ADMOB_INTERSTITIAL_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	/// <summary>
	/// Static, so the call count is shared across instances and scenes.
	/// </summary>
	private static int _adCounter = 0;
	/// <summary>
	/// Static guard, so SDK setup runs on the first Start only, while caching and requesting run on
	/// every Start.
	/// </summary>
	private static bool _inited = false;

	private void Start()
	{
		if (!_inited)
		{
			ChartboostAndroid.init(
				"YOUR_CHARTBOOST_APP_ID", 
				"YOUR_CHARTBOOST_APP_SIGNATURE",
				true);

			AdMobAndroid.setTestDevices(
				new string[]{"YOUR_TEST_DEVICE_ID"} );

			_inited = true;
		}
		// Cache an interstitial.
		ChartboostAndroid.cacheInterstitial(CHARTBOOST_INTERSTITIAL_UNIT_ID);
		
		// normal ad request
		AdMobAndroid.requestInterstital( ADMOB_INTERSTITIAL_UNIT_ID );

	}

	public static void ShowInterstial()
	{
		// In Game, the first call raises the counter to 1 and returns; the second reaches 2,
		// resets it to 0 and shows an ad. Other scenes always try to show.
		if (Application.loadedLevelName.Equals("Game"))
		{
			_adCounter++;
			if (_adCounter < 2)
				return;

			_adCounter = 0;
		}

		bool hasCachedInterstitial = ChartboostAndroid.hasCachedInterstitial(CHARTBOOST_INTERSTITIAL_UNIT_ID);
		bool isInterstitalReady = AdMobAndroid.isInterstitalReady();

		// When both networks are ready, one is picked about half the time; when neither is ready,
		// nothing is shown.
		if( hasCachedInterstitial && isInterstitalReady )
		{
			if (Random.value > 0.5f)
			{
				AdMobAndroid.displayInterstital();
			}
			else
			{
				ChartboostAndroid.showInterstitial(CHARTBOOST_INTERSTITIAL_UNIT_ID);
			}
		}
		else if( hasCachedInterstitial )
		{
			ChartboostAndroid.showInterstitial(CHARTBOOST_INTERSTITIAL_UNIT_ID);
		}
		else if( isInterstitalReady )
		{
			AdMobAndroid.displayInterstital();
		}
	}
}
