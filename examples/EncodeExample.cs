using System;
using ZennoVio.Com.Evsavo.Utils;

namespace Examples
{
    /// <summary>
    /// Encodes a file into another with ByteEncodeDecode; the same call on the result decodes it.
    /// </summary>
    static class EncodeExample
    {
        public static int Run(string[] args)
        {
            ByteEncodeDecode.encodeDecodeFile(args[0], args[1]);
            Console.WriteLine(args[0] + " -> " + args[1]);
            return 0;
        }
    }
}
