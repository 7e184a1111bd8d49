/*
 * Speex chat codec preset: ultra-wide band mode, 32000 and its name.
 */
using NSpeex;

namespace ZensaRio.NetworkChat
{
    class UltraWideBandSpeexCodec : SpeexChatCodec
  {
    public UltraWideBandSpeexCodec() : 
      base(BandMode.UltraWide, 32000, "Speex Ultra Wide Band (32kHz)")
    {
    }
  }
}
