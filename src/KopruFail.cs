/*
 * Hands KopruPath's Rigidbody to physics, so it falls under gravity.
 */
using UnityEngine;

public class KopruFail : MonoBehaviour {
	public GameObject KopruPath;

	public void Fail(){
		KopruPath.GetComponent<Rigidbody>().useGravity = true;
		KopruPath.GetComponent<Rigidbody>().isKinematic = false;
	}
}
