/*
 * Runs caller-supplied work on a background thread behind a modal dialog with one progress bar.
 * ShowDialog resets the bar, binds an AsyncOperation to the calling thread's synchronization
 * context, starts a thread on DoWork and enters the modal loop. The worker raises WorkAsync and
 * reports through SetProgress, which posts each update back to the dialog's thread, where Paint
 * resizes the bar. When the work ends, OnWorkCompleted raises WorkCompleted, removes every
 * subscriber and closes the dialog with OK, or with Cancel if a handler threw. An optional close
 * button only sets stopThread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;


namespace CDDocument
{
    public class AsyncWorkingForm : System.Windows.Forms.Form
    {
        #region properties

        string label;

        AsyncOperation asyncOperation;
        /// <summary>
        /// Shared form from GetInstance; it is reused across runs, so ClearEvents drops old
        /// subscribers after each one.
        /// </summary>
        public static AsyncWorkingForm instance;
        

        /// <summary>
        /// Raised on the worker thread with the label as value; handlers report progress through
        /// SetProgress rather than touching controls.
        /// </summary>
        public event EventHandler<HEventArgs<object>> WorkAsync;        
        public event EventHandler WorkCompleted;
        

        public float Current
        {
            get
            {
                return current;
            }
            set
            {
                current = value;
            }
        }

        public float Total
        {
            get
            {
                return total;
            }
            set
            {
                total = value;
            }
        }
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        public bool ShowPercent
        {
            get
            {
                return showPercent;
            }
            set
            {
                showPercent = value;
            }
        }
        /// <summary>
        /// The bar fills current/total of 330 pixels; the default total of 100 makes current read
        /// as a percentage.
        /// </summary>
        float current = 0f;
        float total = 100f;

        /// <summary>
        /// When false, Paint shows the label without the percentage.
        /// </summary>
        bool showPercent = true;

        /// <summary>
        /// Set by the close button and reset by ShowDialog; this class never reads it.
        /// </summary>
        public bool stopThread = false;
        #endregion

        Exception exception = null;
        public bool STAThread= false;

        public AsyncWorkingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the form on the first call and returns the same one after that.
        /// </summary>
        public static AsyncWorkingForm GetInstance()
        {
            if (instance == null)
                instance = new AsyncWorkingForm();
            return instance;
        }

        /// <summary>
        /// True from ShowDialog until DoWork's finally block clears asyncOperation.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return asyncOperation != null;
            }
        }

        /// <summary>
        /// Starts the work with the close button hidden and blocks until OnWorkCompleted sets
        /// DialogResult, returning OK or Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner, string title, string label)
        {
            closeButton.Visible = false;

            stopThread = false;
            this.label = label;
            lblTitle.Text = title;
            lblCurrent.Text = label;
            lblCurrentValue.Width = 0;
            // Must exist before the thread starts, since DoWork and SetProgress post through it.
            asyncOperation = AsyncOperationManager.CreateOperation(this);
            Thread thread = new Thread(DoWork);
            if (STAThread)
                thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return this.ShowDialog(owner);
        }
      

        object result;
        public object Result
        {
            get { return result; }
            set { result = value; }
        }


        /// <summary>
        /// Same as the three-argument overload, except that the close button is shown when
        /// showCloseButton is true.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner, string title, string label, bool showCloseButton)
        {
            closeButton.Visible = showCloseButton;

            stopThread = false;
            this.label = label;
            lblTitle.Text = title;
            lblCurrent.Text = label;
            lblCurrentValue.Width = 0;
            asyncOperation = AsyncOperationManager.CreateOperation(this);
            Thread thread = new Thread(DoWork);
            if (STAThread)
                thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return this.ShowDialog(owner);
        }


        /// <summary>
        /// Thread body: after a 200 ms pause it raises WorkAsync, records and logs any exception,
        /// and always posts OnWorkCompleted to the dialog's thread.
        /// </summary>
        void DoWork()
        {
            result = null;
            exception = null;

            try
            {
                Thread.Sleep(200);
                if (WorkAsync != null)
                {
                    this.WorkAsync(this, new HEventArgs<object>(label));                    
                }                
            }
            catch (Exception ex)
            {
                exception = ex;
                CDCore.Log.error(ex, ex.Message);
            }
            finally
            {
                // Clearing the field after posting makes IsBusy false, so later SetProgress calls
                // write the fields directly.
                this.asyncOperation.PostOperationCompleted(new SendOrPostCallback(OnWorkCompleted), null);
                this.asyncOperation = null;
            }
        }


       

        /// <summary>
        /// While busy, only total is written here; current reaches the field through the posted
        /// update truncated to int, so 12.9 arrives as 12.
        /// </summary>
        public void SetProgress(float current, float total)
        {
            try
            {
                if (this.IsBusy)
                {
                    Total = total;
                    asyncOperation.Post(new SendOrPostCallback(OnProgressChangeHandler), new ProgressChangedEventArgs(label,(int)current));
                }
                else
                {
                    this.current = current;
                    this.total = total;
                    this.Invalidate();
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Like SetProgress, but it replaces the label first so the next paint shows title.
        /// </summary>
        public void SetProgress(float current, float total, string title)
        {
            try
            { 
                label = title;
                if (this.IsBusy)
                {
                    Total = total;
                    asyncOperation.Post(new SendOrPostCallback(OnProgressChangeHandler), new ProgressChangedEventArgs(label, (int)current));
                }
                else
                {
                    this.current = current;
                    this.total = total;
                    this.Invalidate();
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }


        /// <summary>
        /// Runs on the dialog's thread: it copies the posted label and value into the fields and
        /// requests a repaint.
        /// </summary>
        void OnProgressChangeHandler(object target)
        {
            try
            {
                ProgressChangedEventArgs e = target as ProgressChangedEventArgs;
                if (e != null)
                {
                    label = e.Message;
                    current = e.Percentage;
                    this.Invalidate();    
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }
        

        /// <summary>
        /// Chooses OK, or Cancel after an exception (which is then cleared), hides the form and
        /// raises WorkCompleted; in finally it removes subscribers and sets DialogResult, which
        /// ends ShowDialog even if a handler throws.
        /// </summary>
        void OnWorkCompleted(Object result)
        {

            DialogResult dr = DialogResult.Cancel;
            if (exception == null)
            {
                dr = DialogResult.OK;
            }
            else
            {
                exception = null;
            }
             
            this.Visible = false;

            try
            {
                if (this.WorkCompleted != null)
                {
                    this.WorkCompleted(this, new EventArgs());
                }
            }
            finally
            {

                ClearEvents();
                this.DialogResult = dr;
            }
        }

        /// <summary>
        /// Removes each subscriber from both events by walking a copy of the invocation list, so a
        /// reused form starts the next run with none.
        /// </summary>
        public void ClearEvents()
        {
            try
            {
                if (WorkAsync != null)
                {
                    Delegate[] list = WorkAsync.GetInvocationList();
                    foreach (EventHandler<HEventArgs<object>> handle in list)
                    {
                        WorkAsync -= handle;
                    }
                }
                if (WorkCompleted != null)
                {
                    Delegate[] list = WorkCompleted.GetInvocationList();
                    foreach (EventHandler handle in list)
                    {
                        WorkCompleted -= handle;
                    }
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }


        /// <summary>
        /// Example: current 30 and total 120 give 25.00% and a bar width of (int)82.5 = 82 pixels.
        /// The branch is skipped when total is not positive or current is not above zero.
        /// </summary>
        private void AsyncWorkingForm_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (total > 0 && this.Size.Width * current > 0)
                {
                    float percent = Math.Max(current / total * 100,0);

                    lblCurrentValue.Width = (int)(330 * current / total);
                    if (showPercent)
                        lblCurrent.Text = label + "  " + percent.ToString("0.00") + "%";
                    else
                        lblCurrent.Text = label;
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }

        private void AsyncWorkingForm_Load(object sender, EventArgs e)
        {
            this.Width = 356;
            this.Height = 113;
        }

        /// <summary>
        /// Swaps the close icon between its hover and idle images.
        /// </summary>
        private void closeButton_MouseHover(object sender, EventArgs e)
        {
            closeButton.Image = Properties.Resources.deleteFile;
        }

        private void closeButton_MouseLeave(object sender, EventArgs e)
        {
            closeButton.Image = Properties.Resources.deleteFile_disable;
        }

        /// <summary>
        /// Only sets stopThread; the dialog stays up until the work ends.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            try
            {
                stopThread = true;
            }
            catch (Exception ex)
            {
                CDCore.Log.error(this, ex.Message);
            }
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {            
            this.lblCurrent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.Location = new System.Drawing.Point(10, 46);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(330, 12);
            this.lblCurrent.TabIndex = 0;
            this.lblCurrent.Text = "当前进度";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(10, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(330, 10);
            this.label2.TabIndex = 1;
            // 
            // lblCurrentValue
            // 
            this.lblCurrentValue.BackColor = System.Drawing.Color.LimeGreen;
            this.lblCurrentValue.Location = new System.Drawing.Point(10, 67);
            this.lblCurrentValue.Name = "lblCurrentValue";
            this.lblCurrentValue.Size = new System.Drawing.Size(330, 10);
            this.lblCurrentValue.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(10, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(296, 12);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "标题";
            // 
            // closeButton
            // 
            this.closeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.closeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton.Image = global::CDDocument.Properties.Resources.deleteFile_disable;
            this.closeButton.Location = new System.Drawing.Point(332, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(16, 16);
            this.closeButton.TabIndex = 8;
            this.closeButton.TabStop = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.closeButton.MouseLeave += new System.EventHandler(this.closeButton_MouseLeave);
            this.closeButton.MouseHover += new System.EventHandler(this.closeButton_MouseHover);
            // 
            // AsyncWorkingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(350, 107);
            this.ControlBox = false;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.lblTitle);            
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCurrent);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsyncWorkingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AsyncWorkingForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AsyncWorkingForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label lblCurrentValue;
        PictureBox closeButton;     
        private Label lblTitle;
        
    }
}
