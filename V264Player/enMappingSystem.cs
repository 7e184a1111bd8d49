/*
 * Mapping providers, each carrying a DescriptionAttribute with its display label.
 */
using System.ComponentModel;

namespace V264Player
{
    internal enum enMappingSystem
    {
        [Description("Open Street Map")]
        openstreetmap,

        [Description("Google")]
        google,

        [Description("OneMap (Singapore)")]
        onemap,
    }
}
