/*
 * A serializable link to the parent trigger and parent event, plus whether events were triggered.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class PlayStreamEventHistory
    {
        public string ParentTriggerId;

        public string ParentEventId;

        public bool TriggeredEvents;
    }
}
