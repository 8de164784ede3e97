using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace DrareTro.Launcher
{
    /// <summary>
    /// The launcher replaces itself with the one the signed release names. Windows lets a
    /// running exe be renamed but not overwritten, so the running one steps aside as .old and
    /// is removed at the next start.
    /// </summary>
    public static class SelfUpdate
    {
        /// <summary>This launcher's version as the manifest writes versions: "1.0.0".</summary>
        public static string CurrentVersion => typeof(SelfUpdate).Assembly.GetName().Version.ToString(3);

        /// <summary>What an earlier self-update left beside the launcher.</summary>
        public static void CleanUp(string ownPath)
        {
            foreach (var path in new[] { ownPath + ".old", ownPath + ".new" })
            {
                try
                {
                    if (File.Exists(path)) File.Delete(path);
                }
                catch (Exception e)
                {
                    Log.Write("Could not remove " + path + ": " + e.Message);
                }
            }
        }

        public static bool IsNewer(LauncherRelease release)
            => release != null && Version.TryParse(release.Version, out var offered) && offered > Version.Parse(CurrentVersion);

        /// <summary>
        /// True when the launcher at <paramref name="ownPath"/> was replaced and has to be started
        /// again; false when the release has no newer launcher.
        /// </summary>
        public static async Task<bool> UpdateAsync(LauncherRelease release, ReleaseSource source, string ownPath, CancellationToken cancel)
        {
            if (!IsNewer(release))
                return false;

            var data = await source.GetAsync(release.File, null, cancel).ConfigureAwait(false);
            // The server is not trusted with the bytes: only the signed manifest's size and hash are.
            if (data.LongLength != release.Size || Hashing.Sha256(data) != release.Sha256)
                throw new InvalidDataException("The launcher on the server does not match the release. It was not updated.");

            File.WriteAllBytes(ownPath + ".new", data);
            if (File.Exists(ownPath + ".old")) File.Delete(ownPath + ".old");
            File.Move(ownPath, ownPath + ".old");
            File.Move(ownPath + ".new", ownPath);
            Log.Write("Launcher updated from " + CurrentVersion + " to " + release.Version);
            return true;
        }
    }
}
