/*
 * Declares loading player statistics through a GoogleApiClient as a pending result, whose result
 * type exposes the loaded PlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.BasicApi;
using Com.Google.Android.Gms.Games.Stats;


namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
      {
    PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
      }
    
    
    public interface Stats_LoadPlayerStatsResult : Result 
      {
    PlayerStats getPlayerStats();
      }}
