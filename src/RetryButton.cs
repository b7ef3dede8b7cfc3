/*
 * Retry starts the RetryFader sequence by showing its overlay and zeroing its fade counter, so the
 * fade begins from transparent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RetryButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject RetryFaderOverlay;
	public RetryFader RetryFaderScript;
	
	public void OnPointerDown(PointerEventData data) {
		RetryFaderOverlay.SetActive(true);
		RetryFaderScript.currFadeFrame = 0;
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
