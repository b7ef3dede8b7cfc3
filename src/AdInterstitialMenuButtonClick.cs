/*
 * Shows an interstitial with a 2% chance only when a click completes, so a press that is released
 * elsewhere shows nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdInterstitialMenuButtonClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {
    
    public void OnPointerClick(PointerEventData data) {
        int adRollAppearChance = Random.Range(0, 100);
        if (adRollAppearChance < 2) {
            Main.showInterstitial();
        }
    }

    public void OnPointerDown(PointerEventData data) {}
    public void OnPointerUp(PointerEventData data) {}
}
