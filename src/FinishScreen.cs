/*
 * Closes out a finished level: Start reads the run from PlayerPrefs, turns moves and time into a
 * star rating and a score, and saves unlocks, best scores and totals. It also raises the stored
 * MovementCount tier from the summed stars. The reveal is staggered with Invoke: stars at 0.5, 0.7
 * and 0.9 seconds, the score at 1.5 and the rating at 2.0. Select stores a scene name in Go and
 * fades out, and iTween then calls LOAD to load that scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class FinishScreen : MonoBehaviour {
	public GameObject Achivement;
	Animator AchAnm;
	public Text _levelName;
	public Text _point;
	public Text _say;
	public Text _playAgainRes;
	public Text _nextRes;
	public GameObject[] _stars;
	public GameObject[] _texts;
	public Color[] colors;

	public string Go;
	string pllevel;
    string plPoint;
    string plYildiz;
    public string LevelName;
	public int level;
	public int movement;
	public int levelMovement;
	public float timer;
    int index;

	public GameObject Fireworks;
	public GameObject FGiris;
	public GameObject Amb;
	GameObject SAclone;

    public GameObject SStar;
	public GameObject SSay;
	public GameObject SPoint;

	public float point;

	void Awake () {
        AchAnm = Achivement.GetComponent<Animator>();

        AdmobAd.Instance().LoadInterstitialAd(false);
    }
	/// <summary>
	/// Finds the row shared by all Languages lists from the device language, and falls back to 1
	/// for a language that is not listed. index is kept in a field because Start reuses it for the
	/// rating text.
	/// </summary>
	void Res () {
        index = Languages.languages.FindIndex(x => x == Application.systemLanguage.ToString());
        if (index == -1)
        {
            index = 1;
        }
        _playAgainRes.text = Languages.playAgainRes[index];
        _nextRes.text = Languages.nextRes[index];
    }
	void Start () {
		// Set must run before Clevel is overwritten below, because it reads the finished level
		// from Clevel.
		Res();
        Set ();

        // Sums stars over all levels before this run's stars are saved further down. Only one tier
        // branch runs, highest first, and each one only raises MovementCount. Example: a total of
        // 50 takes the >= 45 branch; if MovementCount is below 3 it becomes 3 and the achievement
        // appears after 0.2 seconds. A total under 5 changes nothing.
        int total = 0;
        for (int i = 0; i < LevelNames.levelNames.Count; i++)
        {
            total = total + PlayerPrefs.GetInt("yildiz" + i);
        }
        if (total >= 135)
        {
            if (PlayerPrefs.GetInt("MovementCount") < 5)
            {
                Achivement.GetComponent<AchivementUndo>()._value.text = "+1";
                Invoke("AchAnim", 0.2f);
                PlayerPrefs.SetInt("MovementCount", 5);
            }
        }
        else if (total >=90)
        {
            if (PlayerPrefs.GetInt("MovementCount") < 4)
            {
                Achivement.GetComponent<AchivementUndo>()._value.text = "+1";
                Invoke("AchAnim", 0.2f);
                PlayerPrefs.SetInt("MovementCount",4);
            }
        }
        else if (total >= 45)
        {
            if (PlayerPrefs.GetInt("MovementCount") < 3)
            {
                Achivement.GetComponent<AchivementUndo>()._value.text = "+1";
                Invoke("AchAnim", 0.2f);
                PlayerPrefs.SetInt("MovementCount", 3);
            }
        }
        else if (total >= 5)
        {
            if (PlayerPrefs.GetInt("MovementCount") < 2)
            {
                Achivement.GetComponent<AchivementUndo>()._value.text = "+1";
                Invoke("AchAnim", 0.2f);
                PlayerPrefs.SetInt("MovementCount", 2);
            }
        }

        // Unlocks the next level and moves Clevel to it. CurrentLevel only grows, so replaying an
        // earlier level leaves it alone.
        PlayerPrefs.SetInt("Clevel",(level + 1));
        pllevel = "level" + (level + 1) ;
	    PlayerPrefs.SetInt (pllevel,1);
        if (PlayerPrefs.GetInt("Clevel") > PlayerPrefs.GetInt("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("Clevel"));
        }

		_levelName.text = LevelName;

		pllevel = "level" + level;
        plYildiz = "yildiz" + level;
        plPoint = "point" + level;

        iTween.CameraFadeAdd ();
	    iTween.CameraFadeFrom (iTween.Hash("amount", 0.5f,"delay", 0));
	    FGIRIS();
	    Invoke ("Fire1", 0.5f);
		
		// With levelMovement 10, up to 10 moves give 3 stars and +10000, 11 to 17 give 2 stars and
		// +5000, and 18 or more give 1 star and +2500. Fire1 is always scheduled, and each extra
		// star adds one more Fire call. Saved stars only go up.
		if(movement <= levelMovement)
		{
		    Invoke ("Fire2", 0.7f);
		    Invoke ("Fire3", 0.9f);
            _say.text = Languages.excellentRes[index];
            _say.color = colors[2];
            point = point + 10000;
            if (PlayerPrefs.GetInt(plYildiz) < 3)
            {
                PlayerPrefs.SetInt(plYildiz,3);
            }
        }
		else if (movement > levelMovement && movement <= 1.7 * levelMovement) 
		{
		    Invoke ("Fire2", 0.7f);
            _say.text = Languages.elegantRes[index];
            _say.color = colors[1];
            point = point + 5000;
            if (PlayerPrefs.GetInt(plYildiz) < 2)
            {
                PlayerPrefs.SetInt(plYildiz, 2);
            }
        }
		else if (movement > 1.7 * levelMovement) 
		{
			_say.text = Languages.goodRes[index];
			_say.color = colors[0];
			point = point + 2500;
            if (PlayerPrefs.GetInt(plYildiz) < 1)
            {
                PlayerPrefs.SetInt(plYildiz, 1);
            }
        }

		// The time bonus is 360000 / timer, rounded: a 120 second run adds 3000 on top of point's
		// inspector value.
		point = Mathf.RoundToInt (360000 / timer) + point;	
		_point.text = point.ToString();
	   
	    if(PlayerPrefs.GetFloat(plPoint) < point)
	    {
	        PlayerPrefs.SetFloat(plPoint, point);
	    }

        // Rebuilt from every level's best score, so the best score just saved is included.
        float total2 = 0;
        for (int i = 0; i < LevelNames.levelNames.Count; i++)
        {
            total2 = total2 + PlayerPrefs.GetFloat("point" + i);
        }
        PlayerPrefs.SetInt("TotalPoint", (int)total2);

        Invoke ("SPOINT", 1.5f);
		Invoke ("SSAY", 2.0f);
	}
    public void AchAnim () {
        AchAnm.SetTrigger("In");
    }
    public void Set(){
		level = PlayerPrefs.GetInt ("Clevel");
        // LevelName is looked up by Clevel, so Clevel must be a valid index into
        // LevelNames.levelNames.
        LevelName = LevelNames.levelNames[PlayerPrefs.GetInt("Clevel")];
        levelMovement = PlayerPrefs.GetInt ("levelMovement");
		timer = PlayerPrefs.GetFloat ("timer");
		movement = PlayerPrefs.GetInt ("movement");
	}
	/// <summary>
	/// Each Fire method reveals one star: fireworks at the star's local origin, the star's In
	/// trigger and an SStar instance. Fire1 also reveals the first text.
	/// </summary>
	public void Fire1(){
	    _texts[0].GetComponent<Animator>().SetTrigger("In");
	    GameObject Fire = Instantiate(Fireworks) as GameObject;
		Fire.transform.SetParent (_stars [0].transform);
		Fire.transform.localPosition =new Vector3 (0, 0, 0);
		_stars [0].GetComponent<Animator> ().SetTrigger ("In");
		SSTAR ();
	}
	public void Fire2(){
		GameObject Fire = Instantiate(Fireworks) as GameObject;
		Fire.transform.SetParent (_stars [1].transform);
		Fire.transform.localPosition =new Vector3 (0, 0, 0);
		_stars [1].GetComponent<Animator> ().SetTrigger ("In");
		SSTAR ();
	}
	public void Fire3(){
		GameObject Fire = Instantiate(Fireworks) as GameObject;
		Fire.transform.SetParent (_stars [2].transform);
		Fire.transform.localPosition =new Vector3 (0, 0, 0);
		_stars [2].GetComponent<Animator> ().SetTrigger ("In");
		SSTAR ();
	}
	public void FGIRIS(){
	    GameObject a = Instantiate(FGiris, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		Destroy (a, 3.0f);
		// Kept in SAclone so Select can destroy it before the scene changes.
		SAclone =Instantiate(Amb, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
	}
	/// <summary>
	/// 0 replays, 1 goes to the next level, -1 goes home. After the last level, Next resets
	/// Clevel to 0 and goes home, since no scene follows.
	/// </summary>
	public void Select (int i){
		Destroy(SAclone);
		
		// Clevel already holds level + 1 from Start, so Next keeps it and Replay sets it back.
		// Example: after level 53, the last of 54 names, Next sees 54 >= 54.
		if (i == 0) {
			Go = "level" + level ;
		    PlayerPrefs.SetInt("Clevel",level);
		}

		else if (i == 1) {
			Go = "level" + (level + 1);
		    if (level + 1 >= LevelNames.levelNames.Count)
		    {
		        PlayerPrefs.SetInt("Clevel", 0);
		        Go = "Home";
		    }
		}

		else if (i == -1) {
			Go = "Home";
		}

		// The scene loads only when the fade ends, through LOAD on this object.
		iTween.CameraFadeTo (iTween.Hash ("amount", 0.5, "delay", 0.2f, "onComplete", "LOAD", "onCompleteTarget", this.gameObject));
	}
    public void SSTAR(){
		GameObject a = Instantiate(SStar, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		Destroy (a, 3.0f);
	}
	public void SSAY(){
		GameObject a = Instantiate(SSay, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		_texts[2].GetComponent<Animator>().SetTrigger("In");
		Destroy (a, 3.0f);
		}
	public void SPOINT(){
		GameObject a = Instantiate(SPoint, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		_texts[1].GetComponent<Animator> ().SetTrigger("In");
		Destroy (a, 3.0f);
	}
	public void LOAD(){
		Application.LoadLevel (Go);
	}
}
