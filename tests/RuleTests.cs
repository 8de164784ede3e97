/*
 * Pins down the rules the launcher's jobs depend on: which manifests Validate accepts, which
 * release addresses are allowed, how the beta's phase is chosen from the server's word and the
 * remembered one, and how the display language is picked. Each case builds small objects in memory
 * and checks the result or an InvalidDataException. Valid() gives a fresh manifest per call, so
 * every bad case changes only its own copy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DrareTro.Launcher;
using Xunit;

namespace DrareTro.Launcher.Tests
{
    /// <summary>The rules the jobs rest on: what a release may say, where it may come from, the beta's end, the language.</summary>
    public class RuleTests
    {
        /// <summary>
        /// A manifest that passes Validate: a chunked exe whose single chunk size equals its file
        /// size (10 = 10), and an empty file with no chunks.
        /// </summary>
        private static ReleaseManifest Valid() => new ReleaseManifest
        {
            Files =
            {
                new ManifestFile
                {
                    Path = "HushHaulers.exe", Size = 10, Sha256 = new string('a', 64),
                    Chunks = { new ManifestChunk { Hash = new string('b', 64), Size = 10, Stored = 8 } }
                },
                new ManifestFile { Path = "HushHaulers/Config/Default.ini", Size = 0, Sha256 = new string('c', 64) }
            }
        };

        [Fact]
        public void ValidateRefusesWhatCouldHarmTheInstall()
        {
            // The untouched manifest must not throw, or every refusal below would prove nothing.
            Valid().Validate();
            var outside = Valid();
            outside.Files[1].Path = "HushHaulers/../../Windows/x.dll";
            var twice = Valid();
            // This differs from the exe path only in letter case, so two paths are expected to
            // clash when compared case-insensitively.
            twice.Files[1].Path = "hushhaulers.EXE";
            var sum = Valid();
            // Size 11 no longer matches the chunk's 10.
            sum.Files[0].Size = 11;
            var exe = Valid();
            // An Exe that names no file in the list is expected to be refused.
            exe.Exe = "Other.exe";
            var drive = Valid();
            drive.Files[1].Path = "C:/x.dll";

            foreach (var bad in new[] { outside, twice, sum, exe, drive })
                Assert.Throws<InvalidDataException>(bad.Validate);
            // Resolve against a real base folder must also refuse a relative path that climbs
            // above it.
            Assert.Throws<InvalidDataException>(() => InstallPaths.Resolve(Path.GetTempPath(), "a/../../b"));
        }

        [Theory]
        [InlineData("https://releases.game.example/beta/", true)]
        [InlineData("http://127.0.0.1:8080/", true)]
        [InlineData(@"\\server\share\release", true)]
        [InlineData(@"C:\Releases", true)]
        [InlineData("http://releases.game.example/", false)]
        [InlineData("ftp://releases.game.example/", false)]
        [InlineData("https://", false)]
        [InlineData(" ", false)]
        public void IsAllowedAddressTakesHttpsFoldersAndThisPcOnly(string address, bool allowed)
        {
            // Expected: https, http to the loopback address, UNC shares and local folders pass;
            // http to a remote host, other schemes, a URL without a host and blank text fail.
            Assert.Equal(allowed, ReleaseSource.IsAllowedAddress(address));
        }

        [Fact]
        public void BetaEndIsDecidedByTheServerOrElseTheRememberedOne()
        {
            // Now is 12:00 UTC on the 15th.
            var now = new DateTime(2026, 12, 15, 12, 0, 0, DateTimeKind.Utc);
            var soon = new BetaEnd { EndsAt = "2026-12-31T00:00:00Z" };
            // 13:00 at +02:00 is 11:00 UTC, an hour before now, so this end has passed.
            var past = new BetaEnd { EndsAt = "2026-12-15T13:00:00+02:00" };
            // The Ended flag decides even though the date lies months ahead.
            var ended = new BetaEnd { Ended = true, EndsAt = "2027-06-01" };

            // The end falls after now, so the phase is Announced, and the end that was used comes
            // back through the out parameter.
            Assert.Equal(BetaPhase.Announced, BetaEndView.Decide(new ReleaseManifest { BetaEnd = soon }, null, now, out var used));
            Assert.Same(soon, used);
            Assert.Equal(BetaPhase.Ended, BetaEndView.Decide(new ReleaseManifest { BetaEnd = past }, null, now, out _));
            Assert.Equal(BetaPhase.Ended, BetaEndView.Decide(new ReleaseManifest { BetaEnd = ended }, null, now, out _));
            // Offline, the end last heard stays in force; a server that says nothing clears it.
            Assert.Equal(BetaPhase.Ended, BetaEndView.Decide(null, ended, now, out used));
            Assert.Same(ended, used);
            Assert.Equal(BetaPhase.Running, BetaEndView.Decide(new ReleaseManifest(), ended, now, out used));
            Assert.Null(used);

            // A Next address that is plain http to a remote host is replaced by DefaultNext.
            Assert.Equal(BetaEnd.DefaultNext, new BetaEnd { Next = "http://store.example/" }.NextAddress);
            // Validate refuses a date it cannot parse, an end with neither date nor Ended, and an
            // ended beta whose Next is plain http.
            Assert.Throws<InvalidDataException>(new BetaEnd { EndsAt = "someday" }.Validate);
            Assert.Throws<InvalidDataException>(new BetaEnd().Validate);
            Assert.Throws<InvalidDataException>(new BetaEnd { Ended = true, Next = "http://store.example/" }.Validate);
        }

        [Fact]
        public void ResolveFollowsTheChoiceThenWindowsThenEnglish()
        {
            // Each row: the user's choice, the Windows culture, the expected language. An unknown
            // or empty choice falls back to Windows; "zh-hans" as written is not taken, so fr-CA
            // gives fr; pt-PT maps to pt-BR; ar-SA has no match and gives en.
            var cases = new List<(string chosen, string windows, string expected)>
            {
                ("ja", "de-DE", "ja"),
                (null, "pt-PT", "pt-BR"),
                ("xx", "zh-HK", "zh-Hant"),
                ("", "zh-SG", "zh-Hans"),
                ("zh-hans", "fr-CA", "fr"),
                (null, "ar-SA", "en"),
            };
            foreach (var (chosen, windows, expected) in cases)
                Assert.Equal(expected, LauncherText.Resolve(chosen, new CultureInfo(windows)));
            // The invariant culture names no language, so English is used.
            Assert.Equal("en", LauncherText.Resolve(null, CultureInfo.InvariantCulture));
            // An unknown language still gets the English text for the "Ready" key.
            Assert.Equal("Up to date (v{0})", LauncherText.Get("xx", "Ready"));
        }
    }
}
