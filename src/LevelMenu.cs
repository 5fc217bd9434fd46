/*
 * Runs the level select scene. It fades in, then after 0.2 seconds plays the Levels In animation
 * and the loop audio. Select(i) and BackButton play Out, stop the audio and fade out; iTween then
 * calls PLAY to load "level" plus i, or MainMenu to load Home.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelMenu : MonoBehaviour {
	string level;
    public GameObject SLoop;
	Animator LevelsAnm;
	public GameObject _Levels;
	public Text _mainMenuRes;

	void Awake () {
		LevelsAnm = _Levels.GetComponent<Animator>();

	    AdmobAd.Instance().LoadInterstitialAd(false);
    }
	void Res () {
	    int index = Languages.languages.FindIndex(x => x == Application.systemLanguage.ToString());
        if (index == -1)
        {
            index = 1;
        }
        _mainMenuRes.text = Languages.mainMenuRes[index];
	}
	void Start () {
		Res();
        FadeIN ();
	 	Invoke("SGIRIS",0.2f);
	}

	void FadeIN(){
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (iTween.Hash("amount", 0.2f,"delay", 0));
	}
	public void SGIRIS() {
		LevelsAnm.SetTrigger("In");
        SLoop.GetComponent<AudioSource>().Play();
    }
    public void BackButton() {
		LevelsAnm.SetTrigger("Out");
		iTween.CameraFadeTo (iTween.Hash("amount", 0.2f,"delay", 0, "onComplete", "MainMenu", "onCompleteTarget", this.gameObject));
	    SLoop.GetComponent<AudioSource>().Stop();
        // Cancels SGIRIS in case the button is pressed within the first 0.2 seconds, so the
        // animation and audio cannot start after leaving.
        CancelInvoke("SGIRIS");
    }
    public void Select(int i){
		LevelsAnm.SetTrigger("Out");
		level = "level" + i;
        iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "delay", 0, "onComplete", "PLAY", "onCompleteTarget", this.gameObject));
        SLoop.GetComponent<AudioSource>().Stop();
        CancelInvoke("SGIRIS");
    }
	void PLAY (){
		Application.LoadLevel (level);
	}
    void MainMenu()
    {
        Application.LoadLevel("Home");
    }
}
