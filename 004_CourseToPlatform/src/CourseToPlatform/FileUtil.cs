using System;
using System.IO;
namespace CourseToPlatform
{
    public class FileUtil
    {
        /// <summary>
        /// Returns 0 both for a missing file and for an empty one.
        /// </summary>
        public static long GetFileLength(String path) {
            if (!File.Exists(path))
                return 0;
            // Read access only, shared, so a read-only file or one another program writes opens too.
            FileStream inBuffer = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            long length = inBuffer.Length;
            inBuffer.Close();
            return length;
        }
    }
}
