/*
 * Reset sets the start state: toogle starts the button down with buttonKontrol off, otherwise up;
 * buttonPressed always ends active.
 */
using UnityEngine;

public class ButtonSet : MonoBehaviour {
	
	
	public GameObject button,buttonKontrol,buttonPressed;
	public bool toogle;

	public void Reset () {
		if (toogle) {
			button.animation.Play("buttonDown");
			buttonKontrol.SetActive(false);
		}
		else{
			button.animation.Play("buttonUp");
			buttonKontrol.SetActive(true);
		}
		buttonPressed.SetActive(true);
	
	}
}
