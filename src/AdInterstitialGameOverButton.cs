/*
 * Rolls a 55% chance to show an interstitial on press, skipping it if the play button already
 * showed one this round, then clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdInterstitialGameOverButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    
    public void OnPointerDown(PointerEventData data) {
        int adRollAppearChance = Random.Range(0, 100);
        if ( (adRollAppearChance < 55) && (!Main.adShownThisRound) ) {
            Main.showInterstitial();
        }
        Main.adShownThisRound = false;
    }

    public void OnPointerUp(PointerEventData data) {}
}
