/*
 * Runs the home menu. It shows the furthest unlocked level and the total score from PlayerPrefs,
 * then fades in. At 0.2 seconds it plays the menu In animation with SGiris audio, and at 3.2
 * seconds it starts SLoop audio. Select1 leaves for the current level, the Levels scene or the
 * intro, fading out before iTween calls PLAY, LEVELS or INTRO.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
	string level;
	public GameObject SLoop;
	public GameObject SGiris;
	int CurrentLevel;
    Animator MenuAnm;
	public GameObject _Menu;
	public Text _playRes;
	public Text _levelsRes;
	public Text _introRes;
    public Text _currentLevelRes;
    public Text _totalPointRes;
    public Text _currentLevel;
    public Text _totalPoint;

	void Awake () {
		MenuAnm = _Menu.GetComponent<Animator>();
	}
	void Res () {
        int index = Languages.languages.FindIndex(x => x == Application.systemLanguage.ToString());
        if (index == -1) {
            index = 1;
        }
        _playRes.text = Languages.playRes[index];
		_levelsRes.text = Languages.levelsRes[index];
		_introRes.text = Languages.introRes[index];
        _currentLevelRes.text = Languages.currentLevelRes[index];
        _totalPointRes.text = Languages.totalPointRes[index];
	}
	void Start () {
		Res();
        // CurrentLevel can equal the count after the last level is finished, because FinishScreen
        // stores level + 1, so Min clamps it. Example: after level 53, CurrentLevel is 54 and the
        // text shows the name at index 53.
        _currentLevel.text = LevelNames.levelNames[Mathf.Min(PlayerPrefs.GetInt("CurrentLevel"), LevelNames.levelNames.Count - 1)];
        _totalPoint.text = PlayerPrefs.GetInt("TotalPoint").ToString();
        FadeIN ();
    	Invoke("SGIRIS",0.2f);
		Invoke("SLOOP", 3.2f);
    }
	void FadeIN(){
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (iTween.Hash("amount", 0.2f,"delay", 0));
	}
	public void SLOOP() {
		SLoop.GetComponent<AudioSource>().Play();
	}
    public void SGIRIS() {
	    MenuAnm.SetTrigger("In");
		SGiris.GetComponent<AudioSource>().Play();
    }
	public void Select1(int i){
		if (i == -1) {
			// Uses the same clamp as Start, so after the last level this loads level53.
			CurrentLevel = Mathf.Min(PlayerPrefs.GetInt("CurrentLevel"), LevelNames.levelNames.Count - 1);
			level = "level" + CurrentLevel;
	    	MenuAnm.SetTrigger("Out");
		    iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "delay", 0, "onComplete", "PLAY", "onCompleteTarget", this.gameObject));
		    SLoop.GetComponent<AudioSource>().Stop();
			SGiris.GetComponent<AudioSource>().Stop();
            // Pending invokes are cancelled so that neither sound nor the In animation starts
            // while the menu is leaving. Values other than -1, -2 and -3 do nothing.
            CancelInvoke("SLOOP");
			CancelInvoke("SGIRIS");
		}
		else if (i == -2) {
			MenuAnm.SetTrigger("Out");
			iTween.CameraFadeTo(iTween.Hash("amount", 0.2f, "delay", 0, "onComplete", "LEVELS", "onCompleteTarget", this.gameObject));
		    SLoop.GetComponent<AudioSource>().Stop();
			SGiris.GetComponent<AudioSource>().Stop();
            CancelInvoke("SLOOP");
			CancelInvoke("SGIRIS");
		}
		else if (i == -3) {
			MenuAnm.SetTrigger("Out");
			iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "delay", 0, "onComplete", "INTRO", "onCompleteTarget", this.gameObject));
		    SLoop.GetComponent<AudioSource>().Stop();
			SGiris.GetComponent<AudioSource>().Stop();
            CancelInvoke("SLOOP");
			CancelInvoke("SGIRIS");
		}
	}
	void PLAY (){
		Application.LoadLevel (level);
	}
	void INTRO () {
		Application.LoadLevel ("intro");
	}
	void LEVELS () {
		Application.LoadLevel ("Levels");
	}
}
