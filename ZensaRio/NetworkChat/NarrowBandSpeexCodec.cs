/*
 * Speex chat codec preset: narrow band mode, 8000 and its name.
 */
using NSpeex;

namespace ZensaRio.NetworkChat
{
  class NarrowBandSpeexCodec : SpeexChatCodec
  {
    public NarrowBandSpeexCodec() :
      base(BandMode.Narrow, 8000, "Speex Narrow Band")
    {
    }
  }
}
