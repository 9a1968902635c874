/*
 * Event data for a changed permissions policy, with its name, the new policy as a string, and the
 * acting user and developer.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitlePermissionsPolicyChangedEventData : PlayStreamEventBase
    {
        public string PolicyName;

        public string NewPolicy;

        public string UserId;

        public string DeveloperId;
    }
}
