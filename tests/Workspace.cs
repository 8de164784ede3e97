/*
 * Test fixture that lays out a small fake game build in a fresh temp folder, publishes it as a
 * signed release to a server folder, and runs an Updater from that folder into an install folder.
 * A typical test constructs it, calls Publish, then UpdateAsync, then AssertInstalledAsBuilt;
 * Dispose removes the whole tree. One RSA key pair is made per test run in the static constructor
 * and shared by every instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using DrareTro.Launcher;
using Xunit;

namespace DrareTro.Launcher.Tests
{
    /// <summary>A game build, the server folder it is published to and an install folder, all in one temp folder.</summary>
    public sealed class Workspace : IDisposable
    {
        /// <summary>
        /// Releases are signed with PrivateKey; Updater gets PublicKey so that signature checks
        /// pass.
        /// </summary>
        public static readonly byte[] PrivateKey, PublicKey;

        static Workspace()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                // Both halves are exported as CSP blobs, the same format the publish tool writes
                // to its key files.
                PrivateKey = rsa.ExportCspBlob(true);
                PublicKey = rsa.ExportCspBlob(false);
            }
        }

        /// <summary>
        /// CreateTempSubdirectory makes a new, uniquely named folder, so each instance has its own
        /// files.
        /// </summary>
        public readonly string Root = Directory.CreateTempSubdirectory("launcher-tests-").FullName;
        public string Build => Path.Combine(Root, "build");
        public string Server => Path.Combine(Root, "server");
        public string Install => Path.Combine(Root, "install");
        public const string BigFile = "HushHaulers/Content/Paks/HushHaulers.pak";

        public Workspace()
        {
            // A seeded Random yields the same bytes on every run; the ini exercises a zero-length
            // file, and AssertInstalledAsBuilt expects the .pdb to stay out of the install.
            Write("HushHaulers.exe", Bytes(1, 40_000));
            Write(BigFile, Bytes(2, 9 * 1024 * 1024));
            Write("HushHaulers/Config/Default.ini", new byte[0]);
            Write("readme.txt", Bytes(3, 3000));
            Write("HushHaulers.pdb", Bytes(4, 5000));
        }

        public static byte[] Bytes(int seed, int count)
        {
            var data = new byte[count];
            new Random(seed).NextBytes(data);
            return data;
        }

        public void Write(string relative, byte[] data)
        {
            var path = Path.Combine(Build, relative);
            // Creates parent folders so nested relative paths can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        public PublishResult Publish(string version, Action<PublishOptions> more = null)
        {
            // Build label is "b" plus the version, e.g. "b1.2" for "1.2".
            var options = new PublishOptions { BuildDir = Build, OutDir = Server, Version = version, Build = "b" + version, PrivateKey = PrivateKey };
            // Lets a test change options, such as excludes or beta end, before publishing.
            more?.Invoke(options);
            return Publishing.Publish(options, null);
        }

        /// <summary>
        /// With no source given, the release is read from the server folder.
        /// </summary>
        public Updater Updater(ReleaseSource source = null) => new Updater(Install, source ?? new ReleaseSource(Server), PublicKey, null);

        /// <summary>The launcher's check and install or update, as the window runs them.</summary>
        public async Task<UpdatePlan> UpdateAsync(bool full = false)
        {
            var updater = Updater();
            var target = await updater.FetchManifestAsync(CancellationToken.None);
            // The plan depends on the fetched manifest, so fetch must come first; full is passed
            // through to Plan.
            var plan = updater.Plan(target, full, null, CancellationToken.None);
            await updater.ApplyAsync(plan, null, CancellationToken.None);
            return plan;
        }

        /// <summary>Every file of the build but the excluded .pdb stands in the install folder, byte for byte.</summary>
        public void AssertInstalledAsBuilt()
        {
            var built = Directory.GetFiles(Build, "*", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(Build, f)).Where(f => !f.EndsWith(".pdb")).OrderBy(f => f).ToList();
            var installed = Directory.GetFiles(Install, "*", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(Install, f)).Where(f => !f.StartsWith(".draretro")).OrderBy(f => f).ToList();
            Assert.Equal(built, installed);
            foreach (var file in built)
                Assert.True(File.ReadAllBytes(Path.Combine(Build, file)).AsSpan().SequenceEqual(File.ReadAllBytes(Path.Combine(Install, file))), file);
        }

        public void Dispose() => Directory.Delete(Root, recursive: true);
    }
}
