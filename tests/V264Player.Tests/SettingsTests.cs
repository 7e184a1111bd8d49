/*
 * Checks two settings paths: LocalUserSettings written with Save must be read back by a separate
 * instance through Load, and Program.ParseHtmlStartArgs must turn a v264player: query into typed
 * start arguments.
 */
using System;
using V264Player;
using Xunit;

namespace V264Player.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void LocalUserSettingsSurviveSaveAndLoad()
        {
            // A GUID suffix makes the saved location unique, so a match after Load cannot come
            // from an earlier run's data.
            string saveLocation = "saves-" + Guid.NewGuid();
            LocalUserSettings settings = new LocalUserSettings { SaveLocation = saveLocation, PlaybackVolume = 17 };
            settings.ConnectionProfiles.Add(new ConnectionProfile("Local", "127.0.0.1", 4444, "user", "pass", false, false, true));
            Assert.True(settings.Save());

            // This new instance receives nothing from the first one, so its values can only arrive
            // through Load.
            LocalUserSettings loaded = new LocalUserSettings();
            Assert.True(loaded.Load());

            Assert.Equal(saveLocation, loaded.SaveLocation);
            Assert.Equal(17, loaded.PlaybackVolume);
            ConnectionProfile profile = Assert.Single(loaded.ConnectionProfiles);
            Assert.Equal("127.0.0.1", profile.Host);
            Assert.Equal(4444u, profile.StreamPort);
            Assert.True(profile.RememberMe);
        }

        [Fact]
        public void HtmlStartArgsAreParsedFromTheQuery()
        {
            // The escaped space in Stream must come back decoded, and the offset text must parse
            // to one hour.
            HtmlStartArgs args = Program.ParseHtmlStartArgs("v264player:?ExternalHost=127.0.0.1&NormalPort=4444&SSLPort=4445&Stream=Front%20Gate&Camera=2&LocalTime=2024-01-31T10:15:00&UTCOffset=01:00:00&DaylightSavingOffset=1");

            Assert.Equal("127.0.0.1", args.ExternalHost);
            Assert.Equal(4444, args.NormalPort);
            Assert.Equal(4445, args.SSLPort);
            Assert.Equal("Front Gate", args.Stream);
            Assert.Equal(2, args.Camera);
            Assert.Equal(new DateTime(2024, 1, 31, 10, 15, 0), args.LocalTime);
            Assert.Equal(TimeSpan.FromHours(1), args.UTCOffset);
            Assert.Equal(1, args.DaylightSavingOffset);
            // A query carrying only Stream yields null rather than a partly filled result.
            Assert.Null(Program.ParseHtmlStartArgs("v264player:?Stream=Front"));
        }
    }
}
