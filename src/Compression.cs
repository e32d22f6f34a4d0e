/*
 * Extracts a 7z archive into a destination folder with SevenZipExtractor, returning true on
 * success and false, after printing the exception message, on any failure.
 */
using SevenZipExtractor;
using System;
using System.Threading.Tasks;

namespace Updater
{
    public static class Compression
    {
        public static async Task<bool> Decompress(string src, string dest)
        {
            try
            {
                using (var archive = new ArchiveFile(src))
                {
                    archive.Extract(dest, true); // extract all
                }

                Console.WriteLine("Decompress complete, Cleaning...");

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // The caller sees only this false result, not which error occurred.
                return false;
            }
        }
    }
}
