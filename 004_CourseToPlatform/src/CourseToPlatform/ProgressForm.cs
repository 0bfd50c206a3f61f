/*
 * Shows a borderless, always-on-top window that paints upload progress over a QR code and drives
 * an UpLoadEngine on a separate thread. Load reads the config, wires the engine's events and
 * starts updateProgress on that thread, which builds the parameter string and hands the file to
 * breakUpLoadFile. Engine events arrive on the upload thread and reach updateProgressDisplay
 * through Invoke. There, the tray menu items are switched, state and percentage are stored and the
 * form is invalidated, so Paint draws according to state. Completion and the exit item both delete
 * the package file named on the command line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using System.IO;
using CourseToPlatform.types;

namespace CourseToPlatform
{
    public partial class ProgressForm : Form
    {
        private const int btnWidth = 0;

        /// <summary>
        /// True between MouseDown and MouseUp. The form has no title bar, so MouseMove drags the
        /// window only while this is set.
        /// </summary>
        private bool isInMove = false;
        /// <summary>
        /// 课件上传完成
        /// </summary>
        public const string COMPLETE = "complete";
        /// <summary>
        /// 课件上传失败
        /// </summary>
        public const string FAILED = "failed";
        /// <summary>
        ///  正在上传
        /// </summary>
        public const string PROGRESS = "progress";
        /// <summary>
        /// 暂停上传
        /// </summary>
        public const string PAUSE = "pause";
        /// <summary>
        /// 停止上传 （退出上传线程）
        /// </summary>
        public const string STOP = "stop";
        /// <summary>
        /// 正在提交课件数据
        /// </summary>
        public const string SUBMITING = "submiting";
        /// <summary>
        /// Last cursor position in screen coordinates. Screen rather than client coordinates keep
        /// the delta correct while the form itself is moving under the cursor.
        /// </summary>
        private Point oldPoint;
        /// <summary>
        /// These fields are filled by Program from the command-line fields before Application.Run,
        /// so they are ready when Load fires.
        /// </summary>
        public string remark = "";
        public string courseType = "";
        public string validateType = "";
        public string coursePassword = "";
        public string userList = "";
        public string uploadPath = "";
        public string submitUrl = "";
        public string packageFile;
        public string courseName = "";
        public string typeId;
        public string projectId;
        public string userId;
        public string userNo = "";
        public string themeId = "";
        public long fileSize;
        List<byte> listData = new List<byte>();


        /// <summary>
        /// Progress from 0 to 100, written by updateProgressDisplay and floored in place by
        /// drawPercentage. Both run on the UI thread.
        /// </summary>
        private float percentage = 0;
        Random myRandom = new Random();

        public string uploadFilePath = "";
        Pen lineColor = new Pen(Color.FromArgb(233, 233, 233));

        /// <summary>
        /// Semi-transparent cover colours: red below 33 percent, yellow below 66, green below 100.
        /// </summary>
        Color[] colors = new Color[] { Color.FromArgb(200, 247, 46, 46), Color.FromArgb(200, 247, 247, 46), Color.FromArgb(200, 46, 247, 75) };
        Image qrcodeImage = null;
        Image imagePause = null;
        Image imageSaoYiSao = null;
        Image imageFailed = null;
        Image imageSubmitting = null;
        Image imagePercentageBG = null;
        public UpLoadEngine upload = null;
        /// <summary>
        /// Holds one of the string constants above, or is empty before the first event arrives.
        /// Paint branches on it.
        /// </summary>
        public string state = "";
        public delegate void updateDisplay(float percentage, string value);
        /// <summary>
        /// Passed to Invoke so that engine events, raised on the upload thread, run
        /// updateProgressDisplay on the UI thread.
        /// </summary>
        private updateDisplay display;

        public ProgressForm()
        {

            InitializeComponent();
        }

        private void ProgressForm_MouseDown(object sender, MouseEventArgs e)
        {
            this.isInMove = true;
            oldPoint = this.PointToScreen(e.Location);
        }

        private void ProgressForm_MouseMove(object sender, MouseEventArgs e)
        {
            Point newPoint = this.PointToScreen(e.Location);
            if (!isInMove) return;
            // Only a move that changes neither axis is ignored; straight drags move the form too.
            if (newPoint.X == this.oldPoint.X && newPoint.Y == this.oldPoint.Y) return;
            // Offsets the window by the cursor delta. For example, a move from (100,100) to
            // (110,95) shifts it 10 pixels right and 5 up.
            this.Location = new Point(this.Location.X + newPoint.X - this.oldPoint.X, this.Location.Y + newPoint.Y - this.oldPoint.Y);
            oldPoint = newPoint;
        }
        private void ProgressForm_MouseUp(object sender, MouseEventArgs e)
        {
            this.isInMove = false;
        }

        /// <summary>
        /// Removes the package named on the command line. It is called when the config is missing,
        /// on exit and on completion.
        /// </summary>
        private void deleteUploadFile()
        {
            if (File.Exists(uploadFilePath))
                File.Delete(uploadFilePath);
        }
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            // The config file must exist beside the executable. Without it the package is deleted
            // and the return stops Load before any engine or thread is created.
            string parameters = Path.Combine(System.Windows.Forms.Application.StartupPath, "config/parameters.config");
            if (!File.Exists(parameters))
            {
                MessageBox.Show("学习平台接口参数未设置！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                deleteUploadFile();
                System.Windows.Forms.Application.Exit();
                return;
            }
            // loadConfig runs first. The submitUrl it loads is then replaced by the command-line
            // server base plus this form's submit path, and updateProgress copies that value to
            // the engine.
            CDConfig.GetInstance().loadConfig();
            CDConfig.GetInstance().submitUrl = NetUtil.NET_URL + submitUrl;
            // Double buffering keeps the frequent repaints from each progress event from
            // flickering.
            this.DoubleBuffered = true;
            this.TopMost = true;
            upload = new UpLoadEngine();
            // All engine events are attached before the upload thread starts.
            upload.updateProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(upload_updateProgressChanged);
            upload.uploadCompleted += new EventHandler(upload_uploadCompleted);
            upload.uploadFailed += new EventHandler(upload_uploadFailed);
            upload.uploadPaused += new EventHandler(upload_uploadPaused);
            upload.uploadReset += new EventHandler(upload_uploadReset);
            upload.renameFailed += new EventHandler(upload_renameFailed);
            upload.submitFailed += new EventHandler(upload_submitFailed);
            upload.submiting += new EventHandler(upload_submiting);

            upload.uploadPath = uploadPath;
            upload.courseName = courseName;
            upload.themeId = themeId;
            upload.userNo = userNo;
            //启动上传线程
            uploadThread = new System.Threading.Thread(new System.Threading.ThreadStart(updateProgress));
            uploadThread.Start();

            display = new updateDisplay(this.updateProgressDisplay);

            //创建二维码
            Bitmap image;
            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
            qrCodeEncoder.QRCodeVersion = 0;
            // The encoded address is saved to publish/QRCode.jpg and loaded back. Paint draws that
            // loaded image, and the copy item decodes it again to recover the text.
            image = qrCodeEncoder.Encode(NetUtil.NET_URL + "/mobile/MSPlayer.jsp?id=" + userId + "&cid=" + projectId, System.Text.Encoding.UTF8);
            image.Save(Path.Combine(System.Windows.Forms.Application.StartupPath, "publish", "QRCode.jpg"));
            qrcodeImage = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "publish", "QRCode.jpg"));
            imagePause = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "resources", "images", "pause.png"));
            imageSaoYiSao = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "resources", "images", "saoyisao.png"));
            imageFailed = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "resources", "images", "faild.png"));
            imageSubmitting = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "resources", "images", "submitting.png"));
            imagePercentageBG = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "resources", "images", "percentageBG.png"));

            // Repaints now that the QR code and state images are loaded.
            this.Invalidate();
        }

        /// <summary>
        /// Paints a grey background, a border and the QR code, then an overlay chosen by state. The
        /// progress cover covers the top and uncovers the code from the bottom up.
        /// </summary>
        private void ProgressForm_Paint(object sender, PaintEventArgs e)
        {
            //画背景
            SolidBrush brush = new SolidBrush(Color.FromArgb(255, 229, 229, 229));
            e.Graphics.FillRectangle(brush, new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height));
            brush.Dispose();

            //画边框
            ControlPaint.DrawBorder(e.Graphics, new System.Drawing.Rectangle(0, 0, e.ClipRectangle.Width, 260), Color.FromArgb(102, 102, 102), ButtonBorderStyle.Solid);
            //绘制二维码
            e.Graphics.DrawImage(qrcodeImage, 5, 5, 250, 250);
            if (this.state == PROGRESS)//正在上传
            {
                //画变化区
                Color sc = Color.Gray;
                // At exactly 100 no branch matches and the colour stays Gray, but the cover height
                // is then 0.
                if (percentage < 33)
                {//红色
                    sc = colors[0];
                }
                else if (percentage < 66)
                {
                    sc = colors[1];
                }
                else if (percentage < 100)
                {
                    sc = colors[2];
                }
                SolidBrush coverBrush = new SolidBrush(sc);
                // Cover height is the client height times the part still to go. With the 264-pixel
                // height and 25 percent, it is 264 × 0.75 = 198 pixels from the top.
                e.Graphics.FillRectangle(coverBrush, new Rectangle(0, 0, ClientRectangle.Width, Convert.ToInt32(ClientRectangle.Height * (1 - (percentage / 100.0f)))));
                coverBrush.Dispose();

                drawPercentage(e);
            }
            else if (this.state == FAILED)//上传失败
            {
                DrawStateText(e, imageFailed);
            }
            else if (this.state == PAUSE)//暂停上传
            {
                DrawStateText(e, imagePause);
            }
            else if (this.state == SUBMITING)
            {
                e.Graphics.DrawImage(qrcodeImage, 5, 5, 250, 250);
                DrawStateText(e, imageSubmitting);
            }
            else if (this.state == COMPLETE)//上传完成
            {
                e.Graphics.DrawImage(qrcodeImage, 5, 5, 250, 250);
                DrawStateText(e, imageSaoYiSao);
            }
            else//其他
            {
                // States other than the named ones, including the empty initial state, paint like
                // a running upload so the form shows the cover from first paint.
                //画变化区
                Color sc = Color.Gray;
                if (percentage < 33)
                {//红色
                    sc = colors[0];
                }
                else if (percentage < 66)
                {
                    sc = colors[1];
                }
                else if (percentage < 100)
                {
                    sc = colors[2];
                }
                SolidBrush coverBrush = new SolidBrush(sc);
                e.Graphics.FillRectangle(coverBrush, new Rectangle(0, 0, ClientRectangle.Width, Convert.ToInt32(ClientRectangle.Height * (1 - (percentage / 100.0f)))));
                coverBrush.Dispose();

                drawPercentage(e);
            }
        }

        private void DrawStateText(PaintEventArgs e, Image image)
        {
            // Centres the image in the client area by its own size. A 100x40 image in the 260x264
            // form lands at (80,112).
            e.Graphics.DrawImage(image, (ClientRectangle.Width - image.Width) / 2, (ClientRectangle.Height - image.Height) / 2, image.Width, image.Height);
        }
        /// <summary>
        /// 绘制进度
        /// </summary>
        /// <param name="e"></param>
        private void drawPercentage(PaintEventArgs e)
        {
            SolidBrush brush = new SolidBrush(Color.FromArgb(255, 192, 192, 192));
            e.Graphics.DrawImage(imagePercentageBG, (ClientRectangle.Width - imagePercentageBG.Width) / 2, (ClientRectangle.Height - imagePercentageBG.Height) / 2, imagePercentageBG.Width, imagePercentageBG.Height);
            int boxlength = 16;
            // Floors the stored field itself, not a copy, so later reads see the whole number;
            // 47.8 becomes 47.
            percentage = Convert.ToInt16(Math.Floor(percentage));
            Font font = new Font("Times New Roman", boxlength, FontStyle.Regular);
            // One-digit values start 16 pixels left of centre, and longer ones 24 pixels left, so
            // the text sits roughly centred on the background image.
            if (percentage < 10)
                e.Graphics.DrawString(percentage.ToString("0") + "%", font, brush, new Point(ClientRectangle.Width / 2 - boxlength, ClientRectangle.Height / 2 - boxlength));
            else
                e.Graphics.DrawString(percentage.ToString("0") + "%", font, brush, new Point(ClientRectangle.Width / 2 - Convert.ToInt16(boxlength * 1.5), ClientRectangle.Height / 2 - boxlength));
            font.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Enabled only after FAILED. It starts a fresh thread, which rebuilds the parameters and
        /// calls breakUpLoadFile again.
        /// </summary>
        private void tsmiUpload_Click(object sender, EventArgs e)
        {
            uploadThread = new System.Threading.Thread(new System.Threading.ThreadStart(updateProgress));
            uploadThread.Start();
        }

        private void tsmiPause_Click(object sender, EventArgs e)
        {
            // Enabled at start and whenever updateProgressDisplay moves into PROGRESS.
            if (upload != null)
                upload.pauseUpload();
        }

        private void tsmiResetUpload_Click(object sender, EventArgs e)
        {
            // Enabled only after updateProgressDisplay moves into PAUSE.
            if (upload != null)
                upload.resetUpload();
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // IsStopUpload is set first, so every event handler and updateProgressDisplay return
            // early while the thread is stopped and the engine's stream is closed.
            // Environment.Exit then ends the process.
            if (upload != null)
                upload.IsStopUpload = true;

            if (uploadThread != null && uploadThread.IsAlive)
                uploadThread.Abort();

            if (upload != null)
                upload.CloseFileStream();

            deleteUploadFile();
            System.Environment.Exit(System.Environment.ExitCode);
            this.Dispose();
            System.Windows.Forms.Application.Exit();
        }

        private System.Threading.Thread uploadThread;

        private void updateProgress()
        {

            // Runs on the upload thread. It clears the failed flag, copies both URLs from
            // CDConfig, builds flexParams as a string of &name=value pairs and then calls
            // breakUpLoadFile with 51200 as its second argument.
            upload.IsFailedUpload = false;
            //上传url

            upload.uploadUrl = CDConfig.GetInstance().uploadUrl;
            upload.submitUrl = CDConfig.GetInstance().submitUrl;
            // Mini courses append the validation type, a second courseType pair, the escaped
            // password and the learner list as a JSON array.
            if (courseType == CourseType.MINI_COURSE)
            {//微课
                // The texts are URL encoded, so a name or remark containing & or = stays one value.
                upload.flexParams = "&courseName=" + Uri.EscapeDataString(this.courseName) + "&typeId=" + this.typeId + "&courseId=" + this.projectId + "&userId=" + this.userId + "&remark=" + Uri.EscapeDataString(this.remark) + "&fileSize=" + this.fileSize + "&courseType=" + courseType;
                upload.flexParams += "&validateType=" + validateType;
                upload.flexParams += "&courseType=" + courseType;
                upload.flexParams += "&coursePassword=" + Uri.EscapeDataString(coursePassword);
                string userJson = userList;
                if (userList.Length > 0)
                {
                    // userList alternates names and phones separated by '/'. "Ann/123/Bob/456"
                    // becomes [{"name":"Ann","mobile":"123"},{"name":"Bob","mobile":"456"}].
                    string[] users = userList.Split('/');
                    userJson = "[";
                    // An odd trailing name has no phone; the index throws and the catch skips it, so
                    // the pair before it is the last one and takes no comma.
                    for (int i = 0; i < users.Length; i = i + 2)
                    {
                        try
                        {
                            string name = users[i];
                            string phone = users[i + 1];
                            string str = "{\"name\":\"" + name + "\",\"mobile\":\"" + phone + "\"}";
                            // The comma is left off once the phone index reaches the
                            // second-to-last slot. With four entries, pair 0 (phone index 1) gets
                            // a comma and pair 2 (phone index 3) does not.
                            if (i + 1 >= users.Length - 2)
                                userJson += str;
                            else
                                userJson = userJson + str + ",";
                        }
                        catch (Exception)
                        {
                        }
                    }
                    userJson += "]";
                }

                upload.flexParams += "&userList=" + Uri.EscapeDataString(userJson);
            }
            else//其他
            {
                upload.flexParams = "&courseName=" + Uri.EscapeDataString(this.courseName) + "&typeId=" + this.typeId + "&courseId=" + this.projectId + "&userId=" + this.userId + "&remark=" + Uri.EscapeDataString(this.remark) + "&fileSize=" + this.fileSize + "&courseType=" + courseType;
            }
            upload.breakUpLoadFile(uploadFilePath, 51200);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Menu items change only when the incoming text
        /// differs from the current state, so repeated PROGRESS events leave the menu alone. Any
        /// exception is swallowed.
        /// </summary>
        public void updateProgressDisplay(float percent, string text)
        {
            try
            {
                // After exit has been chosen, nothing on the form is updated.
                if (upload.IsStopUpload) return;
                if (this.state != PROGRESS && text == PROGRESS)
                {
                    tsmiUpload.Enabled = false;
                    tsmiResetUpload.Enabled = false;
                    tsmiPause.Enabled = true;
                }
                else if (this.state != FAILED && text == FAILED)
                {
                    tsmiUpload.Enabled = true;
                    tsmiResetUpload.Enabled = false;
                    tsmiPause.Enabled = false;
                }
                else if (this.state != PAUSE && text == PAUSE)
                {
                    tsmiUpload.Enabled = false;
                    tsmiResetUpload.Enabled = true;
                    tsmiPause.Enabled = false;
                }
                else if (this.state != PAUSE && text == SUBMITING)
                {
                    tsmiUpload.Enabled = false;
                    tsmiResetUpload.Enabled = false;
                    tsmiPause.Enabled = false;
                }
                else if (text == COMPLETE)
                {
                    // COMPLETE stores its state, closes the engine's stream, deletes the package
                    // and repaints, returning before percentage or the menu items are touched.
                    this.state = COMPLETE;
                    if (upload != null)
                        upload.CloseFileStream();
                    deleteUploadFile();
                    this.Invalidate();
                    return;
                }
                this.state = text;
                // Together with the add below, this keeps the list at no more than 36 entries.
                while (listData.Count > 35)
                {
                    listData.RemoveAt(0);
                }
                listData.Add((byte)myRandom.Next(256));
                // Engine progress arrives in the range 0 to 10000 for this scaling to give 0 to
                // 100; with 5000 this stores 50. The other events pass the stored value times 100.
                // COMPLETE never reaches this line, so its value of 100 would become 1 if it did.
                percentage = percent / 100.0f;
                this.Invalidate();
            }
            catch (Exception)
            {

            }
        }

        #region 上传进度事件
        void upload_uploadFailed(object sender, EventArgs e)//上传失败
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            obj[0] = percentage * 100;
            obj[1] = FAILED;
            // Invoke blocks the upload thread until the UI thread has applied the update.
            this.Invoke(display, obj);
        }

        void upload_uploadCompleted(object sender, EventArgs e)//上传完成
        {
            if (upload.IsStopUpload) return;
            // For the two publish submit paths the process ends here, after a success message. Any
            // other submit path goes on to the COMPLETE display.
            if (submitUrl == NetUtil.NET_PUBLISH_COURSE_FILE || submitUrl == NetUtil.NET_PUBLISH_TO_MY_SPACE)
            {
                // Hidden on the UI thread; this handler runs on the upload thread.
                this.Invoke(new MethodInvoker(this.Hide));
                // The engine has closed the package; the copy goes, as after COMPLETE.
                deleteUploadFile();
                MessageBox.Show("上传成功");
                Environment.Exit(0);
                System.Windows.Forms.Application.Exit();
            }
            object[] obj = new object[2];
            obj[0] = 100;
            obj[1] = COMPLETE;
            this.Invoke(display, obj);
        }
        void upload_uploadPaused(object sender, EventArgs e)//暂停上传
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            obj[0] = percentage * 100;
            obj[1] = PAUSE;
            this.Invoke(display, obj);
        }
        void upload_uploadReset(object sender, EventArgs e)//恢复上传
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            obj[0] = percentage * 100;
            obj[1] = PROGRESS;
            this.Invoke(display, obj);
        }
        void upload_updateProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)//上传进度改变
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            // Passes the engine's raw progress value, which updateProgressDisplay divides by 100.
            obj[0] = e.ProgressPercentage;
            obj[1] = PROGRESS;
            this.Invoke(display, obj);
        }
        void upload_submitFailed(object sender, EventArgs e)//提交课件数据失败
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            obj[0] = percentage * 100;
            obj[1] = FAILED;
            this.Invoke(display, obj);
            // Shown after the display has switched to FAILED. The message box runs on the upload
            // thread, which waits until it is dismissed.
            MessageBox.Show("课件数据提交到平台失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        void upload_renameFailed(object sender, EventArgs e)//课件包重命名失败
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            obj[0] = percentage * 100;
            obj[1] = FAILED;
            this.Invoke(display, obj);
            // Same sequence as a failed submit: the display switches to FAILED, then the upload
            // thread waits on the notice.
            MessageBox.Show("课件包重命名失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        void upload_submiting(object sender, EventArgs e)//正在提交课件
        {
            if (upload.IsStopUpload) return;
            object[] obj = new object[2];
            obj[0] = percentage * 100;
            obj[1] = SUBMITING;
            // The SUBMITING state disables all three menu items and shows the submitting image
            // over the QR code.
            this.Invoke(display, obj);
        }
        #endregion

        private void BtnClose_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            QRCodeDecoder decoder = new QRCodeDecoder();
            // Recovers the text by decoding the saved QR image rather than rebuilding it from the
            // fields, then places it on the clipboard.
            String decodedString = decoder.decode(new ThoughtWorks.QRCode.Codec.Data.QRCodeBitmapImage(new Bitmap(qrcodeImage)));
            Clipboard.SetDataObject(decodedString);
            MessageBox.Show("复制地址成功");
        }

    }
}
