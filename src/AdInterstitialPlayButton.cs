/*
 * On press, shows an interstitial with a 20% chance and marks it as shown this round, which makes
 * the game-over button skip its own roll once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdInterstitialPlayButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    
    public void OnPointerDown(PointerEventData data) {
        int adRollAppearChance = Random.Range(0, 100);
        if (adRollAppearChance < 20) {
            Main.adShownThisRound = true;
            Main.showInterstitial();
        }
    }

    public void OnPointerUp(PointerEventData data) {}
}
