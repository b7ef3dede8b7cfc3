// Stand-in for the Play Games plugin's Java-object wrapper of a player-stats result. It implements
// the Stats_LoadPlayerStatsResult interface of src/, so it is compiled into the game's library
// (src/Game.csproj links this folder); it is abstract and answers nothing itself.
namespace Com.Google.Android.Gms.Games.Stats
{
    public abstract class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
    {
        public abstract PlayerStats getPlayerStats();

        public abstract Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
