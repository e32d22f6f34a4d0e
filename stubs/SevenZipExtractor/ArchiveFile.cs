// Stand-in for the SevenZipExtractor package, which needs a Windows DLL:
// it hands the work on to SharpCompress.
using SharpCompress.Archives;
using SharpCompress.Common;
using System;

namespace SevenZipExtractor
{
    public class ArchiveFile : IDisposable
    {
        private readonly IArchive archive;

        public ArchiveFile(string archiveFilePath)
        {
            archive = ArchiveFactory.Open(archiveFilePath);
        }

        public void Extract(string outputFolder, bool overwrite)
        {
            archive.WriteToDirectory(outputFolder, new ExtractionOptions { ExtractFullPath = true, Overwrite = overwrite });
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
