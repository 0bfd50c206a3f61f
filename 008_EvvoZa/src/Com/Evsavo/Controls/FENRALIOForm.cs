/*
 * Provides a borderless window whose title bar, caption buttons, outline and resize handles are
 * drawn and hit-tested by hand from the current SkinManager skin. A left press runs any caption
 * button under it, then picks a MouseAction by position: a corner or edge resize, or a title-bar
 * drag. While the button is held, each move outlines the action's Region and hands it the cursor's
 * screen position, and the release applies Region as the new bounds. Maximise and restore switch
 * between the screen working area and the bounds kept in the buffer fields. Subclasses hook in
 * through the protected OnCustom methods and CloseForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EvvoZa.Com.Evsavo.Core;
using EvvoZa.Com.Evsavo.Manager;
using EvvoZa.Com.Evsavo.Skins;

namespace EvvoZa.Com.Evsavo.Controls
{
    [ComVisible(true)]
    public class FENRALIOForm : Form
    {
        /// <summary>
        /// 是否显示菜单按钮
        /// </summary>
        public bool ShowMenuButton
        {
            get { return showMenuButton; }
            set { showMenuButton = value; }
        }
        /// <summary>
        /// 鼠标资源类
        /// </summary>
        private MouseAction mouse;

        /// <summary>
        /// 窗体边缘
        /// </summary>
        int LEFT = 5;
        /// <summary>
        /// Together with LEFT above, these mark the 5-pixel bands along each edge where a press
        /// starts a resize; TITLE_HEIGHT is the caption height, drawn at 25 px and also used with
        /// TOP to bound the title drag band.
        /// </summary>
        int RIGHT = 5;
        int BOTTOM = 5;
        int TOP = 5;
        int TITLE_HEIGHT = 25;
        /// <summary>
        /// x and y keep the client point of the last left press; the double-click handler tests
        /// them to decide whether the click landed on the caption.
        /// </summary>
        int x = 0;
        int y = 0;

        /// <summary>
        /// 按钮相关
        /// </summary>
        public bool STATUS_CLOSE_BUTTON_OVER = false;
        /// <summary>
        /// The hover flags are recomputed on every mouse move and select the Over images when the
        /// caption buttons are painted.
        /// </summary>
        public bool STATUS_MAX_BUTTON_OVER = false;
        public bool STATUS_MIN_BUTTON_OVER = false;
        /// <summary>
        /// Caption buttons are laid out right to left from the right edge as close, max, min.
        /// MAX_BUTTON_WIDTH is set to 0 on load when MaximizeBox is false, which moves the min
        /// button into the max slot for both painting and hit testing.
        /// </summary>
        public int CLOSE_BUTTON_WIDTH = 36;
        public int MAX_BUTTON_WIDTH = 24;
        public int MIN_BUTTON_WIDTH = 24;
        public int BUTTON_HEIGHT = 20;

        private bool showMenuButton = false;

        /// <summary>
        /// MOUSE
        /// </summary>
        private bool IsMouseDown = false;

        /// <summary>
        /// Set to true by CloseForm just before Close is called.
        /// </summary>
        protected bool Closed = false;

        /// <summary>
        /// Restore bounds: the size and top-left position the form returns to when leaving the
        /// maximised state. They are refreshed when a drag or resize ends and just before
        /// maximising.
        /// </summary>
        private int bufferWidth = 0;
        private int bufferHeight = 0;
        // 左上角
        private int bufferX = 0;
        private int bufferY = 0;
        /// <summary>
        /// Set when ShowMaxOrNormal fills the working area; while true, presses and moves start or
        /// continue no drag or resize, and the max slot shows the restore images.
        /// </summary>
        private bool IsWindowMaxState = false;


        public FENRALIOForm()
        {
            //初始化皮肤
            ISkin skin = SkinManager.GetInstance().CustomSkin;
            // With no system border, the caption, outline and resize edges exist only through the
            // Paint and mouse handlers wired below.
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // 子窗体响应父窗体方法
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(FENRALIOForm_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(FENRALIOForm_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(FENRALIOForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(FENRALIOForm_Paint);
            this.DoubleClick+=new EventHandler(FENRALIOForm_DoubleClick);
            this.MouseLeave+=new EventHandler(FENRALIOForm_MouseLeave);
            this.Load += new System.EventHandler(FENRALIOForm_Load);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            // The bounds the form has at construction become the first restore bounds.
            bufferWidth = this.Width;
            bufferHeight = this.Height;
            bufferY = this.Location.Y;
            bufferX = this.Location.X;

            ComponentResourceManager resources = new ComponentResourceManager(typeof(FENRALIOForm));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

        }



        /// <summary>
        /// 自定义Leave操作
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCustomMouseLeave(EventArgs e)
        {
        }


        private void FENRALIOForm_MouseLeave(object sender, EventArgs e)
        {
            // Resets any resize cursor that CheckCursorType set while the pointer was near an
            // edge, then lets subclasses react.
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            OnCustomMouseLeave(e);
        }





        /// <summary>
        /// Called at the end of Load. It is not virtual, so the call in FENRALIOForm_Load runs this
        /// body even when a subclass declares a method with the same name.
        /// </summary>
        protected void OnFormLoad(Object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FENRALIOForm_Load(object sender, EventArgs e)
        {
            // Without a maximise box the max slot takes no width, so the min button is drawn and
            // hit-tested directly left of close and the title drag area grows by 24 px. Load runs
            // before the form is first shown, so the first paint already uses this layout.
            if (!this.MaximizeBox)
            {
                MAX_BUTTON_WIDTH = 0;
            }
            OnFormLoad(sender, e);
        }



        #region 子类方法
        /// <summary>
        /// 响应窗体双击,双击最大化最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FENRALIOForm_DoubleClick(object sender, EventArgs e)
        {
            //当前鼠标状态为按下则取消按下
            IsMouseDown = false;

            // When the arguments say which button was used, only a left double-click goes on.
            if (e is MouseEventArgs)
            {
                if (((MouseEventArgs)e).Button != MouseButtons.Left)
                {
                    return;
                }
            }
            if (!this.MaximizeBox)
            {
                ControlPaint.DrawReversibleFrame(Rectangle.Empty, Color.White, FrameStyle.Dashed);
            }
            else
            {
                // Uses the point of the preceding MouseDown: only a double-click strictly inside
                // the caption (5 < y < 25) and left of all caption buttons toggles. With Width 300
                // and a max box, x may go up to 300 - 36 - 24 - 24 = 216.
                if (y > TOP && y < TITLE_HEIGHT&& x >= 0 && x <= Width - CLOSE_BUTTON_WIDTH - MIN_BUTTON_WIDTH - MAX_BUTTON_WIDTH)
                {
                    this.ShowMaxOrNormal();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 自定义绘画操作
        /// </summary>
        /// <param name="g"></param>
        protected virtual void OnCustomPaint(Graphics g)
        {
            // Draws a one-pixel line in the skin border colour at y = TITLE_HEIGHT between caption
            // and client area. It runs before the outer border is drawn, so that border always
            // ends up on top of anything drawn here.
            ISkin skin = SkinManager.GetInstance().CustomSkin;
            Pen pen = new Pen(skin.BorderColor(), 1);
            g.DrawLine(pen, new Point(0, TITLE_HEIGHT), new Point(this.Width, TITLE_HEIGHT));
            pen.Dispose();
        }

        /// <summary>
        /// 窗体绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void FENRALIOForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            ISkin skin = SkinManager.GetInstance().CustomSkin;
            BufferedGraphicsContext current = BufferedGraphicsManager.Current;
            // Everything is drawn into a buffer for the clip rectangle and copied to the screen by
            // Render at the end, so caption and buttons appear in one step.
            BufferedGraphics bufferedGraphics = current.Allocate(e.Graphics, e.ClipRectangle);
            Graphics g = bufferedGraphics.Graphics;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            g.Clear(this.BackColor);
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width, this.Height));

            // The skin's caption image is stretched across the full width and TITLE_HEIGHT; the 16
            // by 16 logo and the title text sit at its left.
            g.DrawImage(skin.SkinMenuBackground(), 0, 0, this.Width, TITLE_HEIGHT);
            g.DrawImage(skin.SkinLogo(), 8, 5, 16, 16);

            Font titleFont = new Font("微软雅黑", 10, System.Drawing.FontStyle.Regular);
            g.DrawString(this.Text, titleFont, skin.TitleColor(), new Point(28, 3));
            titleFont.Dispose();

            // Caption buttons are 20 px tall at y = 1, right-aligned one pixel in from the edge,
            // each further one a button width to the left. With Width 300 that puts close at x
            // 263, max at 239 and min at 215; without a max box min moves to 239.
            if (STATUS_CLOSE_BUTTON_OVER)
            {
                g.DrawImage(skin.ButtonCloseOver(), this.Width - CLOSE_BUTTON_WIDTH - 1, 1, CLOSE_BUTTON_WIDTH, BUTTON_HEIGHT);
            }
            else
            {
                g.DrawImage(skin.ButtonClose(), this.Width - CLOSE_BUTTON_WIDTH - 1, 1, CLOSE_BUTTON_WIDTH, BUTTON_HEIGHT);
            }
            if (this.MaximizeBox)
            {
                if (STATUS_MAX_BUTTON_OVER)
                {
                    // When maximised the max slot shows the restore images, so the same slot
                    // toggles both ways.
                    if (IsWindowMaxState)
                    {
                        g.DrawImage(skin.ButtonNormalOver(), this.Width - CLOSE_BUTTON_WIDTH - MAX_BUTTON_WIDTH - 1, 1, MAX_BUTTON_WIDTH, BUTTON_HEIGHT);
                    }
                    else
                    {
                        g.DrawImage(skin.ButtonMaxOver(), this.Width - CLOSE_BUTTON_WIDTH - MAX_BUTTON_WIDTH - 1, 1, MAX_BUTTON_WIDTH, BUTTON_HEIGHT);
                    }
                }
                else
                {
                    if (IsWindowMaxState)
                    {
                        g.DrawImage(skin.ButtonNormal(), this.Width - CLOSE_BUTTON_WIDTH - MAX_BUTTON_WIDTH - 1, 1, MAX_BUTTON_WIDTH, BUTTON_HEIGHT);
                    }
                    else
                    {
                        g.DrawImage(skin.ButtonMax(), this.Width - CLOSE_BUTTON_WIDTH - MAX_BUTTON_WIDTH - 1, 1, MAX_BUTTON_WIDTH, BUTTON_HEIGHT);
                    }
                }
            }
            if (this.MinimizeBox)
            {
                if (STATUS_MIN_BUTTON_OVER)
                {
                    g.DrawImage(skin.ButtonMinOver(), this.Width - CLOSE_BUTTON_WIDTH - MAX_BUTTON_WIDTH - MIN_BUTTON_WIDTH - 1, 1, MIN_BUTTON_WIDTH, BUTTON_HEIGHT);
                }
                else
                {
                    g.DrawImage(skin.ButtonMin(), this.Width - CLOSE_BUTTON_WIDTH - MAX_BUTTON_WIDTH - MIN_BUTTON_WIDTH - 1, 1, MIN_BUTTON_WIDTH, BUTTON_HEIGHT);
                }
            }

            // Subclass drawing comes after the caption and buttons and before the outline.
            OnCustomPaint(g);
            Pen borderPen = new Pen(skin.BorderColor(), 1);
            g.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);
            borderPen.Dispose();

            // 画背景图到窗体
            bufferedGraphics.Render(e.Graphics);
            g.Dispose();
            bufferedGraphics.Dispose();
        }
        #endregion 子类方法



        #region 父类方法
       
        #region 鼠标动作
        /// <summary>
        /// 响应窗体鼠标弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FENRALIOForm_MouseUp(object sender, MouseEventArgs e)
        {
            // The release ends the press whether or not an action was running.
            IsMouseDown = false;
            if (mouse != null)
            {
                // An empty Region gives no bounds to apply; the form keeps its size and place, and
                // the action ends here so a later press elsewhere does not take it up.
                if (mouse.Region.Width == 0 || mouse.Region.Height == 0)
                {
                    ControlPaint.DrawReversibleFrame(Rectangle.Empty, Color.White, FrameStyle.Dashed);
                    mouse = null;
                    return;
                }
                // Region becomes the new screen position and size, and the restore bounds follow
                // it so a later restore returns here.
                Location = new Point(mouse.Region.X, mouse.Region.Y);
                this.Size = new Size(mouse.Region.Width, mouse.Region.Height);

                bufferWidth = this.Width;
                bufferHeight = this.Height;
                bufferY = this.Location.Y;
                bufferX = this.Location.X;
                // DrawReversibleFrame inverts screen pixels, so drawing the same rectangle again
                // puts them back.
                ControlPaint.DrawReversibleFrame(mouse.Region, Color.White, FrameStyle.Dashed);
                this.Invalidate();
            }
            // Cleared in every case so the next press starts from no action.
            mouse = null;
        }
        /// <summary>
        /// 自定义MouseDown操作
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCustomMouseDown(MouseEventArgs e)
        {
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        protected virtual void CloseForm()
        {
            // Closed is already true while the closing events raised inside Close run.
            this.DialogResult = DialogResult.No;
            this.Closed = true;
            this.Close();
        }
        /// <summary>
        /// 响应窗体鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FENRALIOForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button starts anything; x and y keep the press point for DoubleClick
            // and for MouseDrag.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            IsMouseDown = true;
            x = e.X;
            y = e.Y;
            // Caption buttons are checked first. After one is handled the method still calls
            // OnCustomMouseDown and may go on to set up a drag or resize below.
            if (isCloseButtonOver(e))
            {
                CloseForm();
            }else if(isMaxButtonOver(e))
            {
                this.ShowMaxOrNormal();
            }else if(isMinButtonOver(e))
            {
                // The min hit area is tested even when MinimizeBox is false; this return skips
                // OnCustomMouseDown and any drag setup.
                if(this.MinimizeBox == false){
                    return;
                }
                // The hover flag is cleared before minimising, so the button is drawn
                // unhighlighted when the form comes back.
                STATUS_MIN_BUTTON_OVER = false;
                WindowState = FormWindowState.Minimized;
            }
            OnCustomMouseDown(e);
            // A maximised form is never dragged or resized.
            if (IsWindowMaxState)
            {
                return;
            }
            if (!this.MaximizeBox)
            {
                // 如果不支持最大化则只支持拖动
                if (e.Y > 0 && e.Y <= TOP + TITLE_HEIGHT && e.X >= 0 && e.X <= this.Width - CLOSE_BUTTON_WIDTH)
                {
                    
                    // The drag band runs from the top edge down to TOP + TITLE_HEIGHT (30 px) and
                    // across to Width - CLOSE_BUTTON_WIDTH.
                    mouse = new MouseDrag(x, y);
                }
            }
            else
            {
                // Corners are tested before edges because a corner point also lies in both edge
                // bands; this order decides which action wins. Each corner zone is a LEFT by TOP
                // square, e.g. 0..5 by 0..5 at the top left.
                if (e.X <= LEFT && e.Y <= TOP && e.Y >= 0 && e.X >= 0)
                {
                    mouse = new MouseSizeTopLeft(Location.X, Location.Y, this.Width, this.Height);
                }
                else if (e.X >= 0 && e.Y >= this.Height - BOTTOM && e.Y <= Height && e.X <= LEFT)
                {
                    mouse = new MouseSizeBottomLeft(Location.X, Location.Y, this.Width, this.Height);
                }
                else if (e.X >= this.Width - RIGHT && e.Y >= 0 && e.Y <= TOP && e.X <= this.Width)
                {
                    mouse = new MouseSizeTopRight(Location.X, Location.Y, this.Width, this.Height);
                }
                else if (e.X >= this.Width - RIGHT && e.Y >= this.Height - BOTTOM && e.Y <= Height && e.X <= this.Width)
                {
                    mouse = new MouseSizeBottomRight(Location.X, Location.Y, this.Width, this.Height);
                }
                else if (e.X >= 0 && e.X <= LEFT)
                {
                    // Edge actions get values from one axis only: left and right take X values,
                    // top and bottom take Y values and the height.
                    mouse = new MouseSizeLeft(Location.X, this.Width);
                }
                else if (e.X >= this.Width - RIGHT && e.X <= this.Width)
                {
                    mouse = new MouseSizeRight(Location.X);
                }
                else if (e.Y >= 0 && e.Y <= TOP)
                {
                    mouse = new MouseSizeTop(Location.Y, this.Height);
                }
                else if (e.Y >= this.Height - BOTTOM && e.Y <= this.Height)
                {
                    mouse = new MouseSizeBottom(Location.Y, this.Height);
                }
                else if (e.Y > TOP && e.Y <= TOP + TITLE_HEIGHT && e.X >= 0 && e.X <= this.Width - MIN_BUTTON_WIDTH - MAX_BUTTON_WIDTH - CLOSE_BUTTON_WIDTH)
                {
                    // Title drag: below the top resize band (y from 6 to 30) and left of all
                    // caption buttons.
                    mouse = new MouseDrag(x, y);
                }
            }
        }

        /// <summary>
        /// 自定义鼠标移动
        /// </summary>
        /// <param name="e"></param>
        protected virtual bool OnCustomMouseMove(MouseEventArgs e)
        {
            // Returning true makes FENRALIOForm_MouseMove invalidate the form; the default asks
            // for nothing.
            return false;
        }

        /// <summary>
        /// 响应窗体鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FENRALIOForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //重绘按钮
     
            bool close_button_over_temp = STATUS_CLOSE_BUTTON_OVER;
            bool max_button_over_temp = STATUS_MAX_BUTTON_OVER;
            bool min_button_over_temp = STATUS_MIN_BUTTON_OVER;
            // The flags are recomputed on every move, and the form is invalidated only when one of
            // them changed, so plain movement over the caption does not repaint.
            STATUS_CLOSE_BUTTON_OVER = isCloseButtonOver(e);
            STATUS_MAX_BUTTON_OVER = isMaxButtonOver(e);
            STATUS_MIN_BUTTON_OVER = isMinButtonOver(e);
            if (close_button_over_temp != STATUS_CLOSE_BUTTON_OVER || max_button_over_temp != STATUS_MAX_BUTTON_OVER || min_button_over_temp != STATUS_MIN_BUTTON_OVER)
                this.Invalidate();
            if (this.OnCustomMouseMove(e))
                this.Invalidate();
          

            //重绘按钮结束
            if (IsWindowMaxState)
            {
                return;
            }
            // Without a max box only a drag can have been set up, and the cursor shape is left
            // alone.
            if (!this.MaximizeBox)
            {
                if (!IsMouseDown)
                {
                    return;
                }
                if (mouse != null && mouse is MouseDrag)
                {
                    ControlPaint.DrawReversibleFrame(mouse.Region, Color.White, FrameStyle.Dashed);
                    // Control.MousePosition is in screen coordinates, unlike e.X and e.Y, so the
                    // action gets the absolute cursor position after the outline is drawn over its
                    // current Region.
                    mouse.Action(Control.MousePosition.X, Control.MousePosition.Y, this);
                }
            }
            else
            {
                // The cursor is updated before the pressed check, so resize arrows show while
                // merely hovering near an edge.
                this.Cursor = CheckCursorType(e.X, e.Y);
                if (!IsMouseDown)
                {
                    return;
                }
                if (mouse != null)
                {
                    ControlPaint.DrawReversibleFrame(mouse.Region, Color.White, FrameStyle.Dashed);
                    mouse.Action(Control.MousePosition.X, Control.MousePosition.Y, this);
                }
            }
        }
        #endregion 鼠标动作
        #region 按钮处理
        private bool isCloseButtonOver(MouseEventArgs e)
        {
            // Close hit area: from the button's left edge to LEFT px short of the form's right
            // edge, y from TOP to BUTTON_HEIGHT. With Width 300 that is x 264..295, y 5..20.
            return e.X >= this.Width - CLOSE_BUTTON_WIDTH && e.X <= this.Width - LEFT && e.Y >= TOP && e.Y <= BUTTON_HEIGHT;
        }
        private bool isMaxButtonOver(MouseEventArgs e)
        {
            // With Width 300 the max area is x 240..259. When MAX_BUTTON_WIDTH is 0 the lower
            // bound (Width - 36) exceeds the upper (Width - 41), so this never matches.
            return e.X >= this.Width - (CLOSE_BUTTON_WIDTH + MAX_BUTTON_WIDTH) && e.X <= this.Width - (LEFT + CLOSE_BUTTON_WIDTH) && e.Y >= TOP && e.Y <= BUTTON_HEIGHT;
        }
        private bool isMinButtonOver(MouseEventArgs e)
        {
            // With Width 300 the min area is x 216..235, or 240..259 once MAX_BUTTON_WIDTH is 0.
            return e.X >= this.Width - (CLOSE_BUTTON_WIDTH + MAX_BUTTON_WIDTH + MIN_BUTTON_WIDTH) && e.X <= this.Width - (LEFT + CLOSE_BUTTON_WIDTH + MAX_BUTTON_WIDTH) && e.Y >= TOP && e.Y <= BUTTON_HEIGHT;
        }
        #endregion
        #region 光标类型
        /// <summary>
        /// 光标类型
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        private Cursor CheckCursorType(int X, int Y)
        {
            // While a button is held the cursor stays as it was, so a resize arrow is kept even if
            // the pointer leaves the edge band mid-resize.
            if (IsMouseDown)
                return this.Cursor;
            // Diagonal cursors cover the corner squares stretched 10 px along each edge. On a 300
            // by 200 form, (12, 3) and (3, 12) give SizeNWSE at the top left and (290, 197) at the
            // bottom right; the next branch does the same for the top right and bottom left.
            if (X <= LEFT + 10 && Y <= TOP || Y <= TOP + 10 && X <= LEFT || (X >= this.Width - RIGHT - 10 && Y >= this.Height - BOTTOM || Y >= this.Height - BOTTOM - 10 && X >= this.Width - RIGHT))
            {
                return Cursors.SizeNWSE;
            }
            else if (Y <= TOP + 10 && X >= this.Width - RIGHT || Y <= TOP && X >= this.Width - RIGHT - 10 || (X <= LEFT && Y >= this.Height - BOTTOM - 10 || Y >= this.Height - BOTTOM && X <= LEFT + 10))
            {
                return Cursors.SizeNESW;
            }
            else if (X >= this.Width - RIGHT || X <= LEFT)
            {
                return Cursors.SizeWE;
            }
            else if (Y >= this.Height - BOTTOM || Y <= TOP)
            {
                return Cursors.SizeNS;
            }
            else
            {
                return Cursors.Arrow;
            }
        }
        #endregion 光标类型
        /// <summary>
        /// 显示方式
        /// </summary>
        public void ShowMaxOrNormal()
        {
            if (!MaximizeBox)
            {
                return;
            }
            // The state is decided by comparing the size with the working area, not by
            // IsWindowMaxState: a form already exactly that size is restored, any other size is
            // maximised.
            if (Size.Width != SystemInformation.WorkingArea.Width || Size.Height != SystemInformation.WorkingArea.Height)
            {

                IsWindowMaxState = true;

                // The current bounds are saved first so a later restore can put the form back.
                bufferWidth = this.Width;
                bufferHeight = this.Height;
                bufferX = Location.X;
                bufferY = Location.Y;


                //最大化
                Size = new System.Drawing.Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);

                // Placed at the working area's origin so the form covers exactly the screen area
                // outside the taskbar.
                Location = SystemInformation.WorkingArea.Location;
                this.Invalidate();
            }
            else
            {
                // Zero restore bounds get a fixed 1024 by 600 size; the saved position is still
                // used.
                if (bufferWidth == 0 || bufferHeight == 0)
                {
                    bufferWidth = 1024;
                    bufferHeight = 600;
                }

                IsWindowMaxState = false;
                Size = new System.Drawing.Size(bufferWidth, bufferHeight);
                Location = new System.Drawing.Point(bufferX, bufferY);
                this.Invalidate();
            }
        }

        /// <summary>
        /// 必须继承事件
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches the mouse move, press, release and paint handlers attached in the
            // constructor.
            this.MouseMove -= new System.Windows.Forms.MouseEventHandler(FENRALIOForm_MouseMove);
            this.MouseDown -= new System.Windows.Forms.MouseEventHandler(FENRALIOForm_MouseDown);
            this.MouseUp -= new System.Windows.Forms.MouseEventHandler(FENRALIOForm_MouseUp);
            this.Paint -= new System.Windows.Forms.PaintEventHandler(FENRALIOForm_Paint);
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// 必须
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 必须
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FENRALIOForm));
            this.SuspendLayout();
            // 
            // FENRALIOForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

            this.Name = "FENRALIOForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
