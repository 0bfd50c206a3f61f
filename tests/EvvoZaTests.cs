/*
 * Tests the upgrade pieces: DownLoad fetching a package from a local HttpListener, ZipFiles
 * unpacking one, the drag handling of FENRALIOForm, and the skin classes. The constructor starts a
 * listener on a free loopback port and a background thread that answers requests until Dispose
 * closes it. xUnit makes a new instance per test, so each download test has its own server.
 * Download and unzip tests count finished and failed events and collect progress, including runs
 * stopped from inside a progress handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EvvoZa.Com.Evsavo.IO;
using EvvoZa.Com.Evsavo.Manager;
using EvvoZa.Com.Evsavo.Skins;
using Xunit;

namespace Tests
{
    public class DownLoadTests : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly byte[] package = new byte[5000];
        readonly string prefix;

        /// <summary>
        /// Serves package at /upgrade.zip, with its length for HEAD, and 404 for anything else.
        /// </summary>
        public DownLoadTests()
        {
            new Random(1).NextBytes(package);
            // Borrows the free-port helper from the upload tests.
            prefix = "http://127.0.0.1:" + UpLoadEngineTests.FreePort() + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            // Background, so the serving thread cannot keep the test process alive.
            new Thread(() =>
            {
                try
                {
                    // Loops until Close makes GetContext throw; the catch lets the thread end
                    // quietly.
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        if (context.Request.Url.AbsolutePath == "/upgrade.zip")
                        {
                            // The length is set for HEAD and GET alike; only GET gets the body.
                            context.Response.ContentLength64 = package.Length;
                            if (context.Request.HttpMethod == "GET")
                                context.Response.OutputStream.Write(package, 0, package.Length);
                        }
                        else
                            context.Response.StatusCode = 404;
                        // Closing the response sends it and frees the connection for the next
                        // request.
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        [Fact]
        public void DownloadGivesSameBytes()
        {
            string file = Path.Combine(TestDir.Create(), "upgrade.zip");
            DownLoad download = new DownLoad(prefix + "upgrade.zip", false);
            download.localFile = file;
            int finished = 0;
            List<int> progress = new List<int>();
            download.updateProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);
            download.downloadFinished += (s, e) => finished++;
            download.downloadFile();

            Assert.Equal(1, finished);
            Assert.Equal(package, File.ReadAllBytes(file));
            Assert.Equal(package.Length, download.totalFileSize);
            // Progress is reported in whole percent and ends at 100.
            Assert.All(progress, p => Assert.InRange(p, 0, 100));
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public void FileAlreadyWholeGivesFinished()
        {
            string file = Path.Combine(TestDir.Create(), "upgrade.zip");
            // The local file already holds every byte, which must count as finished, not failed,
            // and leave the file unchanged.
            File.WriteAllBytes(file, package);
            DownLoad download = new DownLoad(prefix + "upgrade.zip", false);
            download.localFile = file;
            int failed = 0, finished = 0;
            download.downloadFailed += (s, e) => failed++;
            download.downloadFinished += (s, e) => finished++;
            MessageBoxes.Dismissed(download.downloadFile);

            Assert.Equal(0, failed);
            Assert.Equal(1, finished);
            Assert.Equal(package, File.ReadAllBytes(file));
        }

        [Fact]
        public void MissingFileGivesDownloadFailed()
        {
            // The server answers 404 for this path.
            DownLoad download = new DownLoad(prefix + "missing.zip", false);
            download.localFile = Path.Combine(TestDir.Create(), "upgrade.zip");
            int failed = 0, finished = 0;
            download.downloadFailed += (s, e) => failed++;
            download.downloadFinished += (s, e) => finished++;
            MessageBoxes.Dismissed(download.downloadFile);

            Assert.Equal(1, failed);
            Assert.Equal(0, finished);
        }

        [Fact]
        public void StoppedDownloadGivesFinishedWithIsStop()
        {
            DownLoad download = new DownLoad(prefix + "upgrade.zip", false);
            download.localFile = Path.Combine(TestDir.Create(), "upgrade.zip");
            int failed = 0, finished = 0;
            // Stops at the first progress report; a stopped download still raises downloadFinished
            // once and never downloadFailed.
            download.updateProgressChanged += (s, e) => download.stop();
            download.downloadFailed += (s, e) => failed++;
            download.downloadFinished += (s, e) => finished++;
            MessageBoxes.Dismissed(download.downloadFile);

            Assert.True(download.IsStop);
            Assert.Equal(0, failed);
            Assert.Equal(1, finished);
        }
    }

    public class ZipFilesTests
    {
        /// <summary>
        /// Each entry sits under sub/ and holds the text file i.
        /// </summary>
        static string Package(string dir, int files)
        {
            string zip = Path.Combine(dir, "upgrade.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                for (int i = 0; i < files; i++)
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry("sub/file" + i + ".txt").Open()))
                        writer.Write("file " + i);
            }
            return zip;
        }

        [Fact]
        public void UnZipWritesEveryEntryAndCountsToTotal()
        {
            string dir = TestDir.Create();
            string target = Path.Combine(dir, "app");
            Directory.CreateDirectory(Path.Combine(target, "sub"));
            // A stale file1 checks that unzipping overwrites an existing file.
            File.WriteAllText(Path.Combine(target, "sub", "file1.txt"), "old");
            ZipFiles zip = new ZipFiles();
            List<int> progress = new List<int>();
            int finished = 0;
            zip.updateProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);
            zip.InstallerFinished += (s, e) => finished++;
            zip.unZip(Package(dir, 4), target);

            for (int i = 0; i < 4; i++)
                Assert.Equal("file " + i, File.ReadAllText(Path.Combine(target, "sub", "file" + i + ".txt")));
            // Four entries report 25 percent each.
            Assert.Equal(new[] { 25, 50, 75, 100 }, progress);
            // Both counts end at the entry total, so the ratio is 1.
            Assert.Equal(1f, zip.currentFileCount / zip.totalFileCount);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void StopEndsAfterFileUnderWay()
        {
            string dir = TestDir.Create();
            string target = Path.Combine(dir, "app");
            ZipFiles zip = new ZipFiles();
            int finished = 0;
            // Stops at the first progress report: the file under way is finished and no other,
            // leaving one file, and InstallerFinished still fires once.
            zip.updateProgressChanged += (s, e) => zip.stop();
            zip.InstallerFinished += (s, e) => finished++;
            zip.unZip(Package(dir, 4), target);

            Assert.True(zip.IsStop);
            Assert.Single(Directory.GetFiles(Path.Combine(target, "sub")));
            Assert.Equal(1, finished);
        }
    }

    public class FENRALIOFormTests
    {
        /// <summary>
        /// Exposes the protected mouse handlers so the test can send presses and moves without a
        /// real mouse.
        /// </summary>
        class Form : EvvoZa.Com.Evsavo.Controls.FENRALIOForm
        {
            public void Mouse(string what, int x, int y)
            {
                // Left button, one click, no wheel; x and y are client coordinates.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (what == "down") OnMouseDown(e);
                else if (what == "move") OnMouseMove(e);
                else OnMouseUp(e);
            }
        }

        [Fact]
        public void ClickOnTitleLeavesNoDragForLaterPress()
        {
            Form form = new Form();
            form.Bounds = new System.Drawing.Rectangle(100, 100, 400, 300);
            // A press and release near the top with no move between them.
            form.Mouse("down", 50, 15);
            form.Mouse("up", 50, 15);
            // A later press in the body and a move of 10 by 10 must not drag the form, so its
            // Location stays at 100, 100.
            form.Mouse("down", 200, 150);
            form.Mouse("move", 210, 160);
            form.Mouse("up", 210, 160);
            Assert.Equal(new System.Drawing.Point(100, 100), form.Location);
        }
    }

    public class SkinTests
    {
        [Fact]
        public void SkinValueChoosesSkin()
        {
            // Setting SkinValue chooses the class of CustomSkin; the default value gives
            // GreenSkin, as green does.
            SkinManager manager = SkinManager.GetInstance();
            manager.SkinValue = SkinConfig.SKIN_YELLOW;
            Assert.IsType<YellowSkin>(manager.CustomSkin);
            manager.SkinValue = SkinConfig.SKIN_RED;
            Assert.IsType<RedSkin>(manager.CustomSkin);
            Assert.NotNull(manager.CustomSkin.ButtonClose());
            manager.SkinValue = SkinConfig.SKIN_GREEN;
            Assert.IsType<GreenSkin>(manager.CustomSkin);
            manager.SkinValue = SkinConfig.SKIN_DEFAULT;
            Assert.IsType<GreenSkin>(manager.CustomSkin);
        }

        [Fact]
        public void ConfigManagerReadsSkinFile()
        {
            // GetSkinConfig reads this JSON file in the startup folder; the test deletes it
            // afterwards.
            string file = Path.Combine(Application.StartupPath, ConfigManager.SKIN_CONFIG_FILE);
            File.WriteAllText(file, "{\"skinValue\":\"red\",\"skinLabel\":\"红色\"}");
            try
            {
                SkinConfig config = ConfigManager.GetSkinConfig();
                Assert.Equal("red", config.SkinValue);
                Assert.Equal("红色", config.SkinLabel);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SkinConfigJsonComesBack()
        {
            SkinConfig config = new SkinConfig { SkinValue = SkinConfig.SKIN_YELLOW, SkinLabel = "黄色" };
            // A config written by toConfigJSON and read back by parseConfigJSON keeps both its
            // value and its label.
            SkinConfig back = new SkinConfig().parseConfigJSON(config.toConfigJSON());
            Assert.Equal(config.SkinValue, back.SkinValue);
            Assert.Equal(config.SkinLabel, back.SkinLabel);
        }
    }
}
