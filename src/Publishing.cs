using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DrareTro.Launcher
{
    public sealed class PublishOptions
    {
        public string BuildDir;            // the publish output: HushHaulers.exe and HushHaulers\
        public string OutDir;              // the folder the server hosts
        public string Version;
        public string Build = "";
        public byte[] PrivateKey;
        public string NotesKo = "";
        public string NotesEn = "";
        public string Exe = "HushHaulers.exe";
        public string Args = "";
        public string ChunkPath = "chunks/{0}";
        /// <summary>Copied next to the manifest so a tester can get the launcher from the server.</summary>
        public string LauncherExe;
        public string LauncherVersion;

        /// <summary>
        /// How your time as a beta tester ends, while there is something to say about
        /// it. Left empty the release simply has none.
        /// </summary>
        public BetaEnd BetaEnd;

        /// <summary>
        /// Each options object gets its own copy, so adding to Excludes leaves DefaultExcludes
        /// unchanged.
        /// </summary>
        public List<string> Excludes = new List<string>(Publishing.DefaultExcludes);
    }

    public sealed class PublishResult
    {
        public ReleaseManifest Manifest;
        public int Files;
        public long Size;
        public int Chunks;
        public int NewChunks;
        public long NewBytes;
        public long StoredBytes;
        public List<string> Skipped = new List<string>();
    }

    /// <summary>
    /// Turns a publish output folder into something a server can host:
    /// a folder of chunks plus a manifest. A release is complete only when the
    /// manifest is written — so a release that stopped halfway has no new manifest
    /// and leaves every tester exactly where they were.
    /// </summary>
    public static class Publishing
    {
        /// <summary>What does not get shipped: PDBs, build manifests, the ARM64 redistributable, debug files, saved data.</summary>
        public static readonly string[] DefaultExcludes =
        {
            "*.pdb", "Manifest_*.txt", "*vc_redist.arm64.exe", "*.debug", "*/Saved/*"
        };

        public static PublishResult Publish(PublishOptions options, Action<string> log)
        {
            if (!Directory.Exists(options.BuildDir)) throw new DirectoryNotFoundException("No build at " + options.BuildDir);
            // No unsigned release is ever produced; this is checked before anything is written.
            if (options.PrivateKey == null) throw new InvalidOperationException("A release has to be signed: no private key.");
            Directory.CreateDirectory(options.OutDir);

            var result = new PublishResult();
            var manifest = new ReleaseManifest
            {
                Version = options.Version,
                Build = options.Build ?? "",
                Published = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                Exe = options.Exe,
                Args = options.Args ?? "",
                ChunkPath = options.ChunkPath,
                NotesKo = options.NotesKo ?? "",
                NotesEn = options.NotesEn ?? "",
                BetaEnd = options.BetaEnd
            };
            // A beta end the launcher would reject is worse than none: every tester
            // who meets it would be left with a release the launcher cannot read.
            manifest.BetaEnd?.Validate();

            var excludes = options.Excludes.Select(Glob).ToList();
            // Trailing separators are trimmed so Substring(root.Length + 1) removes exactly the
            // root and one separator.
            var root = Path.GetFullPath(options.BuildDir).TrimEnd('\\', '/');

            // Sorted case-insensitively, so the same folder always yields the same file order in
            // the manifest.
            foreach (var full in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).OrderBy(p => p, StringComparer.OrdinalIgnoreCase))
            {
                var relative = full.Substring(root.Length + 1).Replace('\\', '/');
                // A rule may match the whole relative path or only the file name. "Manifest_*.txt"
                // catches "sub/Manifest_a.txt" through its name alone.
                if (excludes.Any(rule => rule.IsMatch(relative) || rule.IsMatch(Path.GetFileName(relative))))
                {
                    result.Skipped.Add(relative);
                    continue;
                }

                // Size is taken before reading. If the file changes while it is read, its chunks
                // no longer add up and the final Validate refuses the release.
                var entry = new ManifestFile { Path = relative, Size = new FileInfo(full).Length };

                using (var file = new FileStream(full, FileMode.Open, FileAccess.Read, FileShare.Read, 1 << 20, FileOptions.SequentialScan))
                {
                    entry.Sha256 = Chunker.Split(file, (buffer, length, hash) =>
                    {
                        var chunkPath = Path.Combine(options.OutDir, string.Format(options.ChunkPath, hash).Replace('/', Path.DirectorySeparatorChar));
                        long stored;
                        // A chunk is named by its hash, so an existing file with that name is
                        // reused untouched. It counts toward StoredBytes but not NewBytes.
                        if (File.Exists(chunkPath))
                        {
                            stored = new FileInfo(chunkPath).Length;
                        }
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(chunkPath));
                            // Written under ".tmp" and moved into place, so a stopped publish
                            // never leaves a half-written file under a chunk's final name.
                            var temp = chunkPath + ".tmp";
                            using (var output = new FileStream(temp, FileMode.Create, FileAccess.Write))
                            using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
                                gzip.Write(buffer, 0, length);
                            File.Move(temp, chunkPath);
                            stored = new FileInfo(chunkPath).Length;
                            result.NewChunks++;
                            result.NewBytes += stored;
                        }
                        // Size is the unpacked length; Stored is the gzip'd length on the server.
                        entry.Chunks.Add(new ManifestChunk { Hash = hash, Size = length, Stored = stored });
                        result.Chunks++;
                        result.StoredBytes += stored;
                    });
                }

                manifest.Files.Add(entry);
                result.Files++;
                result.Size += entry.Size;
                if (log != null) log("  " + relative + "  " + Sizes.Format(entry.Size) + "  " + entry.Chunks.Count + " chunk(s)");
            }

            if (!string.IsNullOrEmpty(options.LauncherExe))
            {
                var ver = options.LauncherVersion ?? "1.0.0";
                // The launcher copy goes under "launcher/" only when chunks are kept in a folder
                // too.
                var name = (options.ChunkPath.Contains("/") ? "launcher/" : "") + "HushHaulersLauncher-" + ver + ".exe";
                var target = Path.Combine(options.OutDir, name.Replace('/', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(options.LauncherExe, target, overwrite: true);
                // The launcher is also copied under two fixed names, overwritten on every publish.
                File.Copy(options.LauncherExe, Path.Combine(options.OutDir, "HushHaulersLauncher.exe"), overwrite: true);
                File.Copy(options.LauncherExe, Path.Combine(options.OutDir, "DrareTroLauncher.exe"), overwrite: true);
                manifest.Launcher = new LauncherRelease
                {
                    Version = ver,
                    File = name,
                    Size = new FileInfo(target).Length,
                    Sha256 = Hashing.Sha256File(target)
                };
            }

            // The launcher applies the same rules, so a release it would refuse stops here, before
            // any manifest or signature is written.
            manifest.Validate();
            var json = manifest.ToJson();
            var signature = ReleaseSigning.Sign(json, options.PrivateKey);

            // Every release is also kept, with its signature, under releases\ by its tag.
            var releases = Path.Combine(options.OutDir, "releases");
            Directory.CreateDirectory(releases);
            // Version "0.3.1" with build "b42" gives tag "0.3.1-b42". Without a build, the UTC
            // minute is used, so two such publishes in one minute share a tag and the later
            // overwrites.
            var tag = options.Version + "-" + (string.IsNullOrEmpty(options.Build) ? DateTime.UtcNow.ToString("yyyyMMdd-HHmm") : options.Build);
            File.WriteAllBytes(Path.Combine(releases, tag + ".json"), json);
            File.WriteAllText(Path.Combine(releases, tag + ".sig"), Convert.ToBase64String(signature), Encoding.ASCII);

            // The signature first: a publish that stops between the two leaves a
            // manifest that does not verify, which is exactly a failed release.
            WriteAtomically(Path.Combine(options.OutDir, "manifest.sig"), Encoding.ASCII.GetBytes(Convert.ToBase64String(signature)));
            WriteAtomically(Path.Combine(options.OutDir, "manifest.json"), json);

            result.Manifest = manifest;
            return result;
        }

        private static void WriteAtomically(string path, byte[] data)
        {
            var temp = path + ".tmp";
            File.WriteAllBytes(temp, data);
            // File.Replace swaps the new file over an existing one; Move is used when there is
            // none yet.
            if (File.Exists(path)) File.Replace(temp, path, null);
            else File.Move(temp, path);
        }

        /// <summary>Glob with * and ? against forward slashes; matched case-insensitively.</summary>
        public static Regex Glob(string pattern)
        {
            var escaped = Regex.Escape(pattern.Replace('\\', '/'))
                               .Replace(@"\*", ".*")
                               .Replace(@"\?", ".");
            return new Regex("^" + escaped + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }
    }
}
