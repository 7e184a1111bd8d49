namespace V264Player
{
    /// <summary>
    /// The arguments the program was started with.
    /// </summary>
    public class CommandLineArgs
    {
        public CommandLineArgs(string[] args)
        {
            Args = args;
        }

        public string[] Args { get; }
    }
}
