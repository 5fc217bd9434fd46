/*
 * Rebuilds the level list from PlayerPrefs. It makes one button for each entry of
 * LevelNames.levelNames and shows its stars, a rating word, its points and a locked or open state.
 */
using UnityEngine;
using UnityEngine.UI;

public class levels : MonoBehaviour {

    public GameObject btn;
    public GameObject content;
    public Color[] colors;

	private string pllevel;
	private string plPoint;
	private string plYildiz;

    private string level;

    int index;

    void Res()
    {
        // Res must run before StoreLevels, because the rating text is looked up by index; Start
        // keeps that order.
        index = Languages.languages.FindIndex(x => x == Application.systemLanguage.ToString());
        if (index == -1) index = 1;
    }

	void Start () {
        Res();
		StoreLevels ();
    }
	
	public void StoreLevels ()
	{
		// Old buttons carry the tag b and are destroyed first; new buttons get the tag only after
		// this search, so they are kept.
		GameObject[] allGOWithTag = GameObject.FindGameObjectsWithTag ("b");
		
		foreach (GameObject go in allGOWithTag) {
			Destroy (go);		
		}
		
		for (int i = 0; i < LevelNames.levelNames.Count; i++) {
			pllevel = "level" + i;
			plYildiz = "yildiz" + i;
			plPoint = "point" + i;

			GameObject btn_ = Instantiate (btn) as GameObject;
			btn_.transform.SetParent (content.transform);
            // SetParent keeps the world transform by default, which changes the local scale under
            // content, so the scale is set back to 1.
            btn_.transform.localScale = new Vector3(1, 1, 1);
            btn_.tag = "b";
			// Missing keys read as 0. For example, yildiz3 = 2 enables Stars[0] and Stars[1], and
			// Say shows elegantRes in the colour colors[1].
			for (int y = 0; y < PlayerPrefs.GetInt (plYildiz); y++) {
				btn_.GetComponent<levelBtn> ().Stars [y].enabled = true;
			}

            if (PlayerPrefs.GetInt(plYildiz) > 0)
            {
                if (PlayerPrefs.GetInt(plYildiz) == 1)
                    btn_.GetComponent<levelBtn>().Say.text = Languages.goodRes[index];
                else if (PlayerPrefs.GetInt(plYildiz) == 2)
                    btn_.GetComponent<levelBtn>().Say.text = Languages.elegantRes[index];
                else if (PlayerPrefs.GetInt(plYildiz) == 3)
                    btn_.GetComponent<levelBtn>().Say.text = Languages.excellentRes[index];

                btn_.GetComponent<levelBtn>().Say.color = colors[PlayerPrefs.GetInt(plYildiz) - 1];

            }

			if (PlayerPrefs.GetFloat (plPoint) > 0)
				btn_.GetComponent<levelBtn> ().Point.text = PlayerPrefs.GetFloat (plPoint).ToString ();

			btn_.GetComponent<levelBtn> ().Name.text = LevelNames.levelNames [i];
			btn_.GetComponent<levelBtn> ().levelNumber = i;

			// A level key of 0, or no key at all, shows lu[0] and disables the button; any other
			// value shows lu[1] and enables it.
			if (PlayerPrefs.GetInt (pllevel) == 0) {
                btn_.GetComponent<levelBtn> ().lu[0].alpha = 1;
                btn_.GetComponent<levelBtn> ().btn.interactable = false;
			} else {
                btn_.GetComponent<levelBtn>().lu[1].alpha = 1;
                btn_.GetComponent<levelBtn> ().btn.interactable = true;
            }
		}
	}
}
