/*
 * Tracks one download of a listed data file: a message id, a temporary file path and stream, the
 * target and decrypted output paths, the next expected packet number, progress, completion and
 * error text. The constructor fixes the paths. The stream, packet number, progress, completion and
 * error are public settable state that other code updates as the download proceeds. Each of these
 * raises PropertyChanged through SetField when its value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    internal class DataFileRequest : INotifyPropertyChanged
    {
        private DataFileListEntry _dataFileListEntry;
        /// <summary>
        /// Each new instance draws the next number from a shared counter when it is constructed.
        /// </summary>
        private ushort _msgId = GetRequestId();
        private string _tempFilePath;
        private FileStream _tempFileStream;
        private string _targetFolder;
        private uint _expectedPacketNumber;
        private string _downloadedFilePath;
        private string _decryptedFilePath;
        private int _downloadProgressPercent;
        private bool _complete;
        private string _error;

        /// <summary>
        /// The empty handler means the event is never null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public DataFileRequest(DataFileListEntry dataFileListEntry, string targetFile)
        {
            this.DataFileListEntry = dataFileListEntry;
            // The field is already 0 by default, so this raises no change event.
            this.ExpectedPacketNumber = 0;
            // Builds a unique 32-hex-digit name with no extension in the shared temp folder, so
            // concurrent requests do not collide.
            this.TempFilePath = Path.Combine(Globals.TempFolder, Guid.NewGuid().ToString("N"));
            this.TargetFolder = Path.GetDirectoryName(targetFile);
            this.DownloadedFilePath = targetFile;
            // For example, "rec.vemrec.enc" loses ".enc" to give "rec.vemrec", and the check below
            // turns that into "rec.avi". ToLower makes the extension check ignore case.
            this.DecryptedFilePath = DataFileListEntry.GetDecryptedFilename(targetFile);
            if (Path.GetExtension(this.DecryptedFilePath).ToLower() == ".vemrec")  // convert to AVI
            {
                this.DecryptedFilePath = Path.ChangeExtension(this.DecryptedFilePath, "avi");
            }
        }

        public ushort MsgId
        {
            get { return this._msgId; }
        }

        public DataFileListEntry DataFileListEntry
        {
            get { return this._dataFileListEntry; }
            private set { this.SetField(ref this._dataFileListEntry, value, "DataFileListEntry"); }
        }

        public string TempFilePath
        {
            get { return this._tempFilePath; }
            private set { this.SetField(ref this._tempFilePath, value, "TempFilePath"); }
        }

        /// <summary>
        /// This stream is not opened or closed anywhere in this class.
        /// </summary>
        public FileStream TempFileStream
        {
            get { return this._tempFileStream; }
            set { this.SetField(ref this._tempFileStream, value, "TempFileStream"); }
        }

        public string TargetFolder
        {
            get { return this._targetFolder; }
            private  set { this.SetField(ref this._targetFolder, value, "TargetFolder"); }
        }

        public uint ExpectedPacketNumber
        {
            get { return this._expectedPacketNumber; }
            set { this.SetField(ref this._expectedPacketNumber, value, "ExpectedPacketNumber"); }
        }

        public string DownloadedFilePath
        {
            get { return this._downloadedFilePath; }
            private set { this.SetField(ref this._downloadedFilePath, value, "DownloadedFilePath"); }
        }

        public string DecryptedFilePath
        {
            get { return this._decryptedFilePath; }
            private set { this.SetField(ref this._decryptedFilePath, value, "DecryptedFilePath"); }
        }

        public int DownloadProgressPercent
        {
            get { return this._downloadProgressPercent; }
            set { this.SetField(ref this._downloadProgressPercent, value, "DownloadProgressPercent"); }
        }

        public bool Complete
        {
            get { return this._complete; }
            set { this.SetField(ref this._complete, value, "Complete"); }
        }

        public string Error
        {
            get { return this._error; }
            set { this.SetField(ref this._error, value, "Error"); }
        }

        private static int _id;

        private static ushort GetRequestId()
        {
            // Interlocked keeps ids distinct across threads. The cast keeps only the low 16 bits,
            // so after 65535 the ids wrap to 0 and repeat.
            return (ushort)System.Threading.Interlocked.Increment(ref _id);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
