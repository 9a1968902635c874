/*
 * A serializable player location. Continent and country are not nullable, so they always hold a
 * value, while the coordinates may be null.
 */
using System;

namespace PlayFab.PlayStreamModels
{
    [Serializable]
    public class PlayerLocation
    {
        public ContinentCode ContinentCode;

        public CountryCode CountryCode;

        public string City;

        public double? Latitude;

        public double? Longitude;
    }
}
