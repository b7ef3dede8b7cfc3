/*
 * Starting a game from the menu resets shared state, sets the startup state, re-enables the
 * character animator and swaps the menu overlay for the in-game overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject IngameOverlay;
	public GameObject MenuOverlay;
	
	public void OnPointerDown(PointerEventData data) {
		Main.resetFromMenu();
		Main.GAMESTATE = Main.GAMESTATE_STARTUP;
		Main.mainCharAnimDelegate.enabled = true;
		MenuOverlay.SetActive(false);
		IngameOverlay.SetActive(true);
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
