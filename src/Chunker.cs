using System;
using System.IO;
using System.Security.Cryptography;

namespace DrareTro.Launcher
{
    /// <summary>
    /// Cuts a file into chunks where its content says so, not at fixed offsets: a boundary
    /// falls where a rolling hash of the last 64 bytes has its top bits clear. Bytes inserted
    /// early in a file therefore change only the chunks around them, and every later chunk
    /// keeps its hash, which is what lets an update reuse what a player already has.
    /// </summary>
    public static class Chunker
    {
        public const int MinSize = 256 * 1024;
        public const int MaxSize = 4 * 1024 * 1024;

        // 20 bits clear about once in 1 MiB of positions past the minimum.
        private const ulong BoundaryMask = 0xFFFFF00000000000UL;

        // Fixed for good: other numbers here would give other chunks, and no release already
        // published could be reused.
        private static readonly ulong[] Gear = MakeGear();

        private static ulong[] MakeGear()
        {
            var gear = new ulong[256];
            ulong state = 0;
            for (var i = 0; i < gear.Length; i++)
            {
                // splitmix64: a well mixed value for each byte from a plain counter.
                var z = state += 0x9E3779B97F4A7C15UL;
                z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
                z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
                gear[i] = z ^ (z >> 31);
            }
            return gear;
        }

        /// <summary>
        /// Calls <paramref name="chunk"/>(buffer, length, hash) for each chunk in order, the chunk
        /// at the start of buffer; returns the hash of the whole stream. An empty stream gives no chunk.
        /// </summary>
        public static string Split(Stream input, Action<byte[], int, string> chunk)
        {
            var buffer = new byte[MaxSize];
            var filled = 0;
            using (var whole = SHA256.Create())
            using (var part = SHA256.Create())
            {
                while (true)
                {
                    int read;
                    while (filled < MaxSize && (read = input.Read(buffer, filled, MaxSize - filled)) > 0)
                        filled += read;
                    if (filled == 0)
                        break;

                    var length = Boundary(buffer, filled);
                    whole.TransformBlock(buffer, 0, length, null, 0);
                    chunk(buffer, length, Hashing.Hex(part.ComputeHash(buffer, 0, length)));
                    Buffer.BlockCopy(buffer, length, buffer, 0, filled - length);
                    filled -= length;
                }
                whole.TransformFinalBlock(buffer, 0, 0);
                return Hashing.Hex(whole.Hash);
            }
        }

        private static int Boundary(byte[] data, int length)
        {
            ulong hash = 0;
            // Each byte shifts the older ones one bit further up, so after 64 bytes they have
            // left the hash: it depends on the last 64 bytes alone, and so hashing can start 64
            // bytes before the first place a boundary may fall.
            for (var i = Math.Max(0, MinSize - 64); i < length; i++)
            {
                hash = (hash << 1) + Gear[data[i]];
                if (i >= MinSize && (hash & BoundaryMask) == 0)
                    return i + 1;
            }
            return length;
        }
    }
}
