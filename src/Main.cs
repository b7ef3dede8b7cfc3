using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;

public class Main : MonoBehaviour, IStoreListener
{
	//Ad Instances
	public static RewardBasedVideoAd rewardBasedVideo;
	public GameObject VideoRewardSuccessfulOverlay;
	public Text VideoRewardSuccessfulOverlayCoinText;
	public static bool allowAds = true;
	public static bool adShownThisRound = false;
	public static InterstitialAd interstitial;
	public static IStoreController m_StoreController;
	public static IExtensionProvider m_StoreExtensionProvider;

	//UI Components
	public Text coinmeterText, menuCoinMeterText, shopCoinMeterText, inappCoinMeterText, scoremeterText;
	public Slider musicVolumeSlider, soundVolumeSlider;
	public static Slider musicVolumeSlider_delegate, soundVolumeSlider_delegate;
	public GameObject MainMenuOverlay;
	public GameObject DailyRewardOverlay;
	public Text DailyRewardInfoText;


	//World Tracking
	private static List<GameObject> floorBlocks = new List<GameObject> ();
	private static List<List<GameObject>> obstacles = new List<List<GameObject>> ();
	public static int GAMESTATE = 2; //0: Running, 1: Paused, 2: Menu, 3: Startup
	public static int GAMESTATE_RUNNING = 0, GAMESTATE_PAUSED = 1, GAMESTATE_MENU = 2, GAMESTATE_STARTUP = 3;

	//World Environment
	public static readonly int AMT_WBLOCKS_PRESENT = 26;
	public static float WORLD_SCROLL_SPEED_DEFAULT = -0.15f, WORLD_SCROLL_SPEED = -0.15f;
	public static float WORLD_BLOCK_SPAWNHEIGHT = -4.5f, WORLD_BLOCK_DESPAWN_X = -48f, WORLD_BLOCK_WIDTH = 4.0f;
	public static int WORLD_BLOCK_TO_GEN_OBSTACLE = 9;
	public ObstacleFactory obstacleGen;
	public WorldBlockFactory wBlockGen;
	private static WorldBlockFactory wBlockGenDelegate;
	private static int blocksGeneratedSinceLastObstacle = 0;

	//World Objects for Magnets
	public GameObject p43MagnetSphereLV1, p1610MagnetSphereLV1, p43MagnetSphereLV2, p1610MagnetSphereLV2, p43MagnetSphereLV3, p1610MagnetSphereLV3;
	public GameObject PlayerHitBoxRegular1610, PlayerHitBoxCrouch1610, PlayerHitBoxRegular43, PlayerHitBoxCrouch43;
	public static GameObject PlayerHitBoxRegular1610delegate, PlayerHitBoxCrouch1610delegate, PlayerHitBoxRegular43delegate, PlayerHitBoxCrouch43delegate;
	public static GameObject p43MagnetSphereLV1delegate, p1610MagnetSphereLV1delegate, p43MagnetSphereLV2delegate, p1610MagnetSphereLV2delegate, p43MagnetSphereLV3delegate, p1610MagnetSphereLV3delegate;
	public GameObject DashButton;
	public static GameObject DashButtonDelegate;

	//Player Res Handling
	public Animator mainCharAnim, mainCharAnim43;
	public static Animator mainCharAnimDelegate;

	//Player State / Animations
	public static int jumpState = JMP_STATE_WALK;
	public static int JMP_STATE_WALK = 0, JMP_STATE_BASEJMP = 1, JMP_STATE_DBLJMP = 2, JMP_STATE_CROUCH = 3;
	public static long jumpAnimCurrFrame = 0;
	private float halfPI = 1.5707964f;
	public static long jumpAnimTargetHeightFrame = 30, jumpAnimFinishFrame = 70;
	public static long crouchAnimTargetFrame = 25, crouchAnimAscendFrame = 145, crouchAnimFinishFrame = 170;

	public static float aspectScalingFactor = 0; //this is for the z axis of jumping/crouching rather than the x axis for forward movement
	public static float animAspectScalingFactor = 0; //this is for the x axis movement animation speed adjustments
	private float nativeAspectFactor = 1.6f; //game is native 1:1.6 resolution

	public static long crouchAnimCurrFrame = 0;

	public static int dashState = 1;
	public static int DSH_STATE_NOT_RDY = 0, DSH_STATE_RDY = 1, DSH_STATE_DSH = 2;
	public static long dashAnimCurrFrame = 0;
	public static long dashAnimTargetFrame = 28, dashAnimDecayFrame = 88, dashAnimFinishFrame = 116;

	//Daily Rewards and Challenges
	public static DailyChallenge[] dailyChallenges;

	//Player Characters
	public GameObject player43, player1610, player43wrapper, player1610wrapper;
	public static GameObject p43delegate, p1610delegate;
	private static Vector3 p43locJMP, p1610locJMP;
	private static Vector3 p43locDef = new Vector3(-4.300f, -2.250f, 0.000f);
	private static Vector3 p1610locDef = new Vector3(-5.750f, -2.250f, 0.000f);
	public static bool is1610 = false;
	//Mesh Swapping
	public SkinnedMeshRenderer charModel, charModel43;
	public Mesh DefaultMesh;		public Material DefaultMat;
	public Mesh DefaultFemMesh;		public Material DefaultFemMat;
	public Mesh MarieMesh;			public Material MarieMat;
	public Mesh BasketballMesh;		public Material BasketballMat;
	public Mesh HelmetMesh;			public Material HelmetMat;
	public Mesh GermanMesh;			public Material GermanMat;
	public Mesh DimebagMesh;		public Material DimebagMat;
	//Character Unlock States
	public static int CHAR_DEFAULT_UNLOCKSTATE = 1;
	public static int CHAR_DEFAULTFEMALE_UNLOCKSTATE = 0;
	public static int CHAR_MARIE_UNLOCKSTATE = 0;
	public static int CHAR_BASKETBALL_UNLOCKSTATE = 0;
	public static int CHAR_HELMET_UNLOCKSTATE = 0;
	public static int CHAR_GERMAN_UNLOCKSTATE = 0;
	public static int CHAR_DIMEBAG_UNLOCKSTATE = 0;
	//Character Equip States
	public static int CHAR_DEFAULT_EQUIPSTATE = 1;
	public static int CHAR_DEFAULTFEMALE_EQUIPSTATE = 0;
	public static int CHAR_MARIE_EQUIPSTATE = 0;
	public static int CHAR_BASKETBALL_EQUIPSTATE = 0;
	public static int CHAR_HELMET_EQUIPSTATE = 0;
	public static int CHAR_GERMAN_EQUIPSTATE = 0;
	public static int CHAR_DIMEBAG_EQUIPSTATE = 0;

