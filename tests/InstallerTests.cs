/*
 * Tests the CDInstaller before-install step: a nested subclass exposes the protected hook, a
 * helper gives it an install context with a CD name and target directory, and each test inspects
 * the state file left there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using InstallerLibrary;
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// Exists only so test code can call the protected OnBeforeInstall, passing an empty
        /// Hashtable as the saved state.
        /// </summary>
        class HostedInstaller : CDInstaller
        {
            public void RunBeforeInstall()
            {
                OnBeforeInstall(new Hashtable());
            }
        }

        static HostedInstaller Installer(string cdname, string targetDir)
        {
            HostedInstaller installer = new HostedInstaller();
            installer.Context = new InstallContext();
            // A null name leaves the cdname parameter out entirely, which is how the failure test
            // reaches its error path.
            if (cdname != null)
                installer.Context.Parameters["cdname"] = cdname;
            installer.Context.Parameters["targetdir"] = targetDir;
            return installer;
        }

        [Fact]
        public void BeforeInstallWritesStateFile()
        {
            string dir = TestDir.Create();
            // The padded lower-case name must come back trimmed and upper-cased.
            Installer(" my cd ", dir).RunBeforeInstall();

            Dictionary<string, string> state;
            using (Stream stream = File.OpenRead(Path.Combine(dir, "CDBuilder.swf")))
                state = (Dictionary<string, string>)new BinaryFormatter().Deserialize(stream);
            Assert.Equal("MY CD", state["CDName"]);
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), state["Date"]);
        }

        [Fact]
        public void MissingCdNameStopsInstall()
        {
            string dir = TestDir.Create();
            // Assert.Throws matches the exact type, so a subclass of Exception would fail here.
            Assert.Throws<Exception>(() => Installer(null, dir).RunBeforeInstall());
            Assert.False(File.Exists(Path.Combine(dir, "CDBuilder.swf")));
        }
    }
}
