// Stand-in for the PlayFab client SDK and the game's title on the PlayFab server (not PlayFab's
// code): players are kept in playfab.json in the current folder, shared by every device; the
// callbacks come before the call returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PlayFab.ClientModels;
using PlayFab.Internal;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public enum WebRequestType
    {
        HttpWebRequest
    }

    public static class PlayFabClientAPI
    {
        /// <summary>Set by the host's --offline: every call fails as when the server can't be reached.</summary>
        public static bool Offline;

        static string playFabId;

        // The title's CloudScript functions by name.
        static readonly Dictionary<string, Action<Player, object>> functions = new Dictionary<string, Action<Player, object>>
        {
            { "UpdateScore", (p, arg) => p.Statistics["Score"] = Convert.ToInt32(arg.GetType().GetProperty("Score").GetValue(arg)) }
        };

        /// <summary>
        /// The request's TitleId and PlayFabSettings.TitleId are both ignored here. The PlayFab SDK
        /// refuses to send a login when no title ID is set.
        /// </summary>
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (Fails(errorCallback))
            {
                return;
            }
            List<Player> players = Server.Load();
            Player p = players.Find(x => x.CustomId == request.CustomId);
            bool created = p == null;
            if (created)
            {
                if (request.CreateAccount != true)
                {
                    errorCallback(new PlayFabError { ErrorMessage = "User not found" });
                    return;
                }
                p = new Player { PlayFabId = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpper(), CustomId = request.CustomId };
                players.Add(p);
                Server.Save(players);
            }
            playFabId = p.PlayFabId;
            LoginResult result = new LoginResult { PlayFabId = p.PlayFabId, NewlyCreated = created };
            if (request.InfoRequestParameters != null && request.InfoRequestParameters.GetUserAccountInfo)
            {
                UserTitleInfo info = new UserTitleInfo { DisplayName = p.DisplayName, LastLogin = DateTime.UtcNow };
                result.InfoResultPayload = new GetPlayerCombinedInfoResultPayload { AccountInfo = new UserAccountInfo { TitleInfo = info } };
            }
            resultCallback(result);
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (Fails(errorCallback))
            {
                return;
            }
            List<Player> players = Server.Load();
            // Any name is accepted here, whether empty or of any length, as long as no other
            // player holds it. PlayFab accepts only display names of 3 to 25 characters.
            if (players.Any(x => x.DisplayName == request.DisplayName && x.PlayFabId != playFabId))
            {
                errorCallback(new PlayFabError { ErrorMessage = "Name not available" });
                return;
            }
            players.Find(x => x.PlayFabId == playFabId).DisplayName = request.DisplayName;
            Server.Save(players);
            resultCallback(new UpdateUserTitleDisplayNameResult());
        }

        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (Fails(errorCallback))
            {
                return;
            }
            if (!functions.TryGetValue(request.FunctionName, out Action<Player, object> function))
            {
                errorCallback(new PlayFabError { ErrorMessage = "CloudScript function not found: " + request.FunctionName });
                return;
            }
            List<Player> players = Server.Load();
            function(players.Find(x => x.PlayFabId == playFabId), request.FunctionParameter);
            Server.Save(players);
            resultCallback(new ExecuteCloudScriptResult());
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (Fails(errorCallback))
            {
                return;
            }
            resultCallback(new GetLeaderboardResult { Leaderboard = Ranking(request.StatisticName).Take(request.MaxResultsCount).ToList() });
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (Fails(errorCallback))
            {
                return;
            }
            List<PlayerLeaderboardEntry> ranking = Ranking(request.StatisticName);
            int n = request.MaxResultsCount;
            int start = Math.Max(0, Math.Min(ranking.FindIndex(e => e.PlayFabId == playFabId) - n / 2, ranking.Count - n));
            resultCallback(new GetLeaderboardAroundPlayerResult { Leaderboard = ranking.Skip(start).Take(n).ToList() });
        }

        static bool Fails(Action<PlayFabError> errorCallback)
        {
            if (Offline)
            {
                errorCallback(new PlayFabError { ErrorMessage = "Cannot connect to the server" });
            }
            return Offline;
        }

        /// <summary>Players with that statistic, highest first, positions from 0.</summary>
        static List<PlayerLeaderboardEntry> Ranking(string statistic)
        {
            return Server.Load().Where(p => p.Statistics.ContainsKey(statistic))
                .OrderByDescending(p => p.Statistics[statistic])
                .Select((p, i) => new PlayerLeaderboardEntry { PlayFabId = p.PlayFabId, DisplayName = p.DisplayName, StatValue = p.Statistics[statistic], Position = i })
                .ToList();
        }
    }
}

namespace PlayFab.Internal
{
    public class Player
    {
        public string PlayFabId { get; set; }
        public string CustomId { get; set; }
        public string DisplayName { get; set; }
        public Dictionary<string, int> Statistics { get; set; } = new Dictionary<string, int>();
    }

    /// <summary>The title's players, in playfab.json in the current folder.</summary>
    public static class Server
    {
        const string FileName = "playfab.json";

        public static List<Player> Load()
        {
            return File.Exists(FileName) ? JsonSerializer.Deserialize<List<Player>>(File.ReadAllText(FileName)) : new List<Player>();
        }

        public static void Save(List<Player> players)
        {
            File.WriteAllText(FileName, JsonSerializer.Serialize(players));
        }
    }
}
