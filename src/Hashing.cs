using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace DrareTro.Launcher
{
    /// <summary>
    /// SHA-256 as lowercase hex: hashes are compared as strings everywhere, so they are
    /// always written in this one form.
    /// </summary>
    public static class Hashing
    {
        public static string Sha256(byte[] data)
        {
            using (var sha = SHA256.Create())
                return Hex(sha.ComputeHash(data));
        }

        public static string Sha256File(string path) => Sha256File(path, null, CancellationToken.None);

        /// <summary><paramref name="progress"/> gets the bytes read per block.</summary>
        public static string Sha256File(string path, Action<long> progress, CancellationToken cancel)
        {
            using (var sha = SHA256.Create())
            using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 1 << 20, FileOptions.SequentialScan))
            {
                var block = new byte[1 << 20];
                int read;
                while ((read = file.Read(block, 0, block.Length)) > 0)
                {
                    cancel.ThrowIfCancellationRequested();
                    sha.TransformBlock(block, 0, read, null, 0);
                    progress?.Invoke(read);
                }
                sha.TransformFinalBlock(block, 0, 0);
                return Hex(sha.Hash);
            }
        }

        public static bool IsHash(string text)
            => text != null && text.Length == 64 && text.All(c => (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f'));

        internal static string Hex(byte[] hash) => BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
    }

    public static class Sizes
    {
        private static readonly string[] Units = { "KB", "MB", "GB", "TB" };

        /// <summary>Short and human: "512 B", "1.5 KB", "12.3 MB", "4.21 GB".</summary>
        public static string Format(long bytes)
        {
            if (bytes < 1024) return bytes + " B";
            double value = bytes;
            var unit = -1;
            do
            {
                value /= 1024;
                unit++;
            } while (value >= 1024 && unit < Units.Length - 1);
            // At most three figures, so the numbers on screen do not jitter in their last digits.
            var format = value >= 100 ? "0" : value >= 10 ? "0.#" : "0.##";
            return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture) + " " + Units[unit];
        }
    }
}
