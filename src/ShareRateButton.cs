/*
 * Opens the app's store page through the platform's URL handler and counts each click in
 * Main.DoublingRateClicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShareRateButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public void OnPointerDown(PointerEventData data) {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner");
		Main.DoublingRateClicked++;
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
