/*
 * Pairs a Centik GameObject with a yon direction string.
 */
using UnityEngine;


public class CentikAction : MonoBehaviour {
	

	public GameObject Centik;
	public string yon;
}
