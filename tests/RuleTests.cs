/*
 * Checks the button, bridge and notch rules in level0. The tests wire extra objects into the
 * level's ButtonAction, or send trigger messages to the cube directly, then read activeSelf,
 * animation and tag state. Roll(1, 4) is the press used throughout: it brings the cube onto the
 * level's button.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {
	/// <summary>
	/// Builds a bare ButtonAction with an Animation and its own button, buttonKontrol and
	/// buttonPressed objects, so a test can see from buttonKontrol.activeSelf whether the main
	/// button moved it.
	/// </summary>
	static ButtonAction OtherButton () {
		GameObject g = new GameObject ("Other");
		g.AddComponent<Animation> ();
		ButtonAction b = g.AddComponent<ButtonAction> ();
		b.button = g;
		b.buttonKontrol = new GameObject ("Up");
		b.buttonPressed = new GameObject ("Pressed");
		return b;
	}

	[Fact]
	public void A_button_moves_other_buttons_without_cascading () {
		Level ();
		ButtonAction main = Get<ButtonAction> ("Button"), reversed = OtherButton (), opened = OtherButton (), closed = OtherButton ();
		reversed.Close ();
		opened.Close ();
		// Both helpers that get moved point at the level's bridge. The last assert expects the
		// bridge as the main press alone leaves it, so moving them must not run their own bridge
		// actions.
		reversed.kopru = opened.kopru = new[] { Get<Transform> ("Bridge").gameObject };
		main.otherButton = new[] { reversed.gameObject };
		main.otherButtonAc = new[] { opened.gameObject };
		// closed never had Close called, so its new, active buttonKontrol turning inactive shows
		// that otherButtonKapat acted on it.
		main.otherButtonKapat = new[] { closed.gameObject };
		Roll (1, 4);
		Assert.Equal ((true, true, false), (reversed.buttonKontrol.activeSelf, opened.buttonKontrol.activeSelf, closed.buttonKontrol.activeSelf));
		Assert.False (Get<KopruAction> ("Bridge").KopruKontrol.activeSelf);
	}

	[Fact]
	public void A_locked_button_stays_down () {
		Level ();
		ButtonAction button = Get<ButtonAction> ("Button");
		button.locked = true;
		// The rolls go onto the button, off, and onto it again. "ust" is what a single press
		// leaves on the notch piece, so the locked button neither rose nor fired twice.
		Roll (1, 4, 2, 4);
		Assert.False (button.buttonKontrol.activeSelf);
		Assert.Equal ("ust", Get<Transform> ("Notch").GetChild (1).name);
	}

	[Fact]
	public void Notches_swap_on_a_press_and_a_restart_restores_them () {
		Level ();
		ButtonAction button = Get<ButtonAction> ("Button");
		// shown is the notch piece's Centik and the only centik1 entry; spare is the only centik2
		// entry and the current centikR. centikTemp gets one empty slot to match these one-entry
		// arrays.
		GameObject shown = new GameObject ("Shown"), spare = new GameObject ("Spare");
		shown.AddComponent<Animation> ();
		spare.AddComponent<Animation> ();
		CentikAction notch = shown.AddComponent<CentikAction> ();
		notch.Centik = shown;
		button.centik1 = new[] { shown };
		button.centik2 = new[] { spare };
		button.centikTemp = new GameObject[1];
		button.centikR = new[] { spare };
		Roll (1, 4);
		// The press swaps them: the piece's Centik becomes spare and centikR holds shown, with
		// shown scaling down and spare scaling up.
		Assert.Equal ((spare, shown), (notch.Centik, button.centikR [0]));
		Assert.Equal ((true, true), (shown.animation.IsPlaying ("scaleDownCentik"), spare.animation.IsPlaying ("scaleUpCentik")));
		// Opening the menu and choosing 0 restarts the level, and the asserts expect the swap
		// undone with the reverse animations playing.
		Do ("Canvas MenuInOut", "Canvas Select 0", "wait 0.2");
		Assert.Equal ((shown, spare), (notch.Centik, button.centikR [0]));
		Assert.Equal ((true, true), (shown.animation.IsPlaying ("scaleUpCentik"), spare.animation.IsPlaying ("scaleDownCentik")));
		// The notch piece is back from ust / 4 / 180, the state after a press, to sag / 1 / -90.
		Assert.Equal (("sag", "1", -90f), (Get<Transform> ("Notch").GetChild (1).name, Get<Transform> ("Notch").GetChild (1).tag, Get<Transform> ("Notch").rotation.eulerAngles.y));
	}

	[Fact]
	public void A_bridge_opens_and_closes_only_when_not_already_so () {
		Level ();
		KopruAction bridge = Get<KopruAction> ("Bridge");
		// An active KopruKontrol marks a closed bridge, so closing it again plays no bridgeClose.
		Do ("Bridge Kapat");
		Assert.Equal ((true, false), (bridge.KopruKontrol.activeSelf, bridge.Kopru.animation.IsPlaying ("bridgeClose")));
		// The second Ac lands on an open bridge. An opened bridge's collider is solid, not a
		// trigger.
		Do ("Bridge Ac", "Bridge Ac");
		Assert.Equal ((false, false, true), (bridge.KopruKontrol.activeSelf, Get<Collider> ("Bridge").isTrigger, bridge.Kopru.animation.IsPlaying ("bridgeOpen")));
		// Action turns the open bridge back to closed, and a closed bridge's collider becomes a
		// trigger.
		Do ("Bridge Action");
		Assert.Equal ((true, true, true), (bridge.KopruKontrol.activeSelf, Get<Collider> ("Bridge").isTrigger, bridge.Kopru.animation.IsPlaying ("bridgeClose")));
	}

	[Theory]
	[InlineData ("1", 5, 3, 5, 0)]
	[InlineData ("4", 5, 3, 5, 1)]
	[InlineData ("21", 1, 2, 5, 0)]
	[InlineData ("22", 1, 2, 5, 1)]
	[InlineData ("31", 5, 2, 3, 0)]
	[InlineData ("34", 5, 2, 3, 1)]
	[InlineData ("41", 5, 3, 1, 1)]
	[InlineData ("44", 1, 3, 2, 0)]
	public void Notch_tags_check_the_faces_that_they_name (string tag, int konum, int kare, int daire, int lleft) {
		Level ();
		// Lleft starts as the opposite of the expected value, so a row passes only if the trigger
		// handler writes it. Rows 21 and 22 share faces 1, 2, 5 yet expect 0 and 1, so the tag's
		// second digit alone changes the result.
		GameObject piece = new GameObject ("Piece") { tag = tag };
		(move.konum, move.kare, move.daire, move.Lleft) = (konum, kare, daire, 1 - lleft);
		// Sends OnTriggerStay to the cube with the tagged piece's collider instead of rolling onto
		// a real piece.
		Get<Transform> ("Cube").gameObject.SendMessage ("OnTriggerStay", piece.AddComponent<Collider> ());
		Assert.Equal (lleft, move.Lleft);
	}

	[Fact]
	public void A_pressed_button_fires_once_until_its_exit_releases_it () {
		Level ();
		GameObject cube = Get<Transform> ("Cube").gameObject;
		ButtonAction button = Get<ButtonAction> ("Button");
		Roll (1, 4);
		// Open, then a fresh OnTriggerEnter with no exit in between. The notch piece still reads
		// ust, so the button did not fire a second time.
		button.Open ();
		cube.SendMessage ("OnTriggerEnter", Get<Collider> ("Button"));
		Assert.Equal ("ust", Get<Transform> ("Notch").GetChild (1).name);
		Roll (2);
		// After rolling off, Close and then the exit message run, and buttonKontrol is expected
		// inactive afterwards.
		button.Close ();
		cube.SendMessage ("OnTriggerExit", Get<Collider> ("Button"));
		Assert.False (button.buttonKontrol.activeSelf);
	}
}
