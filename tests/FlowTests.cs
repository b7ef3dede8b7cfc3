/*
 * Plays edge cases of the daily reward, challenges, dash, magnet and powerups, game-over offers
 * and shops through Launcher. Each test prepares a data folder with Prefs or SameDay and runs one
 * or more launches with a seed and a typed script. It then reads the printed parts with Text and
 * Shows and the saved values with SavedInt. Launches on one folder run in order, so a later launch
 * sees what an earlier one saved. Part indices follow the "|" lines of each script.
 */
using System;
using Xunit;
using static Launcher;

/// <summary>
/// The branches and error paths the jobs rest on, played through the start.
/// </summary>
public class FlowTests
{
    /// <summary>
    /// Gives the tick count of a moment the given days before now, as the decimal string Prefs
    /// stores under daily_reward_claimtime; the product is taken as a double before truncation, so
    /// 2.5 days goes back exactly 2.5 × TicksPerDay ticks.
    /// </summary>
    static string DaysAgo(double days)
    {
        return (DateTime.Now.Ticks - (long)(TimeSpan.TicksPerDay * days)).ToString();
    }

    /// <summary>
    /// Covers four claim times: none saved, more than two days, under one day, and a due claim at
    /// the streak cap.
    /// </summary>
    [Fact]
    public void DailyRewardBranches()
    {
        // The launch after the very first offers the first reward at once.
        string data = NewData();
        // An empty script still starts and quits the game once, so the folder holds what that
        // launch saved before the launch checked next.
        Play(data, 1, "");
        // The info line shows the reward for the current streak and for the next one; at streak 1
        // that is 5 and 10 coins.
        Assert.Equal("Reward today: 5 Coins / Reward tomorrow: 10 Coins", Text(Play(data, 1, "screen")[0], "DailyRewardInfo"));

        // Two days or more since the last claim: the streak starts again.
        data = NewData();
        // A stored streak of 7 is dropped: the claim pays the streak-1 reward of 5 and saves 2, so
        // the saved streak is the one for the next claim.
        Prefs(data, ("daily_reward_streak", 7), ("daily_reward_claimtime", DaysAgo(2.5)));
        Assert.Equal("Reward today: 5 Coins / Reward tomorrow: 10 Coins", Text(Play(data, 1, "screen\ntap DailyRewardClaim")[0], "DailyRewardInfo"));
        Assert.Equal(2, SavedInt(data, "daily_reward_streak"));

        // Within a day: no reward.
        data = NewData();
        Prefs(data, ("daily_reward_streak", 4), ("daily_reward_claimtime", DaysAgo(0.9)));
        // At 0.9 days no claim is due, so the overlay is not shown at all.
        Assert.False(Shows(Play(data, 1, "screen")[0], "DailyRewardOverlay"));

        // The streak stops at ten.
        data = NewData();
        // At the cap of 10 the reward is 10 × 5 = 50 both today and tomorrow; with no wealth
        // saved, the menu meter reads exactly the 50 paid.
        Prefs(data, ("daily_reward_streak", 10), ("daily_reward_claimtime", DaysAgo(1.2)));
        // Text takes the last matching line, so the coin meter is read from the screen after the
        // claim.
        string capped = Play(data, 1, "screen\ntap DailyRewardClaim\nscreen")[0];
        Assert.Equal("Reward today: 50 Coins / Reward tomorrow: 50 Coins", Text(capped, "DailyRewardInfo"));
        Assert.Equal("50", Text(capped, "MenuCoinMeter"));
        Assert.Equal(10, SavedInt(data, "daily_reward_streak"));
    }

    /// <summary>
    /// Challenge 1 is one short of its 300-coin goal and challenge 2 is complete but already
    /// claimed, so neither claim tap adds to the 7 coins.
    /// </summary>
    [Fact]
    public void OnlyACompleteUnclaimedChallengePays()
    {
        string data = NewData();
        // SameDay keeps the day from rolling over, so the challenge types and progress stay as set
        // here.
        SameDay(data, ("wealth", 7),
            ("daily_challenge1_type", DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN), ("daily_challenge1_prog", 299),
            ("daily_challenge2_type", DailyChallenge.CHALLENGE_TYPE_DASH), ("daily_challenge2_prog", 30), ("daily_challenge2_complete", 1));
        // Both claim taps come before the screen, so the screen shows the state after both were
        // refused.
        string menu = Play(data, 1, "tap Challenge1Claim\ntap Challenge2Claim\nscreen")[0];
        Assert.Equal("7", Text(menu, "MenuCoinMeter"));
        Assert.False(Shows(menu, "ChallengeRewardOverlay"));

        // Before the first daily claim the next challenges are due at once.
        Assert.Equal("Time to next challenges: / Now! Restart to get new challenges!", Text(Play(NewData(), 1, "tap ChallengeHelpButton\nscreen")[0], "ChallengeHintTime"));
    }

