/*
 * Converts a PDF file into image files on a worker thread through a native export library, and
 * shows the progress in a small window that closes itself. StartConvertFileFormat stores the
 * paths, starts asyncConvertToImages on a new thread and starts the timer. The native export calls
 * updateConvertProgress for each page. That callback appends the expected file name to list and
 * stores the page counts in shared fields. timer_Tick reads those fields on the UI thread to
 * update the label and bar. The window closes when both counts match and are not zero, and every
 * failure sets both to 100 to force that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CDCore;
using CourseDesigner.utils;

namespace CourseDesigner.forms
{
    public class PDFToImageForm : Form
    {
        #region DLL导入
        /// <summary>
        /// Native entry points. The code treats an OpenPDF result above zero as an open file, and
        /// the other calls take that handle.
        /// </summary>
        [DllImport("PDFToX.dll", EntryPoint = "OpenPDF")]
        private static extern int OpenPDF(string szPDFFileName, string szPWD);

        [DllImport("PDFToX.dll", EntryPoint = "ClosePDF")]
        private static extern int ClosePDF(int hPDF);
        
        [DllImport("PDFToX.dll", EntryPoint = "GetPageNum")]
        private static extern int GetPageNum(int hPDF);

        [DllImport("PDFToX.dll", EntryPoint = "GetPageWidth")]
        private static extern int GetPageWidth(int hPDF, int lPage);

        [DllImport("PDFToX.dll", EntryPoint = "GetPageHeight")]
        private static extern int GetPageHeight(int hPDF, int lPage);

        [DllImport("PDFToX.dll", EntryPoint = "ExportIMG")]
        private static extern int ExportIMG(int hPDF, string szDir, string szPrefix, int nFormatA, int dpiX, int dpiY, int nFrom, int nTo, updateFormDisplay pfun);

        [DllImport("PDFToX.dll", EntryPoint = "SetRCPath" )]
        private static extern int SetRCPath(string rcPath);
        #endregion


        /// <summary>
        /// Callback handed to ExportIMG; the field keeps the delegate referenced while native code
        /// calls it.
        /// </summary>
        private updateFormDisplay display;
        private Thread formatChangeThread;

        /// <summary>
        /// Timestamp prefix (yyyyMMddHHmmss) shared by the exported file names. It is set on the
        /// worker thread before the export starts, so the callback can use it.
        /// </summary>
        private String fileNameFormat = null;

        private string source;
        private string dest;
        private int resolution;
        /// <summary>
        /// After the window closes, this holds the converted image names for the caller, without
        /// directory and in the order the pages were reported.
        /// </summary>
        public List<string> list;
        /// <summary>
        /// Shared between the callback thread and timer_Tick. Both zero means no page has been
        /// reported yet; both 100 is the error signal that makes the next tick close the window.
        /// </summary>
        private int totalPages = 0;
        private int currentPage = 0;

        public PDFToImageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this from the UI thread, because a Windows Forms timer ticks on the thread that
        /// starts it. list is recreated here, so each run starts empty. It may be called before the
        /// window is shown, because the worker waits for the handle.
        /// </summary>
        public void StartConvertFileFormat( string source, string dest, int resolution )
        {
            list = new List<string>();
            this.source = source;
            this.dest = dest;
            this.resolution = resolution;

            //后台线程转文档为图片格式。
            formatChangeThread = new Thread( asyncConvertToImages );
            formatChangeThread.Start();

            //定时显示转换进度
            timer.Start();
        }

        private void asyncConvertToImages()
        {
            try
            {
                // Polls every 500 ms until the window exists, so the conversion does not start
                // before the form is shown.
                while( !this.IsHandleCreated )
                {
                    Thread.Sleep( 500 );
                }

                display = updateConvertProgress;
                if( !System.IO.Directory.Exists( dest ) )
                    System.IO.Directory.CreateDirectory( dest );

                // A new prefix per run, to the second, keeps names from separate runs in the same
                // folder apart.
                fileNameFormat = DateTime.Now.ToString( "yyyyMMddHHmmss" );

                int iPDF = OpenPDF( source, "" );
                // A handle of zero or less means the file did not open. Nothing is exported,
                // list stays empty and the window closes.
                if( iPDF > 0 )
                {
                    int iPage = 1;
                    // Pages 1 to the page count are exported in one ExportIMG call, which reports
                    // each page through display.
                    int oPage = GetPageNum( iPDF );

                    //开始导出页面
                    ExportIMG( iPDF, dest, fileNameFormat, 2, 96, 96, iPage, oPage, display );

                    int pageWidth = GetPageWidth( iPDF, 1 );
                    int pageHeight = GetPageHeight( iPDF, 1 );

                    ClosePDF( iPDF );
                }
                else
                {
                    // Setting both counts to 100 makes the next timer tick close the window,
                    // leaving list empty.
                    currentPage = 100;
                    totalPages = 100;
                }
            }
            catch( Exception ex )
            {
                Log.error( ex, ex.Message, true );

                currentPage = 100;
                totalPages = 100;
            }
        }


        /// <summary>
        /// 该方法由C++回调之后，传递回来的进度信息。
        /// </summary>
        /// <param name="min"></param>
        /// <param name="total"></param>
        /// <param name="current"></param>
        public void updateConvertProgress( int min, int total, int current )
        {
            try
            {
                // The stored name is the prefix, then the page number padded to four digits, then
                // .jpg. For example, page 12 gives the prefix followed by 0012.jpg.
                Console.WriteLine( string.Format( "PDF文档共{0}页面，正在为您转换第{1}个页面，请稍等...", total, current ) );

                //生成文件名，并存放到list中。用于显示转换后的文档。
                list.Add( fileNameFormat + string.Format( "{0}.jpg", current.ToString( "0000" ) ) );

                // This runs on the thread the native export calls back on, so it only stores the
                // counts. timer_Tick shows them on the UI thread; they are stored after the name,
                // so the window closes only once the last name is in list.
                totalPages = total;
                currentPage = current;
            }
            catch( Exception ex )
            {
                Log.error( ex, ex.Message, true );
                currentPage = 100;
                totalPages = 100;
            }
        }


        /// <summary>
        /// 定时显示转换的进度信息。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick( object sender, EventArgs e )
        {
            try
            {
                // Runs on the UI thread at the timer interval, which is the 100 ms default since
                // none is set, so only this method touches the controls.
                lblDisplay.Text = string.Format( "PDF文档共{0}页面，正在为您转换第{1}个页面，请稍等...", totalPages, currentPage );

                progressBar.Minimum = 0;
                // Maximum is set before Value so that a current page up to the total stays in
                // range; after an error both are 100.
                progressBar.Maximum = totalPages;
                progressBar.Value = currentPage;

                // The window closes when the last page is reached. Before the export reports
                // its first page both counts are zero, and the window stays open.
                if( currentPage == totalPages && currentPage != 0 )
                    Close();
            }
            catch( Exception ex )
            {
                // Forcing 100/100 makes the following tick close the window.
                Log.error( ex, ex.Message, true );
                currentPage = 100;
                totalPages = 100;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Also releases the timer, which belongs to components.
            if( disposing && ( components != null ) ) { components.Dispose(); }
            base.Dispose( disposing );
        }

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblDisplay;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 62);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(431, 23);
            this.progressBar.TabIndex = 0;
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDisplay.Location = new System.Drawing.Point(12, 22);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(328, 16);
            this.lblDisplay.TabIndex = 1;
            this.lblDisplay.Text = "正在为您把PDF文档转为图片格式，请稍等...";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // PDFToImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 106);
            this.ControlBox = false;
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PDFToImageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF文档正在转换为图片，请销等";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Signature of the native progress callback; updateConvertProgress reads only total and
        /// current.
        /// </summary>
        public delegate void updateFormDisplay( int min, int total, int current );
    }
}
