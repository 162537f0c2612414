/*
 * Helpers that give each test a new empty folder under the temp path and an in-memory zip archive
 * of text entries.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Tests
{
    static class TestFiles
    {
        public static string NewFolder()
        {
            // GetRandomFileName gives a new name on each call, so tests do not share files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// An archive of (name, text) entries, each with the password Tokenizer reads them with.
        /// </summary>
        public static byte[] Zip(string[][] entries)
        {
            MemoryStream bytes = new MemoryStream();
            // Disposing the zip stream writes the end of the archive, so the bytes are read only
            // after the using block. MemoryStream.ToArray still works once the stream is closed.
            using (ZipOutputStream zip = new ZipOutputStream(bytes))
            {
                zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                foreach (string[] entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry[0]));
                    // Entries are stored as UTF-8, so diacritics in the list texts are kept.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(entry[1]);
                    zip.Write(data, 0, data.Length);
                }
            }
            return bytes.ToArray();
        }
    }
}
