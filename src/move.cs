/*
 * Drives the cube. While input is enabled and no roll is under way, touchYon (1 to 4) moves the
 * cube one cell and turns its three marked faces. After 0.25 s, RollEnd undoes the step if Lleft
 * is set, drops the cube if no solid floor is under it, or ends the level if finish is set. Each
 * step pushes the prior state on gecmis, which both the bounce-back and UndoMovement pop. Start
 * runs first and calls Hazirla, which Restart calls again to zero the static flags, the history,
 * the move count and the timer.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cube's controller. Faces: konum the notch, kare the square, daire the circle, coded 1 +z (ust),
/// 2 bottom, 3 top, 4 -x (sol), 5 +x (sag), 6 -z (alt). touchYon: 1 sag, 2 alt, 3 sol, 4 ust.
/// </summary>
public class move : MonoBehaviour {
	/// <summary>
	/// These are static, so they outlive a scene load. RollEnd reads them and Hazirla zeroes them
	/// on each start or restart.
	/// </summary>
	public static int finish, transfer, Lleft, konum, kare, daire;
	/// <summary>
	/// touchYon is never cleared here, so while it stays at 1 to 4 the cube rolls again every time
	/// a roll ends.
	/// </summary>
	public int timerStart, kitli, touchYon;
	public bool isUndo;
	public GameObject[] sounds;

	/// <summary>
	/// Maps touchYon to the face the cube rolls toward: 1 gives 5 (+x), 2 gives 6 (-z), 3 gives 4
	/// (-x), 4 gives 1 (+z). These match the steps in adim.
	/// </summary>
	static int[] yan = { 0, 5, 6, 4, 1 };
	/// <summary>
	/// The opposite face of each code: 1 and 6, 2 and 3, 4 and 5.
	/// </summary>
	static int[] karsi = { 0, 6, 3, 2, 5, 4, 1 };
	static Vector3[] adim = { Vector3.zero, new Vector3 (1, 0, 0), new Vector3 (0, 0, -1), new Vector3 (-1, 0, 0), new Vector3 (0, 0, 1) };

	struct Durum {
		public Vector3 pos;
		public int konum, kare, daire;
	}
	Stack<Durum> gecmis = new Stack<Durum> ();
	Durum baslangic;
	canvasUI ui;
	int level, hedef, hamle, undoLeft;
	float timer, rollTime;
	bool rolling, bitti;
	string Go;

	void Start () {
		// The level number follows the five letters of "level", so "level3" gives 3.
		level = int.Parse (Application.loadedLevelName.Substring (5));
		PlayerPrefs.SetInt ("Clevel", level);
		PlayerPrefs.SetInt ("level" + level, 1);
		foreach (KopruSet k in FindObjectsOfType (typeof(KopruSet)))
			k.Set ();
		// undoLeft is not reset by Hazirla, so undos spent before a restart stay spent.
		undoLeft = PlayerPrefs.GetInt ("MovementCount", 1);
		hedef = (FindObjectOfType (typeof(LevelInfo)) as LevelInfo).LevelHamle;
		ui = FindObjectOfType (typeof(canvasUI)) as canvasUI;
		ui.LevelNameText.text = LevelNames.levelNames [level];
		ui.CountText.text = hedef.ToString ();
		ui.ControllerIn ();
		ui.MenuBtnIn ();
		ui.PanelIn ();
		baslangic = new Durum { pos = transform.position, konum = 1, kare = 3, daire = 5 };
		Hazirla ();
	}

	void Hazirla () {
		finish = transfer = Lleft = 0;
		TriggerF.done = TriggerF.Fdone = 0;
		Yukle (baslangic);
		gecmis.Clear ();
		hamle = 0;
		timer = 0;
		rolling = false;
		Hamle (0);
		timerStart = kitli = 1;
	}

	void Update () {
		if (timerStart == 1)
			timer += Time.deltaTime;
		if (isUndo) {
			UndoButton ();
			isUndo = false;
		}
		if (rolling) {
			rollTime -= Time.deltaTime;
			if (rollTime <= 0) {
				rolling = false;
				RollEnd ();
			}
		}
		else if (kitli == 1 && touchYon >= 1 && touchYon <= 4)
			Roll (touchYon);
	}

	// The top goes to the side rolled to, that side to the bottom, the bottom to the far side, the far side to the top.
	int Cevir (int yuz, int s) {
		// Example of rolling toward +x (s = 5): top 3 becomes 5, face 5 becomes bottom 2, bottom 2
		// becomes karsi[5] = 4, and face 4 becomes top 3. Faces 1 and 6 stay put.
		if (yuz == 3) return s;
		if (yuz == s) return 2;
		if (yuz == 2) return karsi [s];
		if (yuz == karsi [s]) return 3;
		return yuz;
	}

	void Roll (int yon) {
		// The state is saved before moving, so a bounce or an undo restores the cell and faces
		// exactly.
		gecmis.Push (Simdi ());
		transform.position = transform.position + adim [yon];
		konum = Cevir (konum, yan [yon]);
		kare = Cevir (kare, yan [yon]);
		daire = Cevir (daire, yan [yon]);
		Hamle (1);
		Sounds (0);
		rolling = true;
		rollTime = 0.25f;
	}

	/// <summary>
	/// The checks run in order, so a bounce wins over a fall, and finish counts only when solid
	/// floor lies under the cube.
	/// </summary>
	void RollEnd () {
		if (transfer == 1)
			transfer = 0;
		if (Lleft == 1) {
			// Popping the entry pushed by Roll leaves no undo step behind and takes the move back
			// off the count.
			Yukle (gecmis.Pop ());
			Hamle (-1);
			Sounds (1);
		}
		else if (!Physics.Raycast (transform.position, new Vector3 (0, -1, 0), 1))
			Fall ();
		else if (finish == 1)
			End ();
	}

	void Fall () {
		kitli = 0;
		Sounds (6);
		GetComponent<Rigidbody> ().useGravity = true;
		// Restart cancels any pending Restart, so choosing restart from the menu during a fall
		// does not restart twice.
		Invoke ("Restart", 1.5f);
	}

	void OnTriggerEnter (Collider other) {
		KopruFail kopru = other.GetComponent<KopruFail> ();
		if (kopru != null)
			kopru.Fail ();
	}

	void End () {
		// bitti is only ever set, never cleared, so the finish runs once per scene load.
		if (bitti)
			return;
		bitti = true;
		timerStart = kitli = 0;
		ui.Cikis ();
		// These values are handed to the Finish scene through PlayerPrefs.
		PlayerPrefs.SetInt ("movement", hamle);
		PlayerPrefs.SetFloat ("timer", timer);
		PlayerPrefs.SetInt ("levelMovement", hedef);
		PlayerPrefs.SetInt ("Clevel", level);
		Git ("Finish");
	}

	void Git (string sahne) {
		Go = sahne;
		// The scene loads only when iTween calls LOAD at the end of the one-second fade.
		iTween.CameraFadeTo (iTween.Hash ("amount", 1, "time", 1, "onComplete", "LOAD", "onCompleteTarget", gameObject));
	}

	void LOAD () {
		Application.LoadLevel (Go);
	}

	/// <summary>
	/// 0 closes the menu and restarts, -1 goes home, -2 to the level list.
	/// </summary>
	public void Select (int i) {
		if (i == 0) {
			ui.MenuInOut ();
			Restart ();
		}
		else {
			Time.timeScale = 1;
			Git (i == -1 ? "Home" : "Levels");
		}
	}

	void Restart () {
		CancelInvoke ("Restart");
		GetComponent<Rigidbody> ().useGravity = false;
		Hazirla ();
		foreach (ButtonSet b in FindObjectsOfType (typeof(ButtonSet)))
			b.Reset ();
		foreach (ButtonAction b in FindObjectsOfType (typeof(ButtonAction)))
			b.Reset ();
		foreach (KopruSet k in FindObjectsOfType (typeof(KopruSet)))
			k.Reset ();
		GameObject.Find ("Main Camera").GetComponent<MoveCam> ().ResetCam ();
		Sounds (7);
	}

	public void UndoMovement () {
		if (gecmis.Count > 0 && undoLeft > 0) {
			Yukle (gecmis.Pop ());
			Hamle (-1);
			undoLeft--;
			Sounds (5);
		}
	}

	void UndoButton () {
		undoMovement undo = FindObjectOfType (typeof(undoMovement)) as undoMovement;
		undo.undoCount.text = undoLeft.ToString ();
		undo.GetComponent<CanvasGroup> ().alpha = gecmis.Count > 0 && undoLeft > 0 ? 1 : 0.5f;
	}

	// Counts a move, or takes one back, and rates the count as FinishScreen does.
	void Hamle (int n) {
		// With hedef 6: up to 6 moves gives colors[2]; 7 to 10 gives colors[1] (10 ≤ 10.2); 11 or
		// more gives colors[0].
		hamle += n;
		ui.MoveText.text = hamle.ToString ();
		ui.frame.color = ui.colors [hamle <= hedef ? 2 : hamle <= 1.7 * hedef ? 1 : 0];
		// Raising the flag makes the next Update refresh the undo counter and its alpha.
		isUndo = true;
	}

	Durum Simdi () {
		return new Durum { pos = transform.position, konum = konum, kare = kare, daire = daire };
	}

	void Yukle (Durum d) {
		transform.position = d.pos;
		konum = d.konum;
		kare = d.kare;
		daire = d.daire;
	}

	public void Sounds (int i) {
		sounds [i].audio.Play ();
	}
}
