/*
 * Drives UpLoadEngine and ProgressForm against a PlatformServer on a free loopback port whose
 * folder sits in a fresh test directory. xUnit builds a new UpLoadEngineTests for each test, so
 * each test gets its own server, which Dispose stops. Engine wires every engine event to one
 * shared list, so tests assert the whole sequence of progress, pause, failure and completion
 * events. Smaller classes check FileUtil, CDConfig and ColorUtil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CourseToPlatform;
using CourseToPlatform.types;
using Xunit;

namespace Tests
{
    public class UpLoadEngineTests : IDisposable
    {
        readonly string dir = TestDir.Create();
        readonly int port = FreePort();
        readonly PlatformServer.PlatformServer server;
        readonly List<string> events = new List<string>();

        public UpLoadEngineTests()
        {
            server = new PlatformServer.PlatformServer(port, Path.Combine(dir, "server"));
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Binding to port 0 lets the system choose an unused port; stopping at once leaves it
        /// free, either for a server to bind or as an address where nothing answers.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        string Package(int length)
        {
            byte[] bytes = new byte[length];
            // Seeding with the length makes the contents repeatable for a given size.
            new Random(length).NextBytes(bytes);
            string file = Path.Combine(dir, "course.zip");
            File.WriteAllBytes(file, bytes);
            return file;
        }

        UpLoadEngine Engine(string submitUrl)
        {
            UpLoadEngine engine = new UpLoadEngine();
            engine.uploadUrl = "http://127.0.0.1:" + port + "/servlet/UploadCourseServlet";
            engine.submitUrl = submitUrl ?? "http://127.0.0.1:" + port + NetUtil.NET_PUBLISH_WEI_COURSE;
            engine.uploadPath = "/courses";
            engine.courseName = "课程";
            engine.flexParams = "&courseName=课程&courseId=42&userList=[{\"name\":\"a\",\"mobile\":\"1\"}]";
            engine.updateProgressChanged += (s, e) => events.Add("progress " + e.ProgressPercentage);
            engine.uploadPaused += (s, e) => events.Add("paused");
            engine.uploadReset += (s, e) => events.Add("reset");
            engine.uploadFailed += (s, e) => events.Add("uploadFailed");
            engine.renameFailed += (s, e) => events.Add("renameFailed");
            engine.submiting += (s, e) => events.Add("submiting");
            engine.submitFailed += (s, e) => events.Add("submitFailed");
            engine.uploadCompleted += (s, e) => events.Add("completed");
            return engine;
        }

        string Uploaded
        {
            // Where the server stores the upload: its folder, then uploadPath, then the package's
            // file name.
            get { return Path.Combine(dir, "server", "courses", "course.zip"); }
        }

        [Fact]
        public void WholeUploadGivesSameFileAndOneSubmission()
        {
            // 153617 bytes in 51200-byte chunks is three full chunks and one of 17; progress is in
            // hundredths of a percent and truncated, so 51200 of 153617, which is 3332.96, is
            // reported as 3332.
            string package = Package(3 * 51200 + 17);
            Engine(null).breakUpLoadFile(package, 51200);

            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(Uploaded));
            Assert.Equal(new[] { "progress 3332", "progress 6665", "progress 9998", "progress 10000", "submiting", "completed" }, events);
            string[] submissions = Directory.GetFiles(server.SubmissionsFolder);
            Assert.Single(submissions);
            // A submission file holds the path it was posted to on its first line and one
            // name=value pair on each line after it.
            string[] lines = File.ReadAllLines(submissions[0]);
            Assert.Equal(NetUtil.NET_PUBLISH_WEI_COURSE, lines[0]);
            Assert.Contains("courseName=课程", lines);
            Assert.Contains("courseId=42", lines);
            Assert.Contains("userList=[{\"name\":\"a\",\"mobile\":\"1\"}]", lines);
        }

        [Fact]
        public void PauseThenResumeGivesWholeFileOnce()
        {
            // 4000 bytes in 1000-byte chunks reports in steps of 2500, so pausing at 5000 leaves
            // two chunks, 2000 bytes, in the .part file.
            string package = Package(4 * 1000);
            UpLoadEngine engine = Engine(null);
            // Added after Engine's handlers, so progress 5000 is recorded before the pause is
            // asked for.
            engine.updateProgressChanged += (s, e) => { if (e.ProgressPercentage == 5000) engine.pauseUpload(); };
            engine.uploadPaused += (s, e) =>
            {
                Assert.Equal(2000, new FileInfo(Uploaded + ".part").Length);
                // breakUpLoadFile holds this thread while paused, so resetUpload has to come from
                // another thread; the expected events show the upload going on at 7500 after it.
                new System.Threading.Thread(() => { System.Threading.Thread.Sleep(200); engine.resetUpload(); }).Start();
            };
            engine.breakUpLoadFile(package, 1000);

            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(Uploaded));
            Assert.Equal(new[] { "progress 2500", "progress 5000", "paused", "reset", "progress 7500", "progress 10000", "submiting", "completed" }, events);
        }

        [Fact]
        public void ServerThatDoesNotAnswerGivesUploadFailed()
        {
            UpLoadEngine engine = Engine(null);
            // No listener is on this port, so no progress is reported before uploadFailed.
            engine.uploadUrl = "http://127.0.0.1:" + FreePort() + "/servlet/UploadCourseServlet";
            engine.breakUpLoadFile(Package(100), 51200);

            Assert.Equal(new[] { "uploadFailed" }, events);
            Assert.True(engine.IsFailedUpload);
        }

        [Fact]
        public void RefusedSubmitGivesSubmitFailed()
        {
            // Only the submit address has nobody listening, so the upload completes and its file
            // stays on the server while submitting fails.
            UpLoadEngine engine = Engine("http://127.0.0.1:" + FreePort() + NetUtil.NET_PUBLISH_COURSE_FILE);
            engine.breakUpLoadFile(Package(100), 51200);

            Assert.Equal(new[] { "progress 10000", "submiting", "submitFailed" }, events);
            Assert.True(File.Exists(Uploaded));
        }

        [Fact]
        public void ProgressFormSubmitsSameUserListOnEveryRun()
        {
            // The test sets the server's addresses on the CDConfig singleton; the engine given to
            // the form below has none of its own.
            CDConfig.GetInstance().uploadUrl = "http://127.0.0.1:" + port + "/servlet/UploadCourseServlet";
            CDConfig.GetInstance().submitUrl = "http://127.0.0.1:" + port + NetUtil.NET_PUBLISH_WEI_COURSE;
            ProgressForm form = new ProgressForm();
            form.courseType = CourseType.MINI_COURSE;
            // A name and a mobile number split by a slash, expected in the submission as a JSON
            // list of one object.
            form.userList = "王五/13700000003";
            form.uploadFilePath = Package(100);
            form.upload = new UpLoadEngine();
            form.upload.uploadPath = "/courses";
            // updateProgress is private, so it is reached by reflection; running it twice checks
            // that each submission carries the user exactly once.
            MethodInfo updateProgress = typeof(ProgressForm).GetMethod("updateProgress", BindingFlags.NonPublic | BindingFlags.Instance);
            updateProgress.Invoke(form, null);
            updateProgress.Invoke(form, null);

            string[] submissions = Directory.GetFiles(server.SubmissionsFolder);
            Assert.Equal(2, submissions.Length);
            foreach (string submission in submissions)
                Assert.Contains("userList=[{\"name\":\"王五\",\"mobile\":\"13700000003\"}]", File.ReadAllLines(submission));
        }
    }

    public class FileUtilTests
    {
        [Fact]
        public void LengthOfFileOpenForWritingElsewhere()
        {
            string file = Path.Combine(TestDir.Create(), "course.zip");
            File.WriteAllBytes(file, new byte[1234]);
            // Another stream holds the file open for writing and shares only reading;
            // GetFileLength must still return 1234.
            using (new FileStream(file, FileMode.Open, FileAccess.Write, FileShare.Read))
                Assert.Equal(1234, FileUtil.GetFileLength(file));
        }
    }

    public class CDConfigTests
    {
        [Fact]
        public void LoadConfigFillsParametersAndAddresses()
        {
            // loadConfig reads config/parameters.config under the startup folder; the folder is
            // removed afterwards only if this test made it.
            string configDir = Path.Combine(Application.StartupPath, "config");
            bool created = !Directory.Exists(configDir);
            Directory.CreateDirectory(configDir);
            string file = Path.Combine(configDir, "parameters.config");
            // The root's uploadUrl and submitUrl are appended to NET_URL, the parameters under u
            // fill parameterUpload and those under s fill parameterSubmit.
            File.WriteAllText(file, "<p uploadUrl=\"/up\" submitUrl=\"/sub\"><u><parameter name=\"a\" value=\"1\"/><parameter name=\"b\" value=\"2\"/></u><s><parameter name=\"c\" value=\"3\"/></s></p>");
            try
            {
                NetUtil.NET_URL = "http://127.0.0.1:1";
                CDConfig config = new CDConfig();
                config.loadConfig();
                Assert.Equal("http://127.0.0.1:1/up", config.uploadUrl);
                Assert.Equal("http://127.0.0.1:1/sub", config.submitUrl);
                Assert.Equal(new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }, config.parameterUpload);
                Assert.Equal(new Dictionary<string, string> { { "c", "3" } }, config.parameterSubmit);
            }
            finally
            {
                File.Delete(file);
                if (created)
                    Directory.Delete(configDir);
            }
        }
    }

    public class ColorUtilTests
    {
        [Fact]
        public void HueZeroFullSaturationHalfBrightnessIsRed()
        {
            int r, g, b;
            // Saturation and brightness run to 240 here, so 240 is full saturation and 120 is half
            // brightness.
            ColorUtil.HSB2RGB(0, 240, 120, out r, out g, out b);
            Assert.Equal(new[] { 255, 0, 0 }, new[] { r, g, b });
        }
    }
}
