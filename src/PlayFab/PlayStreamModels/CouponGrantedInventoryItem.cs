/*
 * A serializable record of one inventory item instance, with its item ID and catalog version.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class CouponGrantedInventoryItem
    {
        public string InstanceId;

        public string ItemId;

        public string CatalogVersion;
    }
}
