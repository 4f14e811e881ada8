// Stand-in for the native dialog plug-in: the dialog is printed, not shown.
using UnityEngine;

public static class IOSBridge
{
	public static void AddNotification (string title, string message, string button1, string button2, string button3)
	{
		Debug.Log("dialog: " + title + " / " + message + " [" + button1 + "] [" + button2 + "] [" + button3 + "]");
	}
}
