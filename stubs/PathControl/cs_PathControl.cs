// Stands in for the script that walks a character along an iTween path.
using UnityEngine;

public class cs_PathControl : MonoBehaviour
{
	public float addSpeed;
	public bool bMove;
	Vector3[] path;
	float percent;

	public void Initialize(string pathName)
	{
		path = iTweenPath.GetPath(pathName);
		percent = 0f;
	}

	// While bMove: addSpeed of the path a frame, linear between nodes, wrapping at the end.
	void Update()
	{
		if (!bMove || path == null)
		{
			return;
		}
		percent = (percent + addSpeed) % 1f;
		float f = percent * (path.Length - 1);
		int i = Mathf.FloorToInt(f);
		transform.position = i + 1 < path.Length ? path[i] + (path[i + 1] - path[i]) * (f - i) : path[i];
	}
}
