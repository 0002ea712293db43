// Stand-in for FlurryManagerMy, the game's wrapper around the Flurry analytics plugin: nothing is
// sent anywhere; the session start and each event are written to the log.
using UnityEngine;

public class FlurryManagerMy
{
	public static void startSession()
	{
		Debug.Log("Flurry: session started");
	}

	public static void logEvent(string eventName)
	{
		Debug.Log("Flurry: event " + eventName);
	}
}
