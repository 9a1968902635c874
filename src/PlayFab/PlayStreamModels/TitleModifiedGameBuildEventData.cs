/*
 * Event data for a modified game build: the build ID, a list of regions, the minimum free slots
 * and games per host, and the acting user and developer.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleModifiedGameBuildEventData : PlayStreamEventBase
    {
        public string BuildId;

        public List<Region> Regions;

        public int MinFreeGameSlots;

        public int MaxGamesPerHost;

        public string UserId;

        public string DeveloperId;
    }
}
