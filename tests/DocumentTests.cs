/*
 * Runs the progress dialogs and the PDF page converter for real. The dialog tests check that
 * ShowDialog returns OK when the WorkAsync handlers finish and Cancel when one throws. On Cancel,
 * later handlers are skipped, and the shared instance drops a run's handlers before the next run.
 * The converter tests feed PDFToImageForm a small PDF built by Pdf and a file that is not a PDF,
 * then check the image list it fills.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CDDocument;
using CourseDesigner.forms;
using Xunit;

namespace Tests
{
    public class ProgressDialogTests
    {
        [Fact]
        public void FinishedJobGivesOkAndKeepsResult()
        {
            AsyncWorkingForm form = new AsyncWorkingForm();
            form.WorkAsync += (sender, e) =>
            {
                for (int i = 1; i <= 5; i++)
                    form.SetProgress(i, 5);
                // The test expects e.Value to carry the label passed to ShowDialog, kept
                // afterwards in Result.
                form.Result = e.Value;
            };
            Assert.Equal(DialogResult.OK, form.ShowDialog(null, "title", "label"));
            Assert.Equal("label", form.Result);
        }

        [Fact]
        public void ThrowingHandlerGivesCancel()
        {
            AsyncWorking2ProgressForm form = new AsyncWorking2ProgressForm();
            bool laterHandlerRan = false;
            form.WorkAsync += (sender, e) => { form.Result = "set"; throw new InvalidOperationException("job failed"); };
            // Added after the throwing handler, so it must not run once the first one fails.
            form.WorkAsync += (sender, e) => laterHandlerRan = true;
            Assert.Equal(DialogResult.Cancel, form.ShowDialog(null, "title", "label", "all"));
            Assert.False(laterHandlerRan);
        }

        [Fact]
        public void HandlersOfOneRunDoNotFireOnTheNext()
        {
            // The shared instance: handlers added for the first ShowDialog must not fire again on
            // the second.
            AsyncWorking2ProgressForm form = AsyncWorking2ProgressForm.GetInstance();
            int firstRuns = 0, completions = 0;
            form.WorkAsync += (sender, e) => { firstRuns++; form.SetAllProgress(1, 1, "all"); };
            form.WorkCompleted += (sender, e) => completions++;
            Assert.Equal(DialogResult.OK, form.ShowDialog(null, "title", "label", "all"));

            form.WorkAsync += (sender, e) => form.Result = "second";
            Assert.Equal(DialogResult.OK, form.ShowDialog(null, "title", "label", "all"));
            Assert.Equal(1, firstRuns);
            Assert.Equal(1, completions);
            Assert.Equal("second", form.Result);
        }
    }

    public class PDFToImageFormTests
    {
        [Fact]
        public void EachPageBecomesOneListedImage()
        {
            string dir = TestDir.Create();
            string pdf = Path.Combine(dir, "three.pdf");
            File.WriteAllText(pdf, Pdf(3), Encoding.ASCII);
            string dest = Path.Combine(dir, "images");

            PDFToImageForm form = new PDFToImageForm();
            // At 96 dpi a 200-point-wide page becomes 200 * 96 / 72 = 266.67 pixels, hence the
            // range 266 to 267.
            form.StartConvertFileFormat(pdf, dest, 96);
            form.ShowDialog();

            Assert.Equal(3, form.list.Count);
            for (int page = 1; page <= 3; page++)
            {
                // Names end in the page number padded to four digits, such as 0001.jpg, and the
                // list follows page order.
                Assert.EndsWith(page.ToString("0000") + ".jpg", form.list[page - 1]);
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(Path.Combine(dest, form.list[page - 1])))
                    Assert.InRange(image.Width, 266, 267);
            }
            Assert.Equal(3, Directory.GetFiles(dest).Length);
        }

        [Fact]
        public void FileThatIsNoPdfLeavesListEmpty()
        {
            string dir = TestDir.Create();
            string file = Path.Combine(dir, "no.pdf");
            // No PDF header at all; the conversion must end with an empty list rather than an
            // exception reaching the test.
            File.WriteAllText(file, "not a pdf");

            PDFToImageForm form = new PDFToImageForm();
            form.StartConvertFileFormat(file, Path.Combine(dir, "images"), 96);
            form.ShowDialog();

            Assert.Empty(form.list);
        }

        /// <summary>
        /// A PDF of the given number of 200 by 280 point pages, each with a filled rectangle.
        /// </summary>
        static string Pdf(int pages)
        {
            var objects = new System.Collections.Generic.List<string>();
            // Object 1 is the catalog and 2 the page tree; page i is object 3 + 2i and its content
            // stream 4 + 2i, so three pages use 3, 5 and 7 with contents 4, 6 and 8.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = new StringBuilder();
            for (int i = 0; i < pages; i++)
                kids.Append((3 + 2 * i) + " 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            for (int i = 0; i < pages; i++)
            {
                // Fills a blue rectangle whose width grows by 40 points a page, so each page draws
                // differently.
                string content = "0 0 1 rg 20 20 " + (40 * (i + 1)) + " 100 re f";
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 280] /Contents " + (4 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new System.Collections.Generic.List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // The xref table needs each object's byte offset; the text is ASCII, so the
                // builder's length is that offset.
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the head of the free list, so the table and /Size count one more than the
            // objects.
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("0000000000") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToString();
        }
    }
}
