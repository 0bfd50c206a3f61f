/*
 * Creates a fresh, randomly named folder under the temp path for each test.
 */
using System.IO;

namespace Tests
{
    static class TestDir
    {
        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cdtests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
