// Stand-in for the social plugin's component on the "_ControllerSocial" object, which shared the
// screen shot on Twitter, Instagram and Facebook: nothing is posted; each request is written to
// the log.
using UnityEngine;

public class ControllerSocial : MonoBehaviour
{
	public void TwitterShare()
	{
		Debug.Log("Social: TwitterShare requested");
	}

	public void InstaShare()
	{
		Debug.Log("Social: InstaShare requested");
	}

	public void ShareFB()
	{
		Debug.Log("Social: ShareFB requested");
	}
}
