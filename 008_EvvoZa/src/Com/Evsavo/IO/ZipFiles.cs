using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;

namespace EvvoZa.Com.Evsavo.IO
{
    /// <summary>
    /// 解压升级包。
    /// </summary>
    public class ZipFiles
    {
        private bool isStop = false;
        public bool IsStop
        {
            get { return isStop; }
            set { isStop = value; }
        }

        /// <summary>
        /// Files written so far and files in the package; floats, so their quotient is the
        /// fraction done.
        /// </summary>
        public float currentFileCount = 0;
        public float totalFileCount = 0;

        public event ProgressChangedEventHandler updateProgressChanged;

        /// <summary>
        /// Raised at the end, after the last file or after a stop.
        /// </summary>
        public event EventHandler InstallerFinished;

        /// <summary>
        /// Ends the unpacking after the file under way.
        /// </summary>
        public void stop()
        {
            isStop = true;
        }

        /// <summary>
        /// Extracts every entry into targetDir, overwriting, and reports after each file.
        /// </summary>
        public void unZip(string zipFile, string targetDir)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                currentFileCount = 0;
                totalFileCount = 0;
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.Name != "")
                        totalFileCount++;
                }
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (isStop)
                        break;
                    string path = Path.Combine(targetDir, entry.FullName);
                    // Entries that end with a slash are folders.
                    if (entry.Name == "")
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                    currentFileCount++;
                    if (updateProgressChanged != null)
                        updateProgressChanged(this, new ProgressChangedEventArgs((int)(currentFileCount / totalFileCount * 100), entry.FullName));
                }
            }
            if (InstallerFinished != null)
                InstallerFinished(this, EventArgs.Empty);
        }
    }
}
