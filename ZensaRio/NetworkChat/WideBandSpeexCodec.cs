/*
 * Speex chat codec preset: wide band mode, 16000 and its name.
 */
using NSpeex;

namespace ZensaRio.NetworkChat
{
  class WideBandSpeexCodec : SpeexChatCodec
  {
    public WideBandSpeexCodec() : 
      base(BandMode.Wide, 16000, "Speex Wide Band (16kHz)")
    {
    }
  }
}
