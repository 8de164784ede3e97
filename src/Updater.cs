namespace DrareTro.Launcher
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Threading.Tasks;
    /// <summary>
    /// Self-updater that only fetches what is new: every file of the release is cut into
    /// chunks, and the chunks are matched against what you already have. Chunks already
    /// on disk are copied instead of downloaded.
    ///
    /// The release folder is plain files on a web server: manifest.json, manifest.sig (a
    /// detached signature, see ReleaseSigning) and the chunks. A manifest the server changed
    /// is caught by the signature, and every chunk and file is checked against its checksum.
    /// An update writes next to what is there: every file is first built as a .nsnew copy and
    /// only swapped in once it is whole and its checksum is right, so an interrupted update leaves a
    /// game that still starts, and the next run only performs the missing parts.
    /// </summary>
    public sealed class Updater
    {
        public const int   Parallel = 4;         // downloads in flight at once

        private readonly string          installDir;
        private readonly ReleaseSource   source;
        private readonly byte[]          publicKey;
        private readonly Action<string>  log;

        public Updater(string installDir, ReleaseSource source, byte[] publicKey, Action<string> log)
        {
            // The install folder is made absolute once, and every path is resolved against it.
            this.installDir = Path.GetFullPath(installDir);
            this.source     = source;
            this.publicKey  = publicKey;
            // A null log becomes a no-op, so callers never need to check it.
            this.log        = log ?? (_ => { });
        }

        public string InstallDir          => this.installDir;
        public string StateDir            => Path.Combine(this.installDir, ".draretro");
        private string StatePath          => Path.Combine(this.StateDir, "installed.json");

        /// <summary>What is already here, if our record of it can be read.</summary>
        public InstallState LoadState()
        {
            try
            {
                // A missing or unreadable record gives null, and Plan treats null as a fresh
                // install.
                return File.Exists(this.StatePath) ? JsonData.Read<InstallState>(File.ReadAllBytes(this.StatePath)) : null;
            }
            catch (Exception e)
            {
                this.log("Install record unreadable (" + e.Message + "): treating the folder as unknown");
                return null;
            }
        }

        /// <summary>
        /// The newest release, fetched to the end: manifest.json and, when this launcher was
        /// built with a release key, manifest.sig, which has to check out against it. Every
        /// chunk download after this is checked against the manifest, so a release the server
        /// changed after signing never gets as far as building.
        /// </summary>
        public async Task<ReleaseManifest> FetchManifestAsync(CancellationToken cancel)
        {
            byte[] json = await this.source.GetAsync("manifest.json", null, cancel).ConfigureAwait(false);
            // Without a key, no signature is fetched and the manifest is used as served.
            if (this.publicKey != null)
            {
                byte[] sigFile = await this.source.GetAsync("manifest.sig", null, cancel).ConfigureAwait(false);
                byte[] sig;
                try
                {
                    // manifest.sig holds Base64 text. Trim drops the surrounding whitespace and
                    // line breaks.
                    sig = Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(sigFile).Trim());
                }
                catch (FormatException)
                {
                    throw new InvalidDataException("The release signature is unreadable.");
                }

                // The signature covers the exact bytes fetched, and only those bytes are parsed
                // afterwards.
                if (!ReleaseSigning.Verify(json, sig, this.publicKey))
                    throw new InvalidDataException("The release on the server is not signed by TorbeNia. Nothing was installed.");
            }

            return ReleaseManifest.Parse(json);
        }

        // --- planning ------------------------------------------------------

        /// <summary>
        /// Work out what has to be downloaded and what can be copied out of files already on
        /// disk. A file the state record says is unchanged is accepted unread; otherwise it
        /// is hashed, and accepted if it matches the release. Downloads are the union over what is left.
        /// </summary>
        public UpdatePlan Plan(ReleaseManifest target, bool full, Action<UpdateProgress> progress, CancellationToken cancel)
        {
            var plan     = new UpdatePlan { Target = target };
            var state    = this.LoadState();
            var accepted = new Dictionary<string, ManifestFile>(StringComparer.OrdinalIgnoreCase);
            var present  = state?.Manifest?.Files ?? new List<ManifestFile>();
            var fresh    = full || state == null;

            // Files present at the right size: unchanged ones are accepted unread, the rest are hashed.
            var unverified = new List<ManifestFile>();
            foreach (var mine in present)
            {
                string path = this.SafeResolve(mine.Path);
                var    file = path != null ? new FileInfo(path) : null;
                // A missing file or one of the wrong size is neither accepted nor hashed, so its
                // chunks are never reused.
                if (file == null || !file.Exists || file.Length != mine.Size)
                    continue;
                var recorded = state.Find(mine.Path);
                // Only size and last-write ticks are compared with the record. Passing full forces
                // every file to be hashed.
                if (full || recorded == null || recorded.Size != file.Length || recorded.WrittenUtcTicks != file.LastWriteTimeUtc.Ticks)
                    unverified.Add(mine);
                else
                    accepted[mine.Path] = mine;
            }

            // A fresh install has no record saying what should be there, so files that are
            // already the right size are hashed too: files already in the folder are reused
            // instead of downloaded.
            if (fresh)
            {
                foreach (var file in target.Files)
                {
                    // The check skips files already queued for hashing, comparing paths
                    // case-insensitively like the dictionary.
                    if (!accepted.ContainsKey(file.Path)
                        && !unverified.Any(f => string.Equals(f.Path, file.Path, StringComparison.OrdinalIgnoreCase)))
                    {
                        string path = this.SafeResolve(file.Path);
                        if (path != null && File.Exists(path) && new FileInfo(path).Length == file.Size)
                            unverified.Add(file);
                    }
                }
            }

            if (unverified.Count > 0)
            {
                var report = new UpdateProgress { Phase = UpdatePhase.Verifying, Total = unverified.Sum(f => f.Size) };
                foreach (var file in unverified)
                {
                    report.File = file.Path;
                    progress?.Invoke(report);

                    // A file another program holds for a moment is not damaged: hashing waits until it lets go.
                    string hash = Updater.WhileBusy(() => Hashing.Sha256File(this.SafeResolve(file.Path), read => report.Done += read, cancel), file.Path, this.log, cancel);
                    if (hash == file.Sha256)
                        accepted[file.Path] = file;
                    else
                        this.log("Changed or damaged: " + file.Path);
                }

                // Progress ends at the full total.
                report.Done = report.Total;
                progress?.Invoke(report);
            }

            // What can be copied is handed out in full, whether or not the file it came from
            // is part of this release: it is a chunk this computer already has, which is the
            // whole point. Where an identical chunk occurs more than once, the first copy wins.
            foreach (var file in accepted.Values)
            {
                // Chunks lie end to end. Sizes 100 and 50 give offsets 0 and 100.
                long offset = 0;
                string path = this.SafeResolve(file.Path);
                foreach (var chunk in file.Chunks)
                {
                    if (!plan.Local.ContainsKey(chunk.Hash))
                        plan.Local[chunk.Hash] = new ChunkSource { FullPath = path, Offset = offset, Size = (int)chunk.Size };
                    offset += chunk.Size;
                }
            }

            foreach (var file in target.Files)
            {
                // An accepted file may come from the old release with other content. Only a
                // matching hash counts as unchanged.
                if (accepted.TryGetValue(file.Path, out var got) && got.Sha256 == file.Sha256)
                {
                    plan.Unchanged.Add(file);
                    continue;
                }

                // A file the record vouched for but that is no longer right: either it was
                // damaged or changed behind the launcher's back, or the player interrupted an
                // earlier update.
                if (state != null && state.Manifest?.Find(file.Path) is ManifestFile before && before.Sha256 == file.Sha256)
                    plan.Broken.Add(file.Path);

                var job = new FileJob
                {
                    File     = file,
                    FullPath = InstallPaths.Resolve(this.installDir, file.Path),
                    Offsets  = new long[file.Chunks.Count],
                };
                long at = 0;
                for (int i = 0; i < file.Chunks.Count; i++)
                {
                    job.Offsets[i] = at;
                    at += file.Chunks[i].Size;
                }

                // Where an interrupted run got to: its journal lists the chunks that were
                // already written into the .nsnew of this same build, and those are accepted unread.
                if (File.Exists(job.TempPath) && File.Exists(job.JournalPath) && new FileInfo(job.TempPath).Length == file.Size)
                {
                    foreach (string journalLine in File.ReadAllLines(job.JournalPath))
                    {
                        string[] bits = journalLine.Split(' ');
                        if (bits.Length == 2 && int.TryParse(bits[0], out int n) && n >= 0 && n < file.Chunks.Count && bits[1] == file.Chunks[n].Hash)
                            job.Done.Add(n);
                    }
                }

                for (int i = 0; i < file.Chunks.Count; i++)
                {
                    var chunk = file.Chunks[i];
                    if (job.Done.Contains(i))
                        continue;

                    // Reused bytes are counted once per occurrence. Downloads are listed once per
                    // hash.
                    if (plan.Local.ContainsKey(chunk.Hash))
                        plan.ReuseBytes += chunk.Size;
                    else if (!plan.Download.ContainsKey(chunk.Hash))
                        plan.Download[chunk.Hash] = chunk;
                }
                plan.Jobs.Add(job);
            }

            foreach (var mine in present)
            {
                // Files of the old release that the target lacks are removed. Paths outside the
                // folder are skipped.
                if (target.Find(mine.Path) != null)
                    continue;
                string path = this.SafeResolve(mine.Path);
                if (path != null && File.Exists(path))
                    plan.Remove.Add(mine.Path);
            }

            this.log(
                $"Plan for {target.Version} ({target.Build}): {plan.Unchanged.Count} unchanged, {plan.Jobs.Count} to build, {plan.Remove.Count} to remove, " +
                $"reuse {Sizes.Format(plan.ReuseBytes)}, download {plan.Download.Count} chunk(s) {Sizes.Format(plan.DownloadBytes)}" +
                (plan.ResumeBytes > 0 ? ", " + Sizes.Format(plan.ResumeBytes) + " already built by an interrupted run" : ""));

            return plan;
        }

        /// <summary>Disk space the plan needs before it may start: the files not yet begun, plus headroom.</summary>
        public long SpaceNeeded(UpdatePlan plan)
        {
            // A job whose .nsnew exists already holds its full size on disk, so only files not yet
            // begun are counted. The headroom is 64 MiB.
            return plan.Jobs.Where(j => !File.Exists(j.TempPath)).Sum(j => j.File.Size) + 64L * 1024 * 1024;
        }

        public long SpaceFree()
        {
            try
            {
                return new DriveInfo(Path.GetPathRoot(this.installDir)).AvailableFreeSpace;
            }
            catch (Exception)
            {
                // MaxValue makes the space check pass.
                return long.MaxValue;  // cannot tell: do not refuse for that reason
            }
        }

        // --- building -----------------------------------------------------

        /// <summary>
        /// Execute the plan. Chunks already on disk are copied into the .nsnew copies first,
        /// then whatever still has to come over the network is downloaded, several chunks at
        /// a time. Every finished copy is checked again, then all of them are swapped in and
        /// the install record is written.
        /// </summary>
        public async Task ApplyAsync(UpdatePlan plan, Action<UpdateProgress> progress, CancellationToken cancel)
        {
            Directory.CreateDirectory(this.installDir);
            Directory.CreateDirectory(this.StateDir);

            long needed = this.SpaceNeeded(plan);
            if (this.SpaceFree() < needed)
                throw new IOException(string.Concat("Not enough space on ", Path.GetPathRoot(this.installDir), ": ", Sizes.Format(needed), " needed, ", Sizes.Format(this.SpaceFree()), " free."));

            var outputs  = new Dictionary<FileJob, FileStream>();
            var journals = new Dictionary<FileJob, StreamWriter>();
            try
            {
                foreach (var job in plan.Jobs)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(job.FullPath));
                    // OpenOrCreate keeps an interrupted .nsnew so that its finished chunks
                    // survive.
                    var output = new FileStream(job.TempPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read, 64 * 1024);
                    // A .nsnew of the wrong length cannot be trusted, so its journal is dropped
                    // and every chunk is written again.
                    if (output.Length != job.File.Size)
                    {
                        output.SetLength(job.File.Size);
                        job.Done.Clear();  // a journal does not outlive the file it described
                    }
                    outputs[job] = output;
                    // Append keeps the lines of chunks an interrupted run already wrote. Create
                    // starts the journal empty. AutoFlush puts each line into the file as soon as
                    // it is written.
                    journals[job] = new StreamWriter(new FileStream(job.JournalPath, job.Done.Count > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read)) { AutoFlush = true };
                }

                var report = new UpdateProgress { Phase = UpdatePhase.Reusing, Total = plan.ReuseBytes };
                var failed = new Dictionary<string, ManifestChunk>(StringComparer.Ordinal);
                // One read stream is opened per source file and shared by all its chunks.
                var inputs = new Dictionary<string, FileStream>(StringComparer.OrdinalIgnoreCase);
                try
                {
                    foreach (var job in plan.Jobs)
                    {
                        report.File = job.File.Path;
                        for (int i = 0; i < job.File.Chunks.Count; i++)
                        {
                            var chunk = job.File.Chunks[i];
                            if (job.Done.Contains(i) || !plan.Local.TryGetValue(chunk.Hash, out var from))
                                continue;

                            cancel.ThrowIfCancellationRequested();
                            if (!inputs.TryGetValue(from.FullPath, out var input))
                            {
                                input = new FileStream(from.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 64 * 1024);
                                inputs[from.FullPath] = input;
                            }

                            byte[] bytes = new byte[from.Size];
                            input.Seek(from.Offset, SeekOrigin.Begin);
                            // The chunk is hashed again because the source file may have changed
                            // since planning. A short read or a wrong hash sends the chunk to
                            // download instead.
                            if (Updater.ReadFully(input, bytes) == bytes.Length && Hashing.Sha256(bytes) == chunk.Hash)
                                Updater.Write(outputs[job], journals[job], job, i, bytes);
                            else if (!plan.Download.ContainsKey(chunk.Hash))
                                failed[chunk.Hash] = chunk;  // damaged source: fetch it instead, at the end

                            report.Done += chunk.Size;
                            progress?.Invoke(report);
                        }
                    }
                }
                finally
                {
                    foreach (var input in inputs.Values)
                        input.Dispose();
                }

                // Failed chunks join the download list only after all reuse is done, so
                // DownloadAsync fetches them with the rest.
                foreach (var chunk in failed)
                    plan.Download[chunk.Key] = chunk.Value;

                await this.DownloadAsync(plan, outputs, journals, progress, cancel).ConfigureAwait(false);
                foreach (var writer in journals.Values)
                    writer.Dispose();
                journals.Clear();
                foreach (var output in outputs.Values)
                {
                    // Flush(true) pushes the data to disk before the file is hashed and swapped
                    // in.
                    output.Flush(true);
                    output.Dispose();
                }
                // Clearing the collections keeps the finally block from disposing these streams a
                // second time.
                outputs.Clear();
            }
            finally
            {
                foreach (var writer in journals.Values)
                    writer.Dispose();
                foreach (var output in outputs.Values)
                    output.Dispose();
            }

            // Every finished file is checked again before it is swapped in; a program such as a
            // virus scanner that holds it at that moment is waited for.
            var finish = new UpdateProgress { Phase = UpdatePhase.Finishing, Total = plan.WriteBytes };
            foreach (var job in plan.Jobs)
            {
                finish.File = job.File.Path;
                progress?.Invoke(finish);
                string made = Updater.WhileBusy(() => Hashing.Sha256File(job.TempPath, read => finish.Done += read, cancel), job.TempPath, this.log, cancel);
                if (made != job.File.Sha256)
                {
                    // Only this file's .nsnew and journal are deleted, so the next run rebuilds
                    // just this file.
                    this.TryDelete(job.TempPath);
                    this.TryDelete(job.JournalPath);
                    throw new InvalidDataException(job.File.Path + " did not come out right (checksum). Try again: it will be rebuilt.");
                }
            }

            // Swap the finished files in, then delete what is no longer part of the game.
            // The copies are already whole, so the swap-in only deletes and renames.
            foreach (var job in plan.Jobs)
            {
                // Every job passed the checksum above before this loop swaps any file in. Clearing
                // attributes lets Delete remove a read-only file.
                if (File.Exists(job.FullPath))
                {
                    File.SetAttributes(job.FullPath, FileAttributes.Normal);
                    this.WhileBusy(() => File.Delete(job.FullPath), job.FullPath);
                }
                this.WhileBusy(() => File.Move(job.TempPath, job.FullPath), job.TempPath);
                this.TryDelete(job.JournalPath);
            }
            foreach (string rel in plan.Remove)
                this.TryDelete(this.SafeResolve(rel));

            // The record is written only after every swap. If the run stops before this, the next
            // Plan finds changed timestamps and hashes those files.
            var state = new InstallState { Manifest = plan.Target, Installed = DateTime.UtcNow.ToString("o") };
            foreach (var file in plan.Target.Files)
            {
                var info = new FileInfo(InstallPaths.Resolve(this.installDir, file.Path));
                state.Files.Add(new InstalledFile { Path = file.Path, Size = info.Length, WrittenUtcTicks = info.LastWriteTimeUtc.Ticks });
            }
            // The record is written to a .tmp and then moved over, so installed.json is either the
            // old record or the new one, never half of each.
            string stateTemp = this.StatePath + ".tmp";
            File.WriteAllBytes(stateTemp, JsonData.Write(state));
            if (File.Exists(this.StatePath))
                File.Replace(stateTemp, this.StatePath, null);
            else
                File.Move(stateTemp, this.StatePath);

            this.log($"Installed {plan.Target.Version} ({plan.Target.Build}): {plan.Jobs.Count} file(s) written, {plan.Remove.Count} removed");
        }

        private async Task DownloadAsync(
            UpdatePlan plan, Dictionary<FileJob, FileStream> outputs, Dictionary<FileJob, StreamWriter> journals, Action<UpdateProgress> progress, CancellationToken cancel)
        {
            // One chunk can rebuild several files: the same bytes can occur more than once
            // in a release.
            var targets = new Dictionary<string, List<(FileJob job, int index)>>(StringComparer.Ordinal);
            foreach (var job in plan.Jobs)
                for (int i = 0; i < job.File.Chunks.Count; i++)
                {
                    string hash = job.File.Chunks[i].Hash;
                    if (job.Done.Contains(i) || !plan.Download.ContainsKey(hash))
                        continue;
                    if (!targets.TryGetValue(hash, out var list))
                        targets[hash] = list = new List<(FileJob, int)>();
                    list.Add((job, i));
                }
            if (targets.Count == 0)
                return;

            // Total counts stored bytes, the compressed size that actually crosses the network.
            var report     = new UpdateProgress { Phase = UpdatePhase.Downloading, Total = targets.Keys.Sum(h => plan.Download[h].Stored) };
            long done      = 0;
            var reportLock = new object();
            var clock      = Stopwatch.StartNew();
            double lastReport = -1;
            var samples    = new Queue<(double at, long bytes)>();

            void note(long delta)
            {
                // Workers report at the same time, so the total is updated with Interlocked.
                long now = Interlocked.Add(ref done, delta);
                lock (reportLock)
                {
                    double at = clock.Elapsed.TotalSeconds;
                    // Reports are throttled, but a count that has reached Total is always
                    // reported.
                    if (at - lastReport < 0.1 && now < report.Total)   // at most ten reports a second
                        return;
                    lastReport = at;

                    // Recent sends, not the whole run: one pause must not drag the average, and an optimistic spike must not hang there.
                    samples.Enqueue((at, now));
                    // The window keeps about four seconds and always at least one sample. Sending
                    // 2 MB in 4 s gives a speed of 0.5 MB/s.
                    while (samples.Count > 1 && at - samples.Peek().at > 4.0d)
                        samples.Dequeue();
                    var oldest = samples.Peek();

                    report.Done = now;
                    // Under 0.3 s of window the previous speed is kept, so one burst does not set
                    // it.
                    report.Speed = at - oldest.at > 0.3 ? (now - oldest.bytes) / (at - oldest.at) : report.Speed;
                    progress?.Invoke(report);
                }
            }

            // A failing worker cancels stop, which ends the other workers' downloads. The caller's
            // token cancels them too.
            var stop   = CancellationTokenSource.CreateLinkedTokenSource(cancel);
            var queue  = new Queue<string>(targets.Keys);
            var queueLock = new object();
            Exception failure = null;

            async Task Worker()
            {
                while (true)
                {
                    string hash;
                    lock (queueLock)
                    {
                        if (queue.Count == 0)
                            break;
                        hash = queue.Dequeue();
                    }

                    var   chunk = plan.Download[hash];
                    // ChunkPath is a format string that takes the hash as {0}.
                    var   path  = string.Format(plan.Target.ChunkPath, hash);
                    var   stored = await this.source.GetAsync(path, bytes => note(bytes), stop.Token).ConfigureAwait(false);
                    byte[] raw   = Updater.Unpack(stored, chunk.Size);
                    if (raw == null || Hashing.Sha256(raw) != hash)
                        throw new InvalidDataException("A downloaded piece of the game was damaged (" + hash.Substring(0, 12) + "). Try again.");

                    foreach (var (job, index) in targets[hash])
                        lock (outputs[job])
                            Updater.Write(outputs[job], journals[job], job, index, raw);
                }
            }

            try
            {
                await Task.WhenAll(Enumerable.Range(0, Updater.Parallel).Select(_ => Task.Run(async () =>
                {
                    try
                    {
                        await Worker().ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept and rethrown.
                        Interlocked.CompareExchange(ref failure, ex, null);
                        stop.Cancel();
                    }
                })).ToArray()).ConfigureAwait(false);
            }
            finally
            {
                stop.Dispose();
            }

            // A cancel from the caller surfaces as cancellation, even though the workers also
            // recorded the exceptions it caused.
            cancel.ThrowIfCancellationRequested();
            if (failure != null)
                throw failure;
            // This report passes the throttle only when done has reached Total.
            note(0);  // the last reads are reported immediately
        }

        private static void Write(FileStream output, StreamWriter journal, FileJob job, int index, byte[] bytes)
        {
            // Each chunk has a fixed offset, so chunks can be written in any order.
            output.Seek(job.Offsets[index], SeekOrigin.Begin);
            output.Write(bytes, 0, bytes.Length);
            // The data is written before its journal line, so a journal line never names a chunk
            // that was not yet handed to the file.
            output.Flush();
            journal.WriteLine(index + " " + job.File.Chunks[index].Hash);
            job.Done.Add(index);
        }

        /// <summary>Undo the gzip a chunk is stored in, and check the chunk is the size the release says it is.</summary>
        private static byte[] Unpack(byte[] stored, long size)
        {
            try
            {
                var raw = new byte[size];
                using (var gzip = new GZipStream(new MemoryStream(stored), CompressionMode.Decompress))
                    return Updater.ReadFully(gzip, raw) == size && gzip.ReadByte() < 0 ? raw : null;
            }
            catch (InvalidDataException)
            {
                // GZipStream throws InvalidDataException on data that is not gzip. Any other
                // exception still propagates.
                return null;  // not gzip at all, which is as bad as a wrong size
            }
        }

        private static int ReadFully(Stream stream, byte[] buffer)
        {
            int total = 0, n;
            // Read may return fewer bytes than asked for. A short total means the stream ended
            // early.
            while (total < buffer.Length && (n = stream.Read(buffer, total, buffer.Length - total)) > 0)
                total += n;
            return total;
        }

        private string SafeResolve(string relative)
        {
            try
            {
                return InstallPaths.Resolve(this.installDir, relative);
            }
            catch (InvalidDataException)
            {
                return null;  // a release is not allowed to put anything outside the folder
            }
        }

        // --- busy files -----------------------------------------------------

        /// <summary>
        /// Run file work whose only obstacle may be another program, typically a virus scanner,
        /// holding the file for a moment: it is retried every half second, up to twenty times,
        /// instead of failing a file that was never broken.
        /// </summary>
        public static T WhileBusy<T>(Func<T> action, string path, Action<string> log, CancellationToken cancel = default)
        {
            // Attempts 0 to 19 are retried after a wait of half a second. The exception on attempt
            // 20 propagates, so the wait is about ten seconds at most.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return action();
                }
                catch (IOException e) when (attempt < 20 && Updater.IsSharingViolation(e))
                {
                    if (attempt == 0) log?.Invoke("Waiting for another program (antivirus?) to let go of " + path);
                    // The wait ends early when cancel fires.
                    cancel.WaitHandle.WaitOne(500);
                    cancel.ThrowIfCancellationRequested();
                }
            }
        }

        /// <summary>
        /// This overload takes no token, so the swap-in cannot be cancelled while it waits.
        /// </summary>
        private void WhileBusy(Action action, string path) =>
            Updater.WhileBusy(() => { action(); return 0; }, path, this.log);

        private static bool IsSharingViolation(IOException error)
        {
            // The low 16 bits of HResult hold the Win32 error code.
            int code = error.HResult & 0xFFFF;
            return code == 0x20 || code == 0x21;  // ERROR_SHARING_VIOLATION / ERROR_LOCK_VIOLATION
        }

        /// <summary>
        /// A null path is ignored, and a failed delete is only logged.
        /// </summary>
        private void TryDelete(string path)
        {
            try
            {
                if (path != null && File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
            }
            catch (Exception e)
            {
                this.log("Could not delete " + path + ": " + e.Message);
            }
        }

        /// <summary>
        /// Take the game off the PC: the files of the installed release, the parts of an
        /// interrupted build, the launcher's own record, and every folder left empty afterwards.
        /// </summary>
        public void Uninstall()
        {
            // Without a readable record no game file is deleted. Only the state folder and empty
            // folders are removed.
            var state = this.LoadState();
            if (state?.Manifest != null)
                foreach (var file in state.Manifest.Files)
                {
                    string path = this.SafeResolve(file.Path);
                    this.TryDelete(path);                 // the file itself
                    // These suffixes name the build copy and the journal of an interrupted update.
                    this.TryDelete(path + ".nsnew");      // the part of an interrupted build
                    this.TryDelete(path + ".nsnew.done");
                }

            if (Directory.Exists(this.StateDir))
                Directory.Delete(this.StateDir, recursive: true);

            // Folders that are now empty, deepest first, and only whole-empty folders: never
            // one that still holds a file, such as a save.
            foreach (string dir in Directory.Exists(this.installDir)
                ? Directory.GetDirectories(this.installDir, "*", SearchOption.AllDirectories).OrderByDescending(d => d.Length)
                : Enumerable.Empty<string>())
            {
                try
                {
                    if (!Directory.EnumerateFileSystemEntries(dir).Any())
                        Directory.Delete(dir);
                }
                catch (IOException)
                {
                }
            }
            try
            {
                if (Directory.Exists(this.installDir) && !Directory.EnumerateFileSystemEntries(this.installDir).Any())
                    Directory.Delete(this.installDir);
            }
            catch (IOException)
            {
            }
        }
    }
}
