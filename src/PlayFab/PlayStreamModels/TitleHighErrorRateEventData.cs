/*
 * PlayStreamEventBase data for a high error rate alert: the API and error code, the alert level
 * and state, and a graph URL.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleHighErrorRateEventData : PlayStreamEventBase
    {
        public string GraphUrl;

        public string AlertEventId;

        public string API;

        public string ErrorCode;

        public AlertLevel? Level;

        public AlertStates? AlertState;
    }
}
