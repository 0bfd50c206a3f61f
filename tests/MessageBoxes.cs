/*
 * Lets tests run code that shows modal message boxes without blocking, by polling open forms on a
 * background thread and closing each box found.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs an action that raises message boxes, and closes each box as it appears.
    /// </summary>
    static class MessageBoxes
    {
        public static void Dismissed(Action action)
        {
            bool done = false;
            Thread closer = new Thread(() =>
            {
                while (!done)
                {
                    try
                    {
                        // The list copy and the swallowed InvalidOperationException cover forms
                        // closing mid-scan; the next 100 ms poll retries.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            if (form.GetType().Name == "MessageBoxForm" && form.IsHandleCreated)
                                form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                    catch (InvalidOperationException) { }
                    Thread.Sleep(100);
                }
            });
            closer.IsBackground = true;
            closer.Start();
            // The finally stops polling even when the action throws.
            try { action(); }
            finally { done = true; }
        }
    }
}
