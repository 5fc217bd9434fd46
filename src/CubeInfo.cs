using UnityEngine;

public class CubeInfo : MonoBehaviour {
	private GameObject cube;
	// Use this for initialization
	void Awake () {
		// The first object named "Cube" is cached once; the camera is looked up by name every
		// frame.
		cube = GameObject.Find ("Cube");
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = cube.transform.position;
		this.transform.LookAt(GameObject.Find ("Main Camera").transform);
	}
}
