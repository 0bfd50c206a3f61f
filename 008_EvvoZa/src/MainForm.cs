/*
 * Downloads an upgrade archive and then unpacks it into the application folder, showing progress
 * on a form placed in the bottom-right corner of the working area. Load starts a worker thread
 * running DoStartDownload, and every download event is passed to the UI thread with Invoke as a
 * status code for updateDownloadProgress (0 progress, 1 failed, 2 finished, 3 cancelled). Code 2
 * starts a second thread running InstallUpgrade, whose zip events reach zipProgress the same way.
 * Cancel and CloseForm only stop the download and zip objects. The IsStop flags then send the next
 * finished or install event down the close-and-exit path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using EvvoZa.Com.Evsavo.Manager;
using EvvoZa.Com.Evsavo.Skins;
using EvvoZa.Com.Evsavo.Controls;
using EvvoZa.Com.Evsavo.Forms.Alert;

namespace EvvoZa
{
    public partial class MainForm : FENRALIOForm
    {
        /// <summary>
        /// Signature used with Invoke: code picks the branch in updateDownloadProgress, percentage
        /// drives the bar, and value carries a label or error text.
        /// </summary>
        public delegate void DownloadProgress(int code, float percentage, string value);
        private DownloadProgress downloadProgress;
        private Thread downloadThread = null;

        /// <summary>
        /// Same shape as DownloadProgress but handled by zipProgress, where code 0 is progress and
        /// 2 is completion.
        /// </summary>
        public delegate void InstallProgress(int code, float percentage, string value);
        private InstallProgress installProgress = null;
        private Thread installerThread = null;

        /// <summary>
        /// Must be set before the form loads, because the download thread reads it once in
        /// DoStartDownload.
        /// </summary>
        private string downloadFileUrl = "";
        public string DownloadFileUrl
        {
            get { return downloadFileUrl; }
            set { downloadFileUrl = value; }
        }

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The saved skin is applied first so the progress bar colour below comes from the
                // active skin.
                SkinConfig skinConfig = ConfigManager.GetSkinConfig();

                SkinManager.GetInstance().SkinValue = skinConfig.SkinValue;

                progressBar.BackgroundColor = SkinManager.GetInstance().CustomSkin.ProgressBarColor();

                this.Invalidate();

                // Puts the window's bottom-right corner on the working area's corner; a 466×324
                // window on a 1920×1040 working area lands at (1454, 716).
                this.Location = new Point(SystemInformation.WorkingArea.Width - this.Width, SystemInformation.WorkingArea.Height - this.Height);

                // Created before the thread starts, because the download handlers Invoke it as
                // soon as events arrive.
                downloadProgress = new DownloadProgress(updateDownloadProgress);

                // downloadFile is called on this thread, so the UI stays responsive while it runs.
                downloadThread = new Thread(new ThreadStart(DoStartDownload));
                downloadThread.Start();

            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Either object is still null if its phase has not started; stopping sets IsStop,
                // which the handlers check to take the cancel path instead of closing here.
                if (download != null)
                    download.stop();

                if (zip != null)
                    zip.stop();
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        /// <summary>
        /// Does not close the form itself; the progress handlers call base.CloseForm and
        /// Application.Exit once the stopped work reports back.
        /// </summary>
        protected override void CloseForm()
        {
            try
            {
                if (download != null)
                    download.stop();

                if (zip != null)
                    zip.stop();
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }



        EvvoZa.Com.Evsavo.IO.DownLoad download = null;
        public void DoStartDownload()
        {
            try
            {
                download = new EvvoZa.Com.Evsavo.IO.DownLoad(this.downloadFileUrl, false);
                // InstallUpgrade unpacks this same path, so the two must change together.
                download.localFile = Application.StartupPath + "/upgrade.zip";
                // All handlers are attached before downloadFile starts, and each one hands its
                // status to the UI thread through Invoke.
                download.updateProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(download_updateProgressChanged);
                download.downloadFailed += new EventHandler(download_downloadFailed);
                download.downloadFinished += new EventHandler(download_downloadFinished);

                download.downloadFile();
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        void download_downloadFinished(object sender, EventArgs e)
        {
            try
            {
                // Finished is also raised after a stop, and IsStop separates a normal completion
                // (code 2) from a cancellation (code 3).
                if (!download.IsStop)
                {
                    Console.WriteLine("下载完成！");

                    object[] downloadStatus = new object[] { 2, 100, "" };

                    // Skips the Invoke once the form is disposed, since Invoke on a disposed
                    // control throws.
                    if (!this.IsDisposed)
                        this.Invoke(downloadProgress, downloadStatus);
                }
                else
                {
                    Console.WriteLine("取消下载！");

                    object[] downloadStatus = new object[] { 3, 100, "" };

                    if (!this.IsDisposed)
                        this.Invoke(downloadProgress, downloadStatus);
                }
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        void download_downloadFailed(object sender, EventArgs e)
        {
            try
            {
                // A failure after a stop is ignored, leaving the finished event to report the
                // cancellation.
                if (!download.IsStop)
                {
                    object[] downloadStatus = new object[] { 1, 0, "下载软件升级包失败!" };

                    if (!this.IsDisposed)
                        this.Invoke(downloadProgress, downloadStatus);
                }
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        void download_updateProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {

                //  update changed.
                string s = e.UserState + "";
                // Removes a fixed address prefix from the reported state so only the remainder is
                // passed on as the label.
                s = s.Replace("http://updates.example/updaters/", "");

                if (!download.IsStop)
                {
                    object[] downloadStatus = new object[] { 0, e.ProgressPercentage, s };

                    if (!this.IsDisposed)
                        this.Invoke(downloadProgress, downloadStatus);
                }
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, so it may touch controls directly.
        /// </summary>
        private void updateDownloadProgress(int code, float percentage, string label)
        {
            try
            {
                //下载过程
                if (code == 0)
                {
                    lblStatus.Text = "正在下载更新...";
                    Console.WriteLine(percentage);
                    progressBar.Value = (int)percentage;
                    // Byte counts become megabytes with one decimal; 24117248 of 104857600 bytes
                    // shows "23.0MB / 100.0MB".
                    lblFileSize.Text = string.Format("已下载 {0}MB / {1}MB", (download.downloadFileSize / 1024f / 1024f).ToString("0.0"), (download.totalFileSize / 1024f / 1024f).ToString("0.0"));

                }
                else if (code == 1)
                {
                    lblStatus.Text = "下载升级包失败！";
                    // Calls the base CloseForm, skipping this class's override, which would only
                    // stop work that has already ended.
                    base.CloseForm();
                    Application.Exit();
                }
                else if (code == 2)
                {
                    lblStatus.Text = "下载完成，正在安装升级...";

                    btnCancel.Text = "取消安装";

                    // The install phase starts only after a successful download, again on its own
                    // thread so unpacking does not block the UI.
                    installProgress = new InstallProgress(zipProgress);
                    installerThread = new Thread(new ThreadStart(InstallUpgrade));
                    installerThread.Start();
                }
                else if (code == 3)
                {
                    lblStatus.Text = "已取消更新...";
                    base.CloseForm();
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        EvvoZa.Com.Evsavo.IO.ZipFiles zip = null;
        public void InstallUpgrade()
        {
            try
            {
                zip = new EvvoZa.Com.Evsavo.IO.ZipFiles();

                zip.updateProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(zip_updateProgressChanged);
                zip.InstallerFinished += new System.EventHandler(zip_InstallerFinished);

                // Extracts the downloaded archive straight into the application's own folder.
                zip.unZip(Application.StartupPath + "/upgrade.zip", Application.StartupPath);
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        public void zip_updateProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {

                //  update changed.
                object[] installStatus = new object[] { 0, e.ProgressPercentage, e.UserState };
                if (!this.IsDisposed)
                    this.Invoke(installProgress, installStatus);
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }

        private void zip_InstallerFinished(object sender, EventArgs e)
        {
            try
            {
                // Code 2 tells zipProgress that unpacking has completed.
                object[] installStatus = new object[] { 2, 0, "" };
                if (!this.IsDisposed)
                    this.Invoke(installProgress, installStatus);
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }

        }


        private void zipProgress(int code, float percentage, string value)
        {
            try
            {
                // Checked before the code, so after a cancel any install event closes the form and
                // exits.
                if (zip.IsStop)
                {
                    lblStatus.Text = "已取消星帆升级安装...";
                    base.CloseForm();
                    Application.Exit();
                }
                else
                {
                    if (code == 0)
                    {
                        lblStatus.Text = "正在安装升级...";

                        // The bar is computed from the zip object's file counters rather than from
                        // the event's ProgressPercentage.
                        progressBar.Value = (int)(zip.currentFileCount / zip.totalFileCount * 100f);
                        lblFileSize.Text = string.Format("已安装 {0}%", progressBar.Value);
                    }
                    else if (code == 2)
                    {
                        // start exe
                        string path = Path.Combine(Application.StartupPath, "MS.exe");
                        // MS.exe is started only if it exists in the application folder; the form
                        // closes and the program exits in either case.
                        if (File.Exists(path))
                            System.Diagnostics.Process.Start(path);

                        // close.
                        base.CloseForm();
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                EvvoZa.Com.Evsavo.IO.Log.error(ex, ex.Message, true);
            }
        }
    }
}
