/*
 * Sets up Google Play Games as the platform behind Unity's Social calls when the object starts,
 * then signs in the local user. Pressing the button reports two player totals to their
 * leaderboards and opens the leaderboard screen.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class LeaderboardsButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	void Start () {
		
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.Build();

		PlayGamesPlatform.InitializeInstance (config);

		// Activate makes the Social calls below go through Google Play Games.
		PlayGamesPlatform.Activate ();
		SignIn ();
	}

	private static void SignIn() {
		
		Social.localUser.Authenticate( (bool success) => {
		});

	}

	private static void updateLeaderboard(){

		Social.ReportScore (Main.PlayerHighScore, GPGSIds.leaderboard_highscore, (bool success) => {});
		Social.ReportScore (Main.PlayerWealthAllTime, GPGSIds.leaderboard_alltime_coins_collected, (bool success) => {});
		// Opens right after the two reports, without waiting for their callbacks.
		Social.ShowLeaderboardUI ();
	}
		
	public void OnPointerDown (PointerEventData data) {
		updateLeaderboard ();
	}

	public void OnPointerUp (PointerEventData data) {

	}
}