    /// <summary>
    /// A tap on a hidden control or a slide on something that is not a slider prints an error line
    /// instead of acting, and the script goes on.
    /// </summary>
    [Fact]
    public void WhatIsNotOnScreenCannotBeTapped()
    {
        // Only two "|" commands appear, so the asserted count of four parts means a third usage
        // line is printed after the second "|".
        string[] parts = Play(NewData(), 1, "tap PauseButton\n|\ntap PlayButton\nwait 20\ntap DashButton\nscreen\n|\nslide PauseButton 1\nfly");
        Assert.Contains("PauseButton is not on screen", parts[0]);
        Assert.Contains("DashButton is not on screen", parts[1]);
        // The refused dash leaves the score at what 20 frames of plain running give.
        Assert.Equal("SCORE: 20", Text(parts[1], "ScoreMeter"));
        Assert.Contains("PauseButton is not a slider", parts[2]);
        Assert.Equal(4, parts.Length);
    }

    /// <summary>
    /// quit false kills the process after the last command, so the challenge progress checked at
    /// the end is what the game saved at the game over reached by the final wait.
    /// </summary>
    [Fact]
    public void ABoughtDashSpeedsTheWorldAndRefillsOverThreeObstacles()
    {
        string data = NewData();
        SameDay(data, ("PWR_DASH_LVL", 1), ("daily_challenge1_type", DailyChallenge.CHALLENGE_TYPE_DASH));
        string[] parts = Play(data, 1, "tap PlayButton\nwait 20\nscreen\n|\ntap DashButton\ntap DashButton\nwait 100\nscreen\n|\nwait 300\nscreen\n|\nwait 400\nscreen\n|\nwait 1000", quit: false);
        // With PWR_DASH_LVL 1 the dash is ready at the start of the run.
        Assert.Contains("[DashButton: DashAvailable]", parts[0]);
        // Without the dash, 80 points at this frame.
        Assert.Equal("SCORE: 120", Text(parts[1], "ScoreMeter"));
        // Right after the dash the meter is empty; 300 frames later it is at step 2, and 400
        // frames after that it is ready again.
        Assert.Contains("[DashButton: DashMeter0]", parts[1]);
        Assert.Contains("[DashButton: DashMeter2]", parts[2]);
        Assert.Contains("[DashButton: DashAvailable]", parts[3]);
        // Saved at game over: the second tap came while the dash was not ready.
        Assert.Equal(1, SavedInt(data, "daily_challenge1_prog"));
    }

    [Fact]
    public void DashingBreaksACrateWhichDropsACoin()
    {
        string data = NewData();
        SameDay(data, ("PWR_DASH_LVL", 1));
        // At frame 900 the run holds 3 coins; dashing then breaks a crate, plays its sound and
        // adds one coin, and 30 frames later the run is still going.
        string[] parts = Play(data, 1, "tap PlayButton\nwait 900\nscreen\n|\ntap DashButton\nwait 30\nscreen");
        Assert.Equal("3", Text(parts[0], "CoinMeter"));
        Assert.Contains("sound CrateBreakSound", parts[1]);
        Assert.Equal("4", Text(parts[1], "CoinMeter"));
        Assert.False(Shows(parts[1], "GameOverOverlay"));
    }

    [Fact]
    public void MagnetCharactersPullCoinsFromFurtherAway()
    {
        string data = NewData();
        // The three keys make Marie the equipped character in place of the default one.
        SameDay(data, ("CHAR_MARIE_UNLOCK", 1), ("CHAR_MARIE_EQUIP", 1), ("CHAR_DEF_EQUIP", 0));
        // On the same seed and after the same 470 frames, Marie has 3 coins and the default
        // character only 1.
        Assert.Equal("3", Text(Play(data, 1, "tap PlayButton\nwait 470\nscreen")[0], "CoinMeter"));
        Assert.Equal("1", Text(Play(NewData(), 1, "tap PlayButton\nwait 470\nscreen")[0], "CoinMeter"));
    }

    [Fact]
    public void JumpingReachesPowerupsAboveTheCrates()
    {
        string data = NewData();
        // Gives levels to max health and to the invulnerability, magnet, multiplier and health
        // powerups before the run.
        SameDay(data, ("PWR_MAXHEALTH_LVL", 3), ("PWR_INVUL_LVL", 1), ("PWR_MAGNET_LVL", 1), ("PWR_MULT_LVL", 1), ("PWR_HEALTH_LVL", 1));
        // Twelve jumps, each a tap followed by 104 frames, so the run covers 30 + 12 × 104 = 1278
        // frames.
        string jumps = string.Concat(System.Linq.Enumerable.Repeat("\ntap JumpArea\nwait 104", 12));
        string run = Play(data, 1, "tap PlayButton\nwait 30" + jumps)[0];
        // Only the sounds are checked, so the run must print both a speed powerup pickup and a
        // general powerup pickup somewhere.
        Assert.Contains("sound SpeedPowerupSound", run);
        Assert.Contains("sound PowerupSound", run);
    }

