/*
 * Hides its own object on each frame that the game is in its startup state.
 */
using UnityEngine;


public class MagnetSphereDeactivator : MonoBehaviour {

	void Update () {
		if (Main.GAMESTATE == Main.GAMESTATE_STARTUP) {
			gameObject.SetActive (false);
		}
	}
}
