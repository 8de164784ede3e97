using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace DrareTro.Launcher
{
    /// <summary>
    /// Where the release is kept: a folder (a network share) or an http address.
    /// Everything the launcher reads comes through here, which is what lets the
    /// same code serve a tester from a share and from a web space.
    /// </summary>
    public sealed class ReleaseSource : IDisposable
    {
        private readonly string baseAddress;
        private readonly bool isWeb;
        private readonly HttpClient http;

        public ReleaseSource(string address)
        {
            if (string.IsNullOrWhiteSpace(address)) throw new ArgumentException("No release address.");
            if (!IsAllowedAddress(address))
                throw new ArgumentException(
                    "Not a release address the launcher takes (https, a folder, or http on this PC only): " + address);
            address = address.Trim();
            // Only http and https count as web; any other accepted address is read as a folder.
            isWeb = address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                    address.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
            // A trailing slash is added so that baseAddress + relative forms a path under the
            // release, e.g. ".../manifest.json".
            baseAddress = isWeb
                ? (address.EndsWith("/") ? address : address + "/")
                : address;

            if (isWeb)
            {
                // These are process-wide settings. |= adds TLS 1.2 to the protocols already
                // enabled instead of replacing them.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                // Raises the per-host connection limit to at least 16 and never lowers it.
                ServicePointManager.DefaultConnectionLimit = Math.Max(ServicePointManager.DefaultConnectionLimit, 16);
                http = new HttpClient(new HttpClientHandler
                {
                    // Chunks are stored gzip'd and are unpacked by the launcher itself.
                    AutomaticDecompression = DecompressionMethods.None,
                    AllowAutoRedirect = true
                }) { Timeout = TimeSpan.FromMinutes(5) };
                // The launcher identifies itself with its name and version.
                http.DefaultRequestHeaders.UserAgent.ParseAdd(
                    "DrareTroLauncher/" + typeof(ReleaseSource).Assembly.GetName().Version);
            }
        }

        public string Address => baseAddress;

        /// <summary>
        /// What a remembered or typed address may be: an https address, a folder,
        /// or — because running the chain locally has to be possible at all — an
        /// http one on this PC. What does not fit that, and in particular
        /// <c>http:</c> to anybody else, is refused.
        /// </summary>
        public static bool IsAllowedAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address)) return false;
            address = address.Trim();
            if (address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return Uri.TryCreate(address, UriKind.Absolute, out var https) && !string.IsNullOrEmpty(https.Host);
            if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                return Uri.TryCreate(address, UriKind.Absolute, out var http) && http.IsLoopback;
            // A folder: anything that reads as another scheme is refused, a drive letter is not.
            return !System.Text.RegularExpressions.Regex.IsMatch(address, @"^[A-Za-z][A-Za-z0-9+.-]+:",
                                   System.Text.RegularExpressions.RegexOptions.CultureInvariant)
                   || System.Text.RegularExpressions.Regex.IsMatch(address, @"^[A-Za-z]:[\\/]",
                                   System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Fetches one item. <paramref name="progress"/> reports bytes as they arrive;
        /// it is called from a worker thread.
        /// Web requests retry on network trouble; "not there" (404/403) is final.
        /// </summary>
        public async Task<byte[]> GetAsync(string relative, Action<long> progress, CancellationToken cancel)
        {
            if (!isWeb)
            {
                var path = Path.Combine(baseAddress, relative.Replace('/', Path.DirectorySeparatorChar));
                // For a folder, progress is reported once, with the whole length.
                var data = await Task.Run(() => File.ReadAllBytes(path), cancel).ConfigureAwait(false);
                progress?.Invoke(data.Length);
                return data;
            }

            Exception last = null;
            // Four attempts, with waits of 2, 4 and 8 seconds between them (2 << attempt) and none
            // after the last.
            for (var attempt = 0; attempt < 4; attempt++)
            {
                cancel.ThrowIfCancellationRequested();
                long reported = 0;
                try
                {
                    using (var response = await http.GetAsync(baseAddress + relative, HttpCompletionOption.ResponseHeadersRead, cancel).ConfigureAwait(false))
                    {
                        // Treated as final: FileNotFoundException is rethrown below and never
                        // retried.
                        if (response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.Forbidden)
                            throw new FileNotFoundException((int)response.StatusCode + " " + relative + " is not on the server", relative);
                        response.EnsureSuccessStatusCode();
                        using (var body = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            var expected = response.Content.Headers.ContentLength;
                            // Capacity comes from Content-Length when known, capped at
                            // int.MaxValue; otherwise 64 KiB to start.
                            using (var buffer = new MemoryStream(expected > 0 ? (int)Math.Min(expected.Value, int.MaxValue) : 1 << 16))
                            {
                                var block = new byte[1 << 16];
                                int read;
                                while ((read = await body.ReadAsync(block, 0, block.Length, cancel).ConfigureAwait(false)) > 0)
                                {
                                    buffer.Write(block, 0, read);
                                    reported += read;
                                    progress?.Invoke(read);
                                }
                                return buffer.ToArray();
                            }
                        }
                    }
                }
                catch (FileNotFoundException) { throw; }
                catch (OperationCanceledException) when (cancel.IsCancellationRequested) { throw; }
                catch (Exception ex) when (ex is HttpRequestException || ex is IOException || ex is TaskCanceledException || ex is WebException)
                {
                    last = ex;
                    progress?.Invoke(-reported); // take back what this attempt counted, so the bar never lies
                    if (attempt < 3) await Task.Delay(TimeSpan.FromSeconds(2 << attempt), cancel).ConfigureAwait(false);
                }
            }
            // Reached only after all four attempts failed; the last error is kept as the inner
            // exception.
            throw new IOException("Could not download " + relative + ": " + last?.Message, last);
        }

        /// <summary>
        /// http is null for a folder source, hence the null-conditional.
        /// </summary>
        public void Dispose() => http?.Dispose();
    }
}
