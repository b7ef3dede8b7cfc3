/*
 * Claims the reward for one daily challenge, chosen by challengeNum as an index into
 * Main.dailyChallenges. A claim needs progress at or above the goal and isCompleted still at 0. It
 * then sets the flag, pays CHALLENGE_REWARD into both wealth totals and saves. Last it calls
 * updater.OnEnable so the menu redraws from the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DailyChallengeClaimButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int challengeNum;
    public GameObject ChallengeRewardOverlay;
    public MainMenuOverlayUpdater updater;
    public AudioSource buttonRewardedSound;

    public void OnPointerDown(PointerEventData data)
    {
        if(Main.dailyChallenges[challengeNum].isCompleted == 0 && Main.dailyChallenges[challengeNum].CHALLENGE_PROGRESS_AMT >= Main.dailyChallenges[challengeNum].CHALLENGE_GOAL_AMT)
        {
            buttonRewardedSound.Play();
            Main.dailyChallenges[challengeNum].isCompleted = 1;
            Main.PlayerWealthAllTime += DailyChallenge.CHALLENGE_REWARD;
            Main.PlayerWealth += DailyChallenge.CHALLENGE_REWARD;
            ChallengeRewardOverlay.SetActive(true);
            Main.saveGame();
            updater.OnEnable();
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
