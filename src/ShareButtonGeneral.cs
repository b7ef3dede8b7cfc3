/*
 * Swaps one screen for another before a screenshot. It passes the hidden screen, as the place to
 * return to, and both share settings to the ShareScreenshotSetup on the shown screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShareButtonGeneral : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject hideForScreen;
	public GameObject showForScreen;
	public int shareType;
	public int shareContentType;
	
	public void OnPointerDown(PointerEventData data) {
		setupForScreenshot();
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
	
	private void setupForScreenshot() {
		// These values are assigned before the object is activated, so they are already in place
		// when it becomes active.
		showForScreen.GetComponent<ShareScreenshotSetup>().toReturnTo = hideForScreen;
		showForScreen.GetComponent<ShareScreenshotSetup>().shareType = shareType;
		showForScreen.GetComponent<ShareScreenshotSetup>().shareContentType = shareContentType;
		hideForScreen.SetActive(false);
		showForScreen.SetActive(true);
	}
}
