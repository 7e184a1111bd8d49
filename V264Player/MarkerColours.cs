/*
 * Serializable enum of ten marker colours, numbered implicitly from Red as 0 to Grey as 9.
 */
using System;

namespace V264Player
{
    [Serializable]
    public enum MarkerColours
    {
        Red,
        Blue,
        Green,
        Yellow,
        Orange,
        Cyan,
        Pink,
        Purple,
        White,
        Grey
    }
}
