/*
 * Plays the intro, Home, Levels, level and Finish scenes through the player's commands. The tests
 * check the lines each Do returns ("Object/Child: value" and a "Cube: x,y" line after each roll),
 * the loaded scene, PlayerPrefs and component state. Scene changes are awaited with a wait of 1.1
 * s or more before Scene is read. PlayerPrefs keys such as Clevel, CurrentLevel, levelN, yildizN
 * and pointN carry progress between scenes.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest {
	[Fact]
	public void Intro_goes_Home_after_its_fade_out_and_Escape_skips_it () {
		Player.Load ("intro");
		// The intro hands over to Home somewhere between 24.4 s and 24.6 s.
		Do ("wait 24.4");
		Assert.Equal ("intro", Scene);
		Do ("wait 0.2");
		Assert.Equal ("Home", Scene);
		Player.Load ("intro");
		// Escape goes Home without any wait.
		Do ("key Escape");
		Assert.Equal ("Home", Scene);
	}

	[Fact]
	public void Home_speaks_Turkish_English_and_falls_back_to_English () {
		// de-DE has no text of its own and shows the English Play.
		foreach ((string culture, string play) in new[] { ("tr-TR", "Oyna"), ("en-GB", "Play"), ("de-DE", "Play") }) {
			CultureInfo.CurrentUICulture = new CultureInfo (culture);
			Player.Load ("Home");
			Assert.Contains ("Menu/Play: " + play + "\n", Do ("wait 0.1"));
		}
	}

	[Fact]
	public void Home_shows_the_progress_and_its_buttons_load_their_scenes () {
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		PlayerPrefs.SetInt ("TotalPoint", 1234);
		Player.Load ("Home");
		// CurrentLevel 3 is shown by its name, Aristotales, and TotalPoint as it is stored.
		Assert.Contains ("Menu/CurrentLevel: Aristotales\nMenu/TotalPoint: 1234\n", Do ("wait 0.1"));
		// -1 resumes at the current level (here level3), -2 opens the level list and -3 the intro.
		foreach ((int button, string scene) in new[] { (-1, "level3"), (-2, "Levels"), (-3, "intro") }) {
			Player.Load ("Home");
			Do ("Menu Select1 " + button, "wait 1.1");
			Assert.Equal (scene, Scene);
		}
		// CurrentLevel 54 is past the last of the 54 levels (0 to 53), so -1 loads level53.
		PlayerPrefs.SetInt ("CurrentLevel", 54);
		Player.Load ("Home");
		Do ("Menu Select1 -1", "wait 1.1");
		Assert.Equal ("level53", Scene);
	}

	[Fact]
	public void The_level_list_shows_each_level_and_opens_only_the_open_ones () {
		// level0 and level1 are open with 3 and 1 stars, 4 star lines in all; 3 stars read
		// Excellent and 1 reads Good.
		PlayerPrefs.SetInt ("level0", 1);
		PlayerPrefs.SetInt ("yildiz0", 3);
		PlayerPrefs.SetFloat ("point0", 13000);
		PlayerPrefs.SetInt ("level1", 1);
		PlayerPrefs.SetInt ("yildiz1", 1);
		Player.Load ("Levels");
		string[] shown = Do ("wait 0.1").Split ('\n');
		Assert.Equal (LevelNames.levelNames.Select (n => "Content/levelBtn(Clone)/Name: " + n), shown.Where (l => l.Contains ("/Name: ")));
		Assert.Equal (4, shown.Count (l => l.Contains ("/Star")));
		Assert.Contains ("Content/levelBtn(Clone)/Say: Excellent", shown);
		Assert.Contains ("Content/levelBtn(Clone)/Say: Good", shown);
		Assert.Contains ("Content/levelBtn(Clone)/Point: 13000", shown);
		// 54 buttons minus the 2 open ones leaves 52 locked.
		Assert.Equal (52, shown.Count (l => l == "Content/levelBtn(Clone): locked"));
		// #1 loads level1 below, so #2 is a locked level: the scene stays Levels and Clevel keeps
		// its default 0.
		Do ("levelBtn(Clone)#2 onClick", "wait 1.1");
		Assert.Equal (("Levels", 0), (Scene, PlayerPrefs.GetInt ("Clevel")));
		Do ("levelBtn(Clone)#1 onClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("Clevel"));
		Do ("wait 1.1");
		Assert.Equal ("level1", Scene);
	}

	[Fact]
	public void The_level_list_builds_no_duplicates_and_goes_back_Home () {
		Player.Load ("Levels");
		// Running StoreLevels again after the list is built must add no buttons, so the count
		// stays at 54.
		Do ("wait 0.1", "Main StoreLevels");
		Assert.Equal (54, Engine.Objects.Count (o => o.name == "levelBtn(Clone)"));
		Do ("Main BackButton", "wait 1.1");
		Assert.Equal ("Home", Scene);
	}

	[Fact]
	public void Rolls_count_moves_turn_the_faces_and_rate_the_count () {
		Level ();
		// From the start, roll 1 gives faces 1, 5, 2, and roll 4 then gives 2, 5, 6.
		Assert.Contains ("Canvas/Moves: 1\n", Roll (1));
		Assert.Equal ((1, 5, 2), (move.konum, move.kare, move.daire));
		Assert.Contains ("Cube: 1,1", Roll (4));
		Assert.Equal ((2, 5, 6), (move.konum, move.kare, move.daire));
		canvasUI ui = Get<canvasUI> ("Canvas");
		// The frame colour steps down as moves grow: colors[2] at 6 moves, colors[1] at 7,
		// colors[0] at 11.
		Roll (2, 4, 2, 4);
		Assert.Equal (ui.colors [2], ui.frame.color);
		Roll (2);
		Assert.Equal (ui.colors [1], ui.frame.color);
		Roll (4, 2, 4, 2);
		Assert.Equal (ui.colors [0], ui.frame.color);
	}

	[Fact]
	public void A_notch_piece_that_the_faces_do_not_fit_takes_the_roll_back () {
		Level ();
		// Seven rolls leave Moves at 6 and the cube at 2,0, so one roll was taken back, with sound
		// 1 playing.
		string shown = Roll (1, 4, 2, 4, 2, 1, 1);
		Assert.Contains ("Canvas/Moves: 6\n", shown);
		Assert.EndsWith ("Cube: 2,0\n", shown);
		Assert.True (Cube.sounds [1].audio.isPlaying);
	}

	[Fact]
	public void The_button_opens_the_bridge_and_turns_the_notch_piece () {
		Level ();
		Roll (1, 4);
		Assert.False (Get<KopruAction> ("Bridge").KopruKontrol.activeSelf);
		Assert.False (Get<Collider> ("Bridge").isTrigger);
		Transform notch = Get<Transform> ("Notch");
		// After the press the notch piece reads ust with tag 4, turned to 180.
		Assert.Equal (("ust", "4", 180f), (notch.GetChild (1).name, notch.GetChild (1).tag, notch.rotation.eulerAngles.y));
	}

	[Fact]
	public void A_closed_bridge_drops_the_cube_and_the_level_restarts_with_the_bridge_back () {
		Level ();
		// Two rolls of side 1 put the cube on the closed bridge. Within 0.5 s the cube is below 0
		// and the bridge is no longer kinematic.
		Roll (1, 1);
		Do ("wait 0.5");
		Assert.True (Get<Transform> ("Cube").position.y < 0);
		Assert.False (Get<Rigidbody> ("Bridge").isKinematic);
		// By 1.6 s the level has restarted: no moves, the cube at 0,0, and the bridge back at (2,
		// -0.1, 0), kinematic and closed.
		string shown = Do ("wait 1.1");
		Assert.Contains ("Canvas/Moves: 0\n", shown);
		Assert.EndsWith ("Cube: 0,0\n", shown);
		Assert.Equal (new Vector3 (2, -0.1f, 0), Get<Transform> ("Bridge").position);
		Assert.True (Get<Rigidbody> ("Bridge").isKinematic);
		Assert.True (Get<KopruAction> ("Bridge").KopruKontrol.activeSelf);
	}

	[Fact]
	public void The_transfer_pad_carries_the_cube () {
		Level ();
		// A single roll ends at 1,-1 and plays sound 9.
		Assert.EndsWith ("Cube: 1,-1\n", Roll (2));
		Assert.True (Cube.sounds [9].audio.isPlaying);
	}

	[Fact]
	public void The_finish_pad_saves_the_result_and_loads_Finish () {
		Level ("level7");
		// Six rolls give movement 6. The timer counts the level's waits: 0.1 s plus 6 × 0.3 s =
		// 1.9 s, inside 1.5 to 2.5.
		Roll (1, 4, 2, 1, 1, 1);
		Assert.Equal ((6, 6), (PlayerPrefs.GetInt ("movement"), PlayerPrefs.GetInt ("levelMovement")));
		Assert.InRange (PlayerPrefs.GetFloat ("timer"), 1.5f, 2.5f);
		Assert.Contains ("scene: Finish\n", Do ("wait 1.1"));
		// Darwin is the name shown for level7.
		Assert.Contains ("Finish/LevelName: Darwin\n", Do ("wait 0.1"));
	}

	[Fact]
	public void Undo_takes_rolls_back_up_to_MovementCount () {
		// With no MovementCount saved, a level offers 1 undo.
		Assert.Contains ("Undo/Count: 1\n", Level ());
		PlayerPrefs.SetInt ("MovementCount", 2);
		Level ();
		// Undo before any roll spends nothing: the count stays 2 and the panel sits at half alpha.
		Assert.Contains ("Undo/Count: 2\n", Do ("Undo UNDO", "wait 0.1"));
		Assert.Equal (0.5f, Get<CanvasGroup> ("Undo").alpha);
		Roll (2, 4, 4);
		Assert.Equal (1, Get<CanvasGroup> ("Undo").alpha);
		// Three rolls and three presses, but only 2 undos. Moves is 3 − 2 = 1, the count is 0, and
		// the cube is back where the first roll, 2, left it (1,-1). The panel then dims again.
		string shown = Do ("Undo UNDO", "Undo UNDO", "Undo UNDO", "wait 0.1");
		Assert.Contains ("Canvas/Moves: 1\n", shown);
		Assert.Contains ("Undo/Count: 0\n", shown);
		Assert.EndsWith ("Cube: 1,-1\n", shown);
		Assert.Equal (0.5f, Get<CanvasGroup> ("Undo").alpha);
	}

	[Fact]
	public void The_in_game_menu_pauses_resumes_restarts_and_leaves () {
		Level ();
		Roll (1);
		// With the menu open the joystick moves nothing: the cube stays at 1,0, and kitli and
		// timerStart are 0.
		Assert.EndsWith ("Cube: 1,0\n", Do ("Canvas MenuInOut", "Canvas joystic 1", "wait 0.5"));
		Assert.Equal ((0, 0), (Cube.kitli, Cube.timerStart));
		Do ("Canvas MenuInOut");
		// Closing the menu sets kitli and timerStart back to 1 and touchYon to 0.
		Assert.Equal ((1, 1, 0), (Cube.kitli, Cube.timerStart, Cube.touchYon));
		// Select 0 restarts the level: no moves, the cube at (0, 0.5, 0), and kitli and timerStart
		// at 1.
		Assert.Contains ("Canvas/Moves: 0\n", Do ("Canvas MenuInOut", "Canvas Select 0", "wait 0.1"));
		Assert.Equal ((1, 1), (Cube.kitli, Cube.timerStart));
		Assert.Equal (new Vector3 (0, 0.5f, 0), Get<Transform> ("Cube").position);
		foreach ((int button, string scene) in new[] { (-1, "Home"), (-2, "Levels") }) {
			Level ();
			Do ("Canvas Select " + button, "wait 1.1");
			Assert.Equal (scene, Scene);
		}
	}

	[Fact]
	public void Escape_pauses_a_level_and_the_exit_dialog_quits_or_resumes () {
		Level ();
		Do ("key Escape");
		// Escape opens Exit, freezes time and sets kitli to 0; a second Escape undoes all three.
		Assert.Equal ((true, 0f, 0), (Get<Canvas> ("Exit").enabled, Time.timeScale, Cube.kitli));
		Do ("key Escape");
		Assert.Equal ((false, 1f, 1), (Get<Canvas> ("Exit").enabled, Time.timeScale, Cube.kitli));
		Do ("key Escape", "Exit Cancel");
		Assert.Equal ((false, 1f, 1), (Get<Canvas> ("Exit").enabled, Time.timeScale, Cube.kitli));
		// Player.Play runs the lines as a script. The dialog is expected to stay open with time
		// frozen, so the Escape after Exit Kapat changes nothing.
		Player.Play (new StringReader ("key Escape\nExit Kapat\nkey Escape\n"), TextWriter.Null);
		Assert.Equal ((true, 0f), (Get<Canvas> ("Exit").enabled, Time.timeScale));
	}

	/// <summary>
	/// Sets up a finished level with levelMovement 10, loads Finish and waits 2.1 s for its result
	/// lines.
	/// </summary>
	static string Finish (int level, int moves, float timer) {
		PlayerPrefs.SetInt ("Clevel", level);
		PlayerPrefs.SetInt ("movement", moves);
		PlayerPrefs.SetInt ("levelMovement", 10);
		PlayerPrefs.SetFloat ("timer", timer);
		Player.Load ("Finish");
		return Do ("wait 2.1");
	}
	/// <summary>
	/// Counts how many of Star1 to Star3 received the In trigger.
	/// </summary>
	static int Stars () => Enumerable.Range (1, 3).Count (i => Get<Animator> ("Star" + i).trigger == "In");

	[Fact]
	public void Finish_rates_the_moves_at_the_edges_adds_the_time_bonus_and_keeps_the_best () {
		// With levelMovement 10 and timer 120: 10 moves give Excellent, 13000 and 3 stars; 17 is
		// still Elegant, 8000 and 2 stars; 18 drops to Good, 5500 and 1 star. The saved stars,
		// points and TotalPoint keep the first, best result.
		Assert.Contains ("Finish/Say: Excellent\nFinish/Point: 13000\n", Finish (0, 10, 120));
		Assert.Equal (3, Stars ());
		Assert.Contains ("Finish/Say: Elegant\nFinish/Point: 8000\n", Finish (0, 17, 120));
		Assert.Equal (2, Stars ());
		Assert.Contains ("Finish/Say: Good\nFinish/Point: 5500\n", Finish (0, 18, 120));
		Assert.Equal (1, Stars ());
		Assert.Equal ((3, 13000f, 13000), (PlayerPrefs.GetInt ("yildiz0"), PlayerPrefs.GetFloat ("point0"), PlayerPrefs.GetInt ("TotalPoint")));
	}

	[Fact]
	public void Finish_opens_the_next_level_and_only_raises_CurrentLevel () {
		PlayerPrefs.SetInt ("CurrentLevel", 5);
		Finish (2, 10, 120);
		// Finishing level 2 opens level3 but leaves CurrentLevel at 5; finishing level 7 raises it
		// to 8.
		Assert.Equal ((1, 5), (PlayerPrefs.GetInt ("level3"), PlayerPrefs.GetInt ("CurrentLevel")));
		Finish (7, 10, 120);
		Assert.Equal (8, PlayerPrefs.GetInt ("CurrentLevel"));
	}

	[Fact]
	public void Finish_grants_each_undo_reward_once () {
		// yildiz0 is reset so level0 earns its stars again. With yildiz5 at 5, 45, 90 and 135, the
		// first finish adds one undo (MovementCount 2, 3, 4, 5) and a repeat finish adds none.
		foreach ((int stars, int undos) in new[] { (5, 2), (45, 3), (90, 4), (135, 5) }) {
			PlayerPrefs.SetInt ("yildiz0", 0);
			PlayerPrefs.SetInt ("yildiz5", stars);
			Assert.Contains ("Finish/Achievement/Value: +1\n", Finish (0, 10, 120));
			Assert.Equal (undos, PlayerPrefs.GetInt ("MovementCount"));
			Assert.DoesNotContain ("Value: +1", Finish (0, 10, 120));
		}
	}

	[Fact]
	public void Finish_buttons_play_again_go_on_or_go_Home () {
		// From level 4, 0 replays it, 1 goes on to level5 and -1 goes Home. Going on from level
		// 53, the last, goes Home. Clevel ends at 0.
		foreach ((int level, int button, string scene) in new[] { (4, 0, "level4"), (4, 1, "level5"), (4, -1, "Home"), (53, 1, "Home") }) {
			Finish (level, 10, 120);
			Do ("Finish Select " + button, "wait 1.3");
			Assert.Equal (scene, Scene);
		}
		Assert.Equal (0, PlayerPrefs.GetInt ("Clevel"));
	}

	[Fact]
	public void Home_colours_toggles_and_quits () {
		Player.Load ("Home");
		// SetRed and SetBlue change only that channel and leave the others at 1.
		Do ("Box SetRed 0.5", "Light SetBlue 0.25");
		Assert.Equal (new Color (0.5f, 1, 1, 1), Get<Renderer> ("Box").material.color);
		Assert.Equal (new Color (1, 1, 0.25f, 1), Get<Light> ("Light").color);
		// Alpha is zeroed by hand, and a click brings it back to 1.
		Get<Renderer> ("Box").material.color.a = 0;
		Get<Light> ("Light").color.a = 0;
		Do ("Box OnPointerClick", "Light OnPointerClick");
		Assert.Equal ((1f, 1f), (Get<Renderer> ("Box").material.color.a, Get<Light> ("Light").color.a));
		Do ("Toggle ToggleActive");
		Assert.False (Get<Transform> ("Toggle").gameObject.activeSelf);
		Do ("Toggle ToggleActive");
		Assert.True (Get<Transform> ("Toggle").gameObject.activeSelf);
		// The Toggle is expected to stay inactive, so the line after App Quit changes nothing.
		Player.Play (new StringReader ("Toggle ToggleActive\nApp Quit\nToggle ToggleActive\n"), TextWriter.Null);
		Assert.False (Get<Transform> ("Toggle").gameObject.activeSelf);
	}

	[Fact]
	public void CubeInfo_follows_the_cube () {
		Level ();
		Roll (1);
		// After one roll, CubeInfo stands where the cube does.
		Assert.Equal (Get<Transform> ("Cube").position, Get<Transform> ("CubeInfo").position);
	}
}
