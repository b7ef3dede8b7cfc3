/*
 * On press, shows an interstitial 2% of the time: the integer roll runs 0 to 99, and only 0 and 1
 * pass.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdInterstitialMenuButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    
    public void OnPointerDown(PointerEventData data) {
        int adRollAppearChance = Random.Range(0, 100);
        if (adRollAppearChance < 2) {
            Main.showInterstitial();
        }
    }

    public void OnPointerUp(PointerEventData data) {}
}
