/*
 * Holds one position fix with decimal coordinates, a UTC time, an ID that also serves as its
 * display text, and a validity flag.
 */
using System;

namespace V264Player
{
    public class GPSLocation
    {
        public GPSLocation(Decimal lat, Decimal lng, DateTime utc, String id, Boolean validGPS)
        {
            Lat = lat;
            Lng = lng;
            // Relabels the same ticks as Utc without converting, so a local time passed in keeps
            // its clock value.
            UTC = new DateTime(utc.Ticks, DateTimeKind.Utc);
            ID = id;
            IsValidGPS = validGPS;
        }
        
        public decimal Lat { get; set; }

        public decimal Lng { get; set; }

        public DateTime UTC { get; set; }

        public String ID { get; private set; }

        public Boolean IsValidGPS { get; set; }

        public override string ToString()
        {
            return ID;
        }

    }
}
