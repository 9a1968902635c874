/*
 * A serializable location whose continent, country and coordinates are nullable, so any of them
 * may be absent.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class EventLocation
    {
        public ContinentCode? ContinentCode;

        public CountryCode? CountryCode;

        public string City;

        public double? Latitude;

        public double? Longitude;
    }
}
