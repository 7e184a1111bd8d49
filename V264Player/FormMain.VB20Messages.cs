/*
 * Routes each incoming VB20 message from a streaming server into the main form's state: open
 * config editor windows, per-stream tree nodes, the live events processor, file download requests
 * and the events timeline. ProcessVB20Message switches first on message type and then on the
 * message's Version number. It casts the message to the matching concrete class, finds the target
 * stream node by name, and copies fields onto that node. File downloads are the one stateful path:
 * a request object stored on the stream node holds the message ID, the expected packet number and
 * the temp file stream, and each version 4 packet is checked against it before being appended.
 * GetTreeNodeForStream looks up a node by its display text, searching both visible and hidden
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using NSpeex;
using V264Player.Alerts;
using V264Player.Properties;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        /// <summary>   Process the VB20 message. </summary>
        ///
        /// <param name="vb20Message">  The vb 20 message. </param>
        private void ProcessVB20Message(VB20Msg vb20Message)
        {
            // The whole dispatch sits in one try block whose catch discards every exception. A
            // failure part way through a case therefore keeps any node updates already made, skips
            // the rest, and is never reported to the caller.
            try
            {
                // Each case checks Version before casting with as. A message with an unhandled
                // version, or with a runtime type that doesn't match, passes through its case with
                // no effect. Message types with no case at all are also ignored.
                switch (vb20Message.VB20Type)
                {
                    // A config file response is delivered to at most one open config window. The
                    // else-if chain tries the windows in a fixed order, and the first one that
                    // matches takes the response.
                    case VB20Type.GetConfigFileResponse:
                        if (vb20Message.Version == 2)
                        {
                            var configFileResponse = vb20Message as GetConfigFileResVB20MsgV2;
                            if (configFileResponse != null)
                            {
                                // The general and all-streams config windows must match both the
                                // file type they hold and the stream name. The VMD and PTZ windows
                                // match the stream name plus one fixed file type. If two windows
                                // would match the same response, only the earlier one in the chain
                                // receives it.
                                if (_formConfig != null && _formConfig.ConfigFileType == configFileResponse.ConfigFileType &&
                                  _formConfig.StreamName == configFileResponse.StreamName)
                                {
                                    // The bytes are decoded as ASCII, so any byte above 0x7F shows
                                    // up as '?' in the editor. When the checksum is invalid, the
                                    // window gets no text and is told to show the error and close.
                                    if (configFileResponse.ChecksumValid)
                                        _formConfig.SetConfigText(Encoding.ASCII.GetString(configFileResponse.ConfigBytes));
                                    else
                                        _formConfig.NotifyAndClose(Properties.Resources.The_configuration_file_checksum_is_invalid, Properties.Resources.Error);
                                }
                                else if (_formConfigAll != null && _formConfigAll.ConfigFileType == configFileResponse.ConfigFileType &&
                                  _formConfigAll.StreamName == configFileResponse.StreamName)
                                {
                                    if (configFileResponse.ChecksumValid)
                                        _formConfigAll.SetConfigText(Encoding.ASCII.GetString(configFileResponse.ConfigBytes));
                                    else
                                        _formConfigAll.NotifyAndClose(Properties.Resources.The_configuration_file_checksum_is_invalid, Properties.Resources.Error);
                                }
                                else if (_formVMD != null && configFileResponse.ConfigFileType == VB20.ConfigFileType.StructuredCustomConfig &&
                                   _formVMD.StreamName == configFileResponse.StreamName)
                                {
                                    // The VMD window is accepted only for StructuredCustomConfig
                                    // responses, whatever type the window itself may report.
                                    if (configFileResponse.ChecksumValid)
                                        _formVMD.SetConfigText(Encoding.ASCII.GetString(configFileResponse.ConfigBytes));
                                    else
                                        _formVMD.NotifyAndClose(Properties.Resources.The_configuration_file_checksum_is_invalid, Properties.Resources.Error);
                                }
                                else if (_formPTZConfig != null && configFileResponse.ConfigFileType == VB20.ConfigFileType.PTZCardConfig &&
                                                              _formPTZConfig.StreamName == configFileResponse.StreamName)
                                {
                                    // The PTZ window is accepted only for PTZCardConfig responses
                                    // on its own stream.
                                    if (configFileResponse.ChecksumValid)
                                        _formPTZConfig.SetConfigText(Encoding.ASCII.GetString(configFileResponse.ConfigBytes));
                                    else
                                        _formPTZConfig.NotifyAndClose(Properties.Resources.The_configuration_file_checksum_is_invalid, Properties.Resources.Error);
                                }

                            }
                        }
                        break;
                    // A count response decides whether to ask the server for the full file listing
                    // of that stream and file type.
                    case VB20Type.DataFileCountResponse:
                        if (vb20Message.Version == 2)
                        {
                            var countResponse = vb20Message as DataFileCountResVB20MsgV2;
                            if (countResponse != null)
                            {
                                // The fetch goes ahead by default. Only the two branches below can
                                // switch it off.
                                bool possibleLongFileListFetch = true;

                                // Counts strictly above the LargeFileCountWarning setting ask the
                                // user first. For example, with the setting at 500, a count of 501
                                // shows the OK/Cancel box, while a count of exactly 500 fetches
                                // without asking.
                                if (countResponse.Count > Settings.Default.LargeFileCountWarning)
                                {
                                    // _dialogShown is true only while the modal box is open and is
                                    // reset as soon as it closes.
                                    _dialogShown = true;

                                    // Show blocks until the user closes the box. Only OK keeps the
                                    // fetch; Cancel or any other result turns it off.
                                    possibleLongFileListFetch = (MyMessageBoxForm.Show(this, string.Format(Resources.TheFileListingCountForStreamItMayTakeTimeUnitToProcess, countResponse.DataFileType, countResponse.StreamName),
                                        Resources.LongTimeToProcess,
                                        MessageBoxButtons.OKCancel) == DialogResult.OK);

                                    _dialogShown = false;
                                }
                                // Added to handle 0 list items in UI 15/03/2018
                                else if (countResponse.Count == 0)
                                {
                                    // With zero files, no listing is requested. The user only gets
                                    // an information box, again flagged through _dialogShown while
                                    // it is open.
                                    possibleLongFileListFetch = false;
                                    _dialogShown = true;
                                    MyMessageBoxForm.Show(this,
                                         Resources.No_Files,
                                        Resources.No_Files,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    _dialogShown = false;
                                }

                                // The request echoes the stream name and file type from the count
                                // response. The later listing response carries these back, which
                                // is how the handler below routes it to the right stream and list.
                                if (possibleLongFileListFetch)
                                {
                                    //get the full listing
                                    SendMessage(new DataFileFullListingReqVB20MsgV2(countResponse.StreamName, countResponse.DataFileType, null));
                                }
                            }
                        }
                        break;
                    // Version 2 and version 4 listing responses fill the same three locals. Any
                    // other version, or a failed cast, leaves fileListing null, and the case then
                    // does nothing.
                    case VB20Type.DataFileFullListingResponse:
                        string[] fileListing = null;
                        string streamName = null;
                        // This initial value never reaches the code below. fileListing is only
                        // non-null after a successful cast, and that same cast sets dataFileType.
                        VB20.DataFileType dataFileType = VB20.DataFileType.HDVideoDVRData;

                        if (vb20Message.Version == 2)
                        {
                            var fullListingResponseV2 = vb20Message as DataFileFullListingResVB20MsgV2;
                            if (fullListingResponseV2 != null)
                            {
                                fileListing = fullListingResponseV2.FileListing;
                                streamName = fullListingResponseV2.StreamName;
                                dataFileType = fullListingResponseV2.DataFileType;
                            }
                        }
                        else if (vb20Message.Version == 4)
                        {
                            var fullListingResponseV4 = vb20Message as DataFileFullListingResVB20MsgV4;
                            if (fullListingResponseV4 != null)
                            {
                                fileListing = fullListingResponseV4.FileListing;
                                streamName = fullListingResponseV4.StreamName;
                                dataFileType = fullListingResponseV4.DataFileType;
                            }

                        }
                        if (fileListing != null)
                        {
                            Dictionary<int, FileSizes> avFileSize = null;

                            // When a live events processor exists, it takes every listing, parsed
                            // as HD video data whatever type the response reports. Stream nodes
                            // are not updated in that case, and the empty-listing message is not
                            // shown.
                            if (_liveEventsProcessing != null)
                                _liveEventsProcessing.VideoDataFileList = ParseDataFileList(fileListing, VB20.DataFileType.HDVideoDVRData, out avFileSize);
                            else
                            {
                                // Without a live events processor, the listing goes to the stream
                                // node found by source name.
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, streamName);
                                if (streamTreeNode != null)
                                {
                                    DataFileList theDataFileList = null;

                                    // Each of the three handled types is parsed and stored on the
                                    // node together with its average file sizes, keyed by int. Any
                                    // other data type leaves the node unchanged.
                                    switch (dataFileType)
                                    {
                                        case VB20.DataFileType.JpgDVRData:
                                            theDataFileList = ParseDataFileList(fileListing, VB20.DataFileType.JpgDVRData, out avFileSize);
                                            streamTreeNode.AverageJpgFileSize = avFileSize;
                                            streamTreeNode.JpgDataFileList = theDataFileList;
                                            break;
                                        case VB20.DataFileType.HDVideoDVRData:
                                            theDataFileList = ParseDataFileList(fileListing, VB20.DataFileType.HDVideoDVRData, out avFileSize);
                                            streamTreeNode.AverageVideoFileSize = avFileSize;
                                            streamTreeNode.VideoDataFileList = theDataFileList;
                                            break;
                                        case VB20.DataFileType.GpsDvrData:
                                            theDataFileList = ParseDataFileList(fileListing, VB20.DataFileType.GpsDvrData, out avFileSize);
                                            streamTreeNode.AverageGpsFileSize = avFileSize;
                                            streamTreeNode.GPSDataFileList = theDataFileList;
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                // noVideoData is true only when the node already holds a non-empty
                                // video list and this listing is GPS data.
                                bool noVideoData = streamTreeNode.VideoDataFileList != null && streamTreeNode.VideoDataFileList.Count > 0 &&
                                        dataFileType == VB20.DataFileType.GpsDvrData;

                                // An empty listing tells the user there is nothing to download,
                                // except when noVideoData holds. So an empty GPS listing for a
                                // stream that already has video files stays silent.
                                if (fileListing.Length == 0 && !noVideoData)
                                {
                                    MyMessageBoxForm.Show(this, Resources.NoFilesToDownload, Resources.FileDownLoad, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        break;
                    // A version 2 response carries a single status, which is always stored as
                    // input 1. A version 4 response also names the input it refers to.
                    case VB20Type.AlarmInputStatusResponse:
                        if (vb20Message.Version == 2)
                        {
                            var alarmInputStatusResV2 = vb20Message as AlarmInputStatusVB20MsgV2;
                            if (alarmInputStatusResV2 != null)
                            {
                                var alarmInputStatusNode = FindStreamTreeNode(FindStreamBy.Source, alarmInputStatusResV2.StreamName);
                                if (alarmInputStatusNode != null)
                                {
                                    alarmInputStatusNode.AlarmInputStatus1 = alarmInputStatusResV2.AlarmInputStatus;
                                }
                            }
                        }
                        // This is a plain if rather than else-if. A message has only one Version,
                        // so at most one of the two blocks runs.
                        if (vb20Message.Version == 4)
                        {
                            var alarmInputStatusResV4 = vb20Message as AlarmInputStatusVB20MsgV4;
                            if (alarmInputStatusResV4 != null)
                            {
                                var alarmInputStatusNode = FindStreamTreeNode(FindStreamBy.Source, alarmInputStatusResV4.StreamName);
                                if (alarmInputStatusNode != null)
                                {
                                    // Input ids 1 to 8 map onto the node's eight status
                                    // properties; for example, AlarmInputId 3 sets
                                    // AlarmInputStatus3. Any other id is ignored.
                                    switch (alarmInputStatusResV4.AlarmInputId)
                                    {
                                        case 1:
                                            alarmInputStatusNode.AlarmInputStatus1 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 2:
                                            alarmInputStatusNode.AlarmInputStatus2 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 3:
                                            alarmInputStatusNode.AlarmInputStatus3 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 4:
                                            alarmInputStatusNode.AlarmInputStatus4 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 5:
                                            alarmInputStatusNode.AlarmInputStatus5 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 6:
                                            alarmInputStatusNode.AlarmInputStatus6 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 7:
                                            alarmInputStatusNode.AlarmInputStatus7 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        case 8:
                                            alarmInputStatusNode.AlarmInputStatus8 = alarmInputStatusResV4.AlarmInputStatus;
                                            break;
                                        default:
                                            break;
                                    }

                                }
                            }
                        }
                        break;
                    // The event status is copied onto the node found by source name. Only version
                    // 2 is handled.
                    case VB20Type.AlarmInputEventReport:
                        if (vb20Message.Version == 2)
                        {
                            var alarmInputEventReportV2 = vb20Message as AlarmEventStatusVB20MsgV2;
                            if (alarmInputEventReportV2 != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, alarmInputEventReportV2.StreamName);
                                if (streamTreeNode != null)
                                {
                                    streamTreeNode.AlarmEventStatus = alarmInputEventReportV2.AlarmEventStatus;
                                }
                            }
                        }
                        break;
                    // A version 2 output response writes only output 1 and marks the node as not
                    // supporting multiple alarm outputs.
                    case VB20Type.AlarmOutputStatusResponse:
                        if (vb20Message.Version == 2)
                        {
                            var alarmOutputStatusResV2 = vb20Message as AlarmOutputStatusVB20MsgV2;
                            if (alarmOutputStatusResV2 != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, alarmOutputStatusResV2.StreamName);
                                if (streamTreeNode != null)
                                {
                                    streamTreeNode.AlarmOutputStatus1 = alarmOutputStatusResV2.AlarmOutputStatus;
                                    streamTreeNode.SupportsMultipleAlarmOuts = false;
                                }
                            }
                        }

                        if (vb20Message.Version == 4)
                        {
                            var alarmOutputStatusResV4 = vb20Message as AlarmOutputStatusVB20MsgV4;
                            if (alarmOutputStatusResV4 != null)
                            {
                                var alarmOutputStatusNode = FindStreamTreeNode(FindStreamBy.Source, alarmOutputStatusResV4.StreamName);
                                if (alarmOutputStatusNode != null)
                                {
                                    // The flag is set before the id switch. A version 4 response
                                    // with an id outside 1 to 8 still marks the node as supporting
                                    // multiple outputs, even though it stores no status.
                                    alarmOutputStatusNode.SupportsMultipleAlarmOuts = true;

                                    // For ids 1 to 8, the status and the output name are stored
                                    // together in the numbered pair of properties.
                                    switch (alarmOutputStatusResV4.AlarmOutputId)
                                    {
                                        case 1:
                                            alarmOutputStatusNode.AlarmOutputStatus1 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName1 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 2:
                                            alarmOutputStatusNode.AlarmOutputStatus2 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName2 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 3:
                                            alarmOutputStatusNode.AlarmOutputStatus3 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName3 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 4:
                                            alarmOutputStatusNode.AlarmOutputStatus4 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName4 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 5:
                                            alarmOutputStatusNode.AlarmOutputStatus5 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName5 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 6:
                                            alarmOutputStatusNode.AlarmOutputStatus6 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName6 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 7:
                                            alarmOutputStatusNode.AlarmOutputStatus7 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName7 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        case 8:
                                            alarmOutputStatusNode.AlarmOutputStatus8 = alarmOutputStatusResV4.AlarmOutputStatus;
                                            alarmOutputStatusNode.AlarmOutputName8 = alarmOutputStatusResV4.AlarmOutputName;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        break;
                    // Five card fields are copied onto the stream's node: the card status and the
                    // four data-present flags.
                    case VB20Type.CardStatusResponse:
                        if (vb20Message.Version == 2)
                        {
                            var cardStatusResponse = vb20Message as CardStatusVB20MsgV2;
                            if (cardStatusResponse != null)
                            {
                                var cardStatusNode = FindStreamTreeNode(FindStreamBy.Source, cardStatusResponse.StreamName);

                                if (cardStatusNode != null)
                                {
                                    cardStatusNode.CardStatus = cardStatusResponse.CardStatus;
                                    cardStatusNode.JpgDataPresent = cardStatusResponse.JpgDataPresent;
                                    cardStatusNode.AudioDataPresent = cardStatusResponse.AudioDataPresent;
                                    cardStatusNode.VideoDataPresent = cardStatusResponse.VideoDataPresent;
                                    cardStatusNode.LogDataPresent = cardStatusResponse.LogDataPresent;
                                }
                            }
                        }
                        break;
                    // In version 3, the whole file arrives in a single message as one byte block.
                    case VB20Type.DataFileResponse:
                        if (vb20Message.Version == 3)
                        {
                            var dataFileResponseV3 = vb20Message as DataFileResVB20MsgV3;
                            if (dataFileResponseV3 != null)
                            {
                                var streamNode = FindStreamTreeNode(FindStreamBy.Source, dataFileResponseV3.StreamName);
                                // return leaves the whole method rather than just this case.
                                // Nothing follows the switch, so the effect is the same as break.
                                if (streamNode == null)
                                    return; // failed

                                var dataFileRequest = streamNode.DataFileRequest;
                                // The response ID must equal the MsgId of the request stored on
                                // the node. A response with any other ID is dropped without
                                // touching the request.
                                if (dataFileRequest == null || dataFileRequest.MsgId != dataFileResponseV3.ID)
                                    return; // stale dataFileResponseV3 or no file requested

                                string error = null;

                                // The checksum is tested before the filename. A response that
                                // fails both reports only the checksum error.
                                if (!dataFileResponseV3.ChecksumValid)
                                    error = string.Format(Resources.FileDownloadedFailed_ChecksumInvalid_FormatString, dataFileRequest.DataFileListEntry.Name);
                                else if (!dataFileResponseV3.FileNameValid)
                                    error = string.Format(Resources.FileDownloadedFailed_FilenameInvalid_FormatString, dataFileRequest.DataFileListEntry.Name);
                                // On error, the request gets the message and is marked Complete,
                                // so anything watching the request sees it as finished with a
                                // failure.
                                if (!string.IsNullOrEmpty(error))
                                {
                                    streamNode.DataFileRequest.Error = error;
                                    streamNode.DataFileRequest.Complete = true;
                                    break;
                                }

                                // This relies on enum order: types whose value is at or below
                                // HDVideoDVRData, plus GpsDvrData, are handed to
                                // ThreadCopyDataFileBytes with the received bytes. For other
                                // types, this message makes no change to the request.
                                var requestedFileType = dataFileRequest.DataFileListEntry.DataFileType;
                                if (requestedFileType <= VB20.DataFileType.HDVideoDVRData || requestedFileType == VB20.DataFileType.GpsDvrData)
                                    ThreadCopyDataFileBytes(dataFileRequest, dataFileResponseV3.DataFile);
                            }
                        }
                        // In version 4, a file arrives as a sequence of numbered packets that are
                        // appended to a temp file.
                        if (vb20Message.Version == 4)
                        {
                            var dataFileResponse = vb20Message as DataFileResVB20MsgV4;

                            if (dataFileResponse != null)
                            {
                                // When a live events processor exists, it takes every version 4
                                // file response. The request matching and packet checks below are
                                // then skipped.
                                if (_liveEventsProcessing != null)
                                    _liveEventsProcessing.ProcessDownloadedFile(dataFileResponse);
                                else
                                {
                                    var streamNode = FindStreamTreeNode(FindStreamBy.Source, dataFileResponse.StreamName);
                                    if (streamNode == null)
                                        return; // failed

                                    var dataFileRequest = streamNode.DataFileRequest;
                                    // The same ID match as in version 3 keeps packets from an
                                    // earlier or different request out of the current temp file.
                                    if (dataFileRequest == null || dataFileRequest.MsgId != dataFileResponse.ID)
                                        return; // stale response or no file requested

                                    // complete becomes true only after the last packet has been
                                    // written successfully.
                                    bool complete = false;
                                    string error = null;

                                    // The filename is checked first, then the packet order.
                                    // Packets must arrive exactly in sequence from
                                    // ExpectedPacketNumber; for example, expecting 2 and receiving
                                    // 3 fails the whole download with both numbers in the message.
                                    if (!dataFileResponse.FilenameValid)
                                        error = string.Format(Resources.FileDownloadedFailed_FilenameInvalid_FormatString,
                                            dataFileRequest.DataFileListEntry.Name);
                                    else if (dataFileResponse.PacketNumber != dataFileRequest.ExpectedPacketNumber)
                                        error = string.Format(Resources.FileDownloadedFailed_UnexpectedPacket_FormatString,
                                            dataFileRequest.DataFileListEntry.Name,
                                            dataFileRequest.ExpectedPacketNumber,
                                            dataFileResponse.PacketNumber);
                                    else
                                    {
                                        try
                                        {
                                            // Packet 0 creates the temp file at TempFilePath,
                                            // overwriting any existing file. The open stream is
                                            // kept on the request so that later packets can append
                                            // to it.
                                            if (dataFileResponse.PacketNumber.Equals(0))
                                            {
                                                dataFileRequest.TempFileStream = File.Create(dataFileRequest.TempFilePath);
                                                dataFileRequest.TempFileStream.Write(dataFileResponse.DataBytes, 0, dataFileResponse.DataBytes.Length);


                                                // A file that fits in one packet is complete as soon
                                                // as packet 0 is written.
                                                if (dataFileResponse.PacketCount == 1)
                                                    complete = true;
                                            }
                                            else
                                            {
                                                // Later packets append to the stream opened by
                                                // packet 0. Packet N is the last one when
                                                // PacketCount equals N + 1; with PacketCount 5, the
                                                // download finishes on packet 4.
                                                dataFileRequest.TempFileStream.Write(dataFileResponse.DataBytes, 0, dataFileResponse.DataBytes.Length);
                                                if (dataFileResponse.PacketCount == dataFileResponse.PacketNumber + 1)
                                                    complete = true;
                                            }

                                            // The counter moves forward only after a successful
                                            // write, so the next packet accepted is the one after
                                            // this one.
                                            dataFileRequest.ExpectedPacketNumber++;

                                            if (complete)
                                            {
                                                dataFileRequest.DownloadProgressPercent = 100;
                                            }
                                            else
                                            {
                                                // Progress is (PacketNumber + 1) * 100 /
                                                // PacketCount, truncated and capped at 100. For
                                                // example, packet 1 of 3 gives 200 / 3 = 66.67,
                                                // stored as 66. A PacketCount of 0 gives 0 instead
                                                // of dividing by zero.
                                                dataFileRequest.DownloadProgressPercent =
                                                    dataFileResponse.PacketCount > 0 ? Math.Min(100, (int)((float)((dataFileResponse.PacketNumber + 1) * 100) / dataFileResponse.PacketCount)) : 0;
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // Any exception from creating or writing the temp file
                                            // becomes the download error, with the exception
                                            // message included.
                                            error = string.Format(Resources.FileDownloadFailed_ExceptionFileList_FormatString,
                                                dataFileRequest.DataFileListEntry.Name, e.Message);
                                        }
                                    }

                                    // On any error, the stream is closed first and the request is
                                    // marked Complete; only then is the temp file deleted. The
                                    // close has to come first because File.Delete cannot remove a
                                    // file that is still open through the FileStream that
                                    // File.Create returned.
                                    if (!string.IsNullOrEmpty(error))
                                    {
                                        dataFileRequest.Error = error;
                                        // The stream is null when no packet 0 has been opened for
                                        // this request.
                                        if (dataFileRequest.TempFileStream != null)
                                        {
                                            try
                                            {
                                                // Exceptions from closing the stream are ignored, so
                                                // the error and Complete state are still recorded.
                                                dataFileRequest.TempFileStream.Close();
                                            }
                                            catch
                                            { // not full proof, but should be good enough
                                            }
                                        }
                                        dataFileRequest.Complete = true;

                                        try
                                        {
                                            // Exceptions from the delete are ignored too. The
                                            // request already carries its error, whether or not
                                            // the temp file is removed.
                                            File.Delete(dataFileRequest.TempFilePath);
                                        }
                                        catch
                                        {
                                            // not full proof, but should be good enough
                                        }
                                        break;
                                    }

                                    // The download is still in progress. The stream stays open on
                                    // the request and waits for the next packet.
                                    if (!complete)
                                        break;

                                    // After the final packet, the request is passed to
                                    // ThreadCopyDataFileRequest. This method does not close the
                                    // temp stream on the success path.
                                    ThreadCopyDataFileRequest(dataFileRequest);
                                }
                            }
                        }
                        break;
                    // The raw GPS status string is stored on the node every time. The location and
                    // map update only when ParseGPSStatus can extract a latitude, a longitude and
                    // a time from that string.
                    case VB20Type.GPSStatusResponse:
                        if (vb20Message.Version == 2)
                        {
                            var gpsStatusResponse = vb20Message as GPSStatusVB20MsgV2;
                            if (gpsStatusResponse != null)
                            {
                                var gpsStatusNode = FindStreamTreeNode(FindStreamBy.Source, gpsStatusResponse.StreamName);
                                if (gpsStatusNode != null)
                                {
                                    gpsStatusNode.GPSStatus = gpsStatusResponse.Status;

                                    decimal lat, lon;
                                    DateTime time;
                                    if (ParseGPSStatus(gpsStatusResponse.Status, out lat, out lon, out time))
                                    {
                                        gpsStatusNode.GpsLocation = new GpsLocation(lat, lon, time);
                                        // Map positions are keyed by the node's display text, not
                                        // by the stream name from the message.
                                        UpdateMapGpsPositions(gpsStatusNode.Text, gpsStatusNode.GpsLocation);
                                    }
                                }
                            }
                        }
                        break;
                    // A version 1 triggered event is handed straight to
                    // ProcessTriggeredEventVB20MsgV1, just as it was cast.
                    case VB20Type.TriggeredEventResponse:
                        if (vb20Message.Version == 1)
                        {
                            var triggeredEventResponse = vb20Message as TriggeredEventVB20MsgV1;
                            ProcessTriggeredEventVB20MsgV1(triggeredEventResponse);
                        }
                        break;
                    case VB20Type.AlarmEventReport:
                        if (vb20Message.Version == 2)
                        {
                            var alarmReport = vb20Message as AlarmEventVB20MsgV2;
                            if (alarmReport != null)
                            {
                                // This lookup goes through GetTreeNodeForStream, which matches the
                                // node's display text and includes hidden nodes, rather than the
                                // source lookup used by the other cases.
                                var node = GetTreeNodeForStream(alarmReport.StreamName);
                                if (node != null)
                                {
                                    // If SoftwareVersion is null, empty or not in dotted numeric
                                    // form, TryParse fails and no event is raised. Nothing is done
                                    // here for cards at 3.8.10 or later either.
                                    Version cardSoftwareVersion;
                                    // v 3.8.10 and higher has a response to the alarm/event report msg
                                    if (Version.TryParse(node.SoftwareVersion, out cardSoftwareVersion))
                                    {
                                        // Version compares component by component as numbers.
                                        // "3.8.9" is therefore below "3.8.10", because 9 < 10,
                                        // which a plain string comparison would get wrong.
                                        if (cardSoftwareVersion < new Version("3.8.10"))
                                        {
                                            // The synthesized event is stamped with the local time
                                            // of receipt and the type Other. It carries the
                                            // report's event string, stream name and ID, with
                                            // empty strings in the remaining text fields.
                                            var ter = new TriggeredEventVB20MsgV1(DateTime.Now, TriggeredEventTypes.Other, "",
                                                alarmReport.EventString, "", alarmReport.StreamName, alarmReport.ID);
                                            ProcessTriggeredEventVB20MsgV1(ter);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // The version stored here is what the alarm event report case parses later to
                    // decide whether to synthesize a triggered event.
                    case VB20Type.SoftwareVersionResponse:
                        if (vb20Message.Version == 2)
                        {
                            var swVersionRes = vb20Message as SoftwareVersionVB20MsgV2;
                            if (swVersionRes != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, swVersionRes.StreamName);
                                if (streamTreeNode != null)
                                {
                                    streamTreeNode.SoftwareVersion = swVersionRes.SoftwareVersion;
                                }
                            }
                        }
                        break;
                    // The reported IP address is copied onto the stream's node.
                    case VB20Type.IPAddressResponse:
                        if (vb20Message.Version == 2)
                        {
                            var ipAddressRes = vb20Message as IPAddressVB20MsgV2;
                            if (ipAddressRes != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, ipAddressRes.StreamName);
                                if (streamTreeNode != null)
                                {
                                    streamTreeNode.IPAddress = ipAddressRes.Address;
                                }
                            }
                        }
                        break;
                    // The received channel status list is assigned to the node as a whole rather
                    // than merged with any earlier list.
                    case VB20Type.ChannelStatusResponse:
                        if (vb20Message.Version == 2)
                        {
                            var channelStatusRes = vb20Message as ChannelStatusVB20MsgV2;
                            if (channelStatusRes != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, channelStatusRes.StreamName);
                                if (streamTreeNode != null)
                                {
                                    streamTreeNode.ChannelStatusList = channelStatusRes.ChannelStatusList;
                                }
                            }
                        }
                        break;
                    // The reported playback file name replaces whatever the node held before.
                    case VB20Type.PlaybackFileResponse:
                        if (vb20Message.Version == 2)
                        {
                            var playbackFileRes = vb20Message as PlaybackFileVB20MsgV2;
                            if (playbackFileRes != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, playbackFileRes.StreamName);
                                if (streamTreeNode != null)
                                {
                                    streamTreeNode.PlaybackFile = playbackFileRes.Filename;
                                }
                            }
                        }
                        break;
                    // Historic events are turned into display rows, sorted by event time and
                    // assigned to the node in one step.
                    case VB20Type.HistoricEventsResponse:
                        if (vb20Message.Version == 1)
                        {
                            var historicEventsRes = vb20Message as HistoricEventsResVB20MsgV1;
                            if (historicEventsRes != null)
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, historicEventsRes.StreamName);
                                if (streamTreeNode != null)
                                {
                                    var displayEvents = new SortableBindingList<DisplayEventData>();

                                    foreach (var historicEventInformation in historicEventsRes.HistoricEventInfo)
                                    {
                                        // Every row takes the stream name from the response rather
                                        // than from the event. Its source label comes from
                                        // GetSourceDisplayForEvent, and its first argument is
                                        // always false.
                                        var displayEvent = new DisplayEventData(false, historicEventInformation.EventTime,
                                            historicEventInformation.EventType,
                                            historicEventsRes.StreamName, historicEventInformation.Source, historicEventInformation.Info,
                                            historicEventInformation.InfoDataDisplay, historicEventInformation.LocalOffsetToUTC,
                                            historicEventInformation.DayLightSavingOffset, GetSourceDisplayForEvent(historicEventsRes.StreamName, historicEventInformation.Source, historicEventInformation.EventType));
                                        displayEvents.Add(displayEvent);
                                    }

                                    // The timeline view is reset before the new list is assigned
                                    // to the node.
                                    controlEventsTimeline.ResetView();
                                    var sortedDiaplayEvents = new SortableBindingList<DisplayEventData>();
                                    // OrderBy is a stable sort, so events with equal EventTime
                                    // keep the order in which they arrived in the response.
                                    foreach (var se in displayEvents.OrderBy((x) => x.EventTime))
                                        sortedDiaplayEvents.Add(se);
                                    streamTreeNode.HistoricEvents = sortedDiaplayEvents;
                                }
                            }
                        }
                        break;
                    // These types, including request types, are recognized but need nothing done
                    // on receipt.
                    case VB20Type.CardCapabilitiesResponse:
                    case VB20Type.TriggeredEventListResponse:
                    case VB20Type.TriggeredEventListRequest:
                    case VB20Type.HistoricEventsRequest:
                    case VB20Type.SoftwareVersionRequest:
                    case VB20Type.IPAddressRequest:
                    case VB20Type.ChannelStatusRequest:
                    case VB20Type.PlaybackFileRequest:
                    case VB20Type.CardCapabilitiesRequest:
                    case VB20Type.IntercomStatusRequest:
                    case VB20Type.IntercomStatusResponse:
                    case VB20Type.IntercomPlayOutRequest:
                    case VB20Type.IntercomPlayOutResponse:
                    case VB20Type.IntercomPlayOutCompleteIndication:
                        // no action needed
                        break;
                }
            }
            catch (Exception)
            {
                //  NOP
            }
        }



        /// <summary>   Gets the tree node for stream. </summary>
        ///
        /// <param name="streamName">   Name of the stream. </param>
        ///
        /// <returns>   The tree node for stream. </returns>
        private StreamTreeNode GetTreeNodeForStream(string streamName)
        {
            // Returns null when no node matches, or when the node collection is empty.
            StreamTreeNode retNode = null;

            // The scan covers visible and hidden nodes and skips null entries. It stops at the
            // first node whose Text equals streamName by an exact, case-sensitive string
            // comparison, so later nodes with the same text are never returned.
            foreach (var node in GetVisibleAndHiddenStreamNodes())
            {
                if (node != null && node.Text == streamName)
                {
                    retNode = node;
                    break;
                }

            }
            return retNode;
        }

    }
}
