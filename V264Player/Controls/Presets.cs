using System.Collections.Generic;
using System;

namespace V264Player.Controls
{
    /// <summary>
    /// Encapsulates the name and value of a single preset
    /// </summary>
    public class SinglePreset
    {
        public SinglePreset()
        {
        }

        public SinglePreset(int number, string name)
        {
            Number = number;
            Name = name;
        }

        public int Number { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Encapsulates a list of 0 or more SinglePresets
    /// </summary>
    public class Presets
    {
        public Presets()
        {
            Items = new List<SinglePreset>();
        }

        /// <summary>
        /// Data is '|'-separated names; preset numbers are one-based positions, so empty entries
        /// are skipped but keep their number. For example "A||C" with 3 gives presets 1 "A" and 3
        /// "C".
        /// </summary>
        public Presets(int numberOfItems, string data)
        {
            var items = new List<SinglePreset>();
            // Zero or a negative count gives an empty list without reading data.
            if (numberOfItems < 1)
            {
                Items = items;
                return;
            }

            string[] names = data.Split('|');
            // Entries past numberOfItems are ignored, and fewer entries than the count are not an
            // error.
            for (int i = 0; i < names.Length && i < numberOfItems; i++)
            {
                string name = RemoveTrailingNulls(names[i]);
                if (!string.IsNullOrEmpty(name))
                    items.Add(new SinglePreset(i + 1, name));
            }
            Items = items;
        }

        public List<SinglePreset> Items { get; set; } // A list of the individual presets

        /// <summary>
        /// Keeps the text before the first NUL; Split always returns at least one element, so the
        /// empty-string branch is never reached.
        /// </summary>
        private string RemoveTrailingNulls(string value)
        {
            var splitString = value.Split('\0');
            if (splitString.Length != 0)
            {
                return splitString[0];
            }

            return "";
        }
    }

    /// <summary>
    /// Stores the details of a single profile.
    /// </summary>
    public class Profile
    {
        internal Profile(byte id, string name, bool selected)
        {
            Id = id;
            Name = name;
            Selected = selected;
        }

        /// <summary>
        /// Gets or sets a one-byte identifier for the profile.
        /// </summary>
        public byte Id { get; private set; }

        /// <summary>
        /// Gets or sets name of the profile.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets or sets if the profile is the current selected profile.
        /// </summary>
        public bool Selected { get; private set; }

        /// <summary>
        /// Equality needs the exact same runtime type and all three fields equal, so profiles that
        /// differ only in Selected are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var otherProfile = (Profile)obj;

            return otherProfile.Id == Id && otherProfile.Name == Name && otherProfile.Selected == Selected;
        }

        /// <summary>
        /// Name must not be null here, or this throws.
        /// </summary>
        public override int GetHashCode()
        {
            return Id ^ Name.GetHashCode() ^ Selected.GetHashCode();
        }
    }
}
