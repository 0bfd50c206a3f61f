/*
 * Transforms bytes by inverting each one and XOR-ing it with 6. Because the two steps commute,
 * applying the transform twice restores the input, so the same method both encodes and decodes.
 */
using System;
using System.IO;
namespace ZennoVio.Com.Evsavo.Utils
{
    public class ByteEncodeDecode
    {
        /// <summary>
        /// Changes the array in place and returns that same array.
        /// </summary>
        public static byte[] encodeDecode(byte[] source)
        {
            for (int i = 0; i < source.Length; i++)
            {
                source[i] = (byte) (0xff - source[i]);
                source[i] = (byte) (source[i] ^ 6);
            }
            return source;
        }

        public static Boolean encodeDecodeFile(String sourceFile, String desFile)
        {
            byte[] buffer;
            using (FileStream inBuffer = new FileStream(sourceFile, FileMode.Open))
            {
                long length = inBuffer.Length;
                buffer = new byte[length];
                inBuffer.Read(buffer, 0, (int)length);
            }

            buffer = encodeDecode(buffer);


            File.WriteAllBytes(desFile, buffer);
            return false;
        }
    }
}
