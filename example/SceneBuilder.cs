/*
 * Builds the whole object tree in a fixed order and hands the game's components their references
 * by plain field assignment. Build first makes the inactive "Scene" and "Prefabs" roots, then the
 * audio sources, the canvas, the world, the prefabs, the overlays and their buttons, then wires
 * Main and the four Player hitboxes, and only then activates "Scene". The small helpers at the end
 * each create one kind of object on top of Obj. They share static state: the canvas, the in-game
 * overlay, the audio fields and the name-to-source map. That state must be filled before any
 * helper that reads it runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the scene's part: builds the objects the game's scene would hold, from the game's own
/// classes, and wires every public field that their code reads. Everything is made under the
/// inactive "Scene" object and then activated at once, as Unity loads a scene, so each Awake and
/// OnEnable sees its fields set. Prefabs stay under "Prefabs", which is never active. Meshes,
/// materials and sprites are blank placeholders that only carry a name.
/// </summary>
public static class SceneBuilder
{
    // The players stand on this height; obstacle prefabs have their base on it.
    const float Ground = -2.25f;
    // Coins and powerups are one unit high with their centre this far above their height.
    const float PickupCentre = 0.6f;

    /// <summary>
    /// canvas is set at the start of Build, before the first Overlay call. Overlay and CloseButton
    /// both parent to it, so neither may run earlier. ingameOverlay is read by Share for content
    /// type 1 and is assigned before any Share call.
    /// </summary>
    static GameObject canvas, ingameOverlay;
    /// <summary>
    /// Keys are the AudioSource object names, compared without case. WireSounds looks up a field
    /// named "JumpSound" or "jumpsound" and finds the same source either way.
    /// </summary>
    static readonly Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Filled only by BuildAudio. SoundButton, Switch, IapButton and the player sound wiring copy
    /// these references at creation time, so any of them run before BuildAudio would store null.
    /// </summary>
    static AudioSource music, genericSound, rewardSound, stepA, stepB, jump, crouch, dash, coinPickup, powerupSound, speedPowerup, damageTaken, crateBreak, gameOver;

    /// <summary>
    /// The order of steps matters: roots, audio, canvas, then objects, then wiring, then
    /// activation. Several later assignments read objects or fields set a few lines earlier.
    /// </summary>
    public static void Build()
    {
        GameObject scene = Obj("Scene", null);
        scene.SetActive(false);
        // Children under this root are created active. Only the root keeps them out of the active
        // hierarchy.
        GameObject prefabs = Obj("Prefabs", null);
        prefabs.SetActive(false);

        // Must come before any button or player is built, because those copy genericSound,
        // rewardSound and the step, jump, crouch and dash sources.
        BuildAudio(scene);
        // The canvas is created active, so it becomes visible together with the scene. Overlays
        // below it start inactive on their own.
        canvas = Obj("Canvas", scene);
        GameObject world = Obj("World", scene);
        Main main = Obj("Main", scene).AddComponent<Main>();

        // Art: blank placeholders with names.
        string[] characters = { "Default", "DefaultFem", "Marie", "Basketball", "Helmet", "German", "Dimebag" };
        // These arrays are aligned by index with characters. Index 0 ("Default") dresses both
        // players at the start, and index i backs shop card 100 + i and the i-th mesh and material
        // fields of Main.
        Mesh[] charMeshes = new Mesh[characters.Length];
        Material[] charMats = new Material[characters.Length];
        for (int i = 0; i < characters.Length; i++)
        {
            // Only the name is set. "Marie" yields "MarieMesh" and "MarieMat".
            charMeshes[i] = new Mesh { name = characters[i] + "Mesh" };
            charMats[i] = new Material { name = characters[i] + "Mat" };
        }

        // ---- Overlays that open on demand (inactive until then) ----
        GameObject mainMenu = Obj("MainMenu", canvas);
        // The in-game overlay is kept both locally and in the static field, because Share reads
        // the static one.
        GameObject ingame = ingameOverlay = Overlay("IngameOverlay");
        GameObject pause = Overlay("PauseOverlay");
        GameObject gameOverOverlay = Overlay("GameOverOverlay");
        GameObject dailyReward = Overlay("DailyRewardOverlay");
        GameObject challengeHint = Overlay("ChallengeHintOverlay");
        GameObject challengeReward = Overlay("ChallengeRewardOverlay");
        GameObject settings = Overlay("SettingsOverlay");
        GameObject powerupShop = Overlay("PowerupShop");
        GameObject characterShop = Overlay("CharacterShop");
        GameObject iapShop = Overlay("IAPShop");
        GameObject outOfCoins = Overlay("OutOfCoinsOverlay");
        GameObject iapSuccess = Overlay("TransactionSuccessOverlay");
        GameObject iapFail = Overlay("TransactionFailOverlay");
        GameObject videoReward = Overlay("VideoRewardOverlay");
        GameObject videoUnavailable = Overlay("VideoUnavailableOverlay");
        GameObject shareScreen = Overlay("ShareScreen");
        // Both fader objects get the Image that Overlay adds. Fader later makes that Image fully
        // transparent.
        GameObject retryFaderObj = Overlay("RetryFader");
        GameObject menuFaderObj = Overlay("MenuFader");

        // ---- World: players, menu crate, factories, decoration ----
        GameObject playerHolder = Obj("Players", world).At(0f, 1.74f, 0f);
        Player[] hitboxPlayers = new Player[4];
        GameObject[] hitboxes = new GameObject[4];
        GameObject[] magnets = new GameObject[6];
        Animator[] animators = new Animator[2];
        SkinnedMeshRenderer[] models = new SkinnedMeshRenderer[2];
        GameObject[] players = new GameObject[2];
        GameObject[] wrappers = new GameObject[2];
        // The suffix goes into every name built in the loop. a = 0 gives "Player1610" at x -5.75,
        // and a = 1 gives "Player43" at x -4.3.
        string[] aspects = { "1610", "43" };
        float[] playerX = { -5.75f, -4.3f };
        for (int a = 0; a < 2; a++)
        {
            wrappers[a] = Obj("Player" + aspects[a] + "Wrapper", playerHolder);
            GameObject player = players[a] = Obj("Player" + aspects[a], wrappers[a]).At(playerX[a], Ground, 0f);
            animators[a] = player.AddComponent<Animator>();
            models[a] = player.AddComponent<SkinnedMeshRenderer>();
            // Both players start with the Default mesh and material, index 0.
            models[a].sharedMesh = charMeshes[0];
            models[a].material = charMats[0];
            // These five sources are set by direct assignment, not through WireSounds.
            AudioPlayerAnimSounds anim = player.AddComponent<AudioPlayerAnimSounds>();
            anim.stepA = stepA;
            anim.stepB = stepB;
            anim.jump = jump;
            anim.crouch = crouch;
            anim.dash = dash;
            for (int h = 0; h < 2; h++)
            {
                // Only the regular hitbox is created active (h == 0). The crouch hitbox starts
                // inactive.
                GameObject hitbox = hitboxes[a * 2 + h] = Obj((h == 0 ? "HitboxRegular" : "HitboxCrouch") + aspects[a], player, h == 0);
                hitbox.tag = "Player";
                // Regular box: centre y 1.2, height 2.4, so it spans 0 to 2.4 above the player's
                // origin. Crouch box: centre y 0.6, height 1.2, so it spans 0 to 1.2. Both boxes
                // have their bottom at the origin.
                Box(hitbox, 0f, h == 0 ? 1.2f : 0.6f, 1f, h == 0 ? 2.4f : 1.2f, 1f);
                // This gives four Player components in total, one per hitbox. All four are wired
                // the same way in the loop at the end of Build.
                hitboxPlayers[a * 2 + h] = hitbox.AddComponent<Player>();
            }
            for (int level = 1; level <= 3; level++)
            {
                // All six magnet spheres are created inactive.
                GameObject sphere = magnets[(level - 1) * 2 + a] = Obj("MagnetLV" + level + "_" + aspects[a], player, false);
                sphere.tag = "PlayerMagnet";
                // The box grows by 4 per level: LV1 is 8 by 8, LV2 is 12 by 12, LV3 is 16 by 16.
                // Depth is always 4 and the centre sits 1.2 up.
                Box(sphere, 0f, 1.2f, 4f + 4f * level, 4f + 4f * level, 4f);
                sphere.AddComponent<MagnetSphereDeactivator>();
            }
        }

        // This one shard set is shared three ways: by the menu crate platform, and as Shards00 of
        // both Crate00 and Crate01.
        GameObject crateShards = Shards(prefabs, "CrateShards00");
        // Placed at x -5.75, the same x as the 16:10 player, and on Ground height.
        MenuCratePlatform menuCratePlatform = Obj("MenuCratePlatform", world).At(-5.75f, Ground, 0f).AddComponent<MenuCratePlatform>();
        GameObject menuCrate = Obj("MenuCrate", menuCratePlatform.gameObject);
        menuCrate.AddComponent<MeshRenderer>();
        menuCratePlatform.Shards00 = crateShards;
        menuCratePlatform.Crate = menuCrate;
        // Player receives the "Players" holder object, not a Player component.
        menuCratePlatform.Player = playerHolder;

        WorldBlockFactory blocks = Obj("WorldBlockFactory", world).AddComponent<WorldBlockFactory>();
        // Names come from the "00" format. i = 7 gives "Block07", and the last one is "Block12".
        GameObject[] blockPrefabs = new GameObject[13];
        for (int i = 0; i < 13; i++)
            blockPrefabs[i] = Block(prefabs, "Block" + i.ToString("00"));
        blocks.wBlock00 = blockPrefabs[0];
        blocks.wBlock01 = blockPrefabs[1];
        blocks.wBlock02 = blockPrefabs[2];
        blocks.wBlock03 = blockPrefabs[3];
        blocks.wBlock04 = blockPrefabs[4];
        blocks.wBlock05 = blockPrefabs[5];
        blocks.wBlock06 = blockPrefabs[6];
        blocks.wBlock07 = blockPrefabs[7];
        blocks.wBlock08 = blockPrefabs[8];
        blocks.wBlock09 = blockPrefabs[9];
        blocks.wBlock10 = blockPrefabs[10];
        blocks.wBlock11 = blockPrefabs[11];
        blocks.wBlock12 = blockPrefabs[12];

        ObstacleProducer producer = Obj("ObstacleProducer", world).AddComponent<ObstacleProducer>();
        ObstacleFactory obstacles = Obj("ObstacleFactory", world).AddComponent<ObstacleFactory>();
        // The producer exists before the factory, so the factory can be handed it here.
        obstacles.Producer = producer;
        GameObject[] coins = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Each coin is tagged "Coin", and coinValue is i + 1. Coin00 is worth 1 and Coin03 is
            // worth 4.
            coins[i] = Pickup(prefabs, "Coin" + i.ToString("00"), "Coin");
            coins[i].AddComponent<Coin>().coinValue = i + 1;
            Obj("CoinModel", coins[i]).AddComponent<CoinRotator>();
        }
        producer.Coin00 = coins[0];
        producer.Coin01 = coins[1];
        producer.Coin02 = coins[2];
        producer.Coin03 = coins[3];
        producer.Crate00 = Crate(prefabs, "Crate00", coins[0], crateShards, Shards(prefabs, "CrateShards01"), Shards(prefabs, "CrateShards02"));
        producer.Crate01 = Crate(prefabs, "Crate01", coins[0], crateShards, producer.Crate00.GetComponent<Crate>().Shards01, producer.Crate00.GetComponent<Crate>().Shards02);
        GameObject platformShards = Shards(prefabs, "PlatformShards");
        // The number is the platform's top height. For 3.65, Platform gives the box a centre y of
        // 1.825 and a height of 3.65, so it reaches from the base up to the top.
        producer.SmallPlat00 = Platform(prefabs, "SmallPlat00", 3.65f, platformShards);
        producer.SmallPlat01 = Platform(prefabs, "SmallPlat01", 3.65f, platformShards);
        producer.BigPlat00 = Platform(prefabs, "BigPlat00", 6.45f, platformShards);
        producer.BigPlat01 = Platform(prefabs, "BigPlat01", 6.45f, platformShards);
        // Each powerup prefab's name and tag are the same string, for example "PowerupMagnet".
        producer.PowerupMagnet = Powerup(prefabs, "PowerupMagnet");
        producer.PowerupInvul = Powerup(prefabs, "PowerupInvul");
        producer.PowerupHealth = Powerup(prefabs, "PowerupHealth");
        producer.PowerupCoinMult = Powerup(prefabs, "PowerupCoinMult");
        producer.PowerupSpeed = Powerup(prefabs, "PowerupSpeed");

        MountainFactory mountains = Obj("MountainFactory", world).AddComponent<MountainFactory>();
        mountains.mountain00 = Mountain(prefabs, "Mountain00");
        mountains.mountain01 = Mountain(prefabs, "Mountain01");
        mountains.mountain02 = Mountain(prefabs, "Mountain02");
        mountains.mountain03 = Mountain(prefabs, "Mountain03");

        // Its position is local to World and stays fixed; only the components attached to it act
        // on it.
        GameObject cloud = Obj("DriftingCloud", world).At(40f, 14f, 60f);
        cloud.AddComponent<MeshRenderer>();
        cloud.AddComponent<Test>();

        // ---- Main menu ----
        MainMenuOverlayUpdater menuUpdater = mainMenu.AddComponent<MainMenuOverlayUpdater>();
        // This label is stored now and handed to Main as menuCoinMeterText near the end of Build.
        Text menuCoins = Label(mainMenu, "MenuCoinMeter");
        menuUpdater.HighScoreText = Label(mainMenu, "HighScore");
        // Opaque green, handed to the menu updater as the colour for completed challenges.
        menuUpdater.CompletedColor = new Color(0.45f, 0.85f, 0.45f, 1f);
        Text[] challengeDesc = new Text[2], challengeProgress = new Text[2];
        Image[] challengeBG = new Image[2];
        // Object names count from 1 ("Challenge1", "Challenge2"), but challengeNum counts from 0.
        // Panel "Challenge2" therefore carries challengeNum 1.
        for (int c = 0; c < 2; c++)
        {
            GameObject challenge = Obj("Challenge" + (c + 1), mainMenu);
            challengeBG[c] = challenge.AddComponent<Image>();
            challengeDesc[c] = Label(challenge, "Challenge" + (c + 1) + "Desc");
            challengeProgress[c] = Label(challenge, "Challenge" + (c + 1) + "Progress");
            // Claim buttons are made with Button, not SoundButton, so they carry no generic click
            // sound. The reward sound is assigned instead.
            DailyChallengeClaimButton claim = Button(challenge, "Challenge" + (c + 1) + "Claim").AddComponent<DailyChallengeClaimButton>();
            claim.challengeNum = c;
            claim.ChallengeRewardOverlay = challengeReward;
            claim.updater = menuUpdater;
            claim.buttonRewardedSound = rewardSound;
        }
        menuUpdater.DailyChallenge1Desc = challengeDesc[0];
        menuUpdater.DailyChallenge2Desc = challengeDesc[1];
        menuUpdater.DailyChallenge1Progress = challengeProgress[0];
        menuUpdater.DailyChallenge2Progress = challengeProgress[1];
        menuUpdater.Challenge1BG = challengeBG[0];
        menuUpdater.Challenge2BG = challengeBG[1];

        DailyChallengeHelpOverlayButton help = SoundButton(mainMenu, "ChallengeHelpButton").AddComponent<DailyChallengeHelpOverlayButton>();
        help.ChallengeHintOverlay = challengeHint;
        // The time label lives inside the hint overlay, so it shows only while that overlay is
        // active.
        help.TimeLeftText = Label(challengeHint, "ChallengeHintTime");
        CloseButton(challengeHint, "ChallengeHintClose");

        GameObject play = SoundButton(mainMenu, "PlayButton");
        PlayButton playButton = play.AddComponent<PlayButton>();
        playButton.IngameOverlay = ingame;
        playButton.MenuOverlay = mainMenu;
        // The play button gets both the play logic and an ad component on the same object.
        play.AddComponent<AdInterstitialPlayButton>();

        // Switch passes the main menu as the old menu and the shop as the new one. The back
        // buttons reverse this pair.
        GameObject toPowerupShop = Switch(mainMenu, "PowerupShopButton", mainMenu, powerupShop);
        toPowerupShop.AddComponent<AdInterstitialMenuButton>();
        GameObject toCharacterShop = Switch(mainMenu, "CharacterShopButton", mainMenu, characterShop);
        toCharacterShop.AddComponent<AdInterstitialMenuButton>();
        GameObject openSettings = SoundButton(mainMenu, "SettingsButton");
        // Settings open through GenericOverlayOpenButton rather than Switch, so the main menu is
        // not named as a menu to leave.
        openSettings.AddComponent<GenericOverlayOpenButton>().OverlayToOpen = settings;
        openSettings.AddComponent<AdInterstitialMenuButtonClick>();
        Switch(mainMenu, "IAPShopButton", mainMenu, iapShop);
        SoundButton(mainMenu, "LeaderboardsButton").AddComponent<LeaderboardsButton>();
        // Menu share buttons use content type 0. The Twitter and Facebook variants then set
        // shareType to 1 and 2 on the returned button; the plain one leaves shareType at its
        // default.
        Share(SoundButton(mainMenu, "MenuShareButton"), mainMenu, shareScreen, 0);
        Share(SoundButton(mainMenu, "MenuTwitterShareButton"), mainMenu, shareScreen, 0).GetComponent<ShareButtonGeneral>().shareType = 1;
        Share(SoundButton(mainMenu, "MenuFacebookShareButton"), mainMenu, shareScreen, 0).GetComponent<ShareButtonGeneral>().shareType = 2;
        SoundButton(mainMenu, "TwitterProfileButton").AddComponent<ShareTwitterProfileOpenButton>();
        SoundButton(mainMenu, "MenuRateButton").AddComponent<ShareRateButton>();

        // ---- Daily reward ----
        Text rewardInfo = Label(dailyReward, "DailyRewardInfo");
        // Made with Button, with AudioGenericButton set to the reward sound instead of the generic
        // one.
        GameObject rewardClaim = Button(dailyReward, "DailyRewardClaim");
        rewardClaim.AddComponent<DailyRewardClaimButton>().DailyRewardOverlay = dailyReward;
        rewardClaim.AddComponent<AudioGenericButton>().btnSound = rewardSound;

        // The text is joined from DailyChallenge.CHALLENGE_REWARD when Build runs, so it shows
        // whatever that value is at that moment.
        Label(challengeReward, "ChallengeRewardText", "Challenge complete! " + DailyChallenge.CHALLENGE_REWARD + " Coins have been added to your balance!");
        CloseButton(challengeReward, "ChallengeRewardClose");

        // ---- In-game HUD ----
        GameObject jumpArea = Obj("JumpArea", ingame);
        // The alpha of 0 keeps PrintScreen from listing this image. Its object is still active,
        // though, so "tap JumpArea" finds it.
        jumpArea.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        jumpArea.AddComponent<FullscreenClickListener>().jumpSound = jump;
        Text coinMeter = Label(ingame, "CoinMeter");
        Text scoreMeter = Label(ingame, "ScoreMeter");
        Button(ingame, "PauseButton").AddComponent<PauseButton>().PauseOverlay = pause;
        Button(ingame, "CrouchButton").AddComponent<CrouchButton>().crouchSound = crouch;
        GameObject dashButtonObj = Button(ingame, "DashButton");
        DashButton dashButton = dashButtonObj.AddComponent<DashButton>();
        // Placeholder sprites carry only a name. PrintScreen shows that name when one of them is
        // set on an Image.
        dashButton.dashAvailable = new Sprite { name = "DashAvailable" };
        dashButton.dashState0 = new Sprite { name = "DashMeter0" };
        dashButton.dashState1 = new Sprite { name = "DashMeter1" };
        dashButton.dashState2 = new Sprite { name = "DashMeter2" };
        dashButton.dashSound = dash;
        // Three hearts with HPreq 1, 2 and 3. Each uses a RawImage, so PrintScreen lists it
        // without a sprite name.
        for (int h = 1; h <= 3; h++)
        {
            GameObject heart = Obj("Heart" + h, ingame);
            heart.AddComponent<RawImage>();
            heart.AddComponent<UIhealth>().HPreq = h;
            heart.AddComponent<UIheartPulsator>();
        }
        // Each indicator gets its own Image plus an indicator script and a pulsator script.
        Image multIcon = Obj("CoinMultIndicator", ingame).AddComponent<Image>();
        multIcon.gameObject.AddComponent<UIcoinMultIndicator>();
        multIcon.gameObject.AddComponent<uiPulsator>();
        Image invulIcon = Obj("InvulIndicator", ingame).AddComponent<Image>();
        invulIcon.gameObject.AddComponent<UIiframeIndicator>();
        invulIcon.gameObject.AddComponent<uiPulsatorWeak>();

        // ---- Pause, game over, faders ----
        RetryFader retryFader = Fader<RetryFader>(retryFaderObj);
        retryFader.PauseOverlay = pause;
        retryFader.GameOverOverlay = gameOverOverlay;
        retryFader.IngameOverlay = ingame;
        retryFader.MenuOverlay = mainMenu;
        MenuFader menuFader = Fader<MenuFader>(menuFaderObj);
        menuFader.PauseOverlay = pause;
        menuFader.GameOverOverlay = gameOverOverlay;
        menuFader.IngameOverlay = ingame;
        menuFader.MenuOverlay = mainMenu;

        SoundButton(pause, "ResumeButton").AddComponent<ResumeButton>().PauseOverlay = pause;
        // Returns the button, so further components can be chained onto it, as on the next line.
        GameObject pauseMenu = MenuReset(pause, "PauseMenuButton", menuFaderObj, menuFader);
        pauseMenu.AddComponent<AdInterstitialMenuButtonHighChance>();

        GameOverOverlayUpdater over = gameOverOverlay.AddComponent<GameOverOverlayUpdater>();
        over.ScoreText = Label(gameOverOverlay, "GameOverScore");
        over.CoinGainedText = Label(gameOverOverlay, "GameOverCoinsGained");
        over.CoinTotalText = Label(gameOverOverlay, "GameOverCoinsTotal");
        // Created inactive, with its fixed label inside it.
        over.highScoreNotification = Obj("HighScoreNotice", gameOverOverlay, false);
        Label(over.highScoreNotification, "HighScoreNoticeText", "New highscore!");
        over.ingameOverlay = ingame;
        GameObject doubling = over.DoublingPanel = Obj("DoublingPanel", gameOverOverlay);
        doubling.AddComponent<Image>();
        Label(doubling, "DoublingTitle", "Double your coins by");
        over.DoublingSubtext = Label(doubling, "DoublingSubtext");
        GameObject doublingShare = over.DoublingShareButton = SoundButton(doubling, "DoublingShareButton");
        // The DoublingShareButton script is handed its own GameObject.
        doublingShare.AddComponent<DoublingShareButton>().D_ShareButton = doublingShare;
        // Content type 1, so Share also adds ShareButtonGameoverExtension with the in-game
        // overlay.
        Share(doublingShare, gameOverOverlay, shareScreen, 1);
        GameObject doublingRate = over.DoublingRateButton = SoundButton(doubling, "DoublingRateButton");
        doublingRate.AddComponent<ShareRateButton>();
        doublingRate.AddComponent<DoublingButton>();
        GameObject doublingFollow = over.DoublingFollowButton = SoundButton(doubling, "DoublingFollowButton");
        doublingFollow.AddComponent<ShareTwitterFollowButton>();
        doublingFollow.AddComponent<DoublingButton>();
        GameObject doublingVideo = over.DoublingVideoAdButton = SoundButton(doubling, "DoublingVideoButton");
        // The video button gets no DoublingButton component, unlike the rate and follow buttons.
        doublingVideo.AddComponent<AdOpenVideoAdButton>().videoUnavailableOverlay = videoUnavailable;
        GameObject retry = SoundButton(gameOverOverlay, "RetryButton");
        RetryButton retryButton = retry.AddComponent<RetryButton>();
        retryButton.RetryFaderOverlay = retryFaderObj;
        retryButton.RetryFaderScript = retryFader;
        retry.AddComponent<AdInterstitialGameOverButton>();
        MenuReset(gameOverOverlay, "GameOverMenuButton", menuFaderObj, menuFader).AddComponent<AdInterstitialGameOverButton>();
        // Share returns the same button it was given, so GameOverOverlayUpdater.ShareButton refers
        // to that button object.
        over.ShareButton = Share(SoundButton(gameOverOverlay, "GameOverShareButton"), gameOverOverlay, shareScreen, 1);

        // ---- Settings ----
        Slider musicSlider = SliderAt(settings, "MusicSlider");
        SettingsMusicSlider musicSettings = musicSlider.gameObject.AddComponent<SettingsMusicSlider>();
        musicSettings.slider = musicSlider;
        musicSettings.music = music;
        Slider soundSlider = SliderAt(settings, "SoundSlider");
        SettingsSoundSlider soundSettings = soundSlider.gameObject.AddComponent<SettingsSoundSlider>();
        soundSettings.slider = soundSlider;
        // WireSounds fills only those public AudioSource fields of SettingsSoundSlider whose names
        // match a source. Any others are left as they are.
        WireSounds(soundSettings);
        // One pair of sprites is shared by both mute checkboxes.
        Sprite checkboxEmpty = new Sprite { name = "CheckboxEmpty" };
        Sprite checkboxFilled = new Sprite { name = "CheckboxFilled" };
        GameObject muteMusicObj = Button(settings, "MuteMusic");
        SettingsMuteMusicCheckbox muteMusic = muteMusicObj.AddComponent<SettingsMuteMusicCheckbox>();
        muteMusic.checkboxEmpty = checkboxEmpty;
        muteMusic.checkboxFilled = checkboxFilled;
        muteMusic.sms = musicSettings;
        muteMusic.music = music;
        GameObject muteSoundObj = Button(settings, "MuteSound");
        SettingsMuteSoundCheckbox muteSound = muteSoundObj.AddComponent<SettingsMuteSoundCheckbox>();
        muteSound.checkboxEmpty = checkboxEmpty;
        muteSound.checkboxFilled = checkboxFilled;
        muteSound.sss = soundSettings;
        WireSounds(muteSound);
        // Settings closes through its own close script, not through Switch.
        SoundButton(settings, "SettingsClose").AddComponent<SettingsOverlayCloseButton>().overlay = settings;

        // ---- Shops ----
        ShopDetailPaneFactory factory = Obj("ShopDetailPaneFactory", canvas).AddComponent<ShopDetailPaneFactory>();
        Text shopCoins = Label(powerupShop, "ShopCoinMeter");
        GameObject powerupHub = factory.powerup_MainPane = Obj("PowerupHub", powerupShop);
        ShopPowerupHubUpdater powerupHubUpdater = powerupHub.AddComponent<ShopPowerupHubUpdater>();
        powerupHubUpdater.detailPaneFactory = factory;
        // Card item IDs follow this order, 0 to 6, from CoinMult up to Magnet. Character cards use
        // 100 to 106.
        string[] powerupCards = { "CoinMult", "CoinUpgrade", "MaxHealth", "Dash", "Invul", "Health", "Magnet" };
        Text[] powerupPrices = new Text[7], powerupLevels = new Text[7];
        for (int i = 0; i < 7; i++)
        {
            GameObject card = Card(powerupHub, "Card" + powerupCards[i], factory, i, false);
            powerupPrices[i] = Label(card, powerupCards[i] + "Price");
            powerupLevels[i] = Label(card, powerupCards[i] + "Lvl");
        }
        powerupHubUpdater.CoinMultPrice = powerupPrices[0];
        powerupHubUpdater.CoinMultLvl = powerupLevels[0];
        powerupHubUpdater.CoinUpgradePrice = powerupPrices[1];
        powerupHubUpdater.CoinUpgradeLvl = powerupLevels[1];
        powerupHubUpdater.MaxHealthPrice = powerupPrices[2];
        powerupHubUpdater.MaxHealthLvl = powerupLevels[2];
        powerupHubUpdater.DashPrice = powerupPrices[3];
        powerupHubUpdater.DashLvl = powerupLevels[3];
        powerupHubUpdater.InvulPrice = powerupPrices[4];
        powerupHubUpdater.InvulLvl = powerupLevels[4];
        powerupHubUpdater.HealthPrice = powerupPrices[5];
        powerupHubUpdater.HealthLvl = powerupLevels[5];
        powerupHubUpdater.MagnetPrice = powerupPrices[6];
        powerupHubUpdater.MagnetLvl = powerupLevels[6];
        Switch(powerupHub, "PowerupShopBack", powerupShop, mainMenu);

        // The detail pane starts inactive. The hub is active under its still-inactive shop
        // overlay.
        GameObject powerupDetail = factory.powerup_DetailPane = Obj("PowerupDetail", powerupShop, false);
        factory.powerup_bannerText = Label(powerupDetail, "PowerupBanner");
        factory.powerup_titleText = Label(powerupDetail, "PowerupTitle");
        factory.powerup_descText = Label(powerupDetail, "PowerupDesc");
        factory.powerup_priceText = Label(powerupDetail, "PowerupPrice");
        factory.powerup_specialText = Label(powerupDetail, "PowerupSpecial");
        factory.powerup_thisLvlText = Label(powerupDetail, "PowerupThisLvl");
        factory.powerup_nextLvlText = Label(powerupDetail, "PowerupNextLvl");
        GameObject powerupBuyObj = Button(powerupDetail, "PowerupBuyButton");
        factory.powerup_buyButtonText = Label(powerupBuyObj, "PowerupBuyLabel");
        // One ShopItemIDholder instance is referenced both by the factory and by the buy button.
        factory.powerup_itemIDholder = powerupBuyObj.AddComponent<ShopItemIDholder>();
        ShopPowerupBuyButton powerupBuy = powerupBuyObj.AddComponent<ShopPowerupBuyButton>();
        powerupBuy.itemIDholder = factory.powerup_itemIDholder;
        powerupBuy.detailPaneFactory = factory;
        powerupBuy.OutOfCoinsOverlay = outOfCoins;
        powerupBuy.buttonRewardedSound = rewardSound;
        // The preview camera sits under World, created inactive. The back switcher is told to
        // deactivate it.
        GameObject powerupCamera = factory.powerup_PreviewCameraObject = Obj("PowerupPreviewCamera", world, false);
        GameObject powerupPreview = Obj("PowerupPreviewModel", powerupCamera);
        factory.powerup_previewModel = powerupPreview.AddComponent<MeshFilter>();
        factory.powerup_previewMaterial = powerupPreview.AddComponent<MeshRenderer>();
        powerupPreview.AddComponent<ShopPreviewRotator>();
        factory.powerup_coinMultMesh = new Mesh { name = "CoinMultMesh" };
        factory.powerup_coinMultMat = new Material { name = "CoinMultMat" };
        factory.powerup_coinQualMesh = new Mesh { name = "CoinQualMesh" };
        factory.powerup_coinQualMat = new Material { name = "CoinQualMat" };
        factory.powerup_maxHealthMesh = new Mesh { name = "MaxHealthMesh" };
        factory.powerup_maxHealthMat = new Material { name = "MaxHealthMat" };
        factory.powerup_dashMesh = new Mesh { name = "DashMesh" };
        factory.powerup_dashMat = new Material { name = "DashMat" };
        factory.powerup_invulMesh = new Mesh { name = "InvulMesh" };
        factory.powerup_invulMat = new Material { name = "InvulMat" };
        factory.powerup_healthMesh = new Mesh { name = "HealthMesh" };
        factory.powerup_healthMat = new Material { name = "HealthMat" };
        factory.powerup_magnetMesh = new Mesh { name = "MagnetMesh" };
        factory.powerup_magnetMat = new Material { name = "MagnetMat" };
        GameObject powerupBack = SoundButton(powerupDetail, "PowerupDetailBack");
        ShopDetailPaneBackSwitcher powerupBackSwitch = powerupBack.AddComponent<ShopDetailPaneBackSwitcher>();
        powerupBackSwitch.oldMenu = powerupDetail;
        powerupBackSwitch.newMenu = powerupHub;
        powerupBackSwitch.cameraToDeactivate = powerupCamera;

        GameObject characterHub = factory.character_MainPane = Obj("CharacterHub", characterShop);
        ShopCharacterHubUpdater characterHubUpdater = characterHub.AddComponent<ShopCharacterHubUpdater>();
        characterHubUpdater.detailPaneFactory = factory;
        Text[] characterPrices = new Text[7], characterStates = new Text[7];
        for (int i = 0; i < 7; i++)
        {
            // IDs are 100 + i, so "Marie" at index 2 gets 102.
            GameObject card = Card(characterHub, "Card" + characters[i], factory, 100 + i, true);
            characterPrices[i] = Label(card, characters[i] + "Price");
            characterStates[i] = Label(card, characters[i] + "Eqp");
        }
        characterHubUpdater.DefaultPrice = characterPrices[0];
        characterHubUpdater.DefaultEqp = characterStates[0];
        characterHubUpdater.DefaultFemPrice = characterPrices[1];
        characterHubUpdater.DefaultFemEqp = characterStates[1];
        characterHubUpdater.MariePrice = characterPrices[2];
        characterHubUpdater.MarieEqp = characterStates[2];
        characterHubUpdater.BasketballPrice = characterPrices[3];
        characterHubUpdater.BasketballEqp = characterStates[3];
        characterHubUpdater.HelmetPrice = characterPrices[4];
        characterHubUpdater.HelmetEqp = characterStates[4];
        characterHubUpdater.GermanPrice = characterPrices[5];
        characterHubUpdater.GermanEqp = characterStates[5];
        characterHubUpdater.DimebagPrice = characterPrices[6];
        characterHubUpdater.DimebagEqp = characterStates[6];
        Switch(characterHub, "CharacterShopBack", characterShop, mainMenu);

        GameObject characterDetail = factory.character_DetailPane = Obj("CharacterDetail", characterShop, false);
        factory.character_bannerText = Label(characterDetail, "CharacterBanner");
        factory.character_titleText = Label(characterDetail, "CharacterTitle");
        factory.character_descText = Label(characterDetail, "CharacterDesc");
        factory.character_priceText = Label(characterDetail, "CharacterPrice");
        factory.character_specialText = Label(characterDetail, "CharacterSpecial");
        GameObject characterBuyObj = Button(characterDetail, "CharacterBuyButton");
        factory.character_buyButtonText = Label(characterBuyObj, "CharacterBuyLabel");
        factory.character_itemIDholder = characterBuyObj.AddComponent<ShopItemIDholder>();
        ShopCharacterBuyButton characterBuy = characterBuyObj.AddComponent<ShopCharacterBuyButton>();
        characterBuy.itemIDholder = factory.character_itemIDholder;
        characterBuy.detailPaneFactory = factory;
        characterBuy.BuyButtonLabel = factory.character_buyButtonText;
        characterBuy.OutOfCoinsOverlay = outOfCoins;
        // The buy button gets both players' renderers, so a purchase can change the 16:10 model
        // and the 4:3 model.
        characterBuy.modelToChange = models[0];
        characterBuy.modelToChange43 = models[1];
        characterBuy.buttonRewardedSound = rewardSound;
        characterBuy.buttonSound = genericSound;
        GameObject characterCamera = factory.character_PreviewCameraObject = Obj("CharacterPreviewCamera", world, false);
        GameObject characterPreview = Obj("CharacterPreviewModel", characterCamera);
        factory.character_previewMeshRenderer = characterPreview.AddComponent<SkinnedMeshRenderer>();
        characterPreview.AddComponent<ShopPreviewRotator>();
        GameObject characterBack = SoundButton(characterDetail, "CharacterDetailBack");
        ShopDetailPaneBackSwitcher characterBackSwitch = characterBack.AddComponent<ShopDetailPaneBackSwitcher>();
        characterBackSwitch.oldMenu = characterDetail;
        characterBackSwitch.newMenu = characterHub;
        characterBackSwitch.cameraToDeactivate = characterCamera;

        // Each chained line assigns the same placeholder to Main, the character buy button and the
        // factory, so all three share one mesh or material per character.
        main.DefaultMesh = characterBuy.DefaultMesh = factory.character_defaultMesh = charMeshes[0];
        main.DefaultMat = characterBuy.DefaultMat = factory.character_defaultMat = charMats[0];
        main.DefaultFemMesh = characterBuy.DefaultFemMesh = factory.character_defaultFemMesh = charMeshes[1];
        main.DefaultFemMat = characterBuy.DefaultFemMat = factory.character_defaultFemMat = charMats[1];
        main.MarieMesh = characterBuy.MarieMesh = factory.character_marieMesh = charMeshes[2];
        main.MarieMat = characterBuy.MarieMat = factory.character_marieMat = charMats[2];
        main.BasketballMesh = characterBuy.BasketballMesh = factory.character_basketballMesh = charMeshes[3];
        main.BasketballMat = characterBuy.BasketballMat = factory.character_basketballMat = charMats[3];
        main.HelmetMesh = characterBuy.HelmetMesh = factory.character_helmetMesh = charMeshes[4];
        main.HelmetMat = characterBuy.HelmetMat = factory.character_helmetMat = charMats[4];
        main.GermanMesh = characterBuy.GermanMesh = factory.character_germanMesh = charMeshes[5];
        main.GermanMat = characterBuy.GermanMat = factory.character_germanMat = charMats[5];
        main.DimebagMesh = characterBuy.DimebagMesh = factory.character_dimebagMesh = charMeshes[6];
        main.DimebagMat = characterBuy.DimebagMat = factory.character_dimebagMat = charMats[6];

        // ---- In-app purchases ----
        Text inappCoins = Label(iapShop, "IAPCoinMeter");
        // IapButton returns the price label it creates, and that label is what Main stores. The
        // third argument becomes the button's iapID.
        main.iap_adRemoval_PriceText = IapButton(iapShop, "IAPAdRemoval", "adremoval");
        main.iap_coins1500_PriceText = IapButton(iapShop, "IAPCoins1500", "coins1500");
        main.iap_coins3150_PriceText = IapButton(iapShop, "IAPCoins3150", "coins3150");
        main.iap_coins6600_PriceText = IapButton(iapShop, "IAPCoins6600", "coins6600");
        main.iap_coins10350_PriceText = IapButton(iapShop, "IAPCoins10350", "coins10350");
        main.iap_coins20000_PriceText = IapButton(iapShop, "IAPCoins20000", "coins20000");
        main.iap_coins50000_PriceText = IapButton(iapShop, "IAPCoins50000", "coins50000");
        Switch(iapShop, "IAPShopBack", iapShop, mainMenu);

        // Fixed texts for the message overlays, each with its own close button.
        Label(outOfCoins, "OutOfCoinsText", "Not enough coins!");
        CloseButton(outOfCoins, "OutOfCoinsClose");
        Label(iapSuccess, "TransactionSuccessText", "Thank you for your purchase!");
        CloseButton(iapSuccess, "TransactionSuccessClose");
        Label(iapFail, "TransactionFailText", "The purchase could not be completed.");
        CloseButton(iapFail, "TransactionFailClose");
        // Starts empty. Main receives it as the coin text of the video reward overlay.
        Text videoRewardText = Label(videoReward, "VideoRewardText");
        CloseButton(videoReward, "VideoRewardClose");
        Label(videoUnavailable, "VideoUnavailableText", "No video is available right now.");
        CloseButton(videoUnavailable, "VideoUnavailableClose");

        // ---- Share screen: stages the 16:10 character for the screenshot ----
        ShareScreenshotSetup share = shareScreen.AddComponent<ShareScreenshotSetup>();
        // The share screen gets both player wrappers, but only the 16:10 character, plus the menu
        // crate.
        share.Setup1610 = wrappers[0];
        share.Setup43 = wrappers[1];
        share.Character1610 = players[0];
        share.menuCrate = menuCrate;
        share.PromoText = Label(shareScreen, "PromoText");
        // The screenshot pose is at x -2, Ground height and z -6, turned 150 degrees about the y
        // axis.
        GameObject pose = Obj("ScreenshotPose", shareScreen).At(-2f, Ground, -6f);
        pose.transform.Rotate(0f, 150f, 0f);
        share.ScreenshotTransform = pose.transform;
        // The default pose stays at the origin of the share screen, with no rotation.
        share.defaultTransform = Obj("DefaultPose", shareScreen).transform;

        // ---- Main ----
        main.VideoRewardSuccessfulOverlay = videoReward;
        main.VideoRewardSuccessfulOverlayCoinText = videoRewardText;
        main.coinmeterText = coinMeter;
        main.menuCoinMeterText = menuCoins;
        main.shopCoinMeterText = shopCoins;
        main.inappCoinMeterText = inappCoins;
        main.scoremeterText = scoreMeter;
        main.musicVolumeSlider = musicSlider;
        main.soundVolumeSlider = soundSlider;
        main.MainMenuOverlay = mainMenu;
        main.DailyRewardOverlay = dailyReward;
        main.DailyRewardInfoText = rewardInfo;
        main.obstacleGen = obstacles;
        main.wBlockGen = blocks;
        main.p1610MagnetSphereLV1 = magnets[0];
        main.p43MagnetSphereLV1 = magnets[1];
        main.p1610MagnetSphereLV2 = magnets[2];
        main.p43MagnetSphereLV2 = magnets[3];
        main.p1610MagnetSphereLV3 = magnets[4];
        main.p43MagnetSphereLV3 = magnets[5];
        main.PlayerHitBoxRegular1610 = hitboxes[0];
        main.PlayerHitBoxCrouch1610 = hitboxes[1];
        main.PlayerHitBoxRegular43 = hitboxes[2];
        main.PlayerHitBoxCrouch43 = hitboxes[3];
        main.DashButton = dashButtonObj;
        main.mainCharAnim = animators[0];
        main.mainCharAnim43 = animators[1];
        main.player1610 = players[0];
        main.player43 = players[1];
        main.player1610wrapper = wrappers[0];
        main.player43wrapper = wrappers[1];
        main.charModel = models[0];
        main.charModel43 = models[1];
        // Sets only those public AudioSource fields of Main that are named after a source in the
        // map.
        WireSounds(main);
        main.iap_transactionSuccess_Overlay = iapSuccess;
        main.iap_transactionFail_Overlay = iapFail;
        // All four hitboxes get identical overlay and sound references.
        foreach (Player hit in hitboxPlayers)
        {
            hit.GameOverOverlay = gameOverOverlay;
            hit.coinPickupSound = coinPickup;
            hit.speedPowerupPickupSound = speedPowerup;
            hit.powerupSound = powerupSound;
            hit.damageTakenSound = damageTaken;
            hit.crateBreakSound = crateBreak;
            hit.gameOverSound = gameOver;
        }

        // Activation comes last, so by now every field assigned above is in place.
        scene.SetActive(true);
    }

    // ---- Pieces ----

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        // With a null parent the object is a root. Otherwise it becomes a child of the parent's
        // transform.
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        // The default is active. Pass false to keep the object off until something turns it on.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// An extension method that returns the same object, so it can be chained after Obj.
    /// </summary>
    static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The collider's z centre is always 0; only x and y can be shifted.
    /// </summary>
    static void Box(GameObject go, float centreX, float centreY, float sizeX, float sizeY, float sizeZ)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = new Vector3(centreX, centreY, 0f);
        box.size = new Vector3(sizeX, sizeY, sizeZ);
    }

    /// <summary>
    /// The local Source function creates each source under "Audio", sets its volume (0.3 to 0.9
    /// here) and records it in the map by name.
    /// </summary>
    static void BuildAudio(GameObject scene)
    {
        GameObject audio = Obj("Audio", scene);
        AudioSource Source(string name, float volume)
        {
            AudioSource source = Obj(name, audio).AddComponent<AudioSource>();
            source.volume = volume;
            sources[name] = source;
            return source;
        }
        music = Source("Music", 0.5f);
        genericSound = Source("GenericMenuButtonSound", 0.8f);
        rewardSound = Source("RewardMenuButtonSound", 0.9f);
        stepA = Source("StepASound", 0.3f);
        stepB = Source("StepBSound", 0.3f);
        jump = Source("JumpSound", 0.6f);
        crouch = Source("CrouchSound", 0.6f);
        dash = Source("DashSound", 0.7f);
        coinPickup = Source("CoinPickupSound", 0.5f);
        powerupSound = Source("PowerupSound", 0.7f);
        speedPowerup = Source("SpeedPowerupSound", 0.7f);
        damageTaken = Source("DamageTakenSound", 0.8f);
        crateBreak = Source("CrateBreakSound", 0.6f);
        gameOver = Source("GameOverSound", 0.9f);
    }

    /// <summary>
    /// Sets each public AudioSource field that is named after one of the game's sources.
    /// </summary>
    static void WireSounds(MonoBehaviour script)
    {
        // Only public instance fields are scanned, so properties and private fields are never set.
        // A field whose name matches no source keeps its value.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(AudioSource) && sources.TryGetValue(field.Name, out AudioSource source))
                field.SetValue(script, source);
        }
    }

    /// <summary>
    /// Every overlay starts inactive and gets an Image with its default colour, so PrintScreen
    /// lists it once it is shown.
    /// </summary>
    static GameObject Overlay(string name)
    {
        GameObject overlay = Obj(name, canvas, false);
        overlay.AddComponent<Image>();
        return overlay;
    }

    /// <summary>
    /// Text defaults to empty. An enabled Text still prints as "NAME: " in PrintScreen.
    /// </summary>
    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Adds just an Image, with no Slider or other UI control. Callers attach the scripts that act
    /// on taps.
    /// </summary>
    static GameObject Button(GameObject parent, string name)
    {
        GameObject button = Obj(name, parent);
        button.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Copies genericSound as it is at call time, so this requires BuildAudio to have run.
    /// </summary>
    static GameObject SoundButton(GameObject parent, string name)
    {
        GameObject button = Button(parent, name);
        button.AddComponent<AudioGenericButton>().btnSound = genericSound;
        return button;
    }

    /// <summary>
    /// Returns the button so more scripts can be attached to it.
    /// </summary>
    static GameObject Switch(GameObject parent, string name, GameObject oldMenu, GameObject newMenu)
    {
        GameObject button = SoundButton(parent, name);
        GenericMenuSwitchButton switcher = button.AddComponent<GenericMenuSwitchButton>();
        switcher.oldMenu = oldMenu;
        switcher.newMenu = newMenu;
        return button;
    }

    // Closes an overlay that lies on top of the screen below it; the always active canvas is the
    // menu that "opens", which changes nothing.
    static void CloseButton(GameObject overlay, string name)
    {
        Switch(overlay, name, overlay, canvas);
    }

    /// <summary>
    /// Gives the reset button both the fader object and its MenuFader script.
    /// </summary>
    static GameObject MenuReset(GameObject parent, string name, GameObject faderObj, MenuFader fader)
    {
        GameObject button = SoundButton(parent, name);
        MenuResetButton reset = button.AddComponent<MenuResetButton>();
        reset.MenuFader = faderObj;
        reset.mFaderScript = fader;
        return button;
    }

    /// <summary>
    /// Only content type 1 gets the game-over extension. The hide and show targets are the same for
    /// every type.
    /// </summary>
    static GameObject Share(GameObject button, GameObject hide, GameObject shareScreen, int contentType)
    {
        if (contentType == 1)
            button.AddComponent<ShareButtonGameoverExtension>().ingameOverlay = ingameOverlay;
        ShareButtonGeneral share = button.AddComponent<ShareButtonGeneral>();
        share.hideForScreen = hide;
        share.showForScreen = shareScreen;
        share.shareContentType = contentType;
        return button;
    }

    /// <summary>
    /// faderObj must already carry an Image, as objects made by Overlay do, or the colour
    /// assignment fails.
    /// </summary>
    static T Fader<T>(GameObject faderObj) where T : MonoBehaviour, new()
    {
        faderObj.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        return faderObj.AddComponent<T>();
    }

    /// <summary>
    /// Built on Button, so the slider object also has an Image and shows in PrintScreen.
    /// </summary>
    static Slider SliderAt(GameObject parent, string name)
    {
        GameObject go = Button(parent, name);
        Slider slider = go.AddComponent<Slider>();
        slider.value = 1f;
        return slider;
    }

    /// <summary>
    /// Each card records its item ID, whether it belongs to the character menu, and the shared
    /// factory.
    /// </summary>
    static GameObject Card(GameObject hub, string name, ShopDetailPaneFactory factory, int itemID, bool isCharacter)
    {
        GameObject card = SoundButton(hub, name);
        ShopCardDetailExpander expander = card.AddComponent<ShopCardDetailExpander>();
        expander.itemID = itemID;
        expander.isCharacterMenu = isCharacter;
        expander.factory = factory;
        return card;
    }

    /// <summary>
    /// IAP buttons use AudioGenericButtonClicked rather than AudioGenericButton. The price label's
    /// name is the button's name with "Price" added.
    /// </summary>
    static Text IapButton(GameObject shop, string name, string productId)
    {
        GameObject button = Button(shop, name);
        button.AddComponent<IAPshopButton>().iapID = productId;
        button.AddComponent<AudioGenericButtonClicked>().btnSound = genericSound;
        return Label(button, name + "Price");
    }

    /// <summary>
    /// Each block keeps its own origin. Its three decals sit 2.25 above it, and both stone variants
    /// start inactive.
    /// </summary>
    static GameObject Block(GameObject prefabs, string name)
    {
        GameObject block = Obj(name, prefabs);
        block.AddComponent<MeshRenderer>();
        Obj("Grass", block).At(-1f, 2.25f, 1f).AddComponent<DecalRandomizer>();
        Obj("Flower", block).At(1f, 2.25f, -1f).AddComponent<DecalHider>();
        GameObject stone = Obj("Stone", block).At(0f, 2.25f, 2f);
        DecalSubstituter substituter = stone.AddComponent<DecalSubstituter>();
        substituter.highPoly = Obj("StoneHighPoly", stone, false);
        substituter.lowPoly = Obj("StoneLowPoly", stone, false);
        return block;
    }

    /// <summary>
    /// Each shard set has three pieces, each with a renderer, a Rigidbody and a CrateShard.
    /// </summary>
    static GameObject Shards(GameObject prefabs, string name)
    {
        GameObject shards = Obj(name, prefabs);
        for (int i = 0; i < 3; i++)
        {
            GameObject piece = Obj("Shard" + i, shards);
            piece.AddComponent<MeshRenderer>();
            piece.AddComponent<Rigidbody>();
            piece.AddComponent<CrateShard>();
        }
        return shards;
    }

    /// <summary>
    /// The base sits on Ground. The 1.755 cube has its centre at half that height, 0.8775, so it
    /// spans from the base to 1.755, where the lid is placed.
    /// </summary>
    static GameObject Crate(GameObject prefabs, string name, GameObject coin, GameObject shards0, GameObject shards1, GameObject shards2)
    {
        GameObject crate = Obj(name, prefabs).At(0f, Ground, 0f);
        crate.tag = "Obstacle";
        crate.AddComponent<MeshRenderer>();
        Box(crate, 0f, 0.8775f, 1.755f, 1.755f, 1.755f);
        Crate script = crate.AddComponent<Crate>();
        script.Coin00 = coin;
        script.Shards00 = shards0;
        script.Shards01 = shards1;
        script.Shards02 = shards2;
        Obj("CrateLid", crate).At(0f, 1.755f, 0f).AddComponent<MeshRenderer>();
        return crate;
    }

    /// <summary>
    /// The box is 3 wide and 2 deep. Its height equals top, and its centre is at top / 2.
    /// </summary>
    static GameObject Platform(GameObject prefabs, string name, float top, GameObject shards)
    {
        GameObject platform = Obj(name, prefabs).At(0f, Ground, 0f);
        platform.AddComponent<MeshRenderer>();
        Box(platform, 0f, top / 2f, 3f, top, 2f);
        platform.AddComponent<Platform>().Shards00 = shards;
        return platform;
    }

    /// <summary>
    /// The local y is Ground + PickupCentre = -2.25 + 0.6 = -1.65. The unit box is centred there,
    /// so it spans -2.15 to -1.15.
    /// </summary>
    static GameObject Pickup(GameObject prefabs, string name, string tag)
    {
        GameObject pickup = Obj(name, prefabs).At(0f, Ground + PickupCentre, 0f);
        pickup.tag = tag;
        Box(pickup, 0f, 0f, 1f, 1f, 1f);
        return pickup;
    }

    /// <summary>
    /// The powerup's name and tag are the same string. Its highlight starts with origScale 1.
    /// </summary>
    static GameObject Powerup(GameObject prefabs, string tag)
    {
        GameObject powerup = Pickup(prefabs, tag, tag);
        powerup.AddComponent<Powerup>();
        Obj("Model", powerup).AddComponent<PowerupRotator>();
        Obj("Highlight", powerup).AddComponent<PowerupHighlight>().origScale = 1f;
        return powerup;
    }

    /// <summary>
    /// A mountain is just a named object with a renderer and no collider.
    /// </summary>
    static GameObject Mountain(GameObject prefabs, string name)
    {
        GameObject mountain = Obj(name, prefabs);
        mountain.AddComponent<MeshRenderer>();
        return mountain;
    }
}
