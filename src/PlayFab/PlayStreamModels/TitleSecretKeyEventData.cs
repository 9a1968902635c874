/*
 * Event data about a secret key identified by ID and name. Disabled, Deleted and ExpiryDate are
 * nullable, so each may be null, and the acting user and developer are included.
 */
using System;
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleSecretKeyEventData : PlayStreamEventBase
    {
        public string SecretKeyId;

        public string SecretKeyName;

        public bool? Disabled;

        public DateTime? ExpiryDate;

        public bool? Deleted;

        public string UserId;

        public string DeveloperId;
    }
}
