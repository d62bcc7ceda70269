/*
 * Appends messages to a static string and draws the whole log full-screen on each GUI pass.
 */
using UnityEngine;

public class LogsLc : MonoBehaviour 
{
	public static string logstr = string.Empty;

	static Rect rect;

	void OnGUI()
	{
		rect = new Rect(0, 0, Screen.width, Screen.height);
		GUI.Label(rect, logstr);
	}

	public static void Log(string str)
	{
		logstr = logstr + str + "\r\n";
	}
}
