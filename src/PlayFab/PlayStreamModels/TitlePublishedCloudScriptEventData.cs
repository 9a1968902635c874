/*
 * Event data for a Cloud Script publish, with the integer revision and the acting user and
 * developer IDs.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitlePublishedCloudScriptEventData : PlayStreamEventBase
    {
        public int Revision;

        public string UserId;

        public string DeveloperId;
    }
}
