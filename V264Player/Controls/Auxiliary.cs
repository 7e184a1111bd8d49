namespace V264Player.Controls
{
    /// <summary>
    /// Stores the details of a single Auxiliary command.
    /// </summary>
    public class Auxiliary
    {
        /// <summary>
        /// One-byte identifier for this Auxiliary command
        /// </summary>
        public byte Number { get; private set; }

        /// <summary>
        /// Description of the operation this Auxiliary command triggers
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Text is compared with string equality, so two null texts count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var rhs = obj as Auxiliary;
            return rhs != null && rhs.Number == Number && this.Text == rhs.Text;
        }

        public override int GetHashCode()
        {
            // A null Text is allowed here, and then only the number is hashed.
            return (Text != null) ? (Number.GetHashCode() ^ Text.GetHashCode()) : Number.GetHashCode();
        }

        public Auxiliary(byte number, string text)
        {
            Number = number;
            Text = text;
        }
    }
}
