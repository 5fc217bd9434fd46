using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the player's scenes afresh and drives them with the player's own commands.
public abstract class GameTest {
	protected GameTest () {
		Engine.Reset ();
		Player.Scenes ();
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
	}

	protected static string Scene => Application.loadedLevelName;
	protected static move Cube => Get<move> ("Cube");

	protected static string Do (params string[] lines) => string.Concat (lines.Select (Player.Do));
	protected static T Get<T> (string name) => Engine.Objects.First (o => o.name == name).GetComponent<T> ();

	protected static string Level (string scene = "level0") {
		Player.Load (scene);
		return Do ("wait 0.1");
	}

	// One tap of the joystick: a single roll, waited out.
	protected static string Roll (params int[] sides) => string.Concat (sides.Select (s => Do ("Canvas joystic " + s, "wait 0.1", "Canvas joystic 0", "wait 0.2")));
}
