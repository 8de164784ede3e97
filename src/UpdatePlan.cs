using System.Collections.Generic;
using System.Linq;

namespace DrareTro.Launcher
{
    /// <summary>What Updater.Plan found to do, and what ApplyAsync does.</summary>
    public sealed class UpdatePlan
    {
        public ReleaseManifest Target;
        public List<ManifestFile> Unchanged = new List<ManifestFile>();
        public List<FileJob> Jobs = new List<FileJob>();
        public List<string> Remove = new List<string>();
        /// <summary>Files the install record vouched for that are no longer right.</summary>
        public List<string> Broken = new List<string>();
        /// <summary>Chunks this computer already has, by hash, and where.</summary>
        public Dictionary<string, ChunkSource> Local = new Dictionary<string, ChunkSource>();
        /// <summary>Chunks to fetch, once per hash.</summary>
        public Dictionary<string, ManifestChunk> Download = new Dictionary<string, ManifestChunk>();
        public long ReuseBytes;

        /// <summary>What crosses the network: the chunks as the server stores them.</summary>
        public long DownloadBytes => Download.Values.Sum(c => c.Stored);

        /// <summary>What an interrupted run already wrote into the .nsnew copies.</summary>
        public long ResumeBytes => Jobs.Sum(j => j.Done.Sum(i => j.File.Chunks[i].Size));

        /// <summary>The files the jobs build, which Finishing hashes once more.</summary>
        public long WriteBytes => Jobs.Sum(j => j.File.Size);
    }

    /// <summary>One file to build, as a .nsnew copy beside it with a journal of its finished chunks.</summary>
    public sealed class FileJob
    {
        public ManifestFile File;
        public string FullPath;
        public long[] Offsets;
        public HashSet<int> Done = new HashSet<int>();

        public string TempPath => FullPath + ".nsnew";
        public string JournalPath => FullPath + ".nsnew.done";
    }

    public sealed class ChunkSource
    {
        public string FullPath;
        public long Offset;
        public int Size;
    }

    public enum UpdatePhase
    {
        Verifying,
        Reusing,
        Downloading,
        Finishing
    }

    public sealed class UpdateProgress
    {
        public UpdatePhase Phase;
        public string File;
        public long Total;
        public long Done;
        /// <summary>Bytes a second.</summary>
        public double Speed;
    }
}