    [Fact]
    public void GameOverOffersDependOnTheRollAndTheLimits()
    {
        // A lower score than the best shows no notice.
        string retry = Play(NewData(), 1, "tap PlayButton\nwait 1000\ntap RetryButton\nwait 1000\nscreen")[0];
        // The retry run ends at 300, below the 1.000 that the first run of the same launch scored.
        Assert.Equal("Score: 300", Text(retry, "GameOverScore"));
        Assert.False(Shows(retry, "HighScoreNotice"));

        // 15 in 100 games get no offer: nothing to double, the plain share stays.
        string none = Play(NewData(), 13, "tap PlayButton\nwait 2500\nscreen\ntap DoublingRateButton")[0];
        // Seed 13 rolls the no-offer case: the doubling panel stays hidden, the plain share button
        // stays, and a tap on the rate button is refused.
        Assert.False(Shows(none, "DoublingPanel"));
        Assert.True(Shows(none, "GameOverShareButton"));
        Assert.Contains("DoublingRateButton is not on screen", none);

        // The roll of seed 6 offers following; once it was offered 15 times, sharing instead.
        string data = NewData();
        // With follow offered 14 times, seed 6 offers it once more and the count reaches 15; the
        // next launch on the same seed and folder hits the limit and offers sharing instead, with
        // its own share button replacing the plain one.
        SameDay(data, ("doubling_followshown", 14));
        Assert.Equal("Following me on twitter!", Text(Play(data, 6, "tap PlayButton\nwait 2500\nscreen")[0], "DoublingSubtext"));
        Assert.Equal(15, SavedInt(data, "doubling_followshown"));
        string share = Play(data, 6, "tap PlayButton\nwait 2500\nscreen")[0];
        Assert.Equal("Sharing your score!", Text(share, "DoublingSubtext"));
        Assert.True(Shows(share, "DoublingShareButton"));
        Assert.False(Shows(share, "GameOverShareButton"));
    }

    [Fact]
    public void RatingOrSharingDoublesTheGamesCoinsOnce()
    {
        // Seed 7 rolls the rate offer: the first tap opens the store page and doubles the game's 2
        // coins to 4, and the second tap leaves 4.
        string[] rate = Play(NewData(), 7, "tap PlayButton\nwait 2500\nscreen\n|\ntap DoublingRateButton\nscreen\n|\ntap DoublingRateButton\nscreen");
        Assert.Equal("Rating the app!", Text(rate[0], "DoublingSubtext"));
        Assert.Equal("2", Text(rate[0], "CoinMeter"));
        Assert.Contains("open URL: https://play.google.com/store/apps/details", rate[1]);
        Assert.Equal("4", Text(rate[1], "CoinMeter"));
        Assert.Equal("4", Text(rate[2], "CoinMeter"));

        // Seed 34 rolls sharing: the share doubles the game's 1 coin to 2.
        string[] share = Play(NewData(), 34, "tap PlayButton\nwait 2500\nscreen\n|\ntap DoublingShareButton\nscreen");
        Assert.Equal("1", Text(share[0], "CoinMeter"));
        Assert.Contains("share: subject", share[1]);
        Assert.Equal("2", Text(share[1], "CoinMeter"));
        // The game-over screen comes back as it was, without a new roll.
        Assert.Equal("Sharing your score!", Text(share[1], "DoublingSubtext"));
        Assert.True(Shows(share[1], "IngameOverlay"));
        Assert.False(Shows(share[1], "ShareScreen"));
    }

    [Fact]
    public void ShopsRefuseTooFewCoinsAndTopOut()
    {
        string data = NewData();
        SameDay(data, ("wealth", 40), ("PWR_DASH_LVL", 1));
        // 40 coins are too few for the magnet and for the default female character, while dash at
        // level 1 is already at its top, so its buy takes nothing.
        string[] parts = Play(data, 1, "tap PowerupShopButton\ntap CardMagnet\ntap PowerupBuyButton\nscreen\n|\ntap OutOfCoinsClose\ntap PowerupDetailBack\ntap CardDash\ntap PowerupBuyButton\nscreen\n|\ntap PowerupDetailBack\nscreen\n|\ntap PowerupShopBack\ntap CharacterShopButton\ntap CardDefaultFem\ntap CharacterBuyButton\nscreen");
        Assert.True(Shows(parts[0], "OutOfCoinsOverlay"));
        Assert.Equal("40", Text(parts[0], "ShopCoinMeter"));
        // Level 1 is the only dash level, so the detail shows max level and the card shows Max
        // level.
        Assert.Equal("max level", Text(parts[1], "PowerupPrice"));
        Assert.Equal("Dashing unlocked!", Text(parts[1], "PowerupBuyLabel"));
        Assert.Equal("40", Text(parts[1], "ShopCoinMeter"));
        Assert.Equal("Max level", Text(parts[2], "DashPrice"));
        Assert.True(Shows(parts[3], "OutOfCoinsOverlay"));
        Assert.Equal("Purchase", Text(parts[3], "CharacterBuyLabel"));
        // The refused purchase leaves the character locked and all 40 coins in place.
        Assert.Equal(0, SavedInt(data, "CHAR_DEFFEM_UNLOCK"));
        Assert.Equal(40, SavedInt(data, "wealth"));
    }
}
