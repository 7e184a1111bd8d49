/*
 * Leniently parses a version string into System.Version. A leading "version" or "v" is dropped,
 * ignoring case, and then one to four dot-separated non-negative integers are read, with missing
 * parts set to 0. Unlike Version.TryParse, a single number such as "3" is accepted.
 */
using System;
using System.Globalization;

namespace V264Player
{
    public static class VersionParser
    {
        public static bool TryParse(string version, out System.Version result)
        {
            result = null;

            if (version == null)
            {
                return false;
            }

            // "version" is tested before "v"; otherwise "v" would match and leave "ersion".
            if (version.StartsWith("version", StringComparison.InvariantCultureIgnoreCase))
            {
                version = version.Remove(0, 7);
            }
            else if (version.StartsWith("v", StringComparison.InvariantCultureIgnoreCase))
            {
                version = version.Remove(0, 1);
            }

            // "v1.2.3.4.5" gives five tokens and fails the count check.
            var strings = version.Split('.');

            int nbOfTokens = strings.Length;

            if (nbOfTokens < 1 || nbOfTokens > 4)
            {
                return false;
            }

            int major;

            // NumberStyles.Integer allows surrounding whitespace and a sign. "-1" parses but is
            // rejected by the sign check, and an empty token, as in "1..2", fails to parse.
            if (!int.TryParse(strings[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out major) || major < 0)
            {
                return false;
            }

            int minor = 0;
            int build = 0;
            int revision = 0;

            if (nbOfTokens > 1)
            {
                if (!int.TryParse(strings[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out minor) || minor < 0)
                {
                    return false;
                }

                if (nbOfTokens > 2)
                {
                    if (!int.TryParse(strings[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out build) || build < 0)
                    {
                        return false;
                    }

                    if (nbOfTokens > 3)
                    {
                        if (!int.TryParse(strings[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out revision) || revision < 0)
                        {
                            return false;
                        }
                    }
                }
            }

            result = new System.Version(major, minor, build, revision);

            return true;
        }
    }
}
