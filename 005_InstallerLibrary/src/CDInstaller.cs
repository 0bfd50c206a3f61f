/*
 * Before installation, reads the "cdname" and "targetdir" context parameters, builds a two-entry
 * dictionary holding the uppercased, trimmed name and the current local date, and writes it with
 * BinaryFormatter to CDBuilder.swf in the target directory. Any failure is rethrown as a plain
 * Exception carrying only the message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace InstallerLibrary
{
    [RunInstaller(true)]
    public class CDInstaller : Installer
    {
        #region ctors
        public CDInstaller()
        {
            InitializeComponent();
            // Subscribed in the constructor so the handler runs on every install.
            this.BeforeInstall += new InstallEventHandler(this.Register_BeforeInstall);
        }
        #endregion
       

        #region events
        private void Register_BeforeInstall(object o, InstallEventArgs e)
        {
            try
            {
                //get cdname
                string cdname = this.Context.Parameters["cdname"];
                //get directory where to save state file
                string targetDir = this.Context.Parameters["targetdir"];


                var obj = new Dictionary<string, string>();
                // A missing "cdname" parameter gives null here and throws, ending in the catch
                // below; " abc " becomes "ABC".
                obj.Add("CDName", cdname.ToUpper().Trim());
                // Eight digits: year, month, day.
                obj.Add("Date", DateTime.Now.ToString("yyyyMMdd"));
                Serialize(obj, targetDir, "CDBuilder.swf");
            }
            catch (Exception ex)
            {
                // The new exception keeps only the message, not the original type or stack trace.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region state file

        public void Serialize(object obj, string path, string fileName)
        {
            // File.Create overwrites any existing file of that name.
            using (Stream stream = File.Create(Path.Combine(path, fileName)))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(stream, obj);
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        private System.ComponentModel.IContainer components = null;
    }
}
