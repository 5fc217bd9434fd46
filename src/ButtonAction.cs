/*
 * Drives a puzzle switch whose up/down state is held by whether buttonKontrol is active. Action
 * runs only while the switch is up and then works through each group in turn. It calls Action, Ac
 * or Kapat on KopruAction targets, and Reverse, Ac or Kapat on other ButtonAction switches. It
 * also swaps centik pairs by animation and turns OrtakCentik objects between two directions,
 * playing move's sound 4. Open and Close change the state, ButtonDown and ButtonUp handle the
 * press, and Reset restores the starting centik and OrtakCentik layout.
 */
using UnityEngine;
using System;

public class ButtonAction : MonoBehaviour {

	/// <summary>
	/// kopru, kopruAc and kopruKapat hold targets whose KopruAction gets Action, Ac or Kapat
	/// respectively.
	/// </summary>
	public GameObject[] kopru;
	public GameObject[] kopruAc;
	public GameObject[] kopruKapat;
	/// <summary>
	/// Other switches that get Reverse, Ac or Kapat respectively; their own Action does not run.
	/// </summary>
	public GameObject[] otherButton;
	public GameObject[] otherButtonAc;
	public GameObject[] otherButtonKapat;
	/// <summary>
	/// Pairs need equal lengths, and centikTemp and centikR must be at least as long, since they
	/// are indexed by the same i.
	/// </summary>
	public GameObject[] centik1;
	public GameObject[] centik2;

    //TEMP
	public GameObject[] centikTemp;
    //TEMP
	public GameObject[] centikR;

    //FARKLI TURNLER ICIN
	public GameObject[] OrtakCentik;
	/// <summary>
	/// OrtakCentik[i] alternates between directions OrtakYon1[i] and OrtakYon2[i] (sag, ust, sol or
	/// alt); all three arrays must match in length.
	/// </summary>
	public string[] OrtakYon1;
	public string[] OrtakYon2;

	/// <summary>
	/// buttonKontrol active means the switch is up and may fire; buttonPressed gates ButtonUp.
	/// </summary>
	public GameObject button,buttonKontrol,buttonPressed;
	/*
		sag = 1
		sol = 3
		ust = 4
		alt = 2
	*/
	public bool locked;
	
