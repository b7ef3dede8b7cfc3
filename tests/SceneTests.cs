/*
 * Runs end-to-end checks against the whole game, launched once in this process with seed 3 and a
 * new data location. The game is then driven by text commands such as tap, slide and screen,
 * passed to Program.Execute. Console output is captured, so the tests check what the game printed
 * as well as Main's static fields, objects found by name in Host.Hierarchy and values read back
 * from the saved data. All tests share that one scene and Main's statics, and nothing here
 * restores them between tests, so each test must undo what it changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Launcher;

/// <summary>
/// Tests that need the game in this process: the start builds the scene here once, and the tests
/// type their commands into it. Each test goes back to the main menu when it is done.
/// </summary>
public class SceneTests
{
    /// <summary>
    /// Lazy makes the launch happen once per process, although xUnit creates a new instance for
    /// each test. The launch's printed output is discarded, and the data location is kept for
    /// reading saved values.
    /// </summary>
    static readonly Lazy<string> launched = new Lazy<string>(() =>
    {
        string data = NewData();
        Quietly(() => Program.Launch(new[] { "--seed", "3", "--data", data }));
        return data;
    });

    public SceneTests()
    {
        // Reading the value forces the launch before the first test body runs.
        _ = launched.Value;
    }

    static string Quietly(Action act)
    {
        // The previous writer is put back in finally, so an action that throws still restores the
        // console; the exception then propagates and the captured text is lost.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Types the commands into the launched game and returns what it printed.
    /// </summary>
    static string Type(params string[] commands)
    {
        return Quietly(() =>
        {
            // Commands run in order, and the output of all of them comes back as one string.
            foreach (string command in commands)
                Program.Execute(command);
        });
    }

    static T Find<T>(string name)
    {
        // Takes the first object with exactly that name. First throws if there is none, and
        // GetComponent returns null if the object lacks the component.
        return Host.Hierarchy().First(g => g.name == name).GetComponent<T>();
    }

    static void Send(object script, string message)
    {
        // Calls a parameterless method, public or private, by name the way an engine message
        // would, for example to drive Update without running a whole frame.
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, null);
    }

    [Fact]
    public void Job16_AnApprovedPurchasePaysRemovesAdsAndSaves()
    {
        Type("tap IAPShopButton");
        int before = Main.PlayerWealth;
        // An approval covers only the next purchase, as the declined IAPCoins3150 further down
        // shows.
        UnityPurchasing.ApproveNextPurchase();
        string output = Type("tap IAPCoins1500", "screen");
        Assert.Contains("store: purchase of coins1500 approved", output);
        Assert.Contains("[TransactionSuccessOverlay]", output);
        Assert.Equal(before + 1500, Main.PlayerWealth);
        // The new wealth must also reach the saved data, not only Main.
        Assert.Equal(before + 1500, SavedInt(launched.Value, "wealth"));
        Assert.True(Main.allowAds);

        UnityPurchasing.ApproveNextPurchase();
        Type("tap TransactionSuccessClose", "tap IAPAdRemoval");
        // Ad removal turns allowAds off both in memory and in the saved data.
        Assert.False(Main.allowAds);
        Assert.Equal("False", SavedString(launched.Value, "allowAds"));
        Assert.Contains("declined", Type("tap TransactionSuccessClose", "tap IAPCoins3150"));
        Assert.Equal(before + 1500, Main.PlayerWealth);
        // Main.allowAds is set back for the tests that follow, and the decline's fail overlay is
        // closed before leaving the store.
        Main.allowAds = true;
        Type("tap TransactionFailClose", "tap IAPShopBack");
    }

    [Fact]
    public void EquippingACharacterSwapsBothPlayersMeshAndMaterial()
    {
        // Wealth is added here so that the purchase does not depend on earnings from earlier
        // tests.
        Main.PlayerWealth += 6500;
        Type("tap CharacterShopButton", "tap CardGerman", "tap CharacterBuyButton", "tap CharacterBuyButton");
        // Both player models, Player1610 and Player43, must carry the character's mesh and
        // material.
        SkinnedMeshRenderer model = Find<SkinnedMeshRenderer>("Player1610"), model43 = Find<SkinnedMeshRenderer>("Player43");
        foreach (SkinnedMeshRenderer m in new[] { model, model43 })
        {
            Assert.Equal("GermanMesh", m.sharedMesh.name);
            Assert.Equal("GermanMat", m.material.name);
        }

        // A launch applies the saved character the same way.
        model.sharedMesh = model43.sharedMesh = null;
        // Clearing the meshes first shows that applyProperCharacterModel sets them from the saved
        // choice rather than leaving what was there.
        Find<Main>("Main").applyProperCharacterModel();
        Assert.Equal("GermanMesh", model.sharedMesh.name);
        Assert.Equal("GermanMesh", model43.sharedMesh.name);

        // After the single tap on the buy button for the default card, Player43 shows the default
        // mesh again.
        Type("tap CharacterDetailBack", "tap CardDefault", "tap CharacterBuyButton");
        Assert.Equal("DefaultMesh", model43.sharedMesh.name);
        Type("tap CharacterDetailBack", "tap CharacterShopBack");
    }

    [Fact]
    public void MusicFollowsItsSliderAndItsMute()
    {
        AudioSource music = Find<AudioSource>("Music");
        Type("tap SettingsButton", "slide MusicSlider 0.5");
        // The volume is musicOriginalValue times the slider value, compared to four decimal
        // places.
        Assert.Equal(Main.musicOriginalValue * 0.5f, music.volume, 4);
        // While muted, moving the slider leaves the volume at 0. Unmuting then applies the latest
        // slider value, 0.8.
        Type("tap MuteMusic", "slide MusicSlider 0.8");
        Assert.Equal(0f, music.volume);
        Type("tap MuteMusic");
        Assert.Equal(Main.musicOriginalValue * 0.8f, music.volume, 4);
        // The slider goes back to 1 before the settings close.
        Type("slide MusicSlider 1", "tap SettingsClose");
    }

    [Fact]
    public void ClaimingAChallengeColoursItsBackground()
    {
        DailyChallenge challenge = Main.dailyChallenges[0];
        // Setting progress equal to the goal makes the first challenge claimable.
        challenge.CHALLENGE_PROGRESS_AMT = challenge.CHALLENGE_GOAL_AMT;
        Type("tap Challenge1Claim");
        MainMenuOverlayUpdater updater = Find<MainMenuOverlayUpdater>("MainMenu");
        Assert.Equal(updater.CompletedColor, Find<UnityEngine.UI.Image>("Challenge1").color);
        // Only the claimed challenge takes the completed colour.
        Assert.NotEqual(updater.CompletedColor, Find<UnityEngine.UI.Image>("Challenge2").color);
        Type("tap ChallengeRewardClose");
    }

    [Fact]
    public void MountainsScrollAndAreReplacedThenLaidAnew()
    {
        MountainFactory factory = Find<MountainFactory>("MountainFactory");
        GameObject[] Mountains() => Host.Hierarchy().Where(g => g.name.StartsWith("Mountain0") && g.name.EndsWith("(Clone)")).ToArray();
        GameObject[] before = Mountains();
        // The menu scene starts with ten mountain clones.
        Assert.Equal(10, before.Length);

        Main.GAMESTATE = Main.GAMESTATE_RUNNING;
        // Update is sent directly 1000 times while the game counts as running, so the mountains
        // scroll without frames running in between.
        for (int frame = 0; frame < 1000; frame++)
            Send(factory, "Update");
        Main.GAMESTATE = Main.GAMESTATE_MENU;
        // Back at the menu, one frame lets pending destructions take effect, after which Unity's
        // == reports destroyed mountains as null.
        Host.RunFrame();
        GameObject[] after = Mountains();
        // The count stays at ten, at least one original mountain has been destroyed and replaced,
        // and every remaining mountain lies past MOUNTAIN_DESPAWN_X.
        Assert.Equal(10, after.Length);
        Assert.Contains(before, m => m == null);
        Assert.All(after, m => Assert.True(m.transform.localPosition.x > MountainFactory.MOUNTAIN_DESPAWN_X));

        // With resetup set, one Update replaces the whole row: every mountain from before is gone
        // and ten new clones exist.
        MountainFactory.resetup = true;
        Send(factory, "Update");
        Host.RunFrame();
        Assert.All(after, m => Assert.True(m == null));
        Assert.Equal(10, Mountains().Length);
    }

    [Fact]
    public void EachFloorBlockKeepsOneOfItsTwoStones()
    {
        // A frame first lets pending work in the scene finish.
        Host.RunFrame();
        // Stones under cloned floor blocks, which must number one per block present.
        GameObject[] stones = Host.Hierarchy().Where(g => g.name == "Stone" && g.transform.parent.gameObject.name.EndsWith("(Clone)")).ToArray();
        Assert.Equal(Main.AMT_WBLOCKS_PRESENT, stones.Length);
        foreach (GameObject stone in stones)
        {
            // Skip(1) drops the stone's own transform. Inactive children are included, so exactly
            // one child must remain, active or not, and the test then checks that it is active.
            GameObject kept = Assert.Single(stone.GetComponentsInChildren<Transform>(true).Skip(1)).gameObject;
            Assert.True(kept.activeSelf);
        }
    }

    [Fact]
    public void ObstaclesRaiseDifficultyAndPlaceCoinsWithinTheAllowance()
    {
        ObstacleFactory factory = Find<ObstacleFactory>("ObstacleFactory");
        // The test makes 60 layouts in a row, each checked against the counters read just before
        // it.
        for (int i = 0; i < 60; i++)
        {
            float difficulty = ObstacleFactory.difficulty;
            int allowance = ObstacleFactory.totalCoinsAllowed, generated = ObstacleFactory.coinsGenerated;
            var parts = factory.generateObstacle();
            // Each layout raises the difficulty by 15, 7.5 or 2.5.
            Assert.Contains(ObstacleFactory.difficulty - difficulty, new[] { 15f, 7.5f, 2.5f });
            // From the second layout on, the allowance grows by 2 per call.
            if (i > 0)
                Assert.Equal(allowance + 2, ObstacleFactory.totalCoinsAllowed);
            // Regular layouts spend what they place from the allowance they saw and never go below
            // zero; bonus layouts place coins without spending.
            int coins = parts.Count(p => p.tag == "Coin");
            // For example, a total of 12, 8 coins generated before and 1 current after give spent
            // 3, which must equal the three coins placed. Spent 0 marks a layout that did not draw
            // on the allowance.
            int spent = ObstacleFactory.totalCoinsAllowed - generated - ObstacleFactory.currCoinsAllowed;
            Assert.True(spent == 0 || (spent == coins && ObstacleFactory.currCoinsAllowed >= 0));
            // Every placed coin, spent or not, is counted in coinsGenerated.
            Assert.Equal(ObstacleFactory.coinsGenerated - generated, coins);
            parts.ForEach(UnityEngine.Object.Destroy);
        }
        // The smallest step alone would reach only 150 over 60 layouts, so this check relies on
        // the seeded mix of larger steps.
        Assert.True(ObstacleFactory.difficulty >= 200);
        // Resets the game from the menu and runs a frame to settle it before other tests use the
        // scene.
        Main.resetFromMenu();
        Host.RunFrame();
    }
}
