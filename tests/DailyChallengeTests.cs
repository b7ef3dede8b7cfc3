/*
 * Checks DailyChallenge through its static factories, random pairs from generateChallengePair and
 * fixed ones from reconstructChallenge, then drives progress with advanceChallenge. Parallel runs
 * are off because UnityEngine.Random is one static generator that the pair test reseeds, so any
 * test drawing numbers at the same time would shift its draws.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DailyChallengeTests
{
    /// <summary>
    /// Builds a challenge as if loaded from a save, with completion flag 0, so its goal comes from
    /// the type alone and no random draw is involved.
    /// </summary>
    static DailyChallenge Challenge(int type, int progress = 0)
    {
        return DailyChallenge.reconstructChallenge(type, progress, 0);
    }

    [Fact]
    public void GeneratedPairsHaveTwoDifferentFreshTypesWithTheirGoals()
    {
        // Each seed makes one pair reproducible; 300 seeds cover many different draws.
        for (int seed = 0; seed < 300; seed++)
        {
            UnityEngine.Random.InitState(seed);
            DailyChallenge[] pair = DailyChallenge.generateChallengePair();
            Assert.NotEqual(pair[0].CHALLENGE_TYPE, pair[1].CHALLENGE_TYPE);
            foreach (DailyChallenge c in pair)
            {
                // InRange includes both ends, so types 0 through 8 are allowed.
                Assert.InRange(c.CHALLENGE_TYPE, 0, 8);
                Assert.Equal(Challenge(c.CHALLENGE_TYPE).CHALLENGE_GOAL_AMT, c.CHALLENGE_GOAL_AMT);
                Assert.Equal(0, c.CHALLENGE_PROGRESS_AMT);
                Assert.Equal(0, c.isCompleted);
            }
        }
    }

    [Fact]
    public void GoalsFollowTheType()
    {
        // Indexed by type: type 2, for example, needs 30000; type 9 is outside the table and gets
        // goal 0 and the fallback description.
        int[] goals = { 300, 1, 30000, 1, 15, 15, 15, 10, 30 };
        for (int type = 0; type < goals.Length; type++)
            Assert.Equal(goals[type], Challenge(type).CHALLENGE_GOAL_AMT);
        Assert.Equal(0, Challenge(9).CHALLENGE_GOAL_AMT);
        Assert.Equal("Unknown challenge type?", Challenge(9).getChallengeDesc());
    }

    [Fact]
    public void TotalsAddUpAcrossGamesAndStopAtTheGoal()
    {
        DailyChallenge coins = Challenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN, 280);
        coins.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN, 10);
        Assert.Equal(290, coins.CHALLENGE_PROGRESS_AMT);
        // 290 plus 40 would be 330, but progress stops at the goal of 300; likewise 20000 twice
        // stops at 30000.
        coins.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN, 40);
        Assert.Equal(300, coins.CHALLENGE_PROGRESS_AMT);

        DailyChallenge score = Challenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_SCORE);
        score.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_SCORE, 20000);
        score.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_TOTAL_SCORE, 20000);
        Assert.Equal(30000, score.CHALLENGE_PROGRESS_AMT);
    }

    [Fact]
    public void SingleGameTypesNeedTheirThresholdInOneGame()
    {
        DailyChallenge coins = Challenge(DailyChallenge.CHALLENGE_TYPE_COIN);
        // A single game counts once, and only at the threshold: 34 coins add nothing, 35 add one;
        // for score the line is 5000.
        coins.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_COIN, 34);
        Assert.Equal(0, coins.CHALLENGE_PROGRESS_AMT);
        coins.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_COIN, 35);
        Assert.Equal(1, coins.CHALLENGE_PROGRESS_AMT);

        DailyChallenge score = Challenge(DailyChallenge.CHALLENGE_TYPE_SCORE);
        score.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_SCORE, 4999);
        Assert.Equal(0, score.CHALLENGE_PROGRESS_AMT);
        score.advanceChallenge(DailyChallenge.CHALLENGE_TYPE_SCORE, 5000);
        Assert.Equal(1, score.CHALLENGE_PROGRESS_AMT);
    }

    [Fact]
    public void PickupsAndDashesCountEventsUpToTheGoal()
    {
        for (int type = DailyChallenge.CHALLENGE_TYPE_MAGNET_PICKUP; type <= DailyChallenge.CHALLENGE_TYPE_DASH; type++)
        {
            DailyChallenge c = Challenge(type);
            // An amount of 100 still counts as one event; 41 events in all, enough for every goal
            // here, must stop at the goal, not above it.
            c.advanceChallenge(type, 100);
            Assert.Equal(1, c.CHALLENGE_PROGRESS_AMT);
            for (int i = 0; i < 40; i++)
                c.advanceChallenge(type, 1);
            Assert.Equal(c.CHALLENGE_GOAL_AMT, c.CHALLENGE_PROGRESS_AMT);
        }
    }

    [Fact]
    public void EventsOfAnotherTypeChangeNothing()
    {
        DailyChallenge dash = Challenge(DailyChallenge.CHALLENGE_TYPE_DASH, 3);
        for (int type = 0; type < DailyChallenge.CHALLENGE_TYPE_DASH; type++)
            dash.advanceChallenge(type, 50000);
        Assert.Equal(3, dash.CHALLENGE_PROGRESS_AMT);
    }

    [Fact]
    public void SavedChallengesAreRebuiltWithTheirGoalDerivedAgain()
    {
        // The saved progress 7 and completed flag 1 are kept, while the goal 10 and the
        // description built from it are derived again from the type.
        DailyChallenge saved = DailyChallenge.reconstructChallenge(DailyChallenge.CHALLENGE_TYPE_SPEED_PICKUP, 7, 1);
        Assert.Equal(7, saved.CHALLENGE_PROGRESS_AMT);
        Assert.Equal(1, saved.isCompleted);
        Assert.Equal(10, saved.CHALLENGE_GOAL_AMT);
        Assert.Equal("Get 10 Speed Powerups!", saved.getChallengeDesc());
    }
}
