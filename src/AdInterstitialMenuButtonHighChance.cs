/*
 * On press, shows an interstitial with a 17% chance (rolls 0 to 16 out of 0 to 99), then clears
 * the shared shown-this-round flag whatever the roll.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdInterstitialMenuButtonHighChance : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    
    public void OnPointerDown(PointerEventData data) {
        int adRollAppearChance = Random.Range(0, 100);
        if (adRollAppearChance < 17) {
            Main.showInterstitial();
        }
        Main.adShownThisRound = false;
    }

    public void OnPointerUp(PointerEventData data) {}
}
