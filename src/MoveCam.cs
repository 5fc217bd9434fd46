/*
 * Tweens this object to the inspector-set pos over one second, after a 0.1 second delay.
 */
using UnityEngine;

public class MoveCam : MonoBehaviour{
	public Vector3 pos;
	
	public void ResetCam () {
		iTween.MoveTo (gameObject, iTween.Hash("position", pos, "time", 1, "delay", 0.1f, "easetype" , "easeOutCirc"));
	}
}
