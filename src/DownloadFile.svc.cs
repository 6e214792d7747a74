/*
 * Returns one slice of a file under the web root per service call, given a virtual path, a byte
 * offset and a maximum size; clients fetch large files by calling repeatedly with advancing
 * offsets.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Web;
using System.ServiceModel.Activation;
namespace DownloadFileInChunk.Web.Service
{
        [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
        public class DownloadFile : IDownloadFile
        {
            public Byte[] DownloadChunk(string DocUrl, long Offset, int BufferSize)
            {
                string path = HttpContext.Current.Server.MapPath(DocUrl);

                // Missing files and .cs or .config paths return null instead of a fault.
                if (!File.Exists(path) || path.EndsWith(".cs") || path.EndsWith(".config"))
                    return null;
                long FileLength = new FileInfo(path).Length;

                // An offset equal to the length passes this check and yields an empty array.
                if (Offset > FileLength)
                {
                    return null;
                }

                try
                {
                    using (FileStream stm = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        stm.Seek(Offset, SeekOrigin.Begin);

                        // Capped by the bytes left: a 1000-byte file at offset 900 with BufferSize
                        // 256 gives 100 bytes.
                        byte[] chunk = new byte[Math.Min(BufferSize, FileLength - Offset)];
                        int readSize = stm.Read(chunk, 0, chunk.Length);
                        // Any result shorter than BufferSize is copied to an exact-size array.
                        if (readSize != BufferSize)
                        {
                            byte[] copiedChunk = new byte[readSize];

                            System.Array.Copy(chunk, copiedChunk, readSize);

                            return copiedChunk;
                        }
                        return chunk;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
}
