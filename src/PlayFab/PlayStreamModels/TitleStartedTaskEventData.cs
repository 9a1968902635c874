/*
 * Event data for a started scheduled task: the task as a NameIdentifier, its type, an untyped
 * Parameter and the instance ID, plus the scheduling user and the user and developer IDs.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleStartedTaskEventData : PlayStreamEventBase
    {
        public NameIdentifier ScheduledTask;

        public string TaskType;

        public object Parameter;

        public string TaskInstanceId;

        public string ScheduledByUserId;

        public string UserId;

        public string DeveloperId;
    }
}
