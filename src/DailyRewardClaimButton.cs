/*
 * Pays the daily reward and raises the streak up to DailyRewardStreakMax, then records the claim
 * time, saves and hides the overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class DailyRewardClaimButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public GameObject DailyRewardOverlay;

    public void OnPointerDown(PointerEventData data)
    {
        // The payment uses the streak from before the increment. At streak 3 it pays three times
        // DailyRewardValue, and the next claim pays four times unless the cap stops it.
        Main.PlayerWealthAllTime += Main.DailyRewardValue * Main.DailyRewardStreak;
        Main.PlayerWealth += Main.DailyRewardValue * Main.DailyRewardStreak;
        Main.DailyRewardStreak++;

        if (Main.DailyRewardStreak > Main.DailyRewardStreakMax)
        {
            Main.DailyRewardStreak = Main.DailyRewardStreakMax;
        }

        Main.DailyRewardLastClaimTime = DateTime.Now.Ticks;

        Main.saveGame();
        DailyRewardOverlay.SetActive(false);
    }

    public void OnPointerUp(PointerEventData data)
    {

    }
}
