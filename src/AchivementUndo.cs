/*
 * Fills the title and name texts at Start from Languages tables, indexed by the system language's
 * position in Languages.languages.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchivementUndo : MonoBehaviour {

	public Text _title,_value,_name;

	void Res(){
		int selectedLang = Languages.languages.FindIndex (x => x == (Application.systemLanguage).ToString());
		// An unlisted system language falls back to entry 1.
		if (selectedLang == -1) {
			selectedLang = 1;
		}
		_title.text = Languages.achivementUndoTitleRes [selectedLang];
		_name.text = Languages.achivementUndoNameRes [selectedLang];
	}
	// Use this for initialization
	void Start () {
		Res ();
	}
}
