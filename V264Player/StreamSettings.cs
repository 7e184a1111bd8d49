/*
 * Defines two small sortable pairs: a device with its stream name and GPS location, and a stream
 * with a camera number.
 */
using System;

namespace V264Player
{
    class DeviceStreamNamePair : IComparable
    {
        public DeviceStreamNamePair() { }
        public DeviceStreamNamePair(string device, string streamName, GpsLocation gps) {
            this.Device = device;
            this.StreamName = streamName;
            this.Gps = gps;
        }
        public string Device {get;set;}
        public string StreamName { get; set; }
		public GpsLocation Gps { get; set; }
        /// <summary>
        /// Sorting uses StreamName alone, with the culture-sensitive string CompareTo, while
        /// ToString shows "Device - StreamName".
        /// </summary>
        public int CompareTo(object incomingobject) {
            DeviceStreamNamePair dsn = incomingobject as DeviceStreamNamePair;
            return this.StreamName.CompareTo(dsn.StreamName);
        }
        public override string ToString()
        {
					return string.Format("{0} - {1}", Device, StreamName);
        }
    }

    class StreamCameraNumber : IComparable
    {

				public StreamCameraNumber(string stream, int cameraNumber)
				{
						this.Stream = stream;
						CameraNumber = cameraNumber;
				}
				public string Stream { get; private set; }
				public int CameraNumber { get; private set; }
        
				/// <summary>
				/// Ordering uses only Stream, so entries with the same stream and different camera
				/// numbers compare equal.
				/// </summary>
				public int CompareTo(object incomingobject) {
						StreamCameraNumber dsn = incomingobject as StreamCameraNumber;
						return this.Stream.CompareTo(dsn.Stream);
				}
    }
}