	//Player Stats
	public static int PlayerHealth = 3, PlayerMaxHealth = 3, PlayerWealth = 0;
	//Powerup Levels
	public static int PWRUP_MAGNET_LVL = 0, PWRUP_MAGNET_MAX_LVL = 6;
	public static int PWRUP_MAGNET_FRAMES = 0;
	public static int PWRUP_MAGNET_FRAMES_GRANTED_1 = 600;
	public static int PWRUP_MAGNET_FRAMES_GRANTED_2 = 900;
	public static int PWRUP_MAGNET_FRAMES_GRANTED_3 = 1050;
	public static int PWRUP_MAGNET_FRAMES_GRANTED_4 = 1200;
	public static int PWRUP_MAGNET_FRAMES_GRANTED_5 = 1350;
	public static int PWRUP_MAGNET_FRAMES_GRANTED_6 = 1500;
	public static int PWRUP_INVUL_LVL = 0, PWRUP_INVUL_MAX_LVL = 6;
	public static int PWRUP_INVUL_FRAMES = 0;
	public static int PWRUP_INVUL_FRAMES_GRANTED_1 = 600;
	public static int PWRUP_INVUL_FRAMES_GRANTED_2 = 900;
	public static int PWRUP_INVUL_FRAMES_GRANTED_3 = 1050;
	public static int PWRUP_INVUL_FRAMES_GRANTED_4 = 1200;
	public static int PWRUP_INVUL_FRAMES_GRANTED_5 = 1350;
	public static int PWRUP_INVUL_FRAMES_GRANTED_6 = 1500;
	public static int PWRUP_INVUL_IFRAMES = 90;
	public static int PWRUP_HEALTH_LVL = 0, PWRUP_HEALTH_MAX_LVL = 2;
	public static int PWRUP_MAXHEALTH_LVL = 1, PWRUP_MAXHEALTH_MAX_LVL = 3;
	public static int PWRUP_DASH_LVL = 0, PWRUP_DASH_MAX_LVL = 1;
	public static int PWRUP_MULT_LVL = 0, PWRUP_MULT_MAX_LVL = 6;
	public static int PWRUP_COINQUALITY_LVL = 0, PWRUP_COINQUALITY_MAX_LVL = 4;
	public static int PWRUP_MULT_FRAMES = 0;
	public static int PWRUP_MULT_FRAMES_GRANTED_1 = 600;
	public static int PWRUP_MULT_FRAMES_GRANTED_2 = 900;
	public static int PWRUP_MULT_FRAMES_GRANTED_3 = 1200;
	public static int PWRUP_MULT_FRAMES_GRANTED_4 = 1500;
	public static int PWRUP_MULT_FRAMES_GRANTED_5 = 1650;
	public static int PWRUP_MULT_FRAMES_GRANTED_6 = 1800;
	public static int PWRUP_SPEED_LVL = 1;
	public static int PWRUP_SPEED_FRAMES = 0, PWRUP_SPEED_FRAMES_GRANTED = 600;
	//Consumeable Collection Frames
	public static int currDashMeter = 0, maxDashMeter = 3;
	//Stats
	public static int PlayerWealthCurrGame = 0;
	public static int PlayerWealthAllTime = 0;
	//Scoring
	public static int PlayerScore = 0, PlayerHighScore = 0;
	public static int PlayerScore_WorldBlockInc = 20;
	public static int PlayerScore_CoinInc = 100;
	//Daily Streaks
	public static int DailyRewardStreak = 1, DailyRewardStreakMax = 10, DailyRewardValue = 5;
	public static long DailyRewardLastClaimTime = 0;

	//Ratings
	public static int DoublingRateShown = 0;
	public static int DoublingRateClicked = 0;
	public static int DoublingFollowShown = 0;
	public static int DoublingFollowClicked = 0;

	//Sound
	public AudioSource music, GenericMenuButtonSound, RewardMenuButtonSound, StepASound, StepBSound, JumpSound, CrouchSound, DashSound, CoinPickupSound, PowerupSound, SpeedPowerupSound, DamageTakenSound, CrateBreakSound, GameOverSound;
	public static float musicOriginalValue, GenericMenuButtonOriginalValue, RewardMenuButtonOriginalValue, StepAOriginalValue, StepBOriginalValue, JumpOriginalValue, CrouchOriginalValue, DashOriginalValue, CoinPickupOriginalValue, PowerupOriginalValue, SpeedPowerupOriginalValue, DamageTakenOriginalValue, CrateBreakOriginalValue, GameOverOriginalValue;

	//In-App Purchases
	public GameObject iap_transactionSuccess_Overlay;
	public GameObject iap_transactionFail_Overlay;
	public static GameObject iap_transactionFail_Overlay_delegate;
	public Text iap_adRemoval_PriceText;
	public Text iap_coins1500_PriceText;
	public Text iap_coins3150_PriceText;
	public Text iap_coins6600_PriceText;
	public Text iap_coins10350_PriceText;
	public Text iap_coins20000_PriceText;
	public Text iap_coins50000_PriceText;

