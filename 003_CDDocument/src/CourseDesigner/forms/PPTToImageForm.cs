/*
 * Converts a PowerPoint file into one PNG image per slide through PowerPoint automation on a
 * worker thread, and shows the progress in a window that closes itself. StartConvertFileFormat
 * starts asyncConvertToImages, which waits for the window handle and then runs PPTPagesToImages.
 * Progress reaches the UI thread through Invoke on updateConvertProgress. That method sets the
 * label and bar and closes the form once current equals total. Errors report 100 of 100 with an
 * error text, which closes the window the same way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CDCore;
using CDCore.utils;
using CourseDesigner.utils;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace CourseDesigner.forms
{
    public class PPTToImageForm : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) { components.Dispose(); }
            base.Dispose( disposing );
        }

        private ProgressBar progressBar;
        private Label lblDisplay;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblDisplay = new System.Windows.Forms.Label();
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
            this.lblDisplay.Size = new System.Drawing.Size(408, 16);
            this.lblDisplay.TabIndex = 1;
            this.lblDisplay.Text = "PPT文档共10个页面，现在正在转换第1个页面,请稍等...";
            // 
            // PPTToImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 106);
            this.ControlBox = false;
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PPTToImageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PPT文档正在转换为图片，请销等";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Arguments for updateConvertProgress: slides done, slide count and label text. The worker
        /// thread calls it through Invoke.
        /// </summary>
        public delegate void updateFormDisplay( int current, int total, string value );

        private updateFormDisplay display;

        private Thread formatChangeThread;

        private string source;
        private string dest;
        /// <summary>
        /// Names of the written PNG files, without directory and in slide order. It is created only
        /// once PowerPoint has started, so it stays null if that fails.
        /// </summary>
        public List<string> list;

        public PPTToImageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No timer is involved here: the worker pushes every progress update through Invoke.
        /// </summary>
        public void StartConvertFileFormat( string source, string dest )
        {
            this.source = source;
            this.dest = dest;

            //后台线程转文档为图片格式。
            formatChangeThread = new Thread( asyncConvertToImages );
            formatChangeThread.Start();
        }

        private void asyncConvertToImages()
        {
            try
            {
                // Invoke needs a window handle, so the worker polls every 500 ms until the form
                // has one.
                while( !this.IsHandleCreated )
                {
                    Thread.Sleep( 500 );
                }

                display = updateConvertProgress;
                // Reporting 1 of 100 shows the starting message without closing the window.
                var parameters = new Object[]
                {
                    1, 100, "正在为您把PPT文档转为图片格式，请稍等..."
                };
                Invoke( display, parameters );
                
                PPTPagesToImages( source, dest );
            }
            catch( Exception ex )
            {
                Log.error( ex, ex.Message, true );

                // Reporting 100 of 100 closes the window through updateConvertProgress.
                Object[] parameters = new Object[]
                {
                    100, 100, "转换出错，窗口将关闭，请稍等..."
                };
                Invoke( display, parameters );
            }
        }

        /// <summary>
        /// PPT：pptFile为PPT文件路径              
        /// </summary>
        /// <param name="pptFile"></param>
        /// <param name="dest"></param>
        private void PPTPagesToImages( String pptFile, String dest )
        {
            Application appPPT = null;
            // Creates the COM object for this class id and casts it to the PowerPoint Application.
            // If that throws, the user is told Office is required and the window closes with list
            // still null.
            try
            {
                //实例化Application类
                appPPT = (Application)Activator.CreateInstance( Type.GetTypeFromCLSID( new Guid( "91493441-5A91-11CF-8700-00AA0060263B" ) ) );
            }
            catch( Exception ex )
            {
                CDCore.utils.MsgUtil.ShowInfo( "PPT文档转为图片需要安装Office 2003及以上版本！" );
                // This runs on the conversion thread; the form is closed on its own thread.
                Invoke( new MethodInvoker( Close ) );
                return;
            }
            Presentation presentation = null;
            try
            {
                // Opens the presentation read-only, untitled and without a window.
                presentation = appPPT.Presentations.Open( pptFile, MsoTriState.msoTrue, MsoTriState.msoTrue,
                                                          MsoTriState.msoFalse );

                if( !Directory.Exists( dest ) )
                    Directory.CreateDirectory( dest );

                list = new List<string>();
                // The slide count is read once before the loop and is the bar maximum for every
                // report.
                int totalPages = presentation.Slides.Count;
                int i = 0;
                foreach( Slide slide in presentation.Slides )
                {
                    // i counts from 1. Before its export a slide reports the i - 1 slides already
                    // written, so no report inside the loop closes the window.
                    i = i + 1;
                    Object[] parameters = new Object[]
                    {
                        i - 1, //当前：已导出的页面数。
                        totalPages, //总数：与数组长度相同。
                        string.Format( "PPT文档共{0}页面，正在为您转换第{1}个页面，请稍等...", totalPages, i )
                    };
                    Invoke( display, parameters );

                    //生成常见的png格式图片文件。
                    String newFileName = StringUtil.NewGUID() + ".png";
                    // A new GUID per slide keeps names unique, so earlier files in dest are not
                    // overwritten. The name is added before the export, so a failed export still
                    // leaves its name in list.
                    list.Add( newFileName );
                    slide.Export( Path.Combine( dest, newFileName ), "png", 0, 0 );
                }

                // Every slide is written: current equal to total closes the window, also for a
                // presentation without slides.
                Invoke( display, new Object[] { totalPages, totalPages, string.Format( "PPT文档共{0}页面，正在为您转换第{1}个页面，请稍等...", totalPages, i ) } );
            }
            catch( Exception ex )
            {
                Log.error( ex, ex.Message, true );

                // Reporting 100 of 100 with an error text closes the window; finally then quits
                // PowerPoint.
                Object[] parameters = new Object[]
                {
                    100, 100, "转换出错，窗口将关闭，请稍等..."
                };
                Invoke( display, parameters );
            }
            finally
            {
                // Also after a failed open or export, so no hidden PowerPoint stays running.
                if( presentation != null )
                    presentation.Close();
                appPPT.Quit();
                // Lets the runtime release the COM wrappers of the slides and the presentation.
                GC.Collect();
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Maximum is set before Value so that current stays
        /// in range. Current equal to total closes the form, for example 5 of 5 after the loop, or
        /// 0 of 0 when there are no slides.
        /// </summary>
        public void updateConvertProgress( int current, int total, string text )
        {
            try
            {
                lblDisplay.Text = text;

                progressBar.Minimum = 0;
                progressBar.Maximum = total;
                progressBar.Value = current;

                if( current == total )
                    Close();
            }
            catch( Exception ex )
            {
                Log.error( ex, ex.Message, true );
                // After a failure it invokes itself with 100 of 100 so the window still closes.
                Object[] parameters = new Object[]
                {
                    100, 100, "转换出错，窗口将关闭，请稍等..."
                };
                Invoke( display, parameters );
            }
        }
    }
}
