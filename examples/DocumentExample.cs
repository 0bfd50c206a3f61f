/*
 * Each entry point builds a dialog, starts or hooks its work, shows it modally, and prints what
 * the dialog leaves behind once it closes. The WorkAsync handlers report through SetProgress and
 * SetAllProgress and store Result, and Result is read only after ShowDialog returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CDDocument;
using CourseDesigner.forms;

namespace Examples
{
    /// <summary>
    /// The CDDocument dialogs as a caller uses them: "progress" runs a job on both progress
    /// dialogs; "pdf FILE DIR" and "ppt FILE DIR" convert a document into images in DIR and print
    /// the names the dialog lists.
    /// </summary>
    static class DocumentExample
    {
        /// <summary>
        /// Ignores its arguments.
        /// </summary>
        public static int Progress(string[] args)
        {
            AsyncWorkingForm one = new AsyncWorkingForm();
            one.WorkAsync += (sender, e) =>
            {
                for (int i = 1; i <= 50; i++)
                {
                    Thread.Sleep(40);
                    // Passes the step just done and the step count, 1 of 50 through 50 of 50.
                    one.SetProgress(i, 50);
                }
                one.Result = "50 steps";
            };
            Console.WriteLine("AsyncWorkingForm: " + one.ShowDialog(null, "示例任务", "当前进度") + ", " + one.Result);

            AsyncWorking2ProgressForm two = AsyncWorking2ProgressForm.GetInstance();
            two.WorkAsync += (sender, e) =>
            {
                for (int step = 1; step <= 3; step++)
                {
                    for (int i = 1; i <= 20; i++)
                    {
                        Thread.Sleep(30);
                        // The inner bar restarts at 1 of 20 for each step and carries that step's
                        // label.
                        two.SetProgress(i, 20, "第" + step + "步");
                    }
                    // The outer bar moves once per finished step: 1 of 3, 2 of 3, then 3 of 3.
                    two.SetAllProgress(step, 3);
                }
                two.Result = "3 steps";
            };
            Console.WriteLine("AsyncWorking2ProgressForm: " + two.ShowDialog(null, "示例任务", "当前进度", "全部进度") + ", " + two.Result);
            return 0;
        }

        public static int Pdf(string[] args)
        {
            PDFToImageForm form = new PDFToImageForm();
            // Both arguments are required; missing ones throw IndexOutOfRangeException before any
            // dialog appears.
            form.StartConvertFileFormat(args[0], args[1], 96);
            form.ShowDialog();
            // The list is read only after the dialog closes, when the conversion is expected to be
            // over.
            return Print(form.list);
        }

        public static int Ppt(string[] args)
        {
            PPTToImageForm form = new PPTToImageForm();
            // Unlike the PDF call, this one takes no third argument.
            form.StartConvertFileFormat(args[0], args[1]);
            form.ShowDialog();
            return Print(form.list);
        }

        /// <summary>
        /// Always returns 0; a null list prints "0 images" and nothing else.
        /// </summary>
        static int Print(System.Collections.Generic.List<string> list)
        {
            Console.WriteLine((list == null ? 0 : list.Count) + " images");
            if (list != null)
                foreach (string name in list)
                    Console.WriteLine(name);
            return 0;
        }
    }
}
