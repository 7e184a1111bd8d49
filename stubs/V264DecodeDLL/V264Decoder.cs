// Stand-in for the maker's native V264 decoder DLL (H.264/H.265 packets to pictures). Plain
// stand-in for a decoder: it takes the stream's packets and yields no picture.
using System;
using System.Drawing;

namespace V264DecodeDLL
{
    public sealed class V264Decoder : IDisposable
    {
        /// <summary>Decodes one packet; returns the picture, or null when none is ready (always here).</summary>
        public Bitmap Decode(byte[] data, int offset, int length) => null;

        public void Dispose()
        {
        }
    }
}
