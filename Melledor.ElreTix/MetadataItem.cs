using System;

namespace Melledor.ElreTix
{
    /// <summary>
    /// One key/value pair of a recording file's header metadata.
    /// </summary>
    public class MetadataItem
    {
        public String Key { get; set; }
        public String Value { get; set; }
    }
}
