using System;

namespace V264Player.Controls
{
    /// <summary>
    /// One camera input of a stream, as reported by the server for the player.
    /// </summary>
    public class StreamInput
    {
        public StreamInput(int id, string name, bool selected)
        {
            Id = id;
            Name = name;
            Selected = selected;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public bool Selected { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as StreamInput;
            return other != null && other.Id == Id && other.Name == Name && other.Selected == Selected;
        }

        public override int GetHashCode()
        {
            return Id ^ (Name ?? "").GetHashCode() ^ Selected.GetHashCode();
        }
    }

    /// <summary>
    /// Whether the encoder cycles through its inputs, and the seconds it dwells on each.
    /// </summary>
    public class CycleInputOptions
    {
        public CycleInputOptions(bool enabled, byte dwellTime)
        {
            Enabled = enabled;
            DwellTime = dwellTime;
        }

        public bool Enabled { get; private set; }
        public byte DwellTime { get; private set; }
    }
}
