// Stand-in for the recording device behind NAudio's WaveIn: Windows' waveIn API (winmm.dll), which
// Mono on Linux does not have. Where that device is there it records through NAudio's WaveIn; where
// it is not, it is a plain stand-in for a device: it starts and stops and records nothing.
using System;

namespace NAudio.Wave
{
    public sealed class WaveInDevice : IWaveIn
    {
        private WaveIn _waveIn;

        public int BufferMilliseconds { get; set; } = 100;
        public int DeviceNumber { get; set; }
        public WaveFormat WaveFormat { get; set; } = new WaveFormat(8000, 16, 1);
        public event EventHandler<WaveInEventArgs> DataAvailable;
        public event EventHandler<StoppedEventArgs> RecordingStopped;

        public void StartRecording()
        {
            _waveIn = new WaveIn { BufferMilliseconds = BufferMilliseconds, DeviceNumber = DeviceNumber, WaveFormat = WaveFormat };
            _waveIn.DataAvailable += (sender, e) => DataAvailable?.Invoke(this, e);
            _waveIn.RecordingStopped += (sender, e) => RecordingStopped?.Invoke(this, e);
            try
            {
                _waveIn.StartRecording();
            }
            catch (DllNotFoundException)
            {
                _waveIn.Dispose();
                _waveIn = null;
            }
        }

        public void StopRecording()
        {
            if (_waveIn != null)
                _waveIn.StopRecording();
            else
                RecordingStopped?.Invoke(this, new StoppedEventArgs());
        }

        public void Dispose()
        {
            _waveIn?.Dispose();
            _waveIn = null;
        }
    }
}
