using System.Collections.Generic;
using Melledor.StreamingServer.Comms.Common.VB20;
using V264Player.Controls;

namespace V264Player
{
    /// <summary>
    /// The cameras of the selected stream for the camera combo box: the encoder's channel
    /// statuses merged by Id with the player's stream inputs, as InputControl2 merges them.
    /// </summary>
    public class ChannelInputStatus
    {
        /// <summary>
        /// One merged camera. A channel is selectable only when a stream input exists for it; an
        /// input with no channel status gets recording status 255 (not recordable).
        /// </summary>
        public class MyChannelStatus
        {
            public MyChannelStatus(ChannelStatus channelStatus)
                : this(channelStatus, null)
            {
            }

            public MyChannelStatus(ChannelStatus channelStatus, StreamInput streamInput)
            {
                if (channelStatus != null)
                {
                    Id = channelStatus.Id;
                    Name = channelStatus.Name;
                    ChannelRecordingStatus = channelStatus.ChannelRecordingStatus;
                    Selectable = streamInput != null;
                    Selected = streamInput != null && streamInput.Selected;
                }
                else
                {
                    Id = (byte)streamInput.Id;
                    Name = streamInput.Name;
                    ChannelRecordingStatus = (ChannelRecordingStatus)255;
                    Selectable = true;
                    Selected = streamInput.Selected;
                }
            }

            public byte Id { get; private set; }
            public string Name { get; private set; }
            public ChannelRecordingStatus ChannelRecordingStatus { get; private set; }
            public bool Selectable { get; private set; }
            public bool Selected { get; private set; }
        }

        public List<MyChannelStatus> ChannelStatusList { get; private set; } = new List<MyChannelStatus>();

        /// <summary>
        /// Both arrays are sorted by Id; a null array has no entries.
        /// </summary>
        public void SetInputData(ChannelStatus[] channelStatusList, StreamInput[] streamInputs)
        {
            var list = new List<MyChannelStatus>();
            channelStatusList = channelStatusList ?? new ChannelStatus[0];
            streamInputs = streamInputs ?? new StreamInput[0];
            int c = 0, s = 0;
            while (c < channelStatusList.Length || s < streamInputs.Length)
            {
                if (s >= streamInputs.Length || (c < channelStatusList.Length && channelStatusList[c].Id < streamInputs[s].Id))
                    list.Add(new MyChannelStatus(channelStatusList[c++]));
                else if (c >= channelStatusList.Length || channelStatusList[c].Id > streamInputs[s].Id)
                    list.Add(new MyChannelStatus(null, streamInputs[s++]));
                else
                    list.Add(new MyChannelStatus(channelStatusList[c++], streamInputs[s++]));
            }
            ChannelStatusList = list;
        }
    }
}
