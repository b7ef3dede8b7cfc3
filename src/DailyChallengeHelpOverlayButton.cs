/*
 * Opens the challenge hint overlay and shows the time until new challenges, counting one day from
 * Main's last daily reward claim time.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class DailyChallengeHelpOverlayButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject ChallengeHintOverlay;
    public Text TimeLeftText;
    public void OnPointerDown(PointerEventData data)
    {
        ChallengeHintOverlay.SetActive(true);
        long dcUnlockTime = Main.DailyRewardLastClaimTime + (TimeSpan.TicksPerDay * 1); 
        long rewardMinutes = (dcUnlockTime - DateTime.Now.Ticks) / TimeSpan.TicksPerMinute;
        // Total minutes left modulo 60 gives the minutes part. With 90 minutes left this is 30 and
        // the hours come to 1, so the text reads 1 hours 30 minutes.
        long fix = rewardMinutes % 60;
        long rewardHours = (dcUnlockTime - DateTime.Now.Ticks) / TimeSpan.TicksPerHour;
        // Once the unlock time has passed, both values are negative and the text says new
        // challenges come on restart.
        if (rewardHours >= 0 && fix >= 0)
        {
            TimeLeftText.text = "Time to next challenges:\n" +
                rewardHours + " hours " + fix + " minutes";
        }
        else
        {
            TimeLeftText.text = "Time to next challenges:\n" +
                "Now! Restart to get new challenges!";
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
