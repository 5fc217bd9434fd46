/*
 * Only an inspector-set integer, LevelHamle, with no behaviour of its own.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {
	public int LevelHamle;
}
