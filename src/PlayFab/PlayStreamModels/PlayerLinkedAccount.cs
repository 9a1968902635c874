/*
 * A serializable linked login account; Platform is nullable, so the provider may be null.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class PlayerLinkedAccount
    {
        public LoginIdentityProvider? Platform;

        public string PlatformUserId;

        public string Username;

        public string Email;
    }
}
