using System;
using System.Collections;
using System.Configuration.Install;
using InstallerLibrary;

namespace Examples
{
    /// <summary>
    /// Does the installer host's part: hands the command line to CDInstaller as its context and
    /// runs the before-install step.
    /// </summary>
    static class InstallerExample
    {
        class HostedInstaller : CDInstaller
        {
            public void RunBeforeInstall()
            {
                OnBeforeInstall(new Hashtable());
            }
        }

        public static int Run(string[] args)
        {
            HostedInstaller installer = new HostedInstaller();
            // Mono's InstallContext keeps each argument whole, so the host splits /name=value
            // itself, as the framework's installer host does.
            installer.Context = new InstallContext();
            foreach (string arg in args)
            {
                string[] pair = arg.TrimStart('/', '-').Split(new[] { '=' }, 2);
                installer.Context.Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "";
            }
            try
            {
                installer.RunBeforeInstall();
                Console.WriteLine("state file written to " + installer.Context.Parameters["targetdir"]);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("install stopped: " + ex.Message);
                return 2;
            }
        }
    }
}
