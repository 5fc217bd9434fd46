using UnityEngine;

/// <summary>
/// A transfer pad: carries the cube to Target's cell, keeping its height.
/// </summary>
public class TransferAction : MonoBehaviour {
	public GameObject Target;

	public void Action () {
		Transform cube = GameObject.Find ("Cube").transform;
		cube.position = new Vector3 (Target.transform.position.x, cube.position.y, Target.transform.position.z);
	}
}
