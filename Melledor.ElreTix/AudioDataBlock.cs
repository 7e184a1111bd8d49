/*
 * Audio block with no fields of its own. Its payload stays the raw bytes held by the base block,
 * because both conversion hooks do nothing.
 */
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Melledor.ElreTix
{
    public class AudioDataBlock : BaseDataBlock
    {
        public AudioDataBlock(byte track, int timeOffsetMS)
            : base(track, timeOffsetMS)
        {
            _dataBlockType = enDataBlockTypes.audio;
        }

        /// <summary>
        /// Takes its type from the source, so a null source leaves the type unknown.
        /// </summary>
        public AudioDataBlock(BaseDataBlock baseSource)
            : base(baseSource == null ? (byte)0 : baseSource.Track, baseSource == null ? 0 : baseSource.TimeOffsetMS)
        {
            SetDataFromBaseSource(baseSource);
            InternalLoadFromRawData();
        }

        protected override void InternalLoadFromRawData()
        {
        }

        protected override void GenerateRawDataFromInternal()
        {
        }
    }
}
