/*
 * Tests the launcher's self-update and settings loading against temporary folders.
 * PublishLauncherAsync publishes a release whose launcher is a small text file naming its version,
 * and it writes the current version's text at the running launcher's path. Reading that file back
 * shows whether it was replaced.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DrareTro.Launcher;
using Xunit;

namespace DrareTro.Launcher.Tests
{
    public class AppHelperTests
    {
        private static async Task<(Workspace w, string own)> PublishLauncherAsync(string version)
        {
            var w = new Workspace();
            var newer = Path.Combine(w.Root, "built", "HushHaulersLauncher.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(newer));
            File.WriteAllText(newer, "launcher " + version);
            w.Publish("1.0.0", o => { o.LauncherExe = newer; o.LauncherVersion = version; });
            var own = Path.Combine(w.Root, "HushHaulersLauncher.exe");
            await File.WriteAllTextAsync(own, "launcher " + SelfUpdate.CurrentVersion);
            return (w, own);
        }

        [Fact]
        public async Task SelfUpdateReplacesTheRunningLauncherWithTheNewerOne()
        {
            // 9.0.0 is expected to count as newer than the build's own version.
            var (w, own) = await PublishLauncherAsync("9.0.0");
            using (w)
            {
                var release = await w.Updater().FetchManifestAsync(CancellationToken.None);

                Assert.True(await SelfUpdate.UpdateAsync(release.Launcher, new ReleaseSource(w.Server), own, CancellationToken.None));
                Assert.Equal("launcher 9.0.0", File.ReadAllText(own));
                // The replaced launcher stays beside the new one as .old until CleanUp removes it.
                Assert.True(File.Exists(own + ".old"));
                SelfUpdate.CleanUp(own);
                Assert.False(File.Exists(own + ".old"));
                // Once it runs, the same release offers nothing newer.
                release.Launcher.Version = SelfUpdate.CurrentVersion;
                Assert.False(await SelfUpdate.UpdateAsync(release.Launcher, new ReleaseSource(w.Server), own, CancellationToken.None));
            }
        }

        [Fact]
        public async Task SelfUpdateRefusesALauncherThatIsNotTheSignedOne()
        {
            var (w, own) = await PublishLauncherAsync("9.0.0");
            using (w)
            {
                var release = await w.Updater().FetchManifestAsync(CancellationToken.None);
                // The launcher file is changed on the server after signing, so its check must
                // fail.
                File.WriteAllText(Path.Combine(w.Server, release.Launcher.File), "launcher 6.6.6");

                await Assert.ThrowsAsync<InvalidDataException>(() =>
                    SelfUpdate.UpdateAsync(release.Launcher, new ReleaseSource(w.Server), own, CancellationToken.None));
                // A refused download leaves the running launcher untouched and no .new file
                // behind.
                Assert.Equal("launcher " + SelfUpdate.CurrentVersion, File.ReadAllText(own));
                Assert.False(File.Exists(own + ".new"));
            }
        }

        [Fact]
        public void UnreadableSettingsLoadAsDefaults()
        {
            var home = Directory.CreateTempSubdirectory("launcher-home-").FullName;
            // Moves the settings location into the temporary folder; the corrupt file below goes
            // to home/DrareTro/settings.json.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            try
            {
                var saved = new LauncherSettings { Language = "ja", InstallDir = Path.Combine(home, "Games") };
                saved.Save();
                Assert.Equal(saved.InstallDir, LauncherSettings.Load().InstallFolder);
                // Broken JSON over a good file: loading must fall back to defaults instead of
                // throwing.
                File.WriteAllText(Path.Combine(home, "DrareTro", "settings.json"), "{ not json");

                var settings = LauncherSettings.Load();

                Assert.Equal("", settings.Language);
                Assert.Equal(Path.Combine(home, "Programs", "HushHaulers"), settings.InstallFolder);
                Assert.Equal(LauncherSettings.BuiltInServer, settings.ServerAddress);
            }
            finally
            {
                // Cleared in finally so that later tests use the normal location.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                Directory.Delete(home, recursive: true);
            }
        }
    }
}
