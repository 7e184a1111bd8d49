/*
 * Pairs a stream identifier with the UTC time the entry was created.
 */
using System;
using System.Windows.Forms;

namespace V264Player {
	public class HighlightStream  {
		public string Stream { get; set; }
		public DateTime CreatedUtc { get; set; }
	}
}
