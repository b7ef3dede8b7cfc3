/*
 * Fills the main-menu overlay with the high score and the first two daily challenges each time the
 * overlay is enabled, reading all values from static state on Main.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuOverlayUpdater : MonoBehaviour
{
    public Text HighScoreText;
    public Text DailyChallenge1Desc;
    public Text DailyChallenge2Desc;
    public Text DailyChallenge1Progress;
    public Text DailyChallenge2Progress;

    public Color CompletedColor;
    public Image Challenge1BG;
    public Image Challenge2BG;

    // Use this for initialization
    public void OnEnable()
    {
        // Groups thousands with dots: under a comma group separator, 1234567 formats as 1,234,567
        // and becomes 1.234.567.
        HighScoreText.text = Main.PlayerHighScore.ToString("#,##0").Replace(",", ".") + " Points";
        // When the array is set it needs at least two entries, because indexes 0 and 1 are read
        // directly.
        if (Main.dailyChallenges != null)
        {
            DailyChallenge1Desc.text = Main.dailyChallenges[0].getChallengeDesc();
            DailyChallenge2Desc.text = Main.dailyChallenges[1].getChallengeDesc();

            DailyChallenge1Progress.text = "Progress: " + Main.dailyChallenges[0].CHALLENGE_PROGRESS_AMT.ToString("#,##0").Replace(",", ".") + "/" + Main.dailyChallenges[0].CHALLENGE_GOAL_AMT.ToString("#,##0").Replace(",", ".");
            DailyChallenge2Progress.text = "Progress: " + Main.dailyChallenges[1].CHALLENGE_PROGRESS_AMT.ToString("#,##0").Replace(",", ".") + "/" + Main.dailyChallenges[1].CHALLENGE_GOAL_AMT.ToString("#,##0").Replace(",", ".");

            // This code only tints backgrounds toward CompletedColor and never restores their
            // earlier color.
            if (Main.dailyChallenges[0].isCompleted == 1)
            {
                Challenge1BG.color = CompletedColor;
            }
            if (Main.dailyChallenges[1].isCompleted == 1)
            {
                Challenge2BG.color = CompletedColor;
            }
        }
    }
}
