/*
 * Exposes Application.Quit through a public instance method.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour {
	
	public void Quit () {
		Application.Quit ();
	}

}
