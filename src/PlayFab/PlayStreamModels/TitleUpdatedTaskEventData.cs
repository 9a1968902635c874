/*
 * Event data for an updated scheduled task, with the task as a NameIdentifier, a renamed flag, and
 * the acting user and developer IDs.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleUpdatedTaskEventData : PlayStreamEventBase
    {
        public NameIdentifier ScheduledTask;

        public bool HasRenamed;

        public string UserId;

        public string DeveloperId;
    }
}
