// Stand-in for the PlayFab client SDK's models (not PlayFab's code): the requests and results the
// game sends and reads, with only the members it uses, and the PlayStream base types that
// src/PlayFab/PlayStreamModels builds on.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetUserAccountInfo;
    }

    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public bool? CreateAccount;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string CustomId;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
    }

    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
    }

    public class UserAccountInfo
    {
        public UserTitleInfo TitleInfo;
    }

    public class UserTitleInfo
    {
        public string DisplayName;
        public DateTime? LastLogin;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
    }

    public class ExecuteCloudScriptRequest
    {
        public string FunctionName;
        public object FunctionParameter;
        public bool? GeneratePlayStreamEvent;
    }

    public class ExecuteCloudScriptResult
    {
    }

    public class GetLeaderboardRequest
    {
        public string StatisticName;
        public int MaxResultsCount;
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    public class GetLeaderboardAroundPlayerRequest
    {
        public string StatisticName;
        public int MaxResultsCount;
    }

    public class GetLeaderboardAroundPlayerResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    public class PlayerLeaderboardEntry
    {
        public string PlayFabId;
        public string DisplayName;
        public int StatValue;
        public int Position;
    }
}

namespace PlayFab.SharedModels
{
    public class PlayFabResultCommon
    {
    }
}

namespace PlayFab.PlayStreamModels
{
    public class PlayStreamEventBase : PlayFab.SharedModels.PlayFabResultCommon
    {
    }

    /// <summary>
    /// These enums have no values in this stub. In the PlayFab SDK they are filled in; for example,
    /// ContinentCode and CountryCode list the continents and countries.
    /// </summary>
    public enum AlertLevel
    {
    }

    public enum AlertStates
    {
    }

    public enum MetricUnit
    {
    }

    public enum Region
    {
    }

    public enum NewsStatus
    {
    }

    public enum StatisticResetIntervalOption
    {
    }

    public enum LoginIdentityProvider
    {
    }

    public enum ContinentCode
    {
    }

    public enum CountryCode
    {
    }

    public enum PushNotificationPlatform
    {
    }
}
