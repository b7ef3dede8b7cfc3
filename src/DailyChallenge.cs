/*
 * Represents one daily challenge as a type ID from 0 to 8, a goal amount, a progress amount and a
 * 0/1 claimed flag. generateChallengePair draws two different types and setupChallenge fills each
 * goal from the static goal table. reconstructChallenge rebuilds a challenge from saved type,
 * progress and flag. Game code calls advanceChallenge on both challenges with a type and an
 * amount, and only the challenge of that type moves. getChallengeDesc returns the display text for
 * each type.
 */
using System;
using UnityEngine;

public class DailyChallenge
{
    /// <summary>
    /// Coins paid to the player when a completed challenge is claimed.
    /// </summary>
    public static int CHALLENGE_REWARD = 50;
    public static int CHALLENGE_TYPE_COIN = 1;
    public static int CHALLENGE_TYPE_TOTAL_SCORE = 2;
    public static int CHALLENGE_TYPE_SCORE = 3;
    public static int CHALLENGE_TYPE_MAGNET_PICKUP = 4;
    public static int CHALLENGE_TYPE_INVUL_PICKUP = 5;
    public static int CHALLENGE_TYPE_MULT_PICKUP = 6;
    public static int CHALLENGE_TYPE_SPEED_PICKUP = 7;
    public static int CHALLENGE_TYPE_DASH = 8;
    /// <summary>
    /// The type IDs run from 0 to 8, and generateChallengePair draws from Random.Range(0, 9). A new
    /// type needs a new ID, a goal, an advance branch and a description, and the draw range must be
    /// widened.
    /// </summary>
    public static int CHALLENGE_TYPE_TOTAL_COIN = 0;


    //Challenge-goals
    public static int CHALLENGE_GOAL_TOTAL_COIN = 300;
    /// <summary>
    /// Single-game challenges use a goal of 1. advanceChallenge sets progress to 1 once one game
    /// reaches its threshold: 35 coins or 5000 score.
    /// </summary>
    public static int CHALLENGE_GOAL_COIN = 1;
    public static int CHALLENGE_GOAL_TOTAL_SCORE = 30000;
    public static int CHALLENGE_GOAL_SCORE = 1;
    public static int CHALLENGE_GOAL_MAGNET_PICKUP = 15;
    public static int CHALLENGE_GOAL_INVUL_PICKUP = 15;
    public static int CHALLENGE_GOAL_MULT_PICKUP = 15;
    public static int CHALLENGE_GOAL_SPEED_PICKUP = 10;
    public static int CHALLENGE_GOAL_DASH = 30;

    /// <summary>
    /// setupChallenge, advanceChallenge and getChallengeDesc all branch on this ID.
    /// </summary>
    public int CHALLENGE_TYPE; //Default 0 is equal to first challenge. ASSIGNMENT REQUIRED!
    public int CHALLENGE_GOAL_AMT;
    public int CHALLENGE_PROGRESS_AMT; //Default 0 is equal to a brand new challenge
    /// <summary>
    /// Set to 1 by the claim button, which refuses to claim again once it is set. Reaching the goal
    /// does not set it.
    /// </summary>
    public int isCompleted; //0 for not completed, 1 for completed

    public static DailyChallenge[] generateChallengePair()
    {
        int first = UnityEngine.Random.Range(0, 9); //Inclusive zero, exclusive nine
        int second = UnityEngine.Random.Range(0, 9); //Inclusive zero, exclusive nine
        // A collision is moved to the next ID, wrapping from 8 to 0, so the two challenges always
        // differ. For example, 8 and 8 become 8 and 0.
        if(first == second)
        {
            second = (second + 1) % 9; //Offset by one, overlap
        }

        DailyChallenge[] rtnArr = new DailyChallenge[2];

        rtnArr[0] = new DailyChallenge();
        rtnArr[1] = new DailyChallenge();

        rtnArr[0].CHALLENGE_TYPE = first;
        rtnArr[1].CHALLENGE_TYPE = second;

        // Goals are filled only after the types are assigned, because setupChallenge reads
        // CHALLENGE_TYPE.
        setupChallenge(rtnArr[0]);
        setupChallenge(rtnArr[1]);

        
        return rtnArr;
    }

