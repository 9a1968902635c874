/*
 * Event data for a password reset started by the title, with the player, recovery email and reset
 * ID, plus the acting user and developer IDs.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleInitiatedPlayerPasswordResetEventData : PlayStreamEventBase
    {
        public string PlayerId;

        public string PlayerRecoveryEmailAddress;

        public string PasswordResetId;

        public string UserId;

        public string DeveloperId;
    }
}
