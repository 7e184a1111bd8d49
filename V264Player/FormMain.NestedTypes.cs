/*
 * Declares the lookup-mode enums, the GPS sample type and the delegate types nested in FormMain,
 * plus two IComparer classes that order StreamTreeNode items. NodeTextSorter compares node text
 * and uses a digit-aware natural comparison for ascending order. NodeStatusSorter groups nodes by
 * their Online flag and uses that same natural comparison within each group.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Sql;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;
using Org.BouncyCastle.X509;


namespace V264Player {
	partial class FormMain : Form, IMessageSender, Alerts.IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks {
		private enum FindUserBy {
			Text, Id
		}

		private enum FindStreamBy {
			Text, Source
		}

		#region Gps
		internal class GPSData {

			/// <summary>
			/// The parameterless form chains to the full constructor with DateTime.MinValue and a
			/// zero offset, longitude and latitude.
			/// </summary>
			public GPSData()
					: this(DateTime.MinValue, 0, 0, 0) {
			}
			public GPSData(DateTime t, int offset, double lon, double lat) {
				time = t;
				offsetTimeMS = offset;
				longitude = lon;
				latitude = lat;
			}

			public int offsetTimeMS { get; set; }
			public DateTime time { get; set; }
			public double longitude { get; set; }
			public double latitude { get; set; }
		}
		#endregion

		private delegate void del_AdditionalScreen_Activated_ActivationTimerElapsed(FormAdditionalScreen form);
		private delegate void SendAudioDelegate(byte[] buffer);
		private delegate void ProcessMessageDelegate(byte[] messageBytes, ConnectionContext connectionContext);
		private delegate void Del_OnDisconnected(bool restartConnectionTimer);
		private delegate void Del_UpdateInitialEventsListSize();
		private delegate void Del_SafeSortOnColumn(DataGridView dgv, DataGridViewColumn dgvc, ListSortDirection lsd, DataGridViewColumn dgvcToSetGlypth, SortOrder sd);
		private delegate void Del_HighlightStreamBoarder(string streamUrl, bool highlightWindow, bool openWindowIfNotVisible);
		private delegate void Del_AddConnectDisconnectToLiveEventsUI(Alerts.EventData eventToPlay, bool alerted);
		private delegate void Del_UpdateLiveEventsBackgroundColour();
		private delegate void Del_ReupdateEventRows();
		private delegate void Del_ClearAndAddSelectedEventRows();
		private delegate void Del_DoTimerSort();
		private delegate void Del_DoHighLightEvent();
		private delegate void Del_OpenMapsFromServerSettings();
		private delegate void Del_DoDirectPlayback(FormDirectPlay sender);

		private delegate void Del_processLiveEventsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e);
		private delegate void Del_checkLatencyTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e);
		private delegate void Del_formSetFormsTopmostTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e);
		private delegate void Del_downloadAndPlay_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e);
	}//FormMain

/// <summary>
/// Orders StreamTreeNode items by their Text; the sort direction is fixed when the sorter is
/// constructed.
/// </summary>
public class NodeTextSorter : IComparer
{
	private bool _sortAscending = true;

	private bool _naturalStringSort = true;

	public NodeTextSorter(bool sortAscending)
	{
		_sortAscending = sortAscending;
	}

	public int Compare(object x, object y)
	{
		StreamTreeNode xNode = x as StreamTreeNode;
		StreamTreeNode yNode = y as StreamTreeNode;
		// With _naturalStringSort true, ascending order uses CompareNatural, while descending
		// order calls string.Compare with the operands swapped, which reverses the result without
		// the digit-aware handling.
		if (_naturalStringSort)
		{
			if (_sortAscending)
			{
				return CompareNatural(xNode.Text, yNode.Text);
			}

			return string.Compare(yNode.Text, xNode.Text);
		}

		if (_sortAscending)
		{
			return string.Compare(xNode.Text, yNode.Text);
		}

		return string.Compare(yNode.Text, xNode.Text);
	}

	/// <summary>
	/// Compares strings with digit runs read as whole numbers, so "Cam9" sorts before "Cam10": the
	/// letters match, then 9 is less than 10 and -1 is returned. Spaces are stripped first, and a
	/// null string, or one empty after stripping, gives 0.
	/// </summary>
	public int CompareNatural(string x, string y)
	{
		if (x != null && y != null)
		{
			x = x.Replace(" ", string.Empty);
			if (x.Length > 0)
			{
				y = y.Replace(" ", string.Empty);
				if (y.Length > 0)
				{
					int xIndex = 0;
					int yIndex = 0;
					while (xIndex < x.Length)
					{
						// If y runs out while x still has characters, x ranks after y.
						if (yIndex >= y.Length)
						{
							return 1;
						}

						// A digit ranks below any other character: a digit in x against a
						// non-digit in y gives -1, and the reverse case gives 1.
						if (char.IsDigit(x[xIndex]))
						{
							if (!char.IsDigit(y[yIndex]))
							{
								return -1;
							}

							// Each side consumes its whole digit run, so the two indexes can
							// advance by different amounts.
							StringBuilder xDigits = new StringBuilder();
							while (xIndex < x.Length && char.IsDigit(x[xIndex]))
							{
								xDigits.Append(x[xIndex++]);
							}

							StringBuilder yDigits = new StringBuilder();
							while (yIndex < y.Length && char.IsDigit(y[yIndex]))
							{
								yDigits.Append(y[yIndex++]);
							}

							// A run too long for a long is clamped to long.MaxValue, so two such
							// runs compare equal. Equal values such as "007" and "7" let the loop
							// go on.
							long xNumber = 0L;
							long yNumber = 0L;
							try
							{
								xNumber = Convert.ToInt64(xDigits.ToString());
							}
							catch (OverflowException)
							{
								xNumber = long.MaxValue;
							}

							try
							{
								yNumber = Convert.ToInt64(yDigits.ToString());
							}
							catch (OverflowException)
							{
								yNumber = long.MaxValue;
							}

							if (xNumber < yNumber)
							{
								return -1;
							}

							if (xNumber > yNumber)
							{
								return 1;
							}
						}
						else
						{
							if (char.IsDigit(y[yIndex]))
							{
								return 1;
							}

							// Other characters are compared one at a time, ignoring case under the
							// invariant culture, so "a" and "A" are equal.
							int characterComparison = string.Compare(x[xIndex].ToString(), y[yIndex].ToString(), StringComparison.InvariantCultureIgnoreCase);
							if (characterComparison > 0)
							{
								return 1;
							}

							if (characterComparison < 0)
							{
								return -1;
							}

							xIndex++;
							yIndex++;
						}
					}

					// x is exhausted here; if y has characters left, y ranks after x, otherwise
					// the strings count as equal.
					if (yIndex < y.Length)
					{
						return -1;
					}
				}
			}
		}

		return 0;
	}
}

/// <summary>
/// Ascending order puts offline nodes before online ones, and descending order puts online nodes
/// first. Within one status, nodes are ordered by ascending natural text whatever the direction.
/// </summary>
public class NodeStatusSorter : IComparer
{
	private bool _sortAscending = true;

	private NodeTextSorter _textSorter = new NodeTextSorter(sortAscending: true);

	public NodeStatusSorter(bool sortAscending)
	{
		_sortAscending = sortAscending;
	}

	public int Compare(object x, object y)
	{
		StreamTreeNode xNode = x as StreamTreeNode;
		StreamTreeNode yNode = y as StreamTreeNode;
		if (_sortAscending)
		{
			if (!xNode.Online && yNode.Online)
			{
				return -1;
			}

			if (xNode.Online == yNode.Online)
			{
				return _textSorter.CompareNatural(xNode.Text, yNode.Text);
			}

			return 1;
		}

		if (!xNode.Online && yNode.Online)
		{
			return 1;
		}

		if (xNode.Online == yNode.Online)
		{
			return _textSorter.CompareNatural(xNode.Text, yNode.Text);
		}

		return -1;
	}
}
}//V264Player
