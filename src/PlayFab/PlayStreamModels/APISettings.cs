/*
 * A plain serializable set of bool flags, each saying whether one kind of client or server API
 * action is allowed; each flag is false unless set.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class APISettings
    {
        public bool AllowClientToAddVirtualCurrency;

        public bool AllowClientToSubtractVirtualCurrency;

        public bool AllowClientToPostPlayerStatistics;

        public bool AllowClientToStartGames;

        public bool AllowServerToDeleteUsers;

        public bool UseSandboxPayments;

        public bool UseExternalGameServerProvider;

        public bool AllowNonUniquePlayerDisplayNames;
    }
}
