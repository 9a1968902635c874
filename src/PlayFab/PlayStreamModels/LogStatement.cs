/*
 * A serializable log line with a level, a message and an untyped Data payload.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class LogStatement
    {
        public string Level;

        public string Message;

        public object Data;
    }
}
