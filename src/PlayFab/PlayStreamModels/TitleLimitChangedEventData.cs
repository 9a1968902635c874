/*
 * Event data for a changed title limit, pairing the previous and new value and USD price; every
 * numeric field is nullable, so any of them may be absent.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleLimitChangedEventData : PlayStreamEventBase
    {
        public string LimitId;

        public string LimitDisplayName;

        public MetricUnit? Unit;

        public string TransactionId;

        public double? PreviousPriceUSD;

        public double? PreviousValue;

        public double? PriceUSD;

        public double? Value;
    }
}
