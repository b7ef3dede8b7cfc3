/*
 * Declares a stats service whose loadPlayerStats takes a client and a flag and returns a pending
 * result, and a result type that adds getPlayerStats to getStatus.
 */
namespace Com.Google.Android.Gms.Games.Stats {
	/// <summary>
	/// Wrapper class for com.google.android.gms.games.stats.Stats.
	/// </summary>
	public interface Stats {

		// Methods
		Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	} // Stats

	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {

		// Methods
		Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
	} // Stats_LoadPlayerStatsResult
} // Com.Google.Android.Gms.Games.Stats
