/*
 * Event data for a requested limit change. It carries the previous and new value, the USD price
 * and the level name, plus the requesting user and developer IDs; every numeric field is nullable,
 * so any of them may be absent.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleRequestedLimitChangeEventData : PlayStreamEventBase
    {
        public string LimitId;

        public string LimitDisplayName;

        public MetricUnit? Unit;

        public string TransactionId;

        public string PreviousLevelName;

        public double? PreviousPriceUSD;

        public double? PreviousValue;

        public string LevelName;

        public double? PriceUSD;

        public double? Value;

        public string UserId;

        public string DeveloperId;
    }
}
