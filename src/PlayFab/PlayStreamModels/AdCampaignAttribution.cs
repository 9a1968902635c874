/*
 * A serializable record of an ad campaign attribution, with the platform, campaign ID and
 * attribution time.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class AdCampaignAttribution
    {
        public string Platform;

        public string CampaignId;

        public DateTime AttributedAt;
    }
}
