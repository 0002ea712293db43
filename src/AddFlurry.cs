using UnityEngine;

public class AddFlurry : MonoBehaviour
{
	public string name;
	/// <summary>
	/// A constructor on a MonoBehaviour; Unity creates the component itself.
	/// </summary>
	public AddFlurry()
	{
	}
	// Use this for initialization
	void Start ()
	{
		// Starts a session and logs the inspector-set name as the event, once per scene load.
		FlurryManagerMy.startSession();
		FlurryManagerMy.logEvent(name);
		Debug.Log ("START FLURRY "+name);
	}
		
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
