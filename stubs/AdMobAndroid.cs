// Stand-in for the other ad network's plug-in: a request makes one interstitial ready; displaying prints that this
// network showed it and uses it up. No ad service is reached.
using System;

public class AdMobAndroid
{
	static bool _ready;

	public static void setTestDevices(string[] testDevices)
	{
	}

	public static void requestInterstital(string adUnitId)
	{
		_ready = true;
	}

	public static bool isInterstitalReady()
	{
		return _ready;
	}

	public static void displayInterstital()
	{
		if (!_ready)
			return;
		_ready = false;
		Console.WriteLine("Interstitial shown by AdMob");
	}
}
