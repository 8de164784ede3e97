/*
 * Each test publishes a build into a Workspace, drives the launcher's Updater against the
 * published files, and checks the install folder or the plan it produced. Besides the plain flows,
 * the tests cover delta updates that reuse unchanged chunks, resuming from a journal a stopped run
 * left, refusing a manifest edited after signing, the HTTP source's handling of a missing file,
 * and uninstall keeping files the release never listed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DrareTro.Launcher;
using Xunit;

namespace DrareTro.Launcher.Tests
{
    /// <summary>Publish, then install, update, repair, resume and uninstall through the launcher's Updater.</summary>
    public class ReleaseJobTests
    {
        [Fact]
        public async Task PublishedBuildInstallsByteForByte()
        {
            using var w = new Workspace();
            var result = w.Publish("1.0.0");
            // The .pdb is left out of the release, and the big file is split into more than two
            // chunks.
            Assert.Equal(new[] { "HushHaulers.pdb" }, result.Skipped);
            Assert.True(result.Manifest.Find(Workspace.BigFile).Chunks.Count > 2);

            await w.UpdateAsync();

            w.AssertInstalledAsBuilt();
            Assert.Equal("1.0.0", w.Updater().LoadState().Manifest.Version);
        }

        [Fact]
        public async Task UpdateDownloadsOnlyWhatChangedAndRemovesGoneFiles()
        {
            using var w = new Workspace();
            w.Publish("1.0.0");
            await w.UpdateAsync();
            var big = File.ReadAllBytes(Path.Combine(w.Build, Workspace.BigFile)).ToList();
            // Inserting 1000 bytes at offset 100,000 shifts everything after it. The test expects
            // chunk boundaries to realign so only one or two chunks are downloaded.
            big.InsertRange(100_000, Workspace.Bytes(5, 1000));
            w.Write(Workspace.BigFile, big.ToArray());
            File.Delete(Path.Combine(w.Build, "readme.txt"));
            var chunks = w.Publish("1.1.0").Manifest.Find(Workspace.BigFile).Chunks.Count;

            var plan = await w.UpdateAsync();

            Assert.InRange(plan.Download.Count, 1, 2);
            Assert.True(chunks > plan.Download.Count + 2);
            // More than 4 MiB of old chunks must be reused instead of fetched.
            Assert.True(plan.ReuseBytes > 4 * 1024 * 1024);
            Assert.Equal(new[] { "readme.txt" }, plan.Remove);
            w.AssertInstalledAsBuilt();
        }

        [Fact]
        public async Task RepairRebuildsADamagedFileOfTheRightSize()
        {
            using var w = new Workspace();
            w.Publish("1.0.0");
            await w.UpdateAsync();
            var path = Path.Combine(w.Install, Workspace.BigFile);
            using (var file = new FileStream(path, FileMode.Open))
            {
                // Writing 100 zero bytes at offset 5,000,000 damages the file without changing its
                // size, so only a full check finds it.
                file.Position = 5_000_000;
                file.Write(new byte[100]);
            }

            var plan = await w.UpdateAsync(full: true);

            Assert.Equal(new[] { Workspace.BigFile }, plan.Broken);
            w.AssertInstalledAsBuilt();
        }

        [Fact]
        public async Task InterruptedBuildIsResumed()
        {
            using var w = new Workspace();
            var first = w.Publish("1.0.0").Manifest.Find(Workspace.BigFile).Chunks[0];
            // What a stopped run leaves: the .nsnew at full size with its first chunk in, and the journal saying so.
            var path = Path.Combine(w.Install, Workspace.BigFile);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var part = new byte[new FileInfo(Path.Combine(w.Build, Workspace.BigFile)).Length];
            Array.Copy(File.ReadAllBytes(Path.Combine(w.Build, Workspace.BigFile)), part, first.Size);
            // The .nsnew file has the final size but only the first chunk's bytes; the .done
            // journal line gives that chunk's offset 0 and its hash.
            File.WriteAllBytes(path + ".nsnew", part);
            File.WriteAllText(path + ".nsnew.done", "0 " + first.Hash + "\n");

            var updater = w.Updater();
            var plan = updater.Plan(await updater.FetchManifestAsync(CancellationToken.None), false, null, CancellationToken.None);

            // The journalled chunk is counted as resumed and is not downloaded again.
            Assert.Equal(first.Size, plan.ResumeBytes);
            Assert.DoesNotContain(first.Hash, plan.Download.Keys);
            await updater.ApplyAsync(plan, null, CancellationToken.None);
            w.AssertInstalledAsBuilt();
        }

        [Fact]
        public async Task ManifestChangedAfterSigningIsRefused()
        {
            using var w = new Workspace();
            w.Publish("1.0.0");
            var manifest = Path.Combine(w.Server, "manifest.json");
            // Editing the manifest text after signing must make the update throw before anything
            // is installed.
            File.WriteAllText(manifest, File.ReadAllText(manifest).Replace("HushHaulers.exe", "readme.txt"));

            await Assert.ThrowsAsync<InvalidDataException>(() => w.UpdateAsync());
            Assert.False(Directory.Exists(w.Install));
        }

        [Fact]
        public async Task WebSourceFetchesFromTheServerAndFailsAtOnceOnAMissingFile()
        {
            using var w = new Workspace();
            w.Publish("1.0.0");
            var port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // A minimal HTTP server that answers with the published file, or 404 when it is
            // missing.
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var path = Path.Combine(w.Server, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(path))
                        await context.Response.OutputStream.WriteAsync(File.ReadAllBytes(path));
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            });
            using var source = new ReleaseSource($"http://127.0.0.1:{port}");

            var manifest = await w.Updater(source).FetchManifestAsync(CancellationToken.None);
            var clock = Stopwatch.StartNew();
            await Assert.ThrowsAsync<FileNotFoundException>(() => source.GetAsync("chunks/missing", null, CancellationToken.None));

            Assert.Equal("1.0.0", manifest.Version);
            // Finishing under two seconds shows a 404 fails at once instead of being retried.
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(2), "a missing file is not retried");
            // An address with spaces around it must still work.
            using var typed = new ReleaseSource($" http://127.0.0.1:{port} ");
            Assert.Equal("1.0.0", (await w.Updater(typed).FetchManifestAsync(CancellationToken.None)).Version);
        }

        [Fact]
        public async Task UninstallRemovesTheGameAndKeepsFilesTheReleaseNeverListed()
        {
            using var w = new Workspace();
            w.Publish("1.0.0");
            await w.UpdateAsync();
            var save = Path.Combine(w.Install, "HushHaulers", "Saved", "career.sav");
            Directory.CreateDirectory(Path.GetDirectoryName(save));
            File.WriteAllText(save, "career");

            w.Updater().Uninstall();

            // Only the save file, which the release never listed, remains; the game's content
            // folder is gone.
            Assert.Equal(new[] { save }, Directory.GetFiles(w.Install, "*", SearchOption.AllDirectories));
            Assert.False(Directory.Exists(Path.Combine(w.Install, "HushHaulers", "Content")));
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free port, which is read back and released for the
            // HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
