/*
 * Event data for a scheduled task that ran a Cloud Script: the task as a NameId, the function name
 * and the full ExecuteCloudScriptResult.
 */
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleScheduledCloudScriptExecutedEventData : PlayStreamEventBase
    {
        public NameId ScheduledTask;

        public string FunctionName;

        public ExecuteCloudScriptResult CloudScriptExecutionResult;
    }
}
