/*
 * A serializable Cloud Script error holding an error string, a message and a stack trace.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class ScriptExecutionError
    {
        public string Error;

        public string Message;

        public string StackTrace;
    }
}
