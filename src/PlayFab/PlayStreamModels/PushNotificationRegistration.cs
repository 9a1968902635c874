/*
 * A serializable push registration with a nullable platform and an endpoint ARN string.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class PushNotificationRegistration
    {
        public PushNotificationPlatform? Platform;

        public string NotificationEndpointARN;
    }
}
