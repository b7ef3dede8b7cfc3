/*
 * Closing the settings overlay saves the game first and then hides the overlay.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SettingsOverlayCloseButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject overlay;
	
	public void OnPointerDown(PointerEventData data) {
		Main.saveGame();
		overlay.SetActive(false);
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
