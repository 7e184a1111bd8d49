/*
 * Contract for map windows, exposing Id, FormGuid and MapInfo settings, with pin updates keyed by
 * id using decimal coordinates and UTC time.
 */
using System;
using System.Collections.Generic;

namespace V264Player
{
    interface IFormMap
    {
        string Id { get; }

        void UpdateLocation(string id, decimal lat, decimal lng, DateTime utcDateTime, bool gpsUpdate, List<DeviceStreamNamePair> allAvailableStreams);

        Guid FormGuid { get; }

        MapInfo CurrentSettings { get; }

        void RemoveInvalidGpsAndMapPins(List<DeviceStreamNamePair> allAvailableStreams);
    }
}
