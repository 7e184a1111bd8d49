/*
 * Describes one recording file in a list: its name, size, timestamp, type and time zone offsets,
 * plus read-only text forms for display. Every settable property goes through SetField, which
 * raises PropertyChanged only when the value really changes, so bound views update. Static helpers
 * parse the timestamp and channel details from recording file names. Other helpers add or strip
 * the ".enc" suffix that marks encrypted files. ParseRecordingFilename strips that suffix first,
 * so encrypted and plain names parse alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    internal class DataFileListEntry : INotifyPropertyChanged
    {
        private string _name = string.Empty;
        private int _size;
        private DateTime _dateTime = DateTime.MinValue;
        private DataFileType _dataFileType;
        private int _daylightSavingOffest;
        private TimeSpan _timezoneUTCOffset;
        private const string ENCRYPTED_EXTENSION = ".enc";

        /// <summary>
        /// Assigning through the properties raises change events, but no handler can be attached
        /// yet at this point.
        /// </summary>
        public DataFileListEntry(string name, int size, DateTime datetime, DataFileType dataFileType, int daylightSavingOffest, TimeSpan timezoneUTCOffset)
        {
            this.Name = name;
            this.Size = size;
            this.DateTime = datetime;
            this.DataFileType = dataFileType;
            this.DaylightSavingOffset = daylightSavingOffest;
            this.TimeZoneUTCOffset = timezoneUTCOffset;
        }

        public string DisplayName
        {
            get
            {
                string s = this.Name;
                // Takes the text between the last '_' and the last '.', so "cam_Front.avi" gives
                // "Front", and a name missing either character is returned whole. If the last '.'
                // came before the last '_', the length would be negative and Substring would
                // throw.
                int start = this.Name.LastIndexOf('_');
                int end = this.Name.LastIndexOf('.');
                if (start > -1 && end > -1)
                    s = this.Name.Substring(start + 1, end - start - 1);
                return s;
            }
        }

        public string DisplayDateTime
        {
            get
            {
                // Shows the time of day only, in 24-hour form with two digits for each part; the
                // date is dropped.
                return string.Format("{0:00}:{1:00}:{2:00}", DateTime.Hour, DateTime.Minute, DateTime.Second);
            }
        }

        public string DisplaySize
        {
            get
            {
                // Divides by 1,024,000, so 2,048,000 bytes show as "2.0 MB".
                double megaBytes = ((double)this.Size) / (1024 * 1000);
                return string.Format("{0:0.0} MB", megaBytes);
            }
        }

        public string Name
        {
            get { return _name; }
            set { this.SetField(ref _name, value, "Name"); }
        }

        public int Size
        {
            get { return _size; }
            set { this.SetField(ref _size, value, "Size"); }
        }

        public DateTime DateTime
        {
            get { return _dateTime; }
            set { this.SetField(ref _dateTime, value, "DateTime"); }
        }

        public DataFileType DataFileType
        {
            get { return _dataFileType; }
            set { this.SetField(ref this._dataFileType, value, "DataFileType"); }
        }

        public int DaylightSavingOffset
        {
            get { return _daylightSavingOffest; }
            set { this.SetField(ref this._daylightSavingOffest, value, "DaylightSavingOffset"); }
        }

        public TimeSpan TimeZoneUTCOffset
        {
            get { return _timezoneUTCOffset; }
            set { this.SetField(ref this._timezoneUTCOffset, value, "TimeZoneUTCOffset"); }
        }

        public DateTime TimeInCurrentTimeZone
        {
            get
            {
                // Worked out again on every read from the stored time and both offsets, and no
                // change event ever fires for it.
                return TimeDateHelper.GetCurrentLocalTime(this.DateTime, this.TimeZoneUTCOffset, this.DaylightSavingOffset);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Uses the type's default equality, so assigning an equal value raises nothing and
            // returns false.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Tries three name layouts in order and returns true at the first match. On a false
        /// return, dateTime may still hold a time parsed by the third layout.
        /// </summary>
        public static bool ParseRecordingFilename(string filename, out DateTime dateTime, out byte channelId, out string channelName)
        {
            dateTime = DateTime.MinValue;
            channelId = 0;
            channelName = null;

            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }

            string decryptedFilename = GetDecryptedFilename(filename);
            string basename = Path.GetFileNameWithoutExtension(decryptedFilename);

            if (string.IsNullOrEmpty(basename))
            {
                return false;
            }

            if (DateTime.TryParseExact(basename, "dd-MM-yyyy_HH-mm-ss", (IFormatProvider)CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                return true;
            }

            // "video_archive" is 13 characters followed by one separator, so the 19-character
            // timestamp occupies positions 14 to 32, which is why the name must be at least 33
            // long. The text is read as UTC, and no channel number is carried.
            if (decryptedFilename.StartsWith("video_archive") && decryptedFilename.Length >= 33)
            {
                if (DateTime.TryParseExact(decryptedFilename.Substring(14, 19), "yyyy-MM-dd_HH-mm-ss", (IFormatProvider)CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out dateTime))
                {
                    channelId = 0;
                    channelName = "UTC";
                    return true;
                }
            }

            if (basename.Length >= "yyyyMMdd_HHmmss".Length &&
                DateTime.TryParseExact(basename.Substring(0, "yyyyMMdd_HHmmss".Length), "yyyyMMdd_HHmmss", (IFormatProvider)CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                // Whatever follows the 15-character timestamp decides which channel form applies.
                string channelString = basename.Substring("yyyyMMdd_HHmmss".Length);

                if (channelString.StartsWith("_CHANNEL") && channelString.Length > "_CHANNEL".Length)
                {
                    var chanNumberString = channelString.Substring("_CHANNEL".Length);

                    var openParatheseIndex = chanNumberString.IndexOf('(');
                    // Takes the digits before any '(', so "_CHANNEL12(Front)" gives 12. A '('
                    // right after "_CHANNEL" yields null, which fails to parse. Values above 255
                    // also fail, because channelId is a byte.
                    string startString = (openParatheseIndex == -1) ? chanNumberString : (openParatheseIndex > 0)
                        ? chanNumberString.Substring(0, openParatheseIndex) : null;

                    if (byte.TryParse(startString, out channelId))
                    {
                        return true;
                    }
                }
                else
                {
                    // Expects "_id_name", so "_5_Front_Door" splits into "", "5" and "Front_Door";
                    // the limit of three keeps any further underscores in the name.
                    string[] subs = channelString.Split(new char[] { '_' }, 3);
                    if (subs.Length != 3)
                    {
                        return false;
                    }

                    if (byte.TryParse(subs[1], out channelId))
                    {
                        channelName = subs[2];
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool IsEncryptedFilename(string filename)
        {
            // The comparison ignores case, so ".ENC" also counts.
            return (string.Compare(Path.GetExtension(filename), ENCRYPTED_EXTENSION, ignoreCase: true) == 0);
        }

        public static string GetEncryptedFilename(string filename)
        {
            return (IsEncryptedFilename(filename)) ? filename : filename + ENCRYPTED_EXTENSION;
        }

        public static string GetDecryptedFilename(string filename)
        {
            // Removes only the four suffix characters, so "clip.avi.ENC" becomes "clip.avi".
            return (!IsEncryptedFilename(filename)) ? filename : filename.Substring(0, filename.Length - ENCRYPTED_EXTENSION.Length);
        }
    }
}
