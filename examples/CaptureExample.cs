using System;
using AxPMCapLib;
using AxScreenRecLib;

namespace Examples
{
    /// <summary>
    /// Capture feeding the recorder, as a caller wires the two controls. The native controls can't
    /// be hosted here, so the example plays the capture control's part through the multicaster and
    /// prints what each wrapper call gives.
    /// </summary>
    static class CaptureExample
    {
        public static int Run(string[] args)
        {
            AxPMCap capture = new AxPMCap();
            AxScreenRec recorder = new AxScreenRec();
            capture.VideoOutEvents += (sender, e) =>
            {
                Console.WriteLine("VideoOutEvents from " + sender.GetType().Name + ": pBuf " + e.pBuf + ", nLen " + e.nLen);
                Call("recorder.VideoInput", () => recorder.VideoInput(e.pBuf, e.nLen));
            };
            capture.AudioOutEvent += (sender, e) =>
            {
                Console.WriteLine("AudioOutEvent from " + sender.GetType().Name + ": pBuf " + e.pBuf + ", nLen " + e.nLen);
                Call("recorder.AudioInput", () => recorder.AudioInput(e.pBuf, e.nLen));
            };

            Call("capture.CreateControl", () => capture.CreateControl());
            Call("capture.GetAudioRecDevices", () => Console.WriteLine(capture.GetAudioRecDevices()));
            Call("capture.Start", () => capture.Start(0, 0, 640, 480));
            Call("recorder.SetVideoPropertyForRecord", () => recorder.SetVideoPropertyForRecord(640, 480, 0, 80, 800, 15, 30));
            Call("recorder.StartRecord", () => recorder.StartRecord(args.Length > 0 ? args[0] : "capture.flv"));

            // The capture control's part: it raises its buffer events on the multicaster.
            AxPMCapEventMulticaster control = new AxPMCapEventMulticaster(capture);
            control.VideoOutEvents(0x10000, 640 * 480 * 3 / 2);
            control.AudioOutEvent(0x20000, 4410);

            Call("recorder.StopRecord", () => recorder.StopRecord());
            Call("capture.Stop", () => capture.Stop());
            return 0;
        }

        static void Call(string name, Action call)
        {
            try
            {
                call();
                Console.WriteLine(name + ": done");
            }
            catch (Exception ex)
            {
                // This exception names the method in ToString, not in Message.
                Console.WriteLine(name + ": " + ex.GetType().Name + ": " + (ex is System.Windows.Forms.AxHost.InvalidActiveXStateException ? ex.ToString() : ex.Message));
            }
        }
    }
}
