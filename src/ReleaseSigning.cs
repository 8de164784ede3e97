using System.IO;
using System.Security.Cryptography;

namespace DrareTro.Launcher
{
    /// <summary>
    /// RSA with SHA-256 and PKCS#1 padding; keys are CSP blobs, which net48 and newer .NET
    /// read alike. The publisher keeps the private half; the launcher carries the public one.
    /// </summary>
    public static class ReleaseSigning
    {
        /// <summary>
        /// The key this launcher was built with: src/release.pub, embedded when the build had
        /// one. Null otherwise, and then no signature is asked for.
        /// </summary>
        public static readonly byte[] PublicKey = ReadBuiltInKey();

        private static byte[] ReadBuiltInKey()
        {
            using (var stream = typeof(ReleaseSigning).Assembly.GetManifestResourceStream("release.pub"))
            {
                if (stream == null) return null;
                var key = new MemoryStream();
                stream.CopyTo(key);
                return key.ToArray();
            }
        }

        public static byte[] Sign(byte[] data, byte[] privateKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportCspBlob(privateKey);
                return rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>False for a wrong signature and for one that is not a signature at all.</summary>
        public static bool Verify(byte[] data, byte[] signature, byte[] publicKey)
        {
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportCspBlob(publicKey);
                    return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
