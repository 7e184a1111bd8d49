/*
 * Parses strings in which an auxiliary identifier is followed by a NUL character and optional
 * status text.
 */
using System;
using System.Collections.Generic;

namespace V264Player.Controls
{
    internal class AuxHelper
    {
        public static enAuxillaryValue GetAuxilleryValue(string input)
        {
            var nulIndex = input.IndexOf('\0');

            if (nulIndex < 0)
            {
                return enAuxillaryValue.none;
            }

            // Whatever follows the first NUL is the status: "A\0" leaves "" (none), "A\0\0" leaves
            // "\0" (off), "A\0x" leaves "x" (on).
            var value = input.Remove(0, nulIndex + 1);

            if (string.IsNullOrEmpty(value))
            {
                return enAuxillaryValue.none;
            }

            if (value == "\0")
            {
                return enAuxillaryValue.off;
            }

            return enAuxillaryValue.on;
        }

        public static string GetAuxiliaryIDWithoutStatus(string auxID)
        {
            // Yields the text before the first NUL, or the whole string when it has none.
            var dest = auxID.Split('\0');
            if (dest.Length != 0)
            {
                return dest[0];
            }

            return auxID;
        }
    }
}
