// Stand-in for iTweenPath, the component that holds a named path for iTween: a named list of
// nodes placed in a scene; GetPath finds the path of that name (case-insensitively) among the
// active iTweenPath components and returns a copy of its nodes, or null after a log line if none has it.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (Object found in FindObjectsOfType(typeof(iTweenPath)))
		{
			iTweenPath path = (iTweenPath)found;
			if (path.pathName != null && string.Equals(path.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
				return path.nodes.ToArray();
		}
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}
}
