/*
 * Event data for a store change within a catalog version; Deleted is a plain bool, false unless
 * set, and the acting user and developer are included.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleStoreUpdatedEventData : PlayStreamEventBase
    {
        public string CatalogVersion;

        public string StoreId;

        public bool Deleted;

        public string UserId;

        public string DeveloperId;
    }
}
