using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace DrareTro.Launcher
{
    /// <summary>
    /// The release: the whole published folder, as a list of files, each cut into
    /// chunks. The manifest file is plain JSON and never signed on its own; what
    /// the launcher trusts is <c>manifest.sig</c>, a signature over it made with
    /// the private half of the key the launcher carries (see <see cref="ReleaseSigning"/>).
    /// 
    /// The server may be anybody's web space. It is never trusted to give back the
    /// right bytes — every chunk is judged by its hash in the signed list.
    /// A server can refuse to serve a release, it cannot hand out one.
    /// </summary>
    [DataContract]
    public sealed class ReleaseManifest
    {
        /// <summary>
        /// Validate refuses any manifest whose format differs from this, so raising it makes every
        /// older launcher refuse newer releases with a message asking for an update.
        /// </summary>
        public const int CurrentFormat = 1;

        [DataMember(Name = "format", Order = 0)]
        public int Format = CurrentFormat;

        [DataMember(Name = "product", Order = 1)]
        public string Product = "Hush Haulers";

        [DataMember(Name = "version", Order = 2)]
        public string Version = "0.0.0";

        [DataMember(Name = "build", Order = 3)]
        public string Build = "";

        /// <summary>UTC, "yyyy-MM-ddTHH:mm:ssZ".</summary>
        [DataMember(Name = "published", Order = 4)]
        public string Published = "";

        /// <summary>The program the launcher starts, relative to its own folder.</summary>
        [DataMember(Name = "exe", Order = 5)]
        public string Exe = "HushHaulers.exe";

        [DataMember(Name = "args", Order = 6)]
        public string Args = "";

        /// <summary>
        /// Where a chunk lives on the server, relative to the release address.
        /// Always <c>"chunks/{0}"</c> today: the launcher fetches every chunk
        /// under its own name and judges it by its own hash.
        /// </summary>
        [DataMember(Name = "chunkPath", Order = 7)]
        public string ChunkPath = "chunks/{0}";

        [DataMember(Name = "notesKo", Order = 8)]
        public string NotesKo = "";

        [DataMember(Name = "notesEn", Order = 9)]
        public string NotesEn = "";

        [DataMember(Name = "launcher", Order = 10, EmitDefaultValue = false)]
        public LauncherRelease Launcher;

        [DataMember(Name = "files", Order = 11)]
        public List<ManifestFile> Files = new List<ManifestFile>();

        /// <summary>
        /// How your time as a beta tester ends, if the beta is almost over.
        /// Absent while there is nothing to say about it.
        /// </summary>
        [DataMember(Name = "betaEnd", Order = 12, EmitDefaultValue = false)]
        public BetaEnd BetaEnd;

        /// <summary>
        /// Sum of unpacked file sizes, not of what the server stores. For example, files of 10 and
        /// 5 bytes give 15.
        /// </summary>
        public long TotalSize => Files.Sum(f => f.Size);

        /// <summary>
        /// Case-insensitive, matching the duplicate check in Validate, so at most one entry can
        /// answer for a path.
        /// </summary>
        public ManifestFile Find(string path)
            => Files.FirstOrDefault(f => string.Equals(f.Path, path, StringComparison.OrdinalIgnoreCase));

        public static ReleaseManifest Parse(byte[] json)
        {
            // Validate runs before the manifest is returned, so a caller of Parse only ever gets
            // one that passed every check; anything else throws InvalidDataException.
            var manifest = JsonData.Read<ReleaseManifest>(json);
            manifest.Validate();
            return manifest;
        }

        public byte[] ToJson() => JsonData.Write(this);

        /// <summary>
        /// Everything here comes from the network, so nothing is taken on trust:
        /// a path is never allowed to point outside the install folder, sizes are
        /// checked against chunk lengths, hashes are hex.
        /// </summary>
        public void Validate()
        {
            if (Format != CurrentFormat)
                throw new InvalidDataException(
                    $"Release format {Format} is not supported by this launcher (it reads {CurrentFormat}). Update the launcher.");

            if (Files == null || Files.Count == 0)
                throw new InvalidDataException("The release lists no files.");

            // "{0}" is where the chunk hash goes, so each chunk gets its own name. ".." and ":"
            // are refused so a chunk address cannot climb out of the release address or name a
            // drive or scheme.
            if (string.IsNullOrEmpty(ChunkPath) || !ChunkPath.Contains("{0}") ||
                ChunkPath.Contains("..") || ChunkPath.Contains(":"))
                throw new InvalidDataException("The release's chunk path is not valid.");

            // Case-insensitive because paths differing only in case name the same file on Windows;
            // two such entries would both write it.
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var f in Files)
            {
                // The path check comes before the duplicate test, so a bad path is reported as not
                // allowed rather than as a duplicate.
                InstallPaths.Check(f.Path);
                if (!seen.Add(f.Path))
                    throw new InvalidDataException("The release lists " + f.Path + " twice.");
                if (!Hashing.IsHash(f.Sha256) || f.Size < 0 || f.Chunks == null)
                    throw new InvalidDataException("The release entry for " + f.Path + " is not valid.");

                long sum = 0;
                foreach (var c in f.Chunks)
                {
                    // A chunk must be 1 byte to 16 MiB (16,777,216 bytes) unpacked, and its stored
                    // length must be positive.
                    if (c == null || !Hashing.IsHash(c.Hash) || c.Size <= 0 ||
                        c.Size > 16L * 1024 * 1024 || c.Stored <= 0)
                        throw new InvalidDataException("A chunk of " + f.Path + " is not valid.");
                    // Kept as long: a file of chunks 16 MiB, 16 MiB and 1 byte must have Size
                    // 33,554,433.
                    sum += c.Size;
                }
                // An empty file has no chunks, so its sum is 0 and it passes with Size 0.
                if (sum != f.Size)
                    throw new InvalidDataException("The chunks of " + f.Path + " do not add up to its size.");
            }

            // The program to start goes through the same path rules and must be one of the listed
            // files. The launcher therefore only starts something this release delivers.
            InstallPaths.Check(Exe);
            if (Find(Exe) == null)
                throw new InvalidDataException("The release does not contain its program (" + Exe + ").");

            // Optional; when present, its own rules must hold too.
            BetaEnd?.Validate();

            if (Launcher != null)
            {
                // The launcher entry is refused when its file name is empty or contains ".." or
                // ":", or when its hash is not hex.
                if (string.IsNullOrEmpty(Launcher.File) || Launcher.File.Contains("..") || Launcher.File.Contains(":") ||
                    !Hashing.IsHash(Launcher.Sha256))
                    throw new InvalidDataException("The release's launcher entry is not valid.");
            }
        }
    }

    [DataContract]
    public sealed class ManifestFile
    {
        [DataMember(Name = "path", Order = 0)] public string Path;
        [DataMember(Name = "size", Order = 1)] public long Size;
        [DataMember(Name = "sha256", Order = 2)] public string Sha256;
        [DataMember(Name = "chunks", Order = 3)] public List<ManifestChunk> Chunks = new List<ManifestChunk>();
    }

    [DataContract]
    public sealed class ManifestChunk
    {
        [DataMember(Name = "h", Order = 0)] public string Hash;
        /// <summary>
        /// Unpacked length; it is what the chunk sums in Validate add up.
        /// </summary>
        [DataMember(Name = "n", Order = 1)] public long Size;
        /// <summary>Length of what is actually on the server, which is gzip'd.</summary>
        [DataMember(Name = "z", Order = 2)] public long Stored;
    }

    /// <summary>
    /// How the beta ends: a date, or "ended" once it is over, and where testers
    /// can go next.
    /// </summary>
    [DataContract]
    public sealed class BetaEnd
    {
        /// <summary>
        /// Used by NextAddress whenever Next is absent or fails IsWebAddress.
        /// </summary>
        public const string DefaultNext = "https://game.example/";

        [DataMember(Name = "endsAt", Order = 0, EmitDefaultValue = false)] public string EndsAt;
        [DataMember(Name = "ended", Order = 1)] public bool Ended;
        [DataMember(Name = "next", Order = 2, EmitDefaultValue = false)] public string Next;

        public DateTime? EndsAtUtc
        {
            get
            {
                // AssumeUniversal reads a date without an offset as UTC, and AdjustToUniversal
                // converts one with an offset, so "+02:00" moves it two hours back. A null or
                // unreadable EndsAt gives null.
                if (!DateTime.TryParse(EndsAt, CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var parsed))
                    return null;
                // Marks the result as Utc so callers see the kind they compare against.
                return DateTime.SpecifyKind(parsed, DateTimeKind.Utc);
            }
        }

        public string NextAddress => IsWebAddress(Next) ? Next.Trim() : DefaultNext;

        public bool IsOver(DateTime nowUtc)
        {
            // "ended" wins over any date, even one still in the future.
            if (Ended) return true;
            var end = EndsAtUtc;
            // The end instant itself already counts as over.
            return end.HasValue && nowUtc >= end.Value;
        }

        public void Validate()
        {
            // An EndsAt that is present but unreadable is refused rather than quietly treated as
            // no date.
            if (!string.IsNullOrEmpty(EndsAt) && !EndsAtUtc.HasValue)
                throw new InvalidDataException("The beta's end date is not a date: " + EndsAt);
            // Without either of these, IsOver could never return true.
            if (!Ended && !EndsAtUtc.HasValue)
                throw new InvalidDataException("The beta's end has neither a date nor \"ended\".");
            // Next is optional, but when given it must be an https address.
            if (!string.IsNullOrEmpty(Next) && !IsWebAddress(Next))
                throw new InvalidDataException("The beta's next address is not an https address: " + Next);
        }

        /// <summary>
        /// Https with a host only. A quote, space, tab or line break anywhere in the untrimmed text
        /// fails, so surrounding spaces fail too.
        /// </summary>
        public static bool IsWebAddress(string address)
            => !string.IsNullOrWhiteSpace(address) &&
               Uri.TryCreate(address.Trim(), UriKind.Absolute, out var uri) &&
               uri.Scheme == Uri.UriSchemeHttps && !string.IsNullOrEmpty(uri.Host) &&
               address.IndexOfAny(new[] { '"', ' ', '\n', '\r', '\t' }) < 0;
    }

    public static class BetaEndView
    {
        /// <summary>
        /// Which phase to show. When the server answered, its word decides (no beta
        /// end there means none); otherwise the remembered one does. <c>used</c> is
        /// what to write to the record afterwards.
        /// </summary>
        public static BetaPhase Decide(ReleaseManifest fromServer, BetaEnd remembered, DateTime nowUtc, out BetaEnd used)
        {
            // A server answer wins even without a beta end: its null clears a remembered one. A
            // null fromServer means no answer, and only then does the record count.
            used = fromServer != null ? fromServer.BetaEnd : remembered;
            if (used == null) return BetaPhase.Running;
            // Ended once the date has passed or "ended" is set; before that, Announced.
            return used.IsOver(nowUtc) ? BetaPhase.Ended : BetaPhase.Announced;
        }
    }

    public enum BetaPhase
    {
        Running,
        Announced,
        Ended
    }

    [DataContract]
    public sealed class LauncherRelease
    {
        [DataMember(Name = "version", Order = 0)] public string Version;
        [DataMember(Name = "file", Order = 1)] public string File;
        [DataMember(Name = "size", Order = 2)] public long Size;
        [DataMember(Name = "sha256", Order = 3)] public string Sha256;
    }

    /// <summary>
    /// What is on this computer: the files as the launcher wrote them, with the
    /// size and write time each had then.
    /// </summary>
    [DataContract]
    public sealed class InstallState
    {
        [DataMember(Name = "manifest", Order = 0)] public ReleaseManifest Manifest;
        [DataMember(Name = "files", Order = 1)] public List<InstalledFile> Files = new List<InstalledFile>();

        /// <summary>UTC time the install finished.</summary>
        [DataMember(Name = "installed", Order = 2)] public string Installed = "";

        /// <summary>
        /// Case-insensitive, like ReleaseManifest.Find, so lookups agree with the manifest's paths.
        /// </summary>
        public InstalledFile Find(string path)
            => Files.FirstOrDefault(f => string.Equals(f.Path, path, StringComparison.OrdinalIgnoreCase));
    }

    [DataContract]
    public sealed class InstalledFile
    {
        [DataMember(Name = "path", Order = 0)] public string Path;
        [DataMember(Name = "size", Order = 1)] public long Size;
        /// <summary>
        /// Ticks of the file's UTC write time as recorded when the launcher wrote it.
        /// </summary>
        [DataMember(Name = "written", Order = 2)] public long WrittenUtcTicks;
    }

    public static class InstallPaths
    {
        /// <summary>
        /// A release may only name files inside its own folder. Anything else —
        /// ".." segments, drive letters, absolute paths — refuses the whole release.
        /// </summary>
        public static void Check(string relative)
        {
            // Refused: empty text, more than 400 characters, any ':', a leading slash, an empty,
            // "." or ".." segment (so "a//b" and a trailing slash fail), or an invalid path
            // character. "HushHaulers/x.pak" passes; "../x" fails.
            if (string.IsNullOrWhiteSpace(relative) || relative.Length > 400 ||
                relative.Contains(":") || relative.StartsWith("/") || relative.StartsWith("\\") ||
                relative.Split('/', '\\').Any(part => part == ".." || part == "." || part.Length == 0) ||
                relative.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                throw new InvalidDataException("The release contains a path that is not allowed: " + relative);
        }

        /// <summary>Absolute and checked: the result is guaranteed to be inside <paramref name="root"/>.</summary>
        public static string Resolve(string root, string relative)
        {
            Check(relative);
            // '/' is turned into the platform separator before combining; GetFullPath then yields
            // the final absolute form that is compared.
            var full = Path.GetFullPath(Path.Combine(root, relative.Replace('/', Path.DirectorySeparatorChar)));
            // The trailing separator is why root "C:\Game" does not accept "C:\Game2\x".
            var prefix = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Case-insensitive, as the Windows file system is.
            if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("The release contains a path outside the install folder: " + relative);
            return full;
        }
    }

    public static class JsonData
    {
        /// <summary>
        /// Dictionaries are written as plain JSON objects rather than arrays of key/value pairs.
        /// </summary>
        private static readonly System.Runtime.Serialization.Json.DataContractJsonSerializerSettings Settings =
            new System.Runtime.Serialization.Json.DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true };

        public static T Read<T>(byte[] json)
        {
            using (var stream = new MemoryStream(json))
            {
                var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T), Settings);
                return (T)serializer.ReadObject(stream);
            }
        }

        public static byte[] Write<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = System.Runtime.Serialization.Json.JsonReaderWriterFactory
                           .CreateJsonWriter(stream, Encoding.UTF8, ownsStream: false, indent: true, indentChars: "  "))
                {
                    var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T), Settings);
                    serializer.WriteObject(writer, value);
                }
                return stream.ToArray();
            }
        }
    }
}
