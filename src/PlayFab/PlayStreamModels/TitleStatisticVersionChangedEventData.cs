/*
 * Event data for a statistic version change: the statistic name, an unsigned version, and a
 * nullable reset interval and reset time.
 */
using System;
using PlayFab;
using PlayFab.Internal;
using PlayFab.SharedModels;
using PlayFab.PlayStreamModels;

namespace PlayFab.PlayStreamModels
{
    public class TitleStatisticVersionChangedEventData : PlayStreamEventBase
    {
        public string StatisticName;

        public uint StatisticVersion;

        public StatisticResetIntervalOption? ScheduledResetInterval;

        public DateTime? ScheduledResetTime;
    }
}
