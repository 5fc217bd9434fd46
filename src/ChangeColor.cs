/*
 * Sets one RGB channel of the color on this object's Renderer material, or on its Light when there
 * is no Renderer, through SetRed, SetGreen and SetBlue. A pointer click instead sets a random
 * opaque color.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ChangeColor : MonoBehaviour,IPointerClickHandler {
	
	void OnEnable () {
	}

	public void SetRed (float value) {
		OnValueChanged(value, 0);
	}
	
	public void SetGreen (float value) {
		OnValueChanged(value, 1);
	}
	
	public void SetBlue (float value) {
		OnValueChanged(value, 2);
	}

	public void OnValueChanged (float value, int channel) {
		Color color = Color.white;
		if(GetComponent<Renderer>() != null) {
			color = GetComponent<Renderer>().material.color;
		}
		else if (GetComponent<Light>() != null) {
			color = GetComponent<Light>().color;
		}
		// Channels 0, 1 and 2 index r, g and b; with neither component present, the edited white
		// is discarded.
		color[channel] = value;
		if(GetComponent<Renderer>() != null) {
			GetComponent<Renderer>().material.color = color;
		}
		else if (GetComponent<Light>() != null) {
			GetComponent<Light>().color = color;
		}
	}

	public void OnPointerClick (PointerEventData data) {
		if(GetComponent<Renderer>() != null) {
			GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1.0f);
		}
		else if (GetComponent<Light>() != null) {
			GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1.0f);
		}
	}
}
