/*
 * Holds simple value types for a dated GPS position and for pairing a displayed event with its
 * triggering message and device name; EventAndLiveMessage sorts by device.
 */
using System;
using System.Collections.Generic;

namespace V264Player
{
	internal class GpsLocation
	{
		public GpsLocation(decimal lat, decimal lng, DateTime dateTime)
		{
			Lat = lat;
			Lng = lng;
			DateTime = dateTime;
		}

		public decimal Lat { get; private set; }
		public decimal Lng { get; private set; }
		public DateTime DateTime { get; private set; }
	}

internal class EventAndLiveMessage : IComparable
{
	public EventAndLiveMessage() { }
	public EventAndLiveMessage(DisplayEventData ded, Melledor.StreamingServer.Comms.Common.VB20.TriggeredEventVB20MsgV1 msg, string device)
	{
		this.DED = ded;
		this.MSG = msg;
		Device = device;
		// The simplified device name is computed once here; the parameterless constructor leaves
		// Device and SimplifiedDevice null.
		string simplifiedName;
		Globals.GetSimplifiedName(device, out simplifiedName);
		SimplifiedDevice = simplifiedName;

	}
	private List<object> _tagList = new List<object>();

	public DisplayEventData DED { get; set; }
	public Melledor.StreamingServer.Comms.Common.VB20.TriggeredEventVB20MsgV1 MSG { get; set; }

	public string Device { get; private set; }
	public string SimplifiedDevice { get; private set; }
	public List<object> TagList { get { return _tagList; } }
	/// <summary>
	/// Orders by Device using the culture-sensitive string CompareTo.
	/// </summary>
	public int CompareTo(object obj)
	{
		EventAndLiveMessage other = obj as EventAndLiveMessage;
		return this.Device.CompareTo(other.Device);
	}
}
}
