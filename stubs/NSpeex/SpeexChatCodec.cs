// Stand-in for NSpeex (the managed Speex codec) and the Speex chat-codec base that the
// push-to-talk codecs (ZensaRio.NetworkChat) derive from. Speex is not served here, so the codec
// is G.711 mu-law from NAudio: each 16-bit mono sample becomes one byte and back.
using System;
using NAudio.Codecs;
using NAudio.Wave;

namespace NSpeex
{
    public enum BandMode { Narrow, Wide, UltraWide }

    public abstract class SpeexChatCodec : IDisposable
    {
        protected SpeexChatCodec(BandMode bandMode, int sampleRate, string description)
        {
            Name = description;
            RecordFormat = new WaveFormat(sampleRate, 16, 1);
        }

        public string Name { get; }

        /// <summary>16-bit mono PCM at the band's sample rate (8, 16 or 32 kHz).</summary>
        public WaveFormat RecordFormat { get; }

        public byte[] Encode(byte[] data, int offset, int length)
        {
            byte[] encoded = new byte[length / 2];
            for (int n = 0; n < encoded.Length; n++)
                encoded[n] = MuLawEncoder.LinearToMuLawSample(BitConverter.ToInt16(data, offset + n * 2));
            return encoded;
        }

        public byte[] Decode(byte[] data, int offset, int length)
        {
            byte[] decoded = new byte[length * 2];
            for (int n = 0; n < length; n++)
            {
                short sample = MuLawDecoder.MuLawToLinearSample(data[offset + n]);
                decoded[n * 2] = (byte)sample;
                decoded[n * 2 + 1] = (byte)(sample >> 8);
            }
            return decoded;
        }

        /// <summary>Mu-law keeps no state, so there is nothing to free.</summary>
        public void Dispose()
        {
        }
    }
}
