/*
 * Compresses byte arrays with gzip and restores them.
 */
using System.IO;
using System.IO.Compression;

namespace Polar.NameExplorer.Internal
{
    internal static class CompressService
    {
        public static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray so that its last block and
                // trailer reach output; reading earlier returns truncated data.
                using (var gzipStream = new GZipStream(output, CompressionLevel.Optimal))
                {
                    gzipStream.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// Input that is not gzip throws InvalidDataException while it is copied.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            using (var gzipStream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                using (var output = new MemoryStream())
                {
                    gzipStream.CopyTo(output);
                    return output.ToArray();
                }
            }
        }
    }
}
