/*
 * A serializable outcome of one Cloud Script run: the function and revision, its untyped result,
 * the log lines, resource usage counts and an Error object.
 */
using System;
using System.Collections.Generic;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class ExecuteCloudScriptResult
    {
        public string FunctionName;

        public int Revision;

        public object FunctionResult;

        public List<LogStatement> Logs;

        public double ExecutionTimeSeconds;

        public double ProcessorTimeSeconds;

        public uint MemoryConsumedBytes;

        public int APIRequestsIssued;

        public int HttpRequestsIssued;

        public ScriptExecutionError Error;
    }
}
