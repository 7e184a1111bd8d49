using System;

namespace V264Player.Controls
{
    /// <summary>
    /// Event for indication PTZ action performed by user.
    /// </summary>
    public class PtzEventArgs : EventArgs
    {
        /// <summary>
        /// first Argument
        /// </summary>
        public byte Argument1 { get; private set; }
        /// <summary>
        /// Second argument.
        /// </summary>
        public byte Argument2 { get; private set; }

        /// <summary>
	    /// Constructs a PTZ Action event args.
	    /// </summary>
        public PtzEventArgs(PtzCommand command)
            : this(command, 0)
        {
        }


        /// <summary>
	    /// Constructs a PTZ Action event args.
	    /// </summary>
        public PtzEventArgs(PtzCommand command, byte argument1)
            : this(command, argument1, 0)
        {
        }

        /// <summary>
	    /// Constructs a PTZ Action event args.
	    /// </summary>
        public PtzEventArgs(PtzCommand command, byte argument1, byte argument2)
        {
            this.Command = command;
            this.Argument1 = argument1;
            this.Argument2 = argument2;
        }

        /// <summary>
        /// Returns the PTZ Command issued.
        /// </summary>
        public PtzCommand Command { get; private set; }
    }
}
