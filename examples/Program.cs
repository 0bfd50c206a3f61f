/*
 * Picks an example by an exact, case-sensitive match on the first argument and returns that
 * example's exit code. An absent or unknown name prints the keys and returns 1.
 */
using System;
using System.Collections.Generic;

namespace Examples
{
    /// <summary>
    /// One short example per library, chosen by the first argument.
    /// </summary>
    static class Program
    {
        static readonly Dictionary<string, Func<string[], int>> examples = new Dictionary<string, Func<string[], int>>
        {
            { "installer", InstallerExample.Run },
            { "encode", EncodeExample.Run },
            { "progress", DocumentExample.Progress },
            { "pdf", DocumentExample.Pdf },
            { "ppt", DocumentExample.Ppt },
            { "capture", CaptureExample.Run },
        };

        /// <summary>
        /// The dialog and ActiveX examples need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Func<string[], int> example;
            if (args.Length == 0 || !examples.TryGetValue(args[0], out example))
            {
                Console.WriteLine("usage: Examples.exe <" + string.Join("|", examples.Keys) + "> [arguments]");
                return 1;
            }
            // The rest array is empty when only the name is given, so the chosen example sees none
            // of the arguments.
            string[] rest = new string[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            return example(rest);
        }
    }
}