	/// <summary>
	/// An empty array skips its group; a group whose lengths differ is skipped as a whole.
	/// </summary>
	public void Action(){//BURASI basıldıgında actionlar
		if (buttonKontrol.activeSelf) {
			if (kopru.Length > 0) {
				for (int i = 0; i < kopru.Length; i++) {
					KopruAction kopruAction=kopru[i].GetComponent<KopruAction>();
					kopruAction.Action();
				}
			}
			if (kopruAc.Length > 0) {
				for (int i = 0; i < kopruAc.Length; i++) {
					KopruAction kopruAction=kopruAc[i].GetComponent<KopruAction>();
					kopruAction.Ac();
				}
			}
			if (kopruKapat.Length > 0) {
				for (int i = 0; i < kopruKapat.Length; i++) {
					KopruAction kopruAction=kopruKapat[i].GetComponent<KopruAction>();
					kopruAction.Kapat();
				}
			}
			if (otherButton.Length>0) {
				for (int i = 0; i < otherButton.Length; i++) {
					ButtonAction buttonAction=otherButton[i].GetComponent<ButtonAction>();
					buttonAction.Reverse();
				}
			}
			if (otherButtonAc.Length > 0) {
				for (int i = 0; i < otherButtonAc.Length; i++) {
					ButtonAction buttonAction = otherButtonAc [i].GetComponent<ButtonAction> ();
					buttonAction.Ac ();
				}
			}
			if (otherButtonKapat.Length > 0) {
				for (int i = 0; i < otherButtonKapat.Length; i++) {
					ButtonAction buttonAction=otherButtonKapat[i].GetComponent<ButtonAction>();
					buttonAction.Kapat();
				}
			}
			if (centik1.Length>0 && centik2.Length>0 && centik1.Length==centik2.Length) {
				for (int i = 0; i < centik1.Length; i++) {
					CentikAction centikAction=centik1[i].GetComponent<CentikAction>();
					// Swaps the shown centik: with Centik A and centikR[i] B, A shrinks and B
					// grows, leaving Centik B and centikR[i] A, so the next Action swaps back.
					centikTemp[i]=centikAction.Centik;
					centikTemp[i].animation.Play("scaleDownCentik");
					centikR[i].animation.Play("scaleUpCentik");
					centikAction.Centik=centikR[i];
					centikR[i]=centikTemp[i];
				}
				// Sound 4 plays once after all pairs; a move object must exist in the scene.
				move m=FindObjectOfType(typeof(move)) as move;
				m.Sounds(4);
			}

			if (OrtakCentik.Length>0 && OrtakYon1.Length>0 && OrtakYon2.Length>0 && OrtakCentik.Length==OrtakYon1.Length && OrtakCentik.Length==OrtakYon2.Length && OrtakYon2.Length==OrtakYon1.Length) {
				for (int i = 0; i < OrtakCentik.Length; i++) {
					// The second child's name records the current direction: matching OrtakYon2[i]
					// turns to OrtakYon1[i], any other name turns to OrtakYon2[i], so repeated
					// Actions toggle.
					if (OrtakCentik[i].transform.GetChild(1).transform.name==OrtakYon2[i]) {
						if (OrtakYon1[i]=="sag") {
							// Eases to absolute Euler angles over 0.1 s; the tag and name follow
							// the mapping above, for example sag gives -90 degrees and tag 1.
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,-90,0), 0.1f);
							// Tags 1 to 4 must be defined in the project.
							OrtakCentik[i].transform.GetChild(1).transform.tag="1";
							OrtakCentik[i].transform.GetChild(1).transform.name="sag";
						}
						else if (OrtakYon1[i]=="ust") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,180,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="4";
							OrtakCentik[i].transform.GetChild(1).transform.name="ust";
						}
						else if (OrtakYon1[i]=="sol") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,90,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="3";
							OrtakCentik[i].transform.GetChild(1).transform.name="sol";
						}
						else if (OrtakYon1[i]=="alt") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,0,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="2";
							OrtakCentik[i].transform.GetChild(1).transform.name="alt";
						}
					}
					else {
						if (OrtakYon2[i]=="sag") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,-90,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="1";
							OrtakCentik[i].transform.GetChild(1).transform.name="sag";
						}
						else if (OrtakYon2[i]=="ust") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,180,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="4";
							OrtakCentik[i].transform.GetChild(1).transform.name="ust";
						}
						else if (OrtakYon2[i]=="sol") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,90,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="3";
							OrtakCentik[i].transform.GetChild(1).transform.name="sol";
						}
						else if (OrtakYon2[i]=="alt") {
							iTween.RotateTo(OrtakCentik[i], new Vector3(0,0,0), 0.1f);
							OrtakCentik[i].transform.GetChild(1).transform.tag="2";
							OrtakCentik[i].transform.GetChild(1).transform.name="alt";
						}
					}
				}
				move m=FindObjectOfType(typeof(move)) as move;
				m.Sounds(4);
			}
		}
	}
	
	/// <summary>
	/// Only an up switch is pushed down; pressing a down switch changes nothing.
	/// </summary>
	public void ButtonDown(){
		if (buttonKontrol.activeSelf) {
			Close();
		}
	}
	
	/// <summary>
	/// After ButtonDown's Close, buttonPressed is off, so an unlocked switch pops back up on
	/// release.
	/// </summary>
	public void ButtonUp(){
		if (!locked)
		{
			if(!buttonPressed.activeSelf){
				Open();
			}
		}
	}
	/// <summary>
	/// Toggles, so two calls restore the state.
	/// </summary>
	public void Reverse(){
		if (!buttonKontrol.activeSelf) {
			Open();
		}else{
			Close();
		}
	}
	/// <summary>
	/// Ac and Kapat only act when the state differs, so repeated calls are harmless.
	/// </summary>
	public void Ac(){
		if (!buttonKontrol.activeSelf) {
			Open();
		}
	}
	public void Kapat(){
		if (buttonKontrol.activeSelf) {
			Close();
		}
	}

	/// <summary>
	/// Open and Close do not check the current state; callers check first.
	/// </summary>
	public void Open(){
		button.animation.Play("buttonUp");
		buttonKontrol.SetActive(true);
		buttonPressed.SetActive(true);
	}
	public void Close(){
		button.animation.Play("buttonDown");
		buttonKontrol.SetActive(false);
		buttonPressed.SetActive(false);
	}

	/// <summary>
	/// Not gated by buttonKontrol and plays no sound, unlike Action.
	/// </summary>
	public void Reset(){
		if (centik1.Length>0 && centik2.Length>0 && centik1.Length==centik2.Length) {
			for (int i = 0; i < centik1.Length; i++) {
				CentikAction centikAction=centik1[i].GetComponent<CentikAction>();
				// Each centik1 entry becomes its own Centik and shows, while centik2[i] returns to
				// centikR and hides.
				centikAction.Centik=centik1[i];
				centikR[i]=centik2[i];
				centikAction.Centik.animation.Play("scaleUpCentik");
				centikR[i].animation.Play("scaleDownCentik");
			}
		}
		

		if (OrtakCentik.Length>0 && OrtakYon1.Length>0 && OrtakYon2.Length>0 && OrtakCentik.Length==OrtakYon1.Length && OrtakCentik.Length==OrtakYon2.Length && OrtakYon2.Length==OrtakYon1.Length) {
			for (int i = 0; i < OrtakCentik.Length; i++) {
				// Each OrtakCentik needs a CentikAction whose yon gives the starting direction.
				CentikAction centikAction=OrtakCentik[i].GetComponent<CentikAction>();
				// A yon outside the four names leaves the object unturned.
				if (centikAction.yon=="sag") {
					iTween.RotateTo(OrtakCentik[i], new Vector3(0,-90,0), 0.1f);
					OrtakCentik[i].transform.GetChild(1).transform.tag="1";
					OrtakCentik[i].transform.GetChild(1).transform.name="sag";
				}
				else if (centikAction.yon=="ust") {
					iTween.RotateTo(OrtakCentik[i], new Vector3(0,180,0), 0.1f);
					OrtakCentik[i].transform.GetChild(1).transform.tag="4";
					OrtakCentik[i].transform.GetChild(1).transform.name="ust";
				}
				else if (centikAction.yon=="sol") {
					iTween.RotateTo(OrtakCentik[i], new Vector3(0,90,0), 0.1f);
					OrtakCentik[i].transform.GetChild(1).transform.tag="3";
					OrtakCentik[i].transform.GetChild(1).transform.name="sol";
				}
				else if (centikAction.yon=="alt") {
					iTween.RotateTo(OrtakCentik[i], new Vector3(0,0,0), 0.1f);
					OrtakCentik[i].transform.GetChild(1).transform.tag="2";
					OrtakCentik[i].transform.GetChild(1).transform.name="alt";
				}
			}
		}
	}
	
}
