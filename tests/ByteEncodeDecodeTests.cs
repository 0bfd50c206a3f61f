/*
 * Checks ByteEncodeDecode: one fixed byte mapping, and that encodeDecodeFile changes a file on one
 * pass and restores it on a second.
 */
using System.IO;
using ZennoVio.Com.Evsavo.Utils;
using Xunit;

namespace Tests
{
    public class ByteEncodeDecodeTests
    {
        [Fact]
        public void KnownByte()
        {
            Assert.Equal(new byte[] { 0xE9 }, ByteEncodeDecode.encodeDecode(new byte[] { 0x10 }));
        }

        [Fact]
        public void SecondPassRestoresFile()
        {
            string dir = TestDir.Create();
            byte[] original = new byte[300];
            // The cast to byte wraps at 256, so the 300 bytes hold every value from 0 to 255 once
            // and 0 to 43 a second time.
            for (int i = 0; i < original.Length; i++)
                original[i] = (byte)i;
            File.WriteAllBytes(Path.Combine(dir, "a"), original);
            ByteEncodeDecode.encodeDecodeFile(Path.Combine(dir, "a"), Path.Combine(dir, "b"));
            Assert.NotEqual(original, File.ReadAllBytes(Path.Combine(dir, "b")));
            ByteEncodeDecode.encodeDecodeFile(Path.Combine(dir, "b"), Path.Combine(dir, "c"));
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(dir, "c")));
        }
    }
}
