/*
 * Runs caller-supplied work on a background thread while a modal dialog shows two progress bars,
 * which SetProgress and SetAllProgress fill separately. ShowDialog resets the state and creates an
 * AsyncOperation bound to the calling thread's synchronization context. It then starts a thread on
 * DoWork and enters the modal loop. DoWork raises WorkAsync on that thread, and handlers report
 * through the two setters, which store the numbers and post a repaint request back to the dialog's
 * thread, where Paint resizes the green bars. When the work returns or throws, OnWorkCompleted
 * runs on the dialog's thread, raises WorkCompleted, drops all subscribers and closes the dialog
 * with OK or Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;


namespace CDDocument
{
    public class AsyncWorking2ProgressForm : System.Windows.Forms.Form
    {
        #region properties

        /// <summary>
        /// Text shown above the first bar; it is passed to WorkAsync handlers as the event value,
        /// replaced by the titled SetProgress, and rewritten by each posted progress update.
        /// </summary>
        string label;
        /// <summary>
        /// Text for the second bar; Paint appends the percentage to it without shortening it.
        /// </summary>
        string allLabel;

        /// <summary>
        /// Non-null from ShowDialog until DoWork's finally block; IsBusy tests it, and while it is
        /// set, progress updates are marshalled through it to the thread that called ShowDialog.
        /// </summary>
        AsyncOperation asyncOperation;
        /// <summary>
        /// Shared form handed out by GetInstance; it is reused across runs, which is why ShowDialog
        /// resets the bars and OnWorkCompleted clears subscribers.
        /// </summary>
        public static AsyncWorking2ProgressForm instance;
        

        /// <summary>
        /// Raised once per run on the worker thread, not the dialog's thread, with the current
        /// label as value; handlers reach the controls only through SetProgress and SetAllProgress,
        /// which marshal the repaint.
        /// </summary>
        public event EventHandler<HEventArgs<object>> WorkAsync;        
        /// <summary>
        /// Raised on the dialog's thread after the work ends, once the form is hidden and before
        /// the dialog closes.
        /// </summary>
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

        public string AllLabel
        {
            get
            {
                return allLabel;
            }
            set
            {
                allLabel = value;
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
        /// Position and scale of the first bar; it fills current/total of its 330-pixel track, so
        /// with the default total of 100, current reads as a percentage.
        /// </summary>
        float current = 0f;
        float total = 100f;

        float allCurrent = 0f;
        /// <summary>
        /// An overall total of 0 makes Paint leave the second bar and its text untouched until
        /// SetAllProgress supplies a positive total.
        /// </summary>
        float allTotal = 0f;

        bool showPercent = true;

        /// <summary>
        /// Set true by the close button and reset by ShowDialog; nothing in this class reads it or
        /// stops the thread.
        /// </summary>
        public bool stopThread = false;
        #endregion

        /// <summary>
        /// Holds what a WorkAsync handler threw, so OnWorkCompleted can choose Cancel instead of
        /// OK.
        /// </summary>
        Exception exception = null;
        /// <summary>
        /// When true, the worker thread is given a single-threaded apartment, which has to be set
        /// before Thread.Start.
        /// </summary>
        public bool STAThread= false;

        public AsyncWorking2ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the shared form, building a new one when none exists or the last one was
        /// disposed, since a disposed form cannot be shown again.
        /// </summary>
        public static AsyncWorking2ProgressForm GetInstance()
        {
            if (instance == null || instance.IsDisposed)
                instance = new AsyncWorking2ProgressForm();
            return instance;
        }

        /// <summary>
        /// Drops the shared reference so the next GetInstance builds a fresh form.
        /// </summary>
        public static void SetNULL()
        {
            instance = null;
        }

        /// <summary>
        /// True while a run is in progress; the setters use it to choose between posting to the
        /// dialog's thread and writing the fields directly.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return asyncOperation != null;
            }
        }

        /// <summary>
        /// Starts the work and blocks until OnWorkCompleted sets DialogResult; it returns OK if no
        /// WorkAsync handler threw, otherwise Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner, string title, string label, string allLabel)
        {
            

            stopThread = false;
            // A reused instance starts again from empty bars.
            current = 0f; total = 100f; allCurrent = 0f; allTotal = 0f;

            // Zero width hides both green bars; Paint widens a bar only once a positive value
            // arrives for it.
            lblTotalValue.Width = 0;
            lblCurrentValue.Width = 0;
            lblTitle.Text = title;
            lblCurrent.Text = label;
            lblTotal.Text = allLabel;

            this.label = label;
            this.AllLabel = allLabel;

            // Captures the calling thread's synchronization context; it must exist before the
            // thread starts, because DoWork and the setters post through it.
            asyncOperation = AsyncOperationManager.CreateOperation(this);
            Thread thread = new Thread(DoWork);
            if (STAThread)
                thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Runs the modal loop on this thread; the posted progress and completion callbacks are
            // handled inside it.
            return this.ShowDialog(owner);
        }

        object result;
        /// <summary>
        /// Slot for a value produced by the work; DoWork clears it at the start of each run, and
        /// nothing else in this class writes it.
        /// </summary>
        public object Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Thread body: it waits 200 ms, raises WorkAsync, records and logs any exception, and
        /// always posts OnWorkCompleted.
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
                // PostOperationCompleted ends the AsyncOperation and queues OnWorkCompleted on the
                // dialog's thread; clearing the field afterwards makes IsBusy false, so later
                // setter calls take the direct path.
                this.asyncOperation.PostOperationCompleted(new SendOrPostCallback(OnWorkCompleted), null);
                this.asyncOperation = null;
            }
        }


       

        /// <summary>
        /// While busy, it stores the values and posts the current value truncated to int, so 45.7
        /// is sent as 45; when idle, only the fields change and no repaint is requested here.
        /// </summary>
        public void SetProgress(float current, float total)
        {
            try
            {
                if (this.IsBusy)
                {
                    Total = total;
                    this.current = current;
                    asyncOperation.Post(new SendOrPostCallback(OnProgressChangeHandler), new ProgressChangedEventArgs(label, (int)current));
                }
                else
                {
                    this.current = current;
                    this.total = total;
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Like SetProgress, but it first replaces the first bar's label so the next paint shows
        /// title; the idle path also asks for a repaint.
        /// </summary>
        public void SetProgress(float current, float total, string title)
        {
            try
            {
                label = title;
                if (this.IsBusy)
                {
                    Total = total;
                    this.current = current;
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
        /// Stores the second bar's values, then reposts the first bar's current value and label so
        /// OnProgressChangeHandler triggers a repaint that picks up allCurrent and allTotal.
        /// </summary>
        public void SetAllProgress(float current, float total)
        {
            try
            {
                if (this.IsBusy)
                {
                    allCurrent = current;
                    allTotal = total;
                    asyncOperation.Post(new SendOrPostCallback(OnProgressChangeHandler), new ProgressChangedEventArgs(label, (int)this.current));
                }
                else
                {
                    allCurrent = current;
                    allTotal = total;
                    this.Invalidate();
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Like SetAllProgress, but it also replaces the second bar's text through AllLabel.
        /// </summary>
        public void SetAllProgress(float current, float total, string title)
        {
            try
            {
                AllLabel = title;
                if (this.IsBusy)
                {
                    allCurrent = current;
                    allTotal = total;
                    asyncOperation.Post(new SendOrPostCallback(OnProgressChangeHandler), new ProgressChangedEventArgs(label, (int)this.current));
                }
                else
                {
                    allCurrent = current;
                    allTotal = total;
                    this.Invalidate();
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }


        /// <summary>
        /// Runs on the UI thread. Invalidate leads to AsyncWorking2ProgressForm_Paint, which resizes
        /// the bars.
        /// </summary>
        void OnProgressChangeHandler(object target)
        {
            try
            {
                ProgressChangedEventArgs e = target as ProgressChangedEventArgs;
                if (e != null)
                {
                    label = e.Message;
                    // The posted value overwrites current, which is what Paint draws from.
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
        /// Runs on the dialog's thread; the result argument is the null passed by
        /// PostOperationCompleted, not the Result property.
        /// </summary>
        void OnWorkCompleted(Object result)
        {

            DialogResult dr = DialogResult.Cancel;
            // A recorded exception selects Cancel and is cleared so the next run starts without
            // it.
            if (exception == null)
            {
                dr = DialogResult.OK;
            }
            else
            {
                exception = null;
            }
             
            // The form is hidden before WorkCompleted handlers run.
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
               
                // These calls sit in finally so subscribers are removed and the dialog closes even
                // if a WorkCompleted handler throws; setting DialogResult ends the modal
                // ShowDialog.
                ClearEvents();
                this.DialogResult = dr;
            }
        }

        /// <summary>
        /// Removes every subscriber from both events, so a reused instance does not run the
        /// previous caller's handlers on the next ShowDialog.
        /// </summary>
        public void ClearEvents()
        {
            try
            {
                if (WorkAsync != null)
                {
                    // Iterating a copy of the invocation list lets each handler be removed while
                    // looping.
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
        /// Sizes and labels the bars from the stored fields. Example: current 45 and total 200 give
        /// 22.50% and a width of (int)74.25 = 74 pixels, capped at the 330-pixel track.
        /// </summary>
        private void AsyncWorking2ProgressForm_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Skips the first bar when total is not positive or current is not above zero,
                // leaving the last drawn width.
                if (total > 0 && this.Size.Width * current > 0)
                {
                    float percent = Math.Max(current/ total * 100, 0);

                    lblCurrentValue.Width = Math.Min((int)(330 * current / total), 330);
                    // Labels longer than 30 characters are cut to their first 30 and followed by
                    // "... " before the percentage.
                    if (label.Length > 30)
                        lblCurrent.Text = label.Substring(0, 30) + "... " + percent.ToString("0.00") + "%";
                    else
                        lblCurrent.Text = label + " " + percent.ToString("0.00") + "%";
                }

                // Same calculation for the second bar, driven by allCurrent and allTotal.
                if (allTotal > 0 && this.Size.Width * allCurrent > 0)
                {
                    float percent = Math.Max(allCurrent / allTotal * 100, 0);

                    lblTotalValue.Width = Math.Min((int)(330 * allCurrent / allTotal), 330);

                    lblTotal.Text = AllLabel + " " + percent.ToString("0.00") + "%";
                }
            }
            catch (Exception ex)
            {
                CDCore.Log.error(ex, ex.Message);
            }
        }

        private void AsyncWorking2ProgressForm_Load(object sender, EventArgs e)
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
        /// Only raises stopThread; the dialog stays open until the work ends.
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
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTotal;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            this.lblTotalValue = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.Location = new System.Drawing.Point(10, 30);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(330, 12);
            this.lblCurrent.TabIndex = 0;
            this.lblCurrent.Text = "当前进度";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(10, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(330, 10);
            this.label2.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Gainsboro;
            this.label3.Location = new System.Drawing.Point(10, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(330, 10);
            this.label3.TabIndex = 3;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(10, 68);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(330, 12);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "全部进度";
            // 
            // lblCurrentValue
            // 
            this.lblCurrentValue.BackColor = System.Drawing.Color.LimeGreen;
            this.lblCurrentValue.Location = new System.Drawing.Point(10, 51);
            this.lblCurrentValue.Name = "lblCurrentValue";
            this.lblCurrentValue.Size = new System.Drawing.Size(330, 10);
            this.lblCurrentValue.TabIndex = 4;
            // 
            // lblTotalValue
            // 
            this.lblTotalValue.BackColor = System.Drawing.Color.LimeGreen;
            this.lblTotalValue.Location = new System.Drawing.Point(10, 87);
            this.lblTotalValue.Name = "lblTotalValue";
            this.lblTotalValue.Size = new System.Drawing.Size(330, 10);
            this.lblTotalValue.TabIndex = 5;
            // 
            // closeButton
            // 
            this.closeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.closeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton.Image = global::CDDocument.Properties.Resources.deleteFile_disable;
            this.closeButton.Location = new System.Drawing.Point(332, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(16, 16);
            this.closeButton.TabIndex = 6;
            this.closeButton.TabStop = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.closeButton.MouseLeave += new System.EventHandler(this.closeButton_MouseLeave);
            this.closeButton.MouseHover += new System.EventHandler(this.closeButton_MouseHover);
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
            // AsyncWorking2ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(350, 107);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.lblTotalValue);
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCurrent);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsyncWorking2ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AsyncWorking2ProgressForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AsyncWorking2ProgressForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label lblCurrentValue;
        private Label lblTotalValue;
        PictureBox closeButton;     
        private Label lblTitle;
        
    }
}
