/*
 * Requests a video ad to double coins unless they are already doubled; a played ad sets the shared
 * flag so later presses do nothing, and a failure shows the unavailable overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdOpenVideoAdButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public GameObject videoUnavailableOverlay;
    
    public void OnPointerDown(PointerEventData data) {
        if (!GameOverOverlayUpdater.hasDoubledCoins) {
            bool hasShownAd = Main.playVideoAd();
            if (!hasShownAd) {
                videoUnavailableOverlay.SetActive(true);
            }
            else {
                GameOverOverlayUpdater.hasDoubledCoins = true;
            }
        }
    }

    public void OnPointerUp(PointerEventData data) {}
}