    /// <summary>
    /// Input must come with class-variable CHALLENGE_TYPE already set to different ID's
    /// </summary>
    private static void setupChallenge(DailyChallenge input)
    {
        // A type outside 0 to 8 matches no branch and leaves the goal at 0.
        if(input.CHALLENGE_TYPE == CHALLENGE_TYPE_TOTAL_COIN)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_TOTAL_COIN;
        }
        else if(input.CHALLENGE_TYPE == CHALLENGE_TYPE_COIN)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_COIN;
        }
        else if(input.CHALLENGE_TYPE == CHALLENGE_TYPE_TOTAL_SCORE)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_TOTAL_SCORE;
        }
        else if (input.CHALLENGE_TYPE == CHALLENGE_TYPE_SCORE)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_SCORE;
        }
        else if (input.CHALLENGE_TYPE == CHALLENGE_TYPE_MAGNET_PICKUP)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_MAGNET_PICKUP;
        }
        else if (input.CHALLENGE_TYPE == CHALLENGE_TYPE_INVUL_PICKUP)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_INVUL_PICKUP;
        }
        else if (input.CHALLENGE_TYPE == CHALLENGE_TYPE_MULT_PICKUP)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_MULT_PICKUP;
        }
        else if (input.CHALLENGE_TYPE == CHALLENGE_TYPE_SPEED_PICKUP)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_SPEED_PICKUP;
        }
        else if (input.CHALLENGE_TYPE == CHALLENGE_TYPE_DASH)
        {
            input.CHALLENGE_GOAL_AMT = CHALLENGE_GOAL_DASH;
        }
    }

    /// <summary>
    /// Callers pass the same type and amount to both challenge slots. Only the slot whose type
    /// equals challengeTypeAffected changes, so callers don't need to check which types are active.
    /// </summary>
    public void advanceChallenge(int challengeTypeAffected, int transactionAmount)
    {
        if(challengeTypeAffected == this.CHALLENGE_TYPE)
        {
            if(this.CHALLENGE_TYPE == CHALLENGE_TYPE_TOTAL_COIN)
            {
                // Cumulative types add the amount and clamp at the goal. With a goal of 300,
                // progress of 280 plus 45 coins gives 300, not 325.
                this.CHALLENGE_PROGRESS_AMT += transactionAmount;
                if(this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_COIN)
            {
                // Single-game types don't add up across games. A game with 35 or more coins sets
                // progress to 1, which meets the goal of 1, and a smaller game changes nothing.
                if (transactionAmount >= 35)
                {
                    this.CHALLENGE_PROGRESS_AMT = 1;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_TOTAL_SCORE)
            {
                this.CHALLENGE_PROGRESS_AMT += transactionAmount;
                if (this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_SCORE)
            {
                // Score works the same way: one game of at least 5000 completes the challenge.
                if (transactionAmount >= 5000)
                {
                    this.CHALLENGE_PROGRESS_AMT = 1;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_MAGNET_PICKUP)
            {
                // Pickup and dash types ignore transactionAmount and count one event per call.
                this.CHALLENGE_PROGRESS_AMT++;
                if (this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_INVUL_PICKUP)
            {
                this.CHALLENGE_PROGRESS_AMT++;
                if (this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_MULT_PICKUP)
            {
                this.CHALLENGE_PROGRESS_AMT++;
                if (this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_SPEED_PICKUP)
            {
                this.CHALLENGE_PROGRESS_AMT++;
                if (this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
            else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_DASH)
            {
                this.CHALLENGE_PROGRESS_AMT++;
                if (this.CHALLENGE_PROGRESS_AMT > this.CHALLENGE_GOAL_AMT)
                {
                    this.CHALLENGE_PROGRESS_AMT = this.CHALLENGE_GOAL_AMT;
                }
            }
        }
    }

    public static DailyChallenge reconstructChallenge(int challengeType, int challengeProgress, int completionStatus)
    {
        DailyChallenge newDC = new DailyChallenge();
        // Only type, progress and completion come from saved data. setupChallenge recomputes the
        // goal from the type, so changing a goal constant also changes the goal of restored
        // challenges.
        newDC.CHALLENGE_PROGRESS_AMT = challengeProgress;
        newDC.CHALLENGE_TYPE = challengeType;
        newDC.isCompleted = completionStatus;
        setupChallenge(newDC);
        return newDC;
    }

    public string getChallengeDesc()
    {
        // The amounts in these texts are typed in directly and don't read the goal constants or
        // the thresholds in advanceChallenge, so both must be changed together.
        if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_TOTAL_COIN)
        {
            return "Get 300 coins in total!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_COIN)
        {
            return "Get 35 coins in one game!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_TOTAL_SCORE)
        {
            return "Get 30.000 total score!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_SCORE)
        {
            return "Get 5.000 score in one game!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_MAGNET_PICKUP)
        {
            return "Get 15 Magnet Powerups!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_INVUL_PICKUP)
        {
            return "Get 15 Invulnerabilities!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_MULT_PICKUP)
        {
            return "Get 15 Coin Multipliers!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_SPEED_PICKUP)
        {
            return "Get 10 Speed Powerups!";
        }
        else if (this.CHALLENGE_TYPE == CHALLENGE_TYPE_DASH)
        {
            return "Dash 30 times!";
        }
        // Reached for a type outside 0 to 8.
        return "Unknown challenge type?";
    }
}
