// Stand-in for one ad network's plug-in: caching makes one interstitial ready; showing prints that this network
// showed it and uses it up. No ad service is reached.
using System;

public class ChartboostAndroid
{
	static bool _cached;

	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInTestMode)
	{
	}

	public static void cacheInterstitial(string location)
	{
		_cached = true;
	}

	public static bool hasCachedInterstitial(string location)
	{
		return _cached;
	}

	public static void showInterstitial(string location)
	{
		if (!_cached)
			return;
		_cached = false;
		Console.WriteLine("Interstitial shown by Chartboost");
	}
}
