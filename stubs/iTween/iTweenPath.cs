// Stands in for iTween's iTweenPath (a named path of nodes).
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// The enabled paths.
	static List<iTweenPath> paths = new List<iTweenPath>();

	void OnEnable()
	{
		paths.Add(this);
	}
	void OnDisable()
	{
		paths.Remove(this);
	}

	// The nodes of the latest enabled path of that name (destroyed ones skipped), or null.
	public static Vector3[] GetPath(string name)
	{
		for (int i = paths.Count - 1; i >= 0; i--)
		{
			if (paths[i] != null && paths[i].pathName == name)
			{
				return paths[i].nodes.ToArray();
			}
		}
		return null;
	}
}
