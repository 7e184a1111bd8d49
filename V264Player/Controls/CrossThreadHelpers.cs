/*
 * Event-argument and data-holder types: a saved file name with its stream name, a snapshot byte
 * buffer tagged with its stream name, and a URL carried by drag and drop.
 */
namespace V264Player.Controls
{
    using System;

    public class FileSavedEventArgs : EventArgs
    {
        public string Filename
        {
            get;
            private set;
        }

        public string StreamName
        {
            get;
            private set;
        }

        public FileSavedEventArgs(string filename, string streamName)
        {
            Filename = filename;
            StreamName = streamName;
        }
    }

    /// <summary>
    /// The buffer goes to the ByteArrayEventArgs constructor, which exposes it as Bytes; only the
    /// stream name is stored here.
    /// </summary>
    public class SnapshotEventArgs : ByteArrayEventArgs
    {
        public SnapshotEventArgs(byte[] buffer, string streamName)
            : base(buffer)
        {
            StreamName = streamName;
        }

        public string StreamName
        {
            get;
            private set;
        }
    }

	public class ByteArrayEventArgs : EventArgs
	{
		public ByteArrayEventArgs(byte[] bytes)
		{
			Bytes = bytes;
		}

		public byte[] Bytes { get; private set; }
	}

    /// <summary>
    /// The parameterless constructor leaves URL null, and URL stays settable afterward.
    /// </summary>
    public class DragDropUrl
    {
        public DragDropUrl()
        {

        }

        public DragDropUrl(string url)
        {
            URL = url;
        }

        public string URL { get; set; }
    }
}
