// Stands in for the iTween animation plug-in: nothing moves on screen; a tween sets its end value once its
// delay + time have passed (time 1 s where none is given), then sends onComplete to onCompleteTarget.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// onComplete is sent only to an onCompleteTarget passed in the hash, while real iTween sends it to
/// the tweened object when no target is given.
/// </summary>
public static class iTween {
	// The camera fade's amount: 0 clear, 1 black.
	public static float fade;
	static List<(float left, Action end)> tweens = new List<(float, Action)> ();

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}
	static float Number (Hashtable h, string key, float byDefault) => h.ContainsKey (key) ? Convert.ToSingle (h [key]) : byDefault;
	static void Add (Hashtable h, Action end) {
		tweens.Add ((Number (h, "delay", 0) + Number (h, "time", 1), () => {
			end ();
			// When the hash has no onCompleteTarget, nothing receives onComplete here, while real
			// iTween sends it to the object being tweened.
			if (h ["onCompleteTarget"] is GameObject target && target)
				target.SendMessage ((string)h ["onComplete"]);
		}));
	}

	public static void RotateTo (GameObject target, Vector3 rotation, float time) =>
		Add (Hash ("time", time), () => target.transform.rotation = Quaternion.Euler (rotation.x, rotation.y, rotation.z));
	public static void MoveTo (GameObject target, Hashtable h) => Add (h, () => target.transform.position = (Vector3)h ["position"]);
	/// <summary>
	/// The body is empty here. Real iTween creates the full-screen fade object in this call, and
	/// its camera fades need that object first.
	/// </summary>
	public static void CameraFadeAdd () { }
	public static void CameraFadeFrom (float amount, float time) => CameraFadeFrom (Hash ("amount", amount, "time", time));
	public static void CameraFadeFrom (Hashtable h) {
		fade = Number (h, "amount", 1);
		Add (h, () => fade = 0);
	}
	public static void CameraFadeTo (float amount, float time) => CameraFadeTo (Hash ("amount", amount, "time", time));
	public static void CameraFadeTo (Hashtable h) => Add (h, () => fade = Number (h, "amount", 1));

	internal static void Tick () {
		List<(float left, Action end)> due = tweens.Select (t => (t.left - Time.deltaTime, t.end)).ToList ();
		tweens = due.Where (t => t.Item1 > 0.0001f).ToList ();
		foreach ((float left, Action end) t in due.Where (t => t.Item1 <= 0.0001f))
			t.end ();
	}
	internal static void Clear () => tweens.Clear ();
}
