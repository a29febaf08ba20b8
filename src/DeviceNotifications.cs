/*
 * Shows fixed player messages in an Android native alert with one title and an Ok button; every
 * Display method funnels into ShowMessage.
 */
using UnityEngine;

public class DeviceNotifications
{
	public static void DisplayNoInternet()
	{
		ShowMessage("Please check the Internet connection.");
	}

	public static void DisplayDidNotFinishVideo()
	{
		ShowMessage("You Must watch the full video to unlock the level");
	}

	public static void DisplayUnlockedSuccess()
	{
		ShowMessage("Congratulations! Level Unlocked");
	}

	public static void ShowMessage( string message)
	{
#pragma warning disable 618,612
		EtceteraAndroid.showAlert( "Zombie Dismount", message, "Ok!" ); // android native dialog
#pragma warning restore 618,612
	}
}
