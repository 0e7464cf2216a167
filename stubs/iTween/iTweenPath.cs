// Stands in for iTweenPath (global namespace): a named list of nodes, registered while its object is
// enabled. GetPath of a name no enabled path has gives null, and a MoveTo along it moves nothing.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable()
	{
		paths[pathName.ToLower()] = this;
	}

	void OnDisable()
	{
		paths.Remove(pathName.ToLower());
	}

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		if (requestedName != null && paths.TryGetValue(requestedName.ToLower(), out path) && path != null)
		{
			return path.nodes.ToArray();
		}
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}
}
