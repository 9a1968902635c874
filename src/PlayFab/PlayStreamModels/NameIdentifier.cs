/*
 * A serializable pair made of a name string and an ID string.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class NameIdentifier
    {
        public string Name;

        public string Id;
    }
}
