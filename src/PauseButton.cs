/*
 * Pausing sets the shared state to paused, freezes the main character's animator, saves the game
 * and then shows the pause overlay.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PauseButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject PauseOverlay;
	
	public void OnPointerDown(PointerEventData data) {
		Main.GAMESTATE = Main.GAMESTATE_PAUSED;
		Main.mainCharAnimDelegate.enabled = false;
		Main.saveGame();
		PauseOverlay.SetActive(true);
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
