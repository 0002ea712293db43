// Stand-in for OnQuit, the component on the "PlayHavenManager" object that asked the ad service
// (PlayHaven/Upsight) for its ads: nothing is shown; each request is written to the log.
using UnityEngine;

public class OnQuit : MonoBehaviour
{
	public void EndGame()
	{
		Debug.Log("Ads: EndGame requested");
	}

	public void Placment(string placement)
	{
		Debug.Log("Ads: placement " + placement + " requested");
	}
}
