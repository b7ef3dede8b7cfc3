/*
 * Fills the game-over overlay each time it is enabled. Normally it writes the score and coin
 * texts, stores a new high score, and rolls whether this game offers a coin doubling and which
 * button offers it. It then feeds the game's coins and score to both daily challenges and saves.
 * When callAfterShare is true it skips all of that, re-enables the in-game overlay and disables
 * the character animator, then saves. callAfterShare is cleared at the end, so only one enable
 * takes that path. hasDoubledCoins is shared with the doubling buttons, which pay only while it is
 * false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameOverOverlayUpdater : MonoBehaviour
{
    public Text ScoreText;
    public Text CoinGainedText;
    public Text CoinTotalText;
    public GameObject highScoreNotification;
    public GameObject ingameOverlay;
    public GameObject ShareButton;
    public static bool hasDoubledCoins = false;

    public GameObject DoublingPanel;
    public Text DoublingSubtext;
    public GameObject DoublingShareButton;
    public GameObject DoublingRateButton;
    public GameObject DoublingFollowButton;
    public GameObject DoublingVideoAdButton;

    public static bool callAfterShare = false;

    //Probability tresholds for doubling variations
    private int doublingChance = 85; //percentage chance to get a doubling for the game
    private int rateMaxDisplayAmt = 15; //Rate will no longer be displayed after this amount
    private int followMaxDisplayAmt = 15; //Follow will no longer be displayed after this amount
    private int rateMaxClickAmt = 3; //Rate will no longer be displayed after this amount
    private int followMaxClickAmt = 3; //Follow will no longer be displayed after this amount
    /// <summary>
    /// Both flags are recomputed from Main's shown and clicked counters on each enable, before the
    /// variant is picked.
    /// </summary>
    private bool canDisplayRate = true;
    private bool canDisplayFollow = true;
    /// <summary>
    /// These are cumulative thresholds on one roll from 0 to 99. Below 23 gives follow, 23 to 39
    /// share, 40 to 65 rate, and 66 and up video ad: 23%, 17%, 26% and 34%.
    /// </summary>
    private int followChance = 23;
    private int shareChance = 40;
    private int rateChance = 66;
    void OnEnable()
	{
        if(callAfterShare == false)
        {
            //Update score is set here, before the doublings
            ScoreText.text = "Score: " + Main.PlayerScore.ToString("#,##0").Replace(",", ".");
            CoinGainedText.text = "Coins gained: " + Main.PlayerWealthCurrGame.ToString("#,##0").Replace(",", ".");
            CoinTotalText.text = "Coins total: " + Main.PlayerWealth.ToString("#,##0").Replace(",", ".");

            // A tie doesn't count as a new high score. saveGame at the end stores the new value.
            if (Main.PlayerScore > Main.PlayerHighScore)
            {
                highScoreNotification.SetActive(true);
                Main.PlayerHighScore = Main.PlayerScore;
            }
            else
            {
                highScoreNotification.SetActive(false);
            }

            int isDoubling = UnityEngine.Random.Range(0, 100);
            if (isDoubling < doublingChance)
            {
                // Clearing the flag arms the doubling buttons for this game. The else branch sets
                // it so they do nothing.
                hasDoubledCoins = false;
                DoublingPanel.SetActive(true);
                ShareButton.SetActive(true);

                //Ensure that rate/follows not displayed too many times in total
                if (Main.DoublingFollowShown < followMaxDisplayAmt &&
                    Main.DoublingFollowClicked < followMaxClickAmt)
                {
                    canDisplayFollow = true;
                }
                else
                {
                    canDisplayFollow = false;
                }
                if (Main.DoublingRateShown < rateMaxDisplayAmt &&
                    Main.DoublingRateClicked < rateMaxClickAmt)
                {
                    canDisplayRate = true;
                }
                else
                {
                    canDisplayRate = false;
                }

                //Player has doubling, determines variation
                int variation = UnityEngine.Random.Range(0, 100);
                if (variation < followChance)
                {
                    // When follow is used up, the roll falls back to share, and the separate share
                    // button is hidden so only one share button shows.
                    if(canDisplayFollow)
                    {
                        // A shown counter rises only when its button really appears, so the caps
                        // count displays, not rolls.
                        Main.DoublingFollowShown++;
                        DoublingShareButton.SetActive(false);
                        DoublingRateButton.SetActive(false);
                        DoublingFollowButton.SetActive(true);
                        DoublingVideoAdButton.SetActive(false);
                        DoublingSubtext.text = "Following me on twitter!";
                    }
                    else
                    {
                        DoublingShareButton.SetActive(true);
                        DoublingRateButton.SetActive(false);
                        DoublingFollowButton.SetActive(false);
                        DoublingVideoAdButton.SetActive(false);
                        DoublingSubtext.text = "Sharing your score!";
                        ShareButton.SetActive(false);
                    }
                }
                else if(variation < shareChance)
                {
                        DoublingShareButton.SetActive(true);
                        DoublingRateButton.SetActive(false);
                        DoublingFollowButton.SetActive(false);
                        DoublingVideoAdButton.SetActive(false);
                        DoublingSubtext.text = "Sharing your score!";
                        ShareButton.SetActive(false);
                }
                else if(variation < rateChance)
                {
                    // When rating is used up, the roll falls back to the video ad.
                    if(canDisplayRate)
                    {
                        Main.DoublingRateShown++;
                        DoublingShareButton.SetActive(false);
                        DoublingRateButton.SetActive(true);
                        DoublingFollowButton.SetActive(false);
                        DoublingVideoAdButton.SetActive(false);
                        DoublingSubtext.text = "Rating the app!";
                    }
                    else
                    {
                        DoublingShareButton.SetActive(false);
                        DoublingRateButton.SetActive(false);
                        DoublingFollowButton.SetActive(false);
                        DoublingVideoAdButton.SetActive(true);
                        DoublingSubtext.text = "Watching a video-ad!";
                    }
                }
                else
                {
                    DoublingShareButton.SetActive(false);
                    DoublingRateButton.SetActive(false);
                    DoublingFollowButton.SetActive(false);
                    DoublingVideoAdButton.SetActive(true);
                    DoublingSubtext.text = "Watching a video-ad!";
                }
            }
            else
            {
                hasDoubledCoins = true;
                DoublingPanel.SetActive(false);
                ShareButton.SetActive(true);
            }

            //Daily Challenges progress
            Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN, Main.PlayerWealthCurrGame);
            // These calls send each type to both slots, and advanceChallenge ignores slots of
            // another type. The same coin and score values feed both the total challenges and the
            // single-game challenges.
            Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN, Main.PlayerWealthCurrGame);
            Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_COIN, Main.PlayerWealthCurrGame);
            Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_COIN, Main.PlayerWealthCurrGame);
            Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_SCORE, Main.PlayerScore);
            Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_SCORE, Main.PlayerScore);
            Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_SCORE, Main.PlayerScore);
            Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_SCORE, Main.PlayerScore);
        }
        else
        {
            ingameOverlay.SetActive(true);
            Main.mainCharAnimDelegate.enabled = false;
        }
        Main.saveGame();
        callAfterShare = false;
    }

}
