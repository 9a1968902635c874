/*
 * Event data for an updated news item: its ID, title, creation time and a nullable status.
 */
using System;
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleNewsUpdatedEventData : PlayStreamEventBase
    {
        public string NewsId;

        public string NewsTitle;

        public DateTime DateCreated;

        public NewsStatus? Status;
    }
}
