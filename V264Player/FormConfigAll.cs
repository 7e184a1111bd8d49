using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    /// <summary>
    /// FormConfig on the encoder's whole configuration (ConfigFileType.Configuration).
    /// </summary>
    internal class FormConfigAll : FormConfig
    {
        public FormConfigAll(IMessageSender messageSender, string streamName)
            : base(messageSender, streamName, ConfigFileType.Configuration)
        {
        }
    }
}
