/*
 * Walks through the game's main jobs, one test each, in the order a player meets them: menu and
 * saved data, daily reward, challenges, the run, HUD, pause, game over, video doubling, retry,
 * both shops, settings, store, interstitials, sharing, leaderboards and sounds. Each test prepares
 * a data folder, plays one or more launches through Launcher with a seed and a typed script, and
 * checks the printed parts and the saved prefs. Launches on one folder run in order, so later ones
 * read what earlier ones saved. Frame and score numbers hold for seed 1 on the 1280x800 screen
 * unless a test passes another screen.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Launcher;

/// <summary>
/// One test a job of the game, each played through the start as a player types it.
/// </summary>
public class JobTests
{
    // With seed 1 and no input, the first run collects 3 coins and ends at frame 938 with 1.000 points.
    const string RunWithoutInput = "tap PlayButton\nwait 1000";

    /// <summary>
    /// A fresh folder shows zeros everywhere; a folder filled with every listed key must show them
    /// on the menu and still hold each one unchanged after a launch that also opens and closes
    /// settings.
    /// </summary>
    [Fact]
    public void Job01_FirstLaunchShowsTheMenuAndSavedDataComesBack()
    {
        string first = Play(NewData(), 1, "screen")[0];
        Assert.Equal("0 Points", Text(first, "HighScore"));
        Assert.Equal("0", Text(first, "MenuCoinMeter"));
        // Only the zero start is fixed, because the goal depends on the rolled challenge type.
        Assert.Matches("^Progress: 0/[0-9.]+$", Text(first, "Challenge1Progress"));
        Assert.Matches("^Progress: 0/[0-9.]+$", Text(first, "Challenge2Progress"));

        string data = NewData();
        (string, object)[] saved =
        {
            ("highscore", 4321), ("wealth", 987), ("wealthAllTime", 5555),
            ("CHAR_MARIE_UNLOCK", 1), ("CHAR_MARIE_EQUIP", 1), ("CHAR_DEF_EQUIP", 0),
            ("PWR_COINMULT_LVL", 3), ("PWR_COINQUALITY_LVL", 2), ("PWR_MAXHEALTH_LVL", 2), ("PWR_DASH_LVL", 1),
            ("PWR_INVUL_LVL", 4), ("PWR_HEALTH_LVL", 1), ("PWR_MAGNET_LVL", 5),
            ("daily_reward_streak", 6), ("daily_challenge1_type", 4), ("daily_challenge2_type", 7),
            ("daily_challenge1_prog", 9), ("daily_challenge2_prog", 3), ("daily_challenge1_complete", 1),
            ("doubling_rateshown", 2), ("doubling_rateclicked", 1), ("doubling_followshown", 4), ("doubling_followclicked", 2),
            ("allowAds", "False"), ("muteStateMusic", "True"), ("muteStateSound", "True"), ("volumeMusic", "0.25"), ("volumeSound", "0.75"),
        };
        // SameDay stops a daily reward or new challenges from changing the streak, types or
        // progress during this launch.
        SameDay(data, saved);
        // The settings are opened and closed before quitting, and every saved value, settings
        // strings included, must come back unchanged afterwards.
        string menu = Play(data, 1, "screen\ntap SettingsButton\ntap SettingsClose")[0];
        // The high score prints with a dot as the thousands separator, so 4321 shows as 4.321.
        Assert.Equal("4.321 Points", Text(menu, "HighScore"));
        Assert.Equal("987", Text(menu, "MenuCoinMeter"));
        // Challenge 1, of type 4, shows 9 of its 15.
        Assert.Equal("Progress: 9/15", Text(menu, "Challenge1Progress"));
        // Ints are compared as numbers and everything else as text, matching how Prefs stored each
        // value.
        foreach ((string key, object value) in saved)
            Assert.Equal(value.ToString(), value is int ? SavedInt(data, key).ToString() : SavedString(data, key));
    }

    [Fact]
    public void Job02_DailyRewardPaysTheStreakAndGrowsIt()
    {
        string data = NewData();
        // Streak 3, 10 coins and a claim 1.5 days ago: a reward of 3 × 5 = 15 is due, and
        // tomorrow's is 20.
        Prefs(data, ("daily_reward_streak", 3), ("wealth", 10), ("daily_reward_claimtime", (DateTime.Now.Ticks - TimeSpan.TicksPerDay * 3 / 2).ToString()));
        string[] parts = Play(data, 1, "screen\n|\ntap DailyRewardClaim\nscreen");
        Assert.Equal("Reward today: 15 Coins / Reward tomorrow: 20 Coins", Text(parts[0], "DailyRewardInfo"));
        Assert.False(Shows(parts[1], "DailyRewardOverlay"));
        // 10 + 15 = 25 is both shown and saved, and the streak moves on to 4.
        Assert.Equal("25", Text(parts[1], "MenuCoinMeter"));
        Assert.Equal(4, SavedInt(data, "daily_reward_streak"));
        Assert.Equal(25, SavedInt(data, "wealth"));
        // The new claim time is now, to within one minute of the check.
        Assert.InRange(DateTime.Now.Ticks - long.Parse(SavedString(data, "daily_reward_claimtime")), 0, TimeSpan.TicksPerMinute);
    }

    [Fact]
    public void Job03_ChallengesProgressFromGamesAndPayWhenComplete()
    {
        string data = NewData();
        // Challenge 1 counts total score; challenge 2 counts total coins and starts at 298 of 300.
        SameDay(data, ("daily_challenge1_type", DailyChallenge.CHALLENGE_TYPE_TOTAL_SCORE), ("daily_challenge2_type", DailyChallenge.CHALLENGE_TYPE_TOTAL_COIN), ("daily_challenge2_prog", 298));
        // The run scores 1.000 and collects 3 coins; 298 + 3 is shown as 300, so progress stops at
        // the goal.
        string menu = Play(data, 1, RunWithoutInput + "\ntap GameOverMenuButton\nwait 60\nscreen")[0];
        Assert.Equal("Progress: 1.000/30.000", Text(menu, "Challenge1Progress"));
        Assert.Equal("Progress: 300/300", Text(menu, "Challenge2Progress"));

        // The next launch claims challenge 2; wealth was 3 after the run, so the 53 shown means a
        // 50-coin reward.
        string[] parts = Play(data, 1, "tap Challenge2Claim\nscreen\n|\ntap ChallengeHelpButton\nscreen");
        Assert.True(Shows(parts[0], "ChallengeRewardOverlay"));
        Assert.Equal("53", Text(parts[0], "MenuCoinMeter"));
        Assert.Equal(1, SavedInt(data, "daily_challenge2_complete"));
        // SameDay put the daily claim an hour back, so the next challenges are 22 to 23 hours
        // away.
        Assert.Matches("^Time to next challenges: / 2[23] hours [0-9]+ minutes$", Text(parts[1], "ChallengeHintTime"));
    }

    [Fact]
    public void Job04_PlayBreaksTheCrateAndStartsTheRunAfterTheDrop()
    {
        // At frame 15 the run has started but scored nothing; two frames later its first 20 points
        // are counted.
        string[] parts = Play(NewData(), 1, "tap PlayButton\nwait 15\nscreen\n|\nwait 2\nscreen");
        Assert.False(Shows(parts[0], "PlayButton"));
        Assert.True(Shows(parts[0], "PauseButton"));
        Assert.Equal("SCORE: 0", Text(parts[0], "ScoreMeter"));
        Assert.Equal("SCORE: 20", Text(parts[1], "ScoreMeter"));
    }

    [Fact]
    public void Job05_TheWorldScrollsBlockByBlockUntilAnObstacleEndsTheRun()
    {
        // By frame 300 the run has 220 points; it ends at 1.000 before frame 1000.
        string[] parts = Play(NewData(), 1, "tap PlayButton\nwait 300\nscreen\n|\nwait 700\nscreen");
        Assert.Equal("SCORE: 220", Text(parts[0], "ScoreMeter"));
        Assert.False(Shows(parts[0], "GameOverOverlay"));
        Assert.True(Shows(parts[1], "GameOverOverlay"));
        Assert.Equal("Score: 1.000", Text(parts[1], "GameOverScore"));

        // The 4:3 screen scrolls slower, so fewer blocks pass in the same frames.
        Assert.Equal("SCORE: 180", Text(Play(NewData(), 1, "tap PlayButton\nwait 300\nscreen", screen: "1024x768")[0], "ScoreMeter"));
    }

    [Fact]
    public void Job06_CrouchJumpAndCutsShort()
    {
        // The first obstacle of seed 1 is a crate column to crouch under.
        string[] parts = Play(NewData(), 1, "tap PlayButton\nwait 900\ntap CrouchButton\nwait 200\nscreen\n|\ntap JumpArea\nwait 35\ntap CrouchButton\n|\nwait 60\ntap CrouchButton\nwait 10\ntap JumpArea");
        // Crouching at frame 900 keeps the run going through frame 1100, past the frame 938 where
        // a run without input ends.
        Assert.False(Shows(parts[0], "GameOverOverlay"));
        // Part 1 is a jump cut short by a crouch 35 frames in, and it plays the crouch sound; part
        // 2 is a crouch followed 10 frames later by a jump, and it plays the jump sound.
        Assert.Contains("sound CrouchSound", parts[1]);
        Assert.Contains("sound JumpSound", parts[2]);
    }

    [Fact]
    public void Job07_ObstaclesCostAHeartAndCoinsAddTheirValue()
    {
        string data = NewData();
        SameDay(data, ("PWR_MAXHEALTH_LVL", 3));
        // With three hearts, the hit that ends a run without input takes only one: hearts 1 and 2
        // remain, invulnerability shows, and the run goes on.
        string[] parts = Play(data, 1, "tap PlayButton\nwait 600\nscreen\n|\nwait 360\nscreen");
        // By frame 600 the run has one coin and 540 points.
        Assert.Equal("1", Text(parts[0], "CoinMeter"));
        Assert.Equal("SCORE: 540", Text(parts[0], "ScoreMeter"));
        Assert.Contains("sound DamageTakenSound", parts[1]);
        Assert.True(Shows(parts[1], "Heart2"));
        Assert.False(Shows(parts[1], "Heart3"));
        Assert.True(Shows(parts[1], "InvulIndicator"));
        Assert.False(Shows(parts[1], "GameOverOverlay"));
    }

    [Fact]
    public void Job08_TheHudFollowsTheGame()
    {
        string data = NewData();
        // Max health 2 shows two hearts; with Dimebag equipped, the coin multiplier indicator is
        // on and 6 coins are counted by frame 800.
        SameDay(data, ("PWR_MAXHEALTH_LVL", 2), ("CHAR_DIMEBAG_UNLOCK", 1), ("CHAR_DIMEBAG_EQUIP", 1), ("CHAR_DEF_EQUIP", 0));
        string hud = Play(data, 1, "tap PlayButton\nwait 800\nscreen")[0];
        Assert.True(Shows(hud, "Heart1"));
        Assert.True(Shows(hud, "Heart2"));
        Assert.False(Shows(hud, "Heart3"));
        Assert.True(Shows(hud, "CoinMultIndicator"));
        Assert.False(Shows(hud, "InvulIndicator"));
        Assert.Equal("6", Text(hud, "CoinMeter"));
        Assert.StartsWith("SCORE: ", Text(hud, "ScoreMeter"));
    }

    [Fact]
    public void Job09_PauseSavesAndFreezesUntilResumed()
    {
        string data = NewData();
        // quit false kills the process, so the 1 coin on disk was saved by the pause itself; the
        // score stays frozen over 300 paused frames and moves within 60 frames of resuming.
        string[] parts = Play(data, 1, "tap PlayButton\nwait 500\ntap PauseButton\nscreen\n|\nwait 300\nscreen\n|\ntap ResumeButton\nwait 60\nscreen", quit: false);
        Assert.True(Shows(parts[0], "PauseOverlay"));
        Assert.Equal(Text(parts[0], "ScoreMeter"), Text(parts[1], "ScoreMeter"));
        Assert.False(Shows(parts[2], "PauseOverlay"));
        Assert.NotEqual(Text(parts[1], "ScoreMeter"), Text(parts[2], "ScoreMeter"));
        Assert.Equal(1, SavedInt(data, "wealth"));
    }

    [Fact]
    public void Job10_GameOverShowsTheResultAndSavesIt()
    {
        string data = NewData();
        // quit false, so the saved high score and wealth were written at game over, not on
        // quitting.
        string over = Play(data, 1, RunWithoutInput + "\nscreen", quit: false)[0];
        Assert.Equal("Score: 1.000", Text(over, "GameOverScore"));
        Assert.Equal("Coins gained: 3", Text(over, "GameOverCoinsGained"));
        Assert.Equal("Coins total: 3", Text(over, "GameOverCoinsTotal"));
        Assert.Equal("New highscore!", Text(over, "HighScoreNoticeText"));
        // The doubling roll of seed 1 offers a video.
        Assert.Equal("Watching a video-ad!", Text(over, "DoublingSubtext"));
        Assert.True(Shows(over, "DoublingVideoButton"));
        Assert.Equal(1000, SavedInt(data, "highscore"));
        Assert.Equal(3, SavedInt(data, "wealth"));
    }

    [Fact]
    public void Job11_AVideoDoublesTheGamesCoinsOnce()
    {
        string data = NewData();
        // The video doubles the run's 3 coins to 6; after the reward is closed, a second tap shows
        // no video and the 6 stay.
        string[] parts = Play(data, 1, RunWithoutInput + "\ntap DoublingVideoButton\nscreen\n|\ntap VideoRewardClose\ntap DoublingVideoButton\nscreen");
        Assert.Contains("video ad shown", parts[0]);
        Assert.Equal("3 Coins have been added to your balance!", Text(parts[0], "VideoRewardText"));
        Assert.Equal("6", Text(parts[0], "CoinMeter"));
        Assert.DoesNotContain("video ad shown", parts[1]);
        Assert.Equal("6", Text(parts[1], "CoinMeter"));
        Assert.Equal(6, SavedInt(data, "wealth"));
    }

    [Fact]
    public void Job12_RetryAndMenuRebuildTheRun()
    {
        // Retry starts a run at full hearts that scores 40 in 60 frames; after the next game over
        // the menu button goes back to the menu, and play from there scores 20 in 40 frames.
        string[] parts = Play(NewData(), 1, RunWithoutInput + "\ntap RetryButton\nwait 60\nscreen\n|\nwait 1000\ntap GameOverMenuButton\nwait 60\nscreen\n|\ntap PlayButton\nwait 40\nscreen");
        Assert.False(Shows(parts[0], "GameOverOverlay"));
        Assert.False(Shows(parts[0], "RetryFader"));
        Assert.True(Shows(parts[0], "Heart1"));
        Assert.Equal("SCORE: 40", Text(parts[0], "ScoreMeter"));
        Assert.True(Shows(parts[1], "PlayButton"));
        Assert.False(Shows(parts[1], "IngameOverlay"));
        Assert.Equal("SCORE: 20", Text(parts[2], "ScoreMeter"));
    }

    [Fact]
    public void Job13_ThePowerupShopSellsLevels()
    {
        string data = NewData();
        // 200 coins buy level 1 of the coin multiplier for 100, leaving 100; the next of its six
        // levels costs 250.
        SameDay(data, ("wealth", 200));
        string[] parts = Play(data, 1, "tap PowerupShopButton\ntap CardCoinMult\nscreen\n|\ntap PowerupBuyButton\nscreen\n|\ntap PowerupDetailBack\nscreen");
        Assert.Equal("Coin Multiplier", Text(parts[0], "PowerupTitle"));
        Assert.Equal("On pickup this powerup will temporarily multiply all coins gathered!", Text(parts[0], "PowerupDesc"));
        Assert.Equal("100", Text(parts[0], "PowerupPrice"));
        Assert.Equal("Unlock", Text(parts[0], "PowerupBuyLabel"));
        Assert.Equal("This lvl: No bonus. Buy to unlock!", Text(parts[0], "PowerupThisLvl"));
        Assert.Equal("Next lvl: Multiply coins gained x2 for 10 seconds", Text(parts[0], "PowerupNextLvl"));
        Assert.Equal("100", Text(parts[1], "ShopCoinMeter"));
        Assert.Equal("250", Text(parts[1], "PowerupPrice"));
        Assert.Equal("LVL: 1/6", Text(parts[1], "PowerupSpecial"));
        Assert.Equal("Level up", Text(parts[1], "PowerupBuyLabel"));
        Assert.Equal("Lvl: 1/6", Text(parts[2], "CoinMultLvl"));
        Assert.Equal("Price: 250", Text(parts[2], "CoinMultPrice"));
        Assert.Equal(1, SavedInt(data, "PWR_COINMULT_LVL"));
        Assert.Equal(100, SavedInt(data, "wealth"));
    }

    [Fact]
    public void Job14_TheCharacterShopUnlocksAndEquipsOneCharacter()
    {
        string data = NewData();
        SameDay(data, ("wealth", 3000));
        // The first buy tap unlocks Marie and the second equips her; wealth falls from 3000 to
        // 750, so she costs 2250.
        string[] parts = Play(data, 1, "tap CharacterShopButton\ntap CardMarie\ntap CharacterBuyButton\nscreen\n|\ntap CharacterBuyButton\ntap CharacterDetailBack\nscreen");
        Assert.Equal("Use this character", Text(parts[0], "CharacterBuyLabel"));
        Assert.Equal("Currently used", Text(parts[1], "MarieEqp"));
        Assert.Equal("Can be used", Text(parts[1], "DefaultEqp"));
        Assert.Equal(750, SavedInt(data, "wealth"));

        // A new launch on the folder still has Marie in use, while German, never bought, stays
        // locked.
        string later = Play(data, 1, "tap CharacterShopButton\nscreen")[0];
        Assert.Equal("Currently used", Text(later, "MarieEqp"));
        Assert.Equal("Buy to unlock", Text(later, "GermanEqp"));
    }

    [Fact]
    public void Job15_SettingsScaleMuteAndComeBack()
    {
        string data = NewData();
        // The settings button sound plays at 0.800 before the slide; once the slider is at 0.5,
        // muting prints 0.000 and unmuting prints 0.400.
        string[] parts = Play(data, 1, "tap SettingsButton\nslide SoundSlider 0.5\n|\ntap MuteSound\ntap SettingsButton\n|\ntap MuteSound\ntap SettingsClose");
        Assert.Contains("sound GenericMenuButtonSound pitch", parts[0]);
        Assert.EndsWith("volume 0.800", parts[0].Split('\n').First(l => l.StartsWith("sound ")));
        Assert.EndsWith("volume 0.000", parts[1].Split('\n').Last(l => l.StartsWith("sound ")));
        Assert.EndsWith("volume 0.400", parts[2].Split('\n').Last(l => l.StartsWith("sound ")));
        // The slider value 0.5 is what gets saved, not the 0.4 printed on sounds.
        Assert.Equal("0.5", SavedString(data, "volumeSound"));

        // The next launch plays the settings button at the restored 0.400, and the mute box is
        // empty because sound was unmuted.
        string later = Play(data, 1, "tap SettingsButton\nscreen")[0];
        Assert.EndsWith("volume 0.400", later.Split('\n').First(l => l.StartsWith("sound GenericMenuButtonSound")));
        Assert.Contains("[MuteSound: CheckboxEmpty]", later);
    }

    /// <summary>
    /// Buying a coin pack on a fresh folder is declined, shows the failure overlay and adds no
    /// coins.
    /// </summary>
    [Fact]
    public void Job16_TheStoreRefusesAnUnpaidPurchase()
    {
        string data = NewData();
        string shop = Play(data, 1, "tap IAPShopButton\ntap IAPCoins1500\nscreen")[0];
        Assert.Contains("store: purchase of coins1500 declined", shop);
        Assert.True(Shows(shop, "TransactionFailOverlay"));
        Assert.Equal("0", Text(shop, "IAPCoinMeter"));
    }

    [Fact]
    public void Job17_InterstitialsShowUntilAdsAreRemoved()
    {
        Assert.Contains("interstitial ad shown", Play(NewData(), 1, RunWithoutInput)[0]);
        string data = NewData();
        // allowAds is stored as the string False, the same form it takes when saved in Job01, and
        // the run that ends in game over then shows no interstitial.
        Prefs(data, ("allowAds", "False"));
        Assert.DoesNotContain("interstitial ad shown", Play(data, 1, RunWithoutInput)[0]);
    }

    [Fact]
    public void Job18_SharingHandsOnTheScreenshotAndPutsTheSceneBack()
    {
        string data = NewData();
        // High score and all-time coins are set so the share text can be matched against one of
        // them.
        SameDay(data, ("highscore", 1234), ("wealthAllTime", 777));
        // Part 0 shares from the menu, part 1 posts the all-time coins through the tweet link, and
        // part 2 opens the rate and profile pages and then settings.
        string[] parts = Play(data, 1, "tap MenuShareButton\nscreen\n|\ntap MenuTwitterShareButton\n|\ntap MenuRateButton\ntap TwitterProfileButton\ntap SettingsButton\ntap SettingsClose");
        string share = parts[0].Split('\n').Single(l => l.StartsWith("share: "));
        Assert.Matches("(1234|777)", share);
        // The path is whatever follows the last " file " in the share line, and its first four
        // bytes are compared with a fixed header.
        string file = share.Substring(share.LastIndexOf(" file ") + 6);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(file).Take(4));
        // After sharing, the menu is back and the share screen is gone.
        Assert.True(Shows(parts[0], "PlayButton"));
        Assert.False(Shows(parts[0], "ShareScreen"));
        Assert.Contains("open URL: https://twitter.com/intent/tweet?text=I%20managed%20to%20collect%20a%20total%20of%20777%20coins", parts[1]);
        Assert.Contains("open URL: https://play.google.com/store/apps/details", parts[2]);
        Assert.Contains("open URL: https://twitter.com/", parts[2]);
        // Tapping the rate button saves one rate click.
        Assert.Equal(1, SavedInt(data, "doubling_rateclicked"));
    }

    [Fact]
    public void Job19_LeaderboardsGetTheHighScoreAndAllTimeCoins()
    {
        string data = NewData();
        SameDay(data, ("highscore", 4200), ("wealthAllTime", 310));
        // The script opens with "|", so part 0 holds only what the launch prints before any
        // command, the sign-in line among it.
        string[] parts = Play(data, 1, "|\ntap LeaderboardsButton");
        Assert.Contains("signed in: local player", parts[0]);
        // Opening the leaderboards reports the saved high score and all-time coins to their two
        // boards before showing them.
        Assert.Contains("leaderboard " + GPGSIds.leaderboard_highscore + ": reported 4200", parts[1]);
        Assert.Contains("leaderboard " + GPGSIds.leaderboard_alltime_coins_collected + ": reported 310", parts[1]);
        Assert.Contains("leaderboards: ", parts[1]);
    }

    [Fact]
    public void Job20_ButtonsAndTheGamePlayTheirSounds()
    {
        string data = NewData();
        // Part 0 is the run without input, part 1 goes back to the menu and opens the IAP shop,
        // and part 2 is the tap on the coin pack.
        string[] parts = Play(data, 1, RunWithoutInput + "\n|\ntap GameOverMenuButton\nwait 60\ntap IAPShopButton\n|\ntap IAPCoins1500");
        foreach (string source in new[] { "CoinPickupSound", "DamageTakenSound", "GameOverSound" })
            Assert.Contains("sound " + source + " pitch", parts[0]);
        // The pitch is the fourth space-separated word of a line such as "sound NAME pitch VALUE
        // ...", parsed with the invariant culture.
        float Pitch(string line) => float.Parse(line.Split(' ')[3], System.Globalization.CultureInfo.InvariantCulture);
        // IAPShopButton plays on press, IAPCoins1500 on click.
        Assert.InRange(Pitch(parts[1].Split('\n').Last(l => l.StartsWith("sound GenericMenuButtonSound"))), 0.9f, 1.1f);
        // Single requires exactly one button sound line in part 2.
        Assert.InRange(Pitch(parts[2].Split('\n').Single(l => l.StartsWith("sound GenericMenuButtonSound"))), 0.9f, 1.1f);
    }
}
