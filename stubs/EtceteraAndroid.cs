// Stand-in for the native-dialog plug-in: an alert is printed as one line instead of shown on a device.
using System;

public class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		Console.WriteLine("Alert: " + title + ": " + message + " [" + positiveButton + "]");
	}
}
