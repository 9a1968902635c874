/*
 * A serializable statistic with an int value, its version, an ID and a name.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class PlayerStatistic
    {
        public string Id;

        public int StatisticVersion;

        public int StatisticValue;

        public string Name;
    }
}
