/*
 * Plays the retry transition one step per frame. The overlay fades to opaque, then one frame
 * resets the run and swaps the overlays. It idles briefly, fades back out and finally deactivates
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetryFader : MonoBehaviour {
	int endFadeFrame = 30; 
	int endIdleFrame = 10;
	
	public int currFadeFrame = 0;
	int currIdleFrame = 0;
	
	public GameObject PauseOverlay;
	public GameObject GameOverOverlay;
	public GameObject IngameOverlay;
	public GameObject MenuOverlay;
	
	void Update () {
		// Fade Out
		if (currFadeFrame <= (endFadeFrame/2)) {
			Image img = gameObject.GetComponent<Image>();
			Color to = img.color;
			// Half of endFadeFrame is 15, so frames 0 to 15 give alpha 0, 1/15 and so on up to 1.
			to.a = (float)((float)currFadeFrame / (float)(endFadeFrame/2));
			img.color = to;
			currFadeFrame++;
		}
		// Cut
		else if (currFadeFrame < endFadeFrame && currIdleFrame == 0) {
			// This frame runs once, with currFadeFrame at 16, because only currIdleFrame advances
			// here.
			Main.GAMESTATE = Main.GAMESTATE_RUNNING;
			Main.mainCharAnimDelegate.enabled = true;
			Main.mainCharAnimDelegate.SetInteger("state", -1);
			Main.resetFromRetry();
			Main.setupWorld();
			MountainFactory.resetup = true;
			PauseOverlay.SetActive(false);
			GameOverOverlay.SetActive(false);
			IngameOverlay.SetActive(true);
			MenuOverlay.SetActive(false);
			currIdleFrame++;
		}
		// Idle
		else if (currFadeFrame < endFadeFrame && currIdleFrame < endIdleFrame) {
			Main.mainCharAnimDelegate.SetInteger("state", 0);
			currIdleFrame++;
		}
		// Fade In
		else if (currFadeFrame < endFadeFrame) {
			Image img = gameObject.GetComponent<Image>();
			Color to = img.color;
			// Alpha is 15/(f-15) - 1, so it stays above 1 until f is 22, is about 0.875 at 23 and
			// about 0.07 at 29. Most of the fade happens in the last frames.
			to.a = (float)((float)(endFadeFrame/2) / ((float)currFadeFrame - (float)(endFadeFrame/2))) - 1;
			img.color = to;
			currFadeFrame++;
		}
		// Reset
		else {
			// Zeroing both counters lets the next RetryButton press replay the whole sequence.
			currFadeFrame = 0;
			currIdleFrame = 0;
			gameObject.SetActive(false);
		}
	}
}
