// Stand-in for iTween's path component: a named list of nodes that GetPath hands out by name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable() {
		paths[pathName] = this;
	}

	public static Vector3[] GetPath(string requestedName) {
		return paths[requestedName].nodes.ToArray();
	}
}
