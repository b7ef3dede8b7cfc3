/*
 * Before sharing from the game-over screen, this sets GameOverOverlayUpdater's callAfterShare
 * flag, hides the in-game overlay, re-enables the animator, sets its state to -99 and rebinds it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShareButtonGameoverExtension : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject ingameOverlay;
	
	public void OnPointerDown(PointerEventData data) {
		GameOverOverlayUpdater.callAfterShare = true;
		ingameOverlay.SetActive(false);
		Main.mainCharAnimDelegate.enabled = true;
		Main.mainCharAnimDelegate.SetInteger("state", -99);
		Main.mainCharAnimDelegate.Rebind();
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
