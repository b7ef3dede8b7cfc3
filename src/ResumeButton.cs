/*
 * Resuming sets the shared state back to running, re-enables the character animator and hides the
 * pause overlay.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ResumeButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject PauseOverlay;
	
	public void OnPointerDown(PointerEventData data) {
		Main.GAMESTATE = Main.GAMESTATE_RUNNING;
		Main.mainCharAnimDelegate.enabled = true;
		PauseOverlay.SetActive(false);
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