	private string iap_adRemovalString = "adremoval";
	private string iap_coins1500String = "coins1500";
	private string iap_coins3150String = "coins3150";
	private string iap_coins6600String = "coins6600";
	private string iap_coins10350String = "coins10350";
	private string iap_coins20000String = "coins20000";
	private string iap_coins50000String = "coins50000";

//AdMob Functionality
		private void RequestRewardBasedVideo()
	{
		#if UNITY_EDITOR
		string adUnitId = "unexpected_platform";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_REWARDED_VIDEO_AD_UNIT_ID";
		#elif UNITY_IOS
		string adUnitId = "YOUR_IOS_REWARDED_VIDEO_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}

	public static void showInterstitial()
	{
		if(interstitial.IsLoaded() && allowAds == true)
		{
			interstitial.Show();
		}
	}

	//AdMob Functionality for rewarded videos
	public static bool playVideoAd()
	{
		if (rewardBasedVideo.IsLoaded ()) {
			rewardBasedVideo.Show ();
			return true;
		} 
		return false;	
	}

	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		RequestRewardBasedVideo();
	}

	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		RequestRewardBasedVideo();
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		PlayerWealth += PlayerWealthCurrGame;
		PlayerWealthAllTime += PlayerWealthCurrGame;
		VideoRewardSuccessfulOverlayCoinText.text = PlayerWealthCurrGame.ToString("#,##0").Replace(",", ".") + " Coins have been added to your balance!";
		VideoRewardSuccessfulOverlay.SetActive(true);
		saveGame ();
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
	}
	private void RequestInterstitial()
	{
		#if UNITY_EDITOR
		string adUnitId = "unexpected_platform";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IOS
		string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);

		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdClosed += HandleOnAdClosed;
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		interstitial.Destroy();
		RequestInterstitial ();
	}

	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		interstitial.Destroy();
		RequestInterstitial ();
	}

	public static void setupWorld()
	{
		//Clear world
		for(int i = 0; i < floorBlocks.Count; i++)
		{
			Destroy (floorBlocks [i]);
		}
		floorBlocks.Clear ();
		for(int i = 0; i < obstacles.Count; i++)
		{
			for (int j = 0; j < obstacles [i].Count; j++)
			{
				Destroy (obstacles [i] [j]);
			}
			obstacles [i].Clear ();
		}
		obstacles.Clear ();
			
		//Generate blocks for display
		for(int i = 0; i < AMT_WBLOCKS_PRESENT; i++)
		{
			GameObject obj = Instantiate (wBlockGenDelegate.getNextWorldBlock()) as GameObject;
			obj.transform.localPosition = new Vector3(i*WORLD_BLOCK_WIDTH + WORLD_BLOCK_DESPAWN_X, WORLD_BLOCK_SPAWNHEIGHT, 0.000f);
			floorBlocks.Add (obj);
			blocksGeneratedSinceLastObstacle++;
		}
	}

	public static void resetAfterGameOver()
	{
		PlayerHitBoxRegular1610delegate.SetActive (true);
		PlayerHitBoxCrouch1610delegate.SetActive (false);
		PlayerHitBoxRegular43delegate.SetActive (true);
		PlayerHitBoxCrouch43delegate.SetActive (false);
		p43MagnetSphereLV1delegate.SetActive (false);
		p1610MagnetSphereLV1delegate.SetActive (false);
		p43MagnetSphereLV2delegate.SetActive (false);
		p1610MagnetSphereLV2delegate.SetActive (false);
		p43MagnetSphereLV3delegate.SetActive (false);
		p1610MagnetSphereLV3delegate.SetActive (false);
	}

	public static void resetFromMenu()
	{
		PlayerMaxHealth = PWRUP_MAXHEALTH_LVL;
		PlayerWealthCurrGame = 0;

		mainCharAnimDelegate.SetInteger ("state", -2);
		mainCharAnimDelegate.Rebind();
		mainCharAnimDelegate.SetFloat ("speedMult", animAspectScalingFactor);
		PlayerHitBoxRegular1610delegate.SetActive (true);
		PlayerHitBoxCrouch1610delegate.SetActive (false);
		PlayerHitBoxRegular43delegate.SetActive (true);
		PlayerHitBoxCrouch43delegate.SetActive (false);

		PlayerHealth = PlayerMaxHealth;
		currDashMeter = 0;

		PWRUP_MAGNET_FRAMES = 0;
		PWRUP_INVUL_FRAMES = 0;
		PWRUP_MULT_FRAMES = 0;
		PWRUP_SPEED_FRAMES = 0;
		if(PWRUP_DASH_LVL == PWRUP_DASH_MAX_LVL)
		{
			dashState = DSH_STATE_RDY;
			DashButtonDelegate.SetActive (true);
		}
		else
		{
			dashState = DSH_STATE_NOT_RDY;
			currDashMeter = -1;
			DashButtonDelegate.SetActive (false);
		}
		jumpState = JMP_STATE_WALK;
		PlayerScore = 0;

		
		WORLD_SCROLL_SPEED = WORLD_SCROLL_SPEED_DEFAULT;
		blocksGeneratedSinceLastObstacle = 0;
		ObstacleFactory.difficulty = 0.0f;
		ObstacleFactory.totalCoinsAllowed = 0;
		ObstacleFactory.currCoinsAllowed = 0;
		ObstacleFactory.despawnAddition = 0;
		ObstacleFactory.despawnsTillAddition = 3;
		ObstacleFactory.coinsGenerated = 0;
	}

	public static void resetFromRetry()
	{
		resetFromMenu ();
		//for retry, we force reset all player positions, otherwise if the player is in any state other than run, or powerups lined up, it affects the retry
		restoreDefPlayerLoc(true, true, true);
	}

	void Awake()
	{
	}

	public static void saveGame()
	{
		//state variables
		PlayerPrefs.SetInt("highscore", PlayerHighScore);
		PlayerPrefs.SetInt("wealth", PlayerWealth);
		PlayerPrefs.SetInt("wealthAllTime", PlayerWealthAllTime);

		//character unlocks
		PlayerPrefs.SetInt("CHAR_DEF_UNLOCK", 1);
		PlayerPrefs.SetInt("CHAR_DEFFEM_UNLOCK", CHAR_DEFAULTFEMALE_UNLOCKSTATE);
		PlayerPrefs.SetInt("CHAR_MARIE_UNLOCK", CHAR_MARIE_UNLOCKSTATE);
		PlayerPrefs.SetInt("CHAR_BASKETBALL_UNLOCK", CHAR_BASKETBALL_UNLOCKSTATE);
		PlayerPrefs.SetInt("CHAR_HELMET_UNLOCK", CHAR_HELMET_UNLOCKSTATE);
		PlayerPrefs.SetInt("CHAR_GERMAN_UNLOCK", CHAR_GERMAN_UNLOCKSTATE);
		PlayerPrefs.SetInt("CHAR_DIMEBAG_UNLOCK", CHAR_DIMEBAG_UNLOCKSTATE);

		//character equip states
		PlayerPrefs.SetInt("CHAR_DEF_EQUIP", CHAR_DEFAULT_EQUIPSTATE);
		PlayerPrefs.SetInt("CHAR_DEFFEM_EQUIP", CHAR_DEFAULTFEMALE_EQUIPSTATE);
		PlayerPrefs.SetInt("CHAR_MARIE_EQUIP", CHAR_MARIE_EQUIPSTATE);
		PlayerPrefs.SetInt("CHAR_BASKETBALL_EQUIP", CHAR_BASKETBALL_EQUIPSTATE);
		PlayerPrefs.SetInt("CHAR_HELMET_EQUIP", CHAR_HELMET_EQUIPSTATE);
		PlayerPrefs.SetInt("CHAR_GERMAN_EQUIP", CHAR_GERMAN_EQUIPSTATE);
		PlayerPrefs.SetInt("CHAR_DIMEBAG_EQUIP", CHAR_DIMEBAG_EQUIPSTATE);

		//powerups
		PlayerPrefs.SetInt("PWR_COINMULT_LVL", PWRUP_MULT_LVL);
		PlayerPrefs.SetInt("PWR_COINQUALITY_LVL", PWRUP_COINQUALITY_LVL);
		PlayerPrefs.SetInt("PWR_MAXHEALTH_LVL", PWRUP_MAXHEALTH_LVL);
		PlayerPrefs.SetInt("PWR_DASH_LVL", PWRUP_DASH_LVL);
		PlayerPrefs.SetInt("PWR_INVUL_LVL", PWRUP_INVUL_LVL);
		PlayerPrefs.SetInt("PWR_HEALTH_LVL", PWRUP_HEALTH_LVL);
		PlayerPrefs.SetInt("PWR_MAGNET_LVL", PWRUP_MAGNET_LVL);

		//daily rewards
		PlayerPrefs.SetInt("daily_reward_streak", DailyRewardStreak);
		PlayerPrefs.SetString("daily_reward_claimtime", DailyRewardLastClaimTime.ToString());
		PlayerPrefs.SetInt ("daily_challenge1_type", dailyChallenges [0].CHALLENGE_TYPE);
		PlayerPrefs.SetInt ("daily_challenge2_type", dailyChallenges [1].CHALLENGE_TYPE);
		PlayerPrefs.SetInt ("daily_challenge1_prog", dailyChallenges [0].CHALLENGE_PROGRESS_AMT);
		PlayerPrefs.SetInt ("daily_challenge2_prog", dailyChallenges [1].CHALLENGE_PROGRESS_AMT);
		PlayerPrefs.SetInt ("daily_challenge1_complete", dailyChallenges [0].isCompleted);
		PlayerPrefs.SetInt ("daily_challenge2_complete", dailyChallenges [1].isCompleted);

		//ratings
		PlayerPrefs.SetInt ("doubling_rateshown", DoublingRateShown);
		PlayerPrefs.SetInt ("doubling_rateclicked", DoublingRateClicked);
		PlayerPrefs.SetInt ("doubling_followshown", DoublingFollowShown);
		PlayerPrefs.SetInt ("doubling_followclicked", DoublingFollowClicked);

		//ads
		PlayerPrefs.SetString ("allowAds", allowAds.ToString ());

		//sounds / mutes
		PlayerPrefs.SetString ("muteStateMusic", (SettingsMuteMusicCheckbox.isChecked).ToString ());
		PlayerPrefs.SetString ("muteStateSound", (SettingsMuteSoundCheckbox.isChecked).ToString ());
		PlayerPrefs.SetString ("volumeMusic", (musicVolumeSlider_delegate.value).ToString ());
		PlayerPrefs.SetString ("volumeSound", (soundVolumeSlider_delegate.value).ToString ());

		PlayerPrefs.Save();
	}

	public void loadGame()
	{
		//state variables
		PlayerHighScore = PlayerPrefs.GetInt("highscore", 0);
		PlayerWealth = PlayerPrefs.GetInt("wealth", 0);
		PlayerWealthAllTime = PlayerPrefs.GetInt("wealthAllTime", 0);

		//character unlocks
		CHAR_DEFAULTFEMALE_UNLOCKSTATE = PlayerPrefs.GetInt("CHAR_DEFFEM_UNLOCK", 0);
		CHAR_MARIE_UNLOCKSTATE = PlayerPrefs.GetInt("CHAR_MARIE_UNLOCK", 0);
		CHAR_BASKETBALL_UNLOCKSTATE = PlayerPrefs.GetInt("CHAR_BASKETBALL_UNLOCK", 0);
		CHAR_HELMET_UNLOCKSTATE = PlayerPrefs.GetInt("CHAR_HELMET_UNLOCK", 0);
		CHAR_GERMAN_UNLOCKSTATE = PlayerPrefs.GetInt("CHAR_GERMAN_UNLOCK", 0);
		CHAR_DIMEBAG_UNLOCKSTATE = PlayerPrefs.GetInt("CHAR_DIMEBAG_UNLOCK", 0); 

		//character equip states
		CHAR_DEFAULT_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_DEF_EQUIP", 1);
		CHAR_DEFAULTFEMALE_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_DEFFEM_EQUIP", 0);
		CHAR_MARIE_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_MARIE_EQUIP", 0);
		CHAR_BASKETBALL_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_BASKETBALL_EQUIP", 0);
		CHAR_HELMET_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_HELMET_EQUIP", 0);
		CHAR_GERMAN_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_GERMAN_EQUIP", 0);
		CHAR_DIMEBAG_EQUIPSTATE = PlayerPrefs.GetInt("CHAR_DIMEBAG_EQUIP", 0); 

		applyProperCharacterModel ();

		//powerups
		PWRUP_MULT_LVL = PlayerPrefs.GetInt("PWR_COINMULT_LVL", 0);
		PWRUP_COINQUALITY_LVL = PlayerPrefs.GetInt("PWR_COINQUALITY_LVL", 0);
		PWRUP_MAXHEALTH_LVL = PlayerPrefs.GetInt("PWR_MAXHEALTH_LVL", 1);
		PWRUP_DASH_LVL = PlayerPrefs.GetInt("PWR_DASH_LVL", 0);
		PWRUP_INVUL_LVL = PlayerPrefs.GetInt("PWR_INVUL_LVL", 0);
		PWRUP_HEALTH_LVL = PlayerPrefs.GetInt("PWR_HEALTH_LVL", 0);
		PWRUP_MAGNET_LVL = PlayerPrefs.GetInt("PWR_MAGNET_LVL", 0);

		//daily rewards
		DailyRewardStreak = PlayerPrefs.GetInt ("daily_reward_streak", 1);
		DailyRewardLastClaimTime = long.Parse (PlayerPrefs.GetString ("daily_reward_claimtime", "0"));
		int challenge1Type = PlayerPrefs.GetInt ("daily_challenge1_type", 0);
		int challenge2Type = PlayerPrefs.GetInt ("daily_challenge2_type", 2);
		int challenge1Progress = PlayerPrefs.GetInt ("daily_challenge1_prog", 0);
		int challenge2Progress = PlayerPrefs.GetInt ("daily_challenge2_prog", 0);
		int challenge1Complete = PlayerPrefs.GetInt ("daily_challenge1_complete", 0);
		int challenge2Complete = PlayerPrefs.GetInt ("daily_challenge2_complete", 0);

		dailyChallenges = new DailyChallenge[2];
		dailyChallenges [0] = DailyChallenge.reconstructChallenge (challenge1Type, challenge1Progress, challenge1Complete);
		dailyChallenges [1] = DailyChallenge.reconstructChallenge (challenge2Type, challenge2Progress, challenge2Complete);

		//ratings
		DoublingRateShown = PlayerPrefs.GetInt ("doubling_rateshown", 0);
		DoublingRateClicked = PlayerPrefs.GetInt ("doubling_rateclicked", 0);
		DoublingFollowShown = PlayerPrefs.GetInt ("doubling_followshown", 0);
		DoublingFollowClicked = PlayerPrefs.GetInt ("doubling_followclicked", 0);

		//ads
		allowAds = Convert.ToBoolean(PlayerPrefs.GetString ("allowAds", true.ToString ()));

		//sounds / mutes
		SettingsMuteMusicCheckbox.isChecked = Convert.ToBoolean(PlayerPrefs.GetString ("muteStateMusic", false.ToString ()));
		SettingsMuteSoundCheckbox.isChecked = Convert.ToBoolean(PlayerPrefs.GetString ("muteStateSound", false.ToString ()));
		musicVolumeSlider_delegate.value = float.Parse(PlayerPrefs.GetString ("volumeMusic", "1"));
		soundVolumeSlider_delegate.value = float.Parse(PlayerPrefs.GetString ("volumeSound", "1"));

		updateSoundsOnLoad ();
	}

	public void applyProperCharacterModel()
	{
		//Assumes that only 1 is selected at a time
		if(CHAR_DEFAULT_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = DefaultMesh;
			charModel.material = DefaultMat;
			charModel43.sharedMesh = DefaultMesh;
			charModel43.material = DefaultMat;
			return;
		}
		else if(CHAR_DEFAULTFEMALE_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = DefaultFemMesh;
			charModel.material = DefaultFemMat;
			charModel43.sharedMesh = DefaultFemMesh;
			charModel43.material = DefaultFemMat;
			return;
		}
		else if(CHAR_MARIE_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = MarieMesh;
			charModel.material = MarieMat;
			charModel43.sharedMesh = MarieMesh;
			charModel43.material = MarieMat;
			return;
		}
		else if(CHAR_BASKETBALL_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = BasketballMesh;
			charModel.material = BasketballMat;
			charModel43.sharedMesh = BasketballMesh;
			charModel43.material = BasketballMat;
			return;
		}
		else if(CHAR_HELMET_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = HelmetMesh;
			charModel.material = HelmetMat;
			charModel43.sharedMesh = HelmetMesh;
			charModel43.material = HelmetMat;
			return;
		}
		else if(CHAR_GERMAN_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = GermanMesh;
			charModel.material = GermanMat;
			charModel43.sharedMesh = GermanMesh;
			charModel43.material = GermanMat;
			return;
		}
		else if(CHAR_DIMEBAG_EQUIPSTATE == 1)
		{
			charModel.sharedMesh = DimebagMesh;
			charModel.material = DimebagMat;
			charModel43.sharedMesh = DimebagMesh;
			charModel43.material = DimebagMat;
			return;
		}
	}


	// Use this for initialization
	void Start ()
	{
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount = 0;  // VSync must be disabled

		p43delegate = player43;
		p1610delegate = player1610;

		PlayerHitBoxRegular1610delegate = PlayerHitBoxRegular1610;
		PlayerHitBoxCrouch1610delegate = PlayerHitBoxCrouch1610;
		PlayerHitBoxRegular43delegate = PlayerHitBoxRegular43;
		PlayerHitBoxCrouch43delegate = PlayerHitBoxCrouch43;

		p43MagnetSphereLV1delegate = p43MagnetSphereLV1;
		p1610MagnetSphereLV1delegate = p1610MagnetSphereLV1;
		p43MagnetSphereLV2delegate = p43MagnetSphereLV2;
		p1610MagnetSphereLV2delegate = p1610MagnetSphereLV2;
		p43MagnetSphereLV3delegate = p43MagnetSphereLV3;
		p1610MagnetSphereLV3delegate = p1610MagnetSphereLV3;

		DashButtonDelegate = DashButton;

		//load options
		musicVolumeSlider_delegate = musicVolumeSlider;
		soundVolumeSlider_delegate = soundVolumeSlider;
		loadGame ();

		//do daily rewards here
		long currTime = System.DateTime.Now.Ticks;
		long dayTime = 864000000000;
		long oldDay = currTime - (dayTime);
		long twoDayFirstClaim = currTime - 2*(dayTime);
		if(oldDay >= DailyRewardLastClaimTime && twoDayFirstClaim <= DailyRewardLastClaimTime && DailyRewardLastClaimTime != 0 && DailyRewardLastClaimTime != 1) //first claim available
		{
			int thisDayReward = (DailyRewardStreak*DailyRewardValue);
			int nextDayReward = (DailyRewardStreak+1)*DailyRewardValue;
			if(nextDayReward > (DailyRewardStreakMax*DailyRewardValue))
			{
				nextDayReward = DailyRewardStreakMax*DailyRewardValue;
			}
			DailyRewardInfoText.text = "Reward today: " + thisDayReward + " Coins" + "\nReward tomorrow: " + nextDayReward + " Coins";
			DailyRewardOverlay.SetActive (true);
			//Generate Challenges
			dailyChallenges = DailyChallenge.generateChallengePair();
		}
		else if(DailyRewardLastClaimTime == 0)	//save data is fresh, so never played
		{
			DailyRewardLastClaimTime = 1; //special 1 to signify first claim
			PlayerPrefs.SetString("daily_reward_claimtime", DailyRewardLastClaimTime.ToString());
			//Generate Challenges
			dailyChallenges = DailyChallenge.generateChallengePair();
			PlayerPrefs.SetInt ("daily_challenge1_type", dailyChallenges [0].CHALLENGE_TYPE);
			PlayerPrefs.SetInt ("daily_challenge2_type", dailyChallenges [1].CHALLENGE_TYPE);
			PlayerPrefs.SetInt ("daily_challenge1_prog", dailyChallenges [0].CHALLENGE_PROGRESS_AMT);
			PlayerPrefs.SetInt ("daily_challenge2_prog", dailyChallenges [1].CHALLENGE_PROGRESS_AMT);
		}
		else if(DailyRewardLastClaimTime == 1) //first claim available but before end of day
		{
			int thisDayReward = (DailyRewardStreak*DailyRewardValue);
			int nextDayReward = (DailyRewardStreak+1)*DailyRewardValue;
			if(nextDayReward > (DailyRewardStreakMax*DailyRewardValue))
			{
				nextDayReward = DailyRewardStreakMax*DailyRewardValue;
			}
			DailyRewardInfoText.text = "Reward today: " + thisDayReward + " Coins" + "\nReward tomorrow: " + nextDayReward + " Coins";
			DailyRewardOverlay.SetActive (true);
		}
		else if(twoDayFirstClaim > DailyRewardLastClaimTime) //they have missed atleast 1 day
		{
			DailyRewardStreak = 1; //they lost their streak.. set to 1
			int thisDayReward = (DailyRewardStreak*DailyRewardValue);
			int nextDayReward = (DailyRewardStreak+1)*DailyRewardValue;
			if(nextDayReward > (DailyRewardStreakMax*DailyRewardValue))
			{
				nextDayReward = DailyRewardStreakMax*DailyRewardValue;
			}
			DailyRewardInfoText.text = "Reward today: " + thisDayReward + " Coins" + "\nReward tomorrow: " + nextDayReward + " Coins";
			DailyRewardOverlay.SetActive (true);
			dailyChallenges = DailyChallenge.generateChallengePair();
		}
		MainMenuOverlay.SetActive (false);
		MainMenuOverlay.SetActive (true);

		//handle aspect scaling for non 4:3 and 16:9 displays
		wBlockGenDelegate = wBlockGen;
		setupWorld ();

		WORLD_SCROLL_SPEED_DEFAULT = WORLD_SCROLL_SPEED_DEFAULT * ((float)Screen.width / (float)Screen.height)/nativeAspectFactor;
		WORLD_SCROLL_SPEED = WORLD_SCROLL_SPEED*((float)Screen.width/(float)Screen.height)/nativeAspectFactor;

		jumpAnimTargetHeightFrame = (long)(jumpAnimTargetHeightFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));
		jumpAnimFinishFrame = (long)(jumpAnimFinishFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));

		crouchAnimTargetFrame = (long)(crouchAnimTargetFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));
		crouchAnimAscendFrame = (long)(crouchAnimAscendFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));
		crouchAnimFinishFrame = (long)(crouchAnimFinishFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));

		dashAnimTargetFrame = (long)(dashAnimTargetFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));
		dashAnimDecayFrame = (long)(dashAnimDecayFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));
		dashAnimFinishFrame = (long)(dashAnimFinishFrame*(nativeAspectFactor/((float)Screen.width/(float)Screen.height)));

		if(((double)Screen.width/(double)Screen.height) > 1.58)
		{
			is1610 = true;
			player43wrapper.SetActive (false);
			player1610wrapper.SetActive (true);
			mainCharAnimDelegate = mainCharAnim; 
		}
		else
		{
			player43wrapper.SetActive (true);
			player1610wrapper.SetActive (false);
			mainCharAnimDelegate = mainCharAnim43; 
		}

		aspectScalingFactor = nativeAspectFactor/((float)Screen.width/(float)Screen.height);
		animAspectScalingFactor = ((float)Screen.width/(float)Screen.height)/nativeAspectFactor;
		mainCharAnimDelegate.SetFloat ("speedMult", animAspectScalingFactor); //from animator step motion override

		//do adMob stuff here
		// Initialize the Google Mobile Ads SDK.
		#if UNITY_EDITOR
		string appId = "unexpected_platform";
		#elif UNITY_ANDROID
		string appId = "YOUR_ANDROID_ADMOB_APP_ID";
		#elif UNITY_IOS
		string appId = "YOUR_IOS_ADMOB_APP_ID";
		#else
		string appId = "unexpected_platform";
		#endif

		MobileAds.Initialize(appId);

		//rewarded videos
		// Get singleton reward based video ad reference.
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		// Called when an ad request has successfully loaded.
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		// Called when an ad request failed to load.
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		// Called when an ad is shown.
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		// Called when the ad starts to play.
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		// Called when the user should be rewarded for watching a video.
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		// Called when the ad is closed.
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		// Called when the ad click caused the user to leave the application.
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		//regular ads
		RequestRewardBasedVideo();
		RequestInterstitial();

		//in-app purchases
		this.InitializePurchasing ();
	}

	// Update is called once per frame
	void Update ()
	{
		//poll state here
		coinmeterText.text = PlayerWealth.ToString("#,##0").Replace(",", ".");
		menuCoinMeterText.text = PlayerWealth.ToString("#,##0").Replace(",", ".");
		shopCoinMeterText.text = PlayerWealth.ToString("#,##0").Replace(",", ".");
		inappCoinMeterText.text = PlayerWealth.ToString ("#,##0").Replace (",", ".");
		scoremeterText.text = "SCORE: " + PlayerScore.ToString("#,##0").Replace(",", ".");

		//Set character animation states. State -1 indicates startup, state -2 indicates character model swap, all other states are default running
		if (GAMESTATE == GAMESTATE_RUNNING)
		{
			//Jump Animations
			if (jumpState == JMP_STATE_WALK && dashState != DSH_STATE_DSH) //State 0 is Running, in loopback run.
			{
				if (mainCharAnimDelegate.GetInteger ("state") == -2) //This is the swapping indicator -> do NOT change to the default run state, as this will jump to the endrun of the swapped char
				{
					mainCharAnimDelegate.SetInteger ("state", -1); //go to the startup state to get us looping again
				}
				else
				{
					mainCharAnimDelegate.SetInteger ("state", 0); //run default
				}
			}
			if (jumpState != JMP_STATE_WALK && jumpState != JMP_STATE_CROUCH)
			{
				jumpAnimCurrFrame++;
				//Lock in the character position in lateral locally, as the dash animation pushes the character much farther away. This is circumvented in the jump state.
				if (jumpAnimCurrFrame == jumpAnimTargetHeightFrame) //the frame before we ascend, capture the location
				{
					p43locJMP = player43.transform.localPosition;
					p1610locJMP = player1610.transform.localPosition;
				}
				if (jumpAnimCurrFrame < jumpAnimTargetHeightFrame)
				{
					//Translate the character from sitting at 0ft to the max jump height, this portion of the jump should take approx. 215 milliseconds 
					//When initiating, have the character model be set to ground height, therefore locking in jump at frame 0 to get proper use of the sine function
					float arg = (halfPI) + (((float)jumpAnimCurrFrame / (float)jumpAnimTargetHeightFrame) * halfPI); //3pi/2 plus offset param.. 
					float ySF = Mathf.Sin (arg); //need to translate by -1 (from -1 to 1 exclusive), so use arguments -> 3pi/2 - pi/ (3pi/2 plus offset param) offset 
					translatePlayer (0f, ySF * 0.15f, 0.000f);
				}
				else if (jumpAnimCurrFrame <= jumpAnimFinishFrame)
				{
					mainCharAnimDelegate.SetInteger ("state", 2); //set the character to running in air, this state must loopback, otherwise use arg shift to continue the curve down to 0
					//Apex of jump, so we animate the character descending the sine function as it starts at 0 and tapers off into x->inf
					//Hold this frame for a bit longer than 215ms -- ie until the jump count register arrives to totalframes which will be total length of animation, will run until this time elapses
					//This is a tad more complex
					//argument starts at 3pi/2 and decreases towards 0 very slowly; 
					//extending past total time, the calculation should result in the graph returning to the baseline of y=0
					//  ie, total of 3pi ie sine(3pi)*.1 yields 0 offset in y axis, therefore use pi/2 plus a multiple to finish the graph 3/2 the latter in the decay section
					float arg = (halfPI) + (((float)(jumpAnimCurrFrame - jumpAnimTargetHeightFrame) / (float)(jumpAnimFinishFrame-jumpAnimTargetHeightFrame)) * Mathf.PI * 3); //3pi/2 plus offset param.. 
					float ySF = Mathf.Sin (arg);
					translatePlayer (0f, ySF * 0.01f, 0.000f);
				}
				else if (jumpAnimCurrFrame < jumpAnimFinishFrame+jumpAnimTargetHeightFrame)
				{
					mainCharAnimDelegate.SetInteger ("state", 3); //set the character in the fall animation
					//Start falling the character at the previously locked frame, and finish when we have less than 215ms to land (new total time remaining is equal to the frame count of the descent anim cycle
					//At the final frame, call the restore char pos func to set the player back on the ground
					float arg = ((float)(jumpAnimCurrFrame - jumpAnimFinishFrame) / (float)jumpAnimTargetHeightFrame) * halfPI;
					float ySF = Mathf.Sin (arg);
					ySF = -ySF; //mirror across y axis
					if (jumpState == JMP_STATE_BASEJMP)
					{
						translatePlayer (0f, ySF * 0.15f, 0.000f);
					}
					else
					{
						translatePlayer (0f, ySF * 0.3f, 0.000f);
					}
				}
				else
				{
					mainCharAnimDelegate.SetInteger ("state", 0);
					jumpState = JMP_STATE_WALK;
					restoreDefPlayerLoc (false, true, false);
				}
			}
			//Dash Animations
			if (dashState == DSH_STATE_DSH)
			{
				if (dashAnimCurrFrame < dashAnimTargetFrame)
				{
					translatePlayer (0.3f, 0f, 0f);
					dashAnimCurrFrame ++;
					if (jumpState == JMP_STATE_CROUCH)
					{
						mainCharAnimDelegate.SetInteger ("state", 15); //drilldash
					}
					else
					{
						mainCharAnimDelegate.SetInteger ("state", 9); //startdash
					}
				}
				
				else if (dashAnimCurrFrame < dashAnimDecayFrame)
				{
					dashAnimCurrFrame ++;
					if (jumpState == JMP_STATE_CROUCH)
					{
						mainCharAnimDelegate.SetInteger ("state", 15); //drilldash
					}
					else
					{
						mainCharAnimDelegate.SetInteger ("state", 10); //loopdash
					}
				}
				
				else if (dashAnimCurrFrame < dashAnimFinishFrame)
				{
					dashAnimCurrFrame++;
					translatePlayer (-0.3f, 0f, 0f); //Allows the charcter to scroll back into frame rather than sticking out on the dolly pan
					//check if the character is in a jump context: teh player may have jumped into a dash->, if so, the jump anim should take precedent over the end dash
					if (jumpState == JMP_STATE_WALK)
					{
						mainCharAnimDelegate.SetInteger ("state", 11); //enddash
					}
					else if (jumpState == JMP_STATE_BASEJMP || jumpState == JMP_STATE_DBLJMP)
					{
						mainCharAnimDelegate.SetInteger ("state", 12); //aircloseout
					}
					else if (jumpState == JMP_STATE_CROUCH)
					{
						mainCharAnimDelegate.SetInteger ("state", 15); //drilldash
					}
				}
				else
				{
					dashAnimCurrFrame = 0;
					dashState = DSH_STATE_NOT_RDY; //dash used, halt for meter refill
					restoreDefPlayerLoc (true, false, false);
					WORLD_SCROLL_SPEED = WORLD_SCROLL_SPEED_DEFAULT;
				}
			}

			//Crouch Animation
			if (jumpState == JMP_STATE_CROUCH)
			{
				if (crouchAnimCurrFrame < crouchAnimTargetFrame)
				{
					crouchAnimCurrFrame++;
					PlayerHitBoxRegular1610.SetActive (false);
					PlayerHitBoxCrouch1610.SetActive (true);
					PlayerHitBoxRegular43.SetActive (false);
					PlayerHitBoxCrouch43.SetActive (true);
				}
				else if (crouchAnimCurrFrame < crouchAnimAscendFrame)
				{
					crouchAnimCurrFrame++;
					mainCharAnimDelegate.SetInteger ("state", 6);
				}
				else if (crouchAnimCurrFrame < crouchAnimFinishFrame) //Last part of animation, do not change crouch playstate until complete
				{
					crouchAnimCurrFrame++;
					mainCharAnimDelegate.SetInteger ("state", 7);
				}
				else
				{
					PlayerHitBoxRegular1610.SetActive (true);
					PlayerHitBoxCrouch1610.SetActive (false);
					PlayerHitBoxRegular43.SetActive (true);
					PlayerHitBoxCrouch43.SetActive (false);
					crouchAnimCurrFrame = 0;
					jumpState = JMP_STATE_WALK;
					restoreDefPlayerLoc (false, true, false);
					mainCharAnimDelegate.SetInteger ("state", 8);
				}
			}

			//Powerup Manager
			//Magnet
			if (PWRUP_MAGNET_FRAMES > 0)
			{
				PWRUP_MAGNET_FRAMES--;
				if (PWRUP_MAGNET_LVL <= 2)
				{
					p43MagnetSphereLV1.SetActive (true);
					p1610MagnetSphereLV1.SetActive (true);
					p43MagnetSphereLV2.SetActive (false);
					p1610MagnetSphereLV2.SetActive (false);
					p43MagnetSphereLV3.SetActive (false);
					p1610MagnetSphereLV3.SetActive (false);
				}
				else if (PWRUP_MAGNET_LVL <= 4)
				{
					p43MagnetSphereLV1.SetActive (false);
					p1610MagnetSphereLV1.SetActive (false);
					p43MagnetSphereLV2.SetActive (true);
					p1610MagnetSphereLV2.SetActive (true);
					p43MagnetSphereLV3.SetActive (false);
					p1610MagnetSphereLV3.SetActive (false);
				}
				else
				{
					p43MagnetSphereLV1.SetActive (false);
					p1610MagnetSphereLV1.SetActive (false);
					p43MagnetSphereLV2.SetActive (false);
					p1610MagnetSphereLV2.SetActive (false);
					p43MagnetSphereLV3.SetActive (true);
					p1610MagnetSphereLV3.SetActive (true);
				}
			}
			else
			{
				if(CHAR_MARIE_EQUIPSTATE == 1)
				{
					p43MagnetSphereLV1.SetActive (true);
					p1610MagnetSphereLV1.SetActive (true);
					p43MagnetSphereLV2.SetActive (false);
					p1610MagnetSphereLV2.SetActive (false);
					p43MagnetSphereLV3.SetActive (false);
					p1610MagnetSphereLV3.SetActive (false);
				}
				else if (CHAR_GERMAN_EQUIPSTATE == 1)
				{
					p43MagnetSphereLV1.SetActive (false);
					p1610MagnetSphereLV1.SetActive (false);
					p43MagnetSphereLV2.SetActive (true);
					p1610MagnetSphereLV2.SetActive (true);
					p43MagnetSphereLV3.SetActive (false);
					p1610MagnetSphereLV3.SetActive (false);
				}
				else
				{
					p43MagnetSphereLV1.SetActive (false);
					p1610MagnetSphereLV1.SetActive (false);
					p43MagnetSphereLV2.SetActive (false);
					p1610MagnetSphereLV2.SetActive (false);
					p43MagnetSphereLV3.SetActive (false);
					p1610MagnetSphereLV3.SetActive (false);
				}
			}
			//Invulnerability Indicator Flash (Reddening)
			//this is handled by the health func, since the frames is manipulated here
			if (PWRUP_INVUL_FRAMES > 0)
			{
				PWRUP_INVUL_FRAMES--;
			}
			//Coin Multiplier
			if (PWRUP_MULT_FRAMES > 0)
			{
				PWRUP_MULT_FRAMES--;
			}
			//Speed Shoe, do it last since we also restore animation speed multiplier here -- try to avaid simply overwriting it in any other places
			if (PWRUP_SPEED_FRAMES > 0)
			{
				mainCharAnimDelegate.SetFloat ("speedMult", (animAspectScalingFactor*1.35f)); //speed up float control for animation to receive higher speed/frame
				//Also, each block will be traveling 1.35 times faster, meaning 1.35 times the obstacles / wblocks will be generated
				PWRUP_SPEED_FRAMES--;
				WORLD_SCROLL_SPEED = WORLD_SCROLL_SPEED_DEFAULT * 1.35f;
				if (PWRUP_SPEED_FRAMES == 0)
				{
					//If the timer has expired, restore motion vars
					WORLD_SCROLL_SPEED = WORLD_SCROLL_SPEED_DEFAULT;
					mainCharAnimDelegate.SetFloat ("speedMult", animAspectScalingFactor); //restore to base speed
				}
			}

			//Iterate through the lists and run everything through.
			for (int i = 0; i < floorBlocks.Count; ++i)
			{
				floorBlocks [i].transform.Translate (WORLD_SCROLL_SPEED, 0f, 0f);
				if (floorBlocks [i].transform.localPosition.x < (WORLD_BLOCK_DESPAWN_X))
				{
					Destroy (floorBlocks [i]);
					floorBlocks.RemoveAt (i);
					i--;
				}
			}
			for (int i = 0; i < obstacles.Count; ++i)
			{
				for (int j = 0; j < obstacles [i].Count; ++j)
				{
					if (obstacles [i] [j] != null)
					{
						obstacles [i] [j].transform.Translate (WORLD_SCROLL_SPEED, 0f, 0f);
						if (obstacles [i] [j].transform.localPosition.x < (WORLD_BLOCK_DESPAWN_X))
						{
							//IF WE DESPAWN A COIN; INCREMENT BY A COUNT; IF WE REACH THE COUNT FOR INCREASE, INCREASE BY 1
							if (obstacles [i] [j].tag == "Coin")
							{
								ObstacleFactory.despawnsTillAddition--;
								if (ObstacleFactory.despawnsTillAddition == 0)
								{
									ObstacleFactory.despawnsTillAddition = 3; //reset the val
									ObstacleFactory.despawnAddition++; //increase the coins granted via the despawn additions
								}
							}

							Destroy (obstacles [i] [j]);
							obstacles [i].RemoveAt (j);
							j--;
						}
					}
					else
					{
						obstacles [i].RemoveAt (j);
						j--;
					}
				}
				if (obstacles[i].Count == 0)
				{
					obstacles.RemoveAt (i);
					i--;
				}
			}
			//Check if we need to gen a new wblock
			while (floorBlocks.Count < AMT_WBLOCKS_PRESENT)
			{
				//Generate straight world blocks
				GameObject wBlockTemp = Instantiate (wBlockGen.getNextWorldBlock ()) as GameObject;
				wBlockTemp.transform.localPosition = new Vector3 (floorBlocks [floorBlocks.Count - 1].transform.localPosition.x + WORLD_BLOCK_WIDTH, WORLD_BLOCK_SPAWNHEIGHT, 0.000f);
				floorBlocks.Add (wBlockTemp);
				blocksGeneratedSinceLastObstacle++;
				PlayerScore += PlayerScore_WorldBlockInc;
			}
			//Check if we need to gen an obstacle
			if(blocksGeneratedSinceLastObstacle >= WORLD_BLOCK_TO_GEN_OBSTACLE)
			{
				obstacles.Add(obstacleGen.generateObstacle ());
				blocksGeneratedSinceLastObstacle = 0;
				if (dashState == DSH_STATE_NOT_RDY && PWRUP_DASH_LVL == PWRUP_DASH_MAX_LVL) //not ready but purchased, continue filling
				{
					currDashMeter++;
					if (currDashMeter == maxDashMeter)
					{
						currDashMeter = 0;
						dashState = DSH_STATE_RDY;
					}
				}
				else if (dashState == DSH_STATE_NOT_RDY && PWRUP_DASH_LVL != PWRUP_DASH_MAX_LVL) //not ready not purchased, do nothing
				{
					currDashMeter = -1;
				}
				else
				{
					//dash state is ready: do nothing
					currDashMeter = 0;
				}
			}
		}
	}

	private void translatePlayer(float X, float Y, float Z)
	{
		player43.transform.Translate (X / aspectScalingFactor, Y / aspectScalingFactor, Z / aspectScalingFactor);
		player1610.transform.Translate (X / aspectScalingFactor, Y / aspectScalingFactor, Z / aspectScalingFactor);
	}

	private static void restoreDefPlayerLoc(bool X, bool Y, bool Z)
	{
		//perform in local space
		Vector3 localPlayer43 = new Vector3 (p43locDef.x, p43locDef.y, p43locDef.z);
		Vector3 localPlayer1610 = new Vector3 (p1610locDef.x, p1610locDef.y, p1610locDef.z);
		if (X == false)
		{
			localPlayer43.x = p43delegate.transform.localPosition.x;
			localPlayer1610.x = p1610delegate.transform.localPosition.x;
		}
		if (Y == false)
		{
			localPlayer43.y = p43delegate.transform.localPosition.y;
			localPlayer1610.y = p1610delegate.transform.localPosition.y;
		}
		if (Z == false)
		{
			localPlayer43.z = p43delegate.transform.localPosition.z;
			localPlayer1610.z = p1610delegate.transform.localPosition.z;
		}

		p43delegate.transform.localPosition = localPlayer43;
		p1610delegate.transform.localPosition = localPlayer1610;
	}

	public static void restoreJmpPlayerLoc(bool X, bool Y, bool Z)
	{
		Vector3 localPlayer43 = new Vector3 (p43locJMP.x, p43locJMP.y, p43locJMP.z);
		Vector3 localPlayer1610 = new Vector3 (p1610locJMP.x, p1610locJMP.y, p1610locJMP.z);
		if (X == false)
		{
			localPlayer43.x = p43delegate.transform.localPosition.x;
			localPlayer1610.x = p1610delegate.transform.localPosition.x;
		}
		if (Y == false)
		{
			localPlayer43.y = p43delegate.transform.localPosition.y;
			localPlayer1610.y = p1610delegate.transform.localPosition.y;
		}
		if (Z == false)
		{
			localPlayer43.z = p43delegate.transform.localPosition.z;
			localPlayer1610.z = p1610delegate.transform.localPosition.z;
		}

		p43delegate.transform.localPosition = localPlayer43;
		p1610delegate.transform.localPosition = localPlayer1610;
	}

	public void updateSoundsOnLoad()
	{
		musicOriginalValue = music.volume;
		GenericMenuButtonOriginalValue = GenericMenuButtonSound.volume;
		RewardMenuButtonOriginalValue = RewardMenuButtonSound.volume;
		StepAOriginalValue = StepASound.volume;
		StepBOriginalValue = StepBSound.volume;
		JumpOriginalValue = JumpSound.volume;
		CrouchOriginalValue = CrouchSound.volume;
		DashOriginalValue = DashSound.volume;
		CoinPickupOriginalValue = CoinPickupSound.volume;
		PowerupOriginalValue = PowerupSound.volume;
		SpeedPowerupOriginalValue = SpeedPowerupSound.volume;
		DamageTakenOriginalValue = DamageTakenSound.volume;
		CrateBreakOriginalValue = CrateBreakSound.volume;
		GameOverOriginalValue = GameOverSound.volume;

		if (SettingsMuteMusicCheckbox.isChecked == true) {
			music.volume = 0.0f;
		}
		else
		{
			music.volume = musicOriginalValue*musicVolumeSlider.value;
		}
		
		if (SettingsMuteSoundCheckbox.isChecked == true) {
			GenericMenuButtonSound.volume = 0.0f;
			RewardMenuButtonSound.volume = 0.0f;
			StepASound.volume = 0.0f;
			StepBSound.volume = 0.0f;
			JumpSound.volume = 0.0f;
			CrouchSound.volume = 0.0f;
			DashSound.volume = 0.0f;
			CoinPickupSound.volume = 0.0f;
			PowerupSound.volume = 0.0f;
			SpeedPowerupSound.volume = 0.0f;
			DamageTakenSound.volume = 0.0f;
			CrateBreakSound.volume = 0.0f;
			GameOverSound.volume = 0.0f;
		}
		else
		{
			GenericMenuButtonSound.volume = GenericMenuButtonOriginalValue*soundVolumeSlider.value;
			RewardMenuButtonSound.volume = RewardMenuButtonOriginalValue*soundVolumeSlider.value;
			StepASound.volume = StepAOriginalValue*soundVolumeSlider.value;
			StepBSound.volume = StepBOriginalValue*soundVolumeSlider.value;
			JumpSound.volume = JumpOriginalValue*soundVolumeSlider.value;
			CrouchSound.volume = CrouchOriginalValue*soundVolumeSlider.value;
			DashSound.volume = DashOriginalValue*soundVolumeSlider.value;
			CoinPickupSound.volume = CoinPickupOriginalValue*soundVolumeSlider.value;
			PowerupSound.volume = PowerupOriginalValue*soundVolumeSlider.value;
			SpeedPowerupSound.volume = SpeedPowerupOriginalValue*soundVolumeSlider.value;
			DamageTakenSound.volume = DamageTakenOriginalValue*soundVolumeSlider.value;
			CrateBreakSound.volume = CrateBreakOriginalValue*soundVolumeSlider.value;
			GameOverSound.volume = GameOverOriginalValue*soundVolumeSlider.value;
		}
	}

	public void InitializePurchasing()
	{
		if (IsInitialized ()) {
			return;
		}
		iap_transactionFail_Overlay_delegate = iap_transactionFail_Overlay;
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (iap_adRemovalString, ProductType.NonConsumable);
		builder.AddProduct (iap_coins1500String, ProductType.Consumable);
		builder.AddProduct (iap_coins3150String, ProductType.Consumable);
		builder.AddProduct (iap_coins6600String, ProductType.Consumable);
		builder.AddProduct (iap_coins10350String, ProductType.Consumable);
		builder.AddProduct (iap_coins20000String, ProductType.Consumable);
		builder.AddProduct (iap_coins50000String, ProductType.Consumable);
		UnityPurchasing.Initialize(this, builder);
	}

	private static bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public static void BuyNonConsumable(string productID)
	{
		BuyProductID (productID);
	}

	private static void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized()) {
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase) { 
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet.
			iap_transactionFail_Overlay_delegate.SetActive (true);
		}
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		iap_transactionSuccess_Overlay.SetActive(true);
		if (String.Equals(e.purchasedProduct.definition.id, iap_adRemovalString, StringComparison.Ordinal))
		{
			allowAds = false;
		}
		else if(String.Equals(e.purchasedProduct.definition.id, iap_coins1500String, StringComparison.Ordinal))
		{
			PlayerWealth += 1500;
		}
		else if(String.Equals(e.purchasedProduct.definition.id, iap_coins3150String, StringComparison.Ordinal))
		{
			PlayerWealth += 3150;
			allowAds = false;
		}
		else if(String.Equals(e.purchasedProduct.definition.id, iap_coins6600String, StringComparison.Ordinal))
		{
			PlayerWealth += 6600;
			allowAds = false;
		}
		else if(String.Equals(e.purchasedProduct.definition.id, iap_coins10350String, StringComparison.Ordinal))
		{
			PlayerWealth += 10350;
			allowAds = false;
		}
		else if(String.Equals(e.purchasedProduct.definition.id, iap_coins20000String, StringComparison.Ordinal))
		{
			PlayerWealth += 20000;
			allowAds = false;
		}
		else if(String.Equals(e.purchasedProduct.definition.id, iap_coins50000String, StringComparison.Ordinal))
		{
			PlayerWealth += 50000;
			allowAds = false;
		}
		saveGame ();
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		iap_transactionFail_Overlay.SetActive(true);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;

		//Load locales
		iap_adRemoval_PriceText.text = m_StoreController.products.WithID(iap_adRemovalString).metadata.localizedPriceString;
		iap_coins1500_PriceText.text = m_StoreController.products.WithID(iap_coins1500String).metadata.localizedPriceString;
		iap_coins3150_PriceText.text = m_StoreController.products.WithID(iap_coins3150String).metadata.localizedPriceString;
		iap_coins6600_PriceText.text = m_StoreController.products.WithID(iap_coins6600String).metadata.localizedPriceString;
		iap_coins10350_PriceText.text = m_StoreController.products.WithID(iap_coins10350String).metadata.localizedPriceString;
		iap_coins20000_PriceText.text = m_StoreController.products.WithID(iap_coins20000String).metadata.localizedPriceString;
		iap_coins50000_PriceText.text = m_StoreController.products.WithID(iap_coins50000String).metadata.localizedPriceString;
	}
}
