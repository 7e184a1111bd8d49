/*
 * Runs the client side of the streaming-server link and the push-to-talk microphone path. After
 * the TLS handshake, OnConnectionComplete sends authentication and the connection type, then
 * starts a read loop in EndRead. That loop splits incoming data into a 4-byte network-order length
 * and a body, and posts each body to ProcessMessage on the UI thread. SendMessage uses the same
 * framing: it appends to a send queue under SendQueueLock and writes only when no write is in
 * flight, and EndWrite drains the backlog. Callbacks for a replaced context just release it.
 * Push-to-talk status drives the buttons and microphone capture, which is echo-cancelled,
 * Speex-encoded and sent while speaking.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Resources;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using NAudio.Gui;
using NAudio.Wave;
using Newtonsoft.Json;
using System.Data.SqlClient;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.SocketTunnels;
using ZensaRio.NetworkChat;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.VB20;
using V264Player.Properties;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions,
        IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {

        /// <summary>
        /// TLS certificate callback for the server stream. It accepts a certificate with no policy
        /// errors. Errors are waived only for the current context's stream when its profile does
        /// not require SSL authentication. Otherwise it rejects the certificate, first explaining
        /// the reason in a dialog unless _dialogShown is already set. In both accepting paths the
        /// certificate is handed to UpdateConnectionCertificate.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain,
                                               SslPolicyErrors sslPolicyErrors)
        {
            // The callback can arrive on the TLS worker thread, while the dialogs below need the
            // UI thread. Invoke marshals the call synchronously, so the bool decision is still
            // returned to the handshake.
            if (InvokeRequired)
            {
                return
                    (bool)
                    Invoke(new RemoteCertificateValidationCallback(ValidateServerCertificate),
                           new object[] { sender, certificate, chain, sslPolicyErrors });
            }

            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                // Only the stream of the current context gets the waiver or the dialogs. Errors
                // reported for any other stream fall straight through to return false.
                if (_connectionContext != null && _connectionContext.Stream == sender)
                {
                    // When the profile does not ask for server authentication, any policy error is
                    // tolerated. The certificate is still recorded, with the second argument false
                    // to mark it as unverified by this check.
                    if (!_connectionContext.ConnectionProfile.SSLAuthenticate)
                    {
                        // No authentication required;
                        UpdateConnectionCertificate(new X509Certificate2(certificate), false);
                        return true;
                    }
                    else if (!_dialogShown) // Show dialog once
                    {
                        // Only one explanation is shown, because the checks form an if/else chain.
                        // A missing certificate is reported first, then chain errors, then a name
                        // mismatch.
                        if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) != 0)
                        {
                            MyMessageBoxForm.Show(this,
                                                  Resources.Remote_certificate_not_available,
                                                  Resources.Certificate_Validation_Failed, MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                        }
                        else
                        {
                            // The certificate UI needs an X509Certificate2. If the cast yields
                            // null, only a generic failure message can be shown.
                            X509Certificate2 certificate2 = certificate as X509Certificate2;

                            if (certificate2 == null)
                            {
                                MyMessageBoxForm.Show(this,
                                                      Resources.The_remote_certificate_validation_failed,
                                                      Resources.Certificate_Validation_Failed, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
                            }
                            else
                            {
                                if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
                                {
                                    X509Certificate2Collection col = new X509Certificate2Collection(certificate2);
                                    // SelectFromCollection is used here only to display the single
                                    // certificate with a title and an explanatory message. Its
                                    // returned selection is not used.
                                    X509Certificate2UI.SelectFromCollection(col,
                                                                            Resources.Certificate_Validation_Failed,
                                                                            Resources.
                                                                                The_remote_certificate_validation_failed_cert_chain_error,
                                                                            X509SelectionFlag.SingleSelection, Handle);
                                }
                                else if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
                                {
                                    X509Certificate2Collection col = new X509Certificate2Collection(certificate2);
                                    X509Certificate2UI.SelectFromCollection(
                                        col,
                                        Resources.Certificate_Validation_Failed,
                                        Resources.
                                            The_remote_certificate_validation_failed_server_name_mismatch,
                                        X509SelectionFlag.SingleSelection, Handle);
                                }
                            }
                        }
                    }
                }

                // Any policy error that was not waived above rejects the handshake, whether or not
                // a dialog was displayed.
                return false;
            }

            // No policy errors: the certificate is recorded through the one-argument overload and
            // the connection is accepted.
            UpdateConnectionCertificate(new X509Certificate2(certificate));

            return true;
        }

        // EndAuthenticateAsClient
        private void OnEndAuthenticateAsClient(IAsyncResult result)
        {
            // Handshake completion runs on a thread-pool thread. BeginInvoke reposts it to the UI
            // thread without blocking, so context state and controls are only touched there.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnEndAuthenticateAsClient), new object[] { result });
                return;
            }

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;

            if (connectionContext != null)
            {
                // A handshake belonging to a context that is no longer current must still be
                // ended. After that the context is released instead of completing a connection.
                if (connectionContext == _connectionContext)
                {
                    try
                    {
                        ((SslStream)_connectionContext.Stream).EndAuthenticateAsClient(result);
                    }
                    catch (Exception)
                    {
                        // A failed handshake disconnects with the reconnect timer restarted.
                        OnDisconnected(true);
                        return;
                    }

                    // The handshake succeeded for the current context, so the protocol session can
                    // begin.
                    OnConnectionComplete();
                }
                else
                {
                    // just release context
                    try
                    {
                        ((SslStream)connectionContext.Stream).EndAuthenticateAsClient(result); // ignore errors
                        // but always release
                    }
                    catch (Exception)
                    {
                    }

                    ConnectionContext.Release(ref connectionContext);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after a successful handshake and marks the context connected. It
        /// queues the authentication message, then the MonitorClient connection type, before
        /// posting the first read. If either send fails, SendMessage has already called
        /// OnDisconnected, so this method just stops.
        /// </summary>
        private void OnConnectionComplete()
        {
            _connectionContext.IsConnected = true;
            
            if (!SendMessage(new AuthenticateMsg(_connectionContext.ConnectionProfile.Username, _connectionContext.ConnectionProfile.Password, _connectionContext.Licence)))
                return;
            
            if (!SendMessage(new ConnectionTypeMsg(ConnectionType.MonitorClient)))
                return;

            try
            {
                // The read target depends on Header: the length-header buffer or the body buffer.
                // The read resumes at Offset, so it requests only the bytes still missing from
                // that buffer. This is the same expression EndRead uses to continue the loop.
                _connectionContext.Stream.BeginRead(_connectionContext.Header
                    ? _connectionContext.HeaderBytes
                    : _connectionContext.MessageBytes, _connectionContext.Offset,
                                                    _connectionContext.Header
                                                        ? _connectionContext.HeaderBytes.Length - _connectionContext.Offset
                                                        : _connectionContext.MessageBytes.Length - _connectionContext.Offset,
                                                    EndRead,
                                                    _connectionContext);

                // The unavailable label is hidden and keep-alives start only after the first read
                // is posted successfully.
                labelUnavailable.Visible = false;
                timerSendKeepAlive.Enabled = true;
                // The last-received time is reset just before the connection check timer is
                // enabled, so the check starts from a fresh timestamp rather than one from an
                // earlier connection.
                _lastMessageReceived = DateTime.Now;
                timerCheckConnection.Enabled = true;

                // Players on the main panel and on every additional screen are restarted. The
                // screen list is shared, so it is iterated under _additionalScreensLock.
                multiVideoPanel.RestartPlayers();
                lock (_additionalScreensLock)
                {
                    foreach (FormAdditionalScreen _additionalScreen in _additionalScreens)
                    {
                        _additionalScreen.MultiVideoPanel.RestartPlayers();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while starting the read loop or the timers disconnects and schedules
                // a reconnection.
                OnDisconnected();
            }
        }

        /// <summary>
        /// Completion of each read in the framing loop. Unlike the other callbacks, it is not
        /// marshalled: it updates the framing state on the I/O thread and posts only complete
        /// messages to the UI thread.
        /// </summary>
        private void EndRead(IAsyncResult result)
        {
            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;

            if (connectionContext != null)
            {
                if (connectionContext == _connectionContext)
                {
                    try
                    {
                        int bytes = connectionContext.Stream.EndRead(result);

                        // A zero-byte read means the server closed the stream. The loop ends here
                        // without posting another read.
                        if (bytes == 0)
                        {
                            OnDisconnected();
                        }
                        else
                        {
                            // Every received chunk, even part of a frame, counts as traffic for
                            // the connection check.
                            _lastMessageReceived = DateTime.Now;

                            // A read can return fewer bytes than requested, so Offset accumulates
                            // until the current buffer is full.
                            connectionContext.Offset += bytes;

                            if (connectionContext.Header)
                            {
                                if (connectionContext.Offset == connectionContext.HeaderBytes.Length)
                                {
                                    // The header holds the body length in network byte order. For
                                    // example, header bytes 00 00 01 00 give 256, so a 256-byte
                                    // body buffer is allocated and Offset restarts at 0 to fill
                                    // it.
                                    connectionContext.MessageBytes =
                                        new byte[IPAddress.NetworkToHostOrder(BitConverter.ToInt32(connectionContext.HeaderBytes, 0))];
                                    connectionContext.Offset = 0;

                                    // A zero-length body has nothing to read. Header stays true
                                    // and the empty array is posted at once; ProcessMessage
                                    // refreshes the last-received time for it and otherwise
                                    // ignores it.
                                    if (connectionContext.MessageBytes.Length != 0)
                                    {
                                        connectionContext.Header = false;
                                    }
                                    else
                                    {
                                        BeginInvoke(new ProcessMessageDelegate(ProcessMessage),
                                                    new object[] { connectionContext.MessageBytes, connectionContext });
                                    }
                                }
                            }
                            else
                            {
                                if (connectionContext.Offset == connectionContext.MessageBytes.Length)
                                {
                                    // The full body is posted by reference, then the loop returns
                                    // to header mode. The next header completion assigns a new
                                    // MessageBytes array, so the posted array is not overwritten
                                    // by later reads.
                                    BeginInvoke(new ProcessMessageDelegate(ProcessMessage),
                                                new object[] { connectionContext.MessageBytes, connectionContext });
                                    connectionContext.Offset = 0;
                                    connectionContext.Header = true;
                                }
                            }

                            // The next read is posted after every chunk, either for the rest of
                            // the current buffer or for a fresh header at offset 0.
                            connectionContext.Stream.BeginRead(connectionContext.Header
                            ? connectionContext.HeaderBytes
                            : connectionContext.MessageBytes, connectionContext.Offset,
                                                               connectionContext.Header
                                ? connectionContext.HeaderBytes.Length - connectionContext.Offset
                                : connectionContext.MessageBytes.Length - connectionContext.Offset, EndRead,
                                                               connectionContext);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception while ending or posting a read stops the loop and
                        // disconnects with reconnection.
                        OnDisconnected();
                    }
                }
                else
                {
                    // just release context
                    try
                    {
                        connectionContext.Stream.EndRead(result); // ignore errors
                        // but always release
                    }
                    catch (Exception)
                    {
                    }

                    ConnectionContext.Release(ref connectionContext);
                }
            }
        }

        private void EndWrite(IAsyncResult result)
        {
            // Write completion is marshalled to the UI thread, like the handshake callback.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(EndWrite), new object[] { result });
                return;
            }

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;

            if (connectionContext != null)
            {
                if (connectionContext == _connectionContext)
                {
                    try
                    {
                        _connectionContext.Stream.EndWrite(result);

                        lock (_connectionContext.SendQueueLock)
                        {
                            // Position 0 means nothing was queued while the last write ran.
                            // Sending is cleared so that the next SendMessage starts a fresh write
                            // itself.
                            if (_connectionContext.SendQueue.Position.Equals(0))
                            {
                                _connectionContext.Sending = false;
                            }
                            else
                            {
                                // Frames queued during the previous write are copied out, and the
                                // queue is replaced under the lock. Senders then append to the new
                                // stream while this batch is written, which keeps at most one
                                // BeginWrite in flight per context.
                                byte[] sendBuffer = _connectionContext.SendQueue.ToArray();
                                connectionContext.SendQueue.Dispose();
                                connectionContext.SendQueue = new MemoryStream();

                                _connectionContext.Stream.BeginWrite(sendBuffer, 0, sendBuffer.Length, EndWrite,
                                                                     _connectionContext);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure ending or starting a write drops the connection with
                        // reconnection.
                        OnDisconnected();
                    }
                }
                else
                {
                    // just release context
                    try
                    {
                        connectionContext.Stream.EndWrite(result); // ignore errors
                        // but always release
                    }
                    catch (Exception)
                    {
                    }

                    ConnectionContext.Release(ref connectionContext);
                }
            }
        }

        /// <summary>
        /// Serialises a message, prefixes it with its 4-byte length in network order and appends it
        /// to the context's send queue. It returns false when there is no context, when the message
        /// is null, or after a failure that has already disconnected. True means the frame was
        /// queued or handed to BeginWrite, not that it was delivered.
        /// </summary>
        public bool SendMessage(IClientToServerMsg message)
        {
            if (_connectionContext == null)
            {
                return false;
            }

            if (message == null)
            {
                return false;
            }

            // Every non-null message passes through this check before it is serialised.
            CheckAndReleasePtzLock(message);

            try
            {
                // The cast requires the message to be a CommsMsg. Any other type throws, which is
                // caught below and treated as a lost connection.
                byte[] bytes = ((CommsMsg)message).GetAsBytes();

                lock (_connectionContext.SendQueueLock)
                {
                    // Header and body are written together under the lock, so frames from
                    // different threads never interleave. For example, a 300-byte body is preceded
                    // by the bytes 00 00 01 2C.
                    _connectionContext.SendQueue.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bytes.Length)), 0, 4);
                    _connectionContext.SendQueue.Write(bytes, 0, bytes.Length);

                    // If a write is already in flight, the frame stays queued and EndWrite sends
                    // it with the next batch.
                    if (!_connectionContext.Sending)
                    {
                        byte[] sendBuffer = _connectionContext.SendQueue.ToArray();

                        _connectionContext.Sending = true;

                        _connectionContext.SendQueue.Dispose();
                        _connectionContext.SendQueue = new MemoryStream();

                        // From this point until EndWrite finds the queue empty, Sending stays true
                        // and later frames only accumulate in the new queue.
                        _connectionContext.Stream.BeginWrite(sendBuffer, 0, sendBuffer.Length, EndWrite, _connectionContext);
                    }
                }
            }
            catch (Exception)
            {
                OnDisconnected();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the most recently received push-to-talk audio as the echo reference for the next
        /// microphone buffer. A null payload leaves the previous reference in place.
        /// </summary>
        private void multiVideoPanel_PushToTalkDataReceived(object sender, ByteArrayEventArgs e)
        {
            if (e.Bytes == null)
                return;

            // Each new payload replaces the previous one, so only the latest sample is ever used
            // as the reference.
            _ptt_last_played_sample = e.Bytes;
        }

        /// <summary>
        /// Additional screens feed the same single reference slot as the main panel.
        /// </summary>
        public void AdditionalScreen_PushToTalkDataReceived(FormAdditionalScreen form,
                                                            ByteArrayEventArgs e)
        {
            multiVideoPanel_PushToTalkDataReceived(null, e);
        }

        /// <summary>
        /// Press and release go to whichever panel was selected last. With no panel selected, the
        /// button does nothing.
        /// </summary>
        private void buttonPushToTalk_MouseDown(object sender, MouseEventArgs e)
        {
            MultiVideoPanel mvp = _lastMultiPannelSelected;

            if (mvp != null)
                mvp.PushToTalkRequest(true);
        }

        private void buttonPushToTalk_MouseUp(object sender, MouseEventArgs e)
        {
            MultiVideoPanel mvp = _lastMultiPannelSelected;

            if (mvp != null)
                mvp.PushToTalkRequest(false);
        }

        private void multiVideoPanel_PushToTalkCodecChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Additional screens share the main panel's codec-change handler, which does nothing here.
        /// </summary>
        public void AdditionalScreen_PushToTalkCodecChanged(FormAdditionalScreen form)
        {
            multiVideoPanel_PushToTalkCodecChanged(null, null);
        }

        private void multiVideoPanel_PushToTalkStatusChanged(object sender, EventArgs e)
        {
            // Both the main panel and additional screens funnel into one handler, passing the
            // panel whose status changed.
            multiVideoPanel_PushToTalkStatusChangedMain(multiVideoPanel);
        }

        public void AdditionalScreen_PushToTalkStatusChanged(FormAdditionalScreen form)
        {
            multiVideoPanel_PushToTalkStatusChangedMain(form.MultiVideoPanel);
        }

        /// <summary>
        /// Mirrors the given panel's status on both push-to-talk buttons and starts or stops
        /// microphone capture. The status is then stored in _currentPTTStatus, which gates sending
        /// in PTTWaveIn_DataAvailable. Speaking and Listening leave capture as it is.
        /// </summary>
        private void multiVideoPanel_PushToTalkStatusChangedMain(MultiVideoPanel mvp)
        {
            switch (mvp.PushToTalkStatus)
            {
                case PTTStatus.Speaking:
                    buttonPushToTalk.Visible = buttonPushToTalk.Enabled = true;
                    buttonPushToTalk.Image = Resources.mic_green;
                    buttonPushToTalkNew.Visible = buttonPushToTalkNew.Enabled = true;
                    buttonPushToTalkNew.Image = Resources.mic_green;
                    break;

                case PTTStatus.Listening:
                    buttonPushToTalk.Visible = true;
                    buttonPushToTalk.Enabled = false;
                    buttonPushToTalk.Image = Resources.speaker;
                    buttonPushToTalkNew.Visible = true;
                    buttonPushToTalkNew.Enabled = false;
                    buttonPushToTalkNew.Image = Resources.speaker;
                    break;

                case PTTStatus.Idle:
                    buttonPushToTalk.Visible = true;
                    buttonPushToTalk.Enabled = true;
                    buttonPushToTalk.Image = Resources.mic;
                    buttonPushToTalkNew.Visible = true;
                    buttonPushToTalkNew.Enabled = true;
                    buttonPushToTalkNew.Image = Resources.mic;

                    // Entering Idle starts capture, so the microphone is already open before the
                    // user presses talk. If capture is running, the call does nothing.
                    StartRecordingFromMicrophone();
                    break;

                case PTTStatus.Unavailable:
                    buttonPushToTalk.Visible = buttonPushToTalk.Enabled = false;
                    buttonPushToTalk.Image = Resources.mic;
                    buttonPushToTalkNew.Visible = buttonPushToTalkNew.Enabled = false;
                    buttonPushToTalkNew.Image = Resources.mic;

                    // Unavailable releases capture, the codec and the Speex states.
                    WaveInClose();
                    break;
            }

            _currentPTTStatus = mvp.PushToTalkStatus;
        }

        /// <summary>
        /// Creates the codec and the capture device once. A non-null _pttWaveIn is the guard, and
        /// WaveInClose sets it back to null so that a later Idle status can recreate both.
        /// </summary>
        private void StartRecordingFromMicrophone()
        {
            if (_pttWaveIn == null)
            {
                _pttWaveInCodec = new NarrowBandSpeexCodec();
                _pttWaveIn = new WaveInDevice();
                _pttWaveIn.BufferMilliseconds = 20;
                _pttWaveIn.DeviceNumber = 0;
                // Capture uses the codec's RecordFormat, so recorded buffers can be passed to
                // Encode unchanged. Each buffer holds 20 ms of audio from device 0.
                _pttWaveIn.WaveFormat = _pttWaveInCodec.RecordFormat;

                _pttWaveIn.DataAvailable += PTTWaveIn_DataAvailable;

                _pttWaveIn.StartRecording();
            }
        }


        #region Speex (Echo Cancellation, Denoise)

        /// <summary>
        /// Called for every captured buffer. When an echo state exists and a received sample is
        /// waiting, the buffer is echo-cancelled against it, then run through the preprocessor if
        /// one exists. The reference is then consumed, so each received sample is used for
        /// cancellation at most once.
        /// </summary>
        private void PTTWaveIn_DataAvailable(object sender, WaveInEventArgs e)
        {
            byte[] data = e.Buffer;
            int length = e.BytesRecorded;

            if (_speex_echo_state != IntPtr.Zero && _ptt_last_played_sample != null)
            {
                // The filtered buffer is sized from the first capture length and is reused for
                // every later buffer.
                if (_ptt_filtered_sample == null)
                    _ptt_filtered_sample = new byte[length];

                // Speex echo cancellation takes the captured frame and the played reference and
                // writes the cleaned frame into _ptt_filtered_sample.
                speex_echo_cancellation(_speex_echo_state, e.Buffer, _ptt_last_played_sample, _ptt_filtered_sample);

                if (_speex_preprocessor_state != IntPtr.Zero)
                    speex_preprocess_run(_speex_preprocessor_state, _ptt_filtered_sample);

                data = _ptt_filtered_sample;
                _ptt_last_played_sample = null;
            }

            // Capture keeps running while idle, but audio is encoded and sent only while the
            // stored status is Speaking.
            if (_currentPTTStatus == PTTStatus.Speaking)
            {
                // BytesRecorded bytes are encoded, whichever buffer was chosen above. Encoding
                // happens on the capture thread, and SendAudio moves the send to the UI thread.
                SendAudio(_pttWaveInCodec.Encode(data, 0, length));
            }
        }

        private void SendAudio(byte[] buffer)
        {
            // Reposted to the UI thread because the capture callback runs elsewhere.
            if (InvokeRequired)
            {
                BeginInvoke(new SendAudioDelegate(SendAudio), new object[] { buffer });
                return;
            }

            // The status is checked again on the selected panel itself, because _currentPTTStatus
            // may have been set from a different panel.
            if (_lastMultiPannelSelected != null &&
                _lastMultiPannelSelected.PushToTalkStatus == PTTStatus.Speaking)
            {
                _lastMultiPannelSelected.PushToTalkSendAudio(buffer);
            }
        }

        /// <summary>
        /// Destroys the native Speex states and sets their handles back to IntPtr.Zero, so the
        /// checks in PTTWaveIn_DataAvailable skip them. It then clears the echo reference and
        /// releases capture before the codec. Every step is guarded, so repeated calls, such as the
        /// one made from OnDisconnected, do nothing further.
        /// </summary>
        private void WaveInClose()
        {
            if (_speex_echo_state != IntPtr.Zero)
            {
                speex_echo_state_destroy(_speex_echo_state);
                _speex_echo_state = IntPtr.Zero;
            }

            if (_speex_preprocessor_state != IntPtr.Zero)
            {
                speex_preprocess_state_destroy(_speex_preprocessor_state);
                _speex_preprocessor_state = IntPtr.Zero;
            }

            _ptt_last_played_sample = null;

            // now dispose of PTT resources
            if (_pttWaveIn != null)
            {
                // Unsubscribing first keeps any buffer that arrives while recording stops from
                // reaching PTTWaveIn_DataAvailable after the codec is disposed.
                _pttWaveIn.DataAvailable -= PTTWaveIn_DataAvailable;

                _pttWaveIn.StopRecording();
                _pttWaveIn.Dispose();
                _pttWaveIn = null;
            }

            if (_pttWaveInCodec != null)
            {
                _pttWaveInCodec.Dispose();
                _pttWaveInCodec = null;
            }
        }
        #endregion
    }
}
