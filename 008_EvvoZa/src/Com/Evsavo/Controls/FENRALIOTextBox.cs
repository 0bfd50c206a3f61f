/*
 * A text box that paints its own one-pixel border over the window edge after the system has
 * painted, coloured by focus and mouse hover. Mouse and focus overrides update the hover flag and
 * invalidate the control, which later produces the paint messages that WndProc handles. WndProc
 * lets the base class paint first, then draws on a window device context and releases it. The
 * custom border is drawn only when BorderStyle is FixedSingle; with any other style the system
 * border is left alone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvvoZa.Com.Evsavo.Controls
{
    [ToolboxItem(true)]
    public class FENRALIOTextBox : TextBox
    {
        /// <summary>
        /// Gets a device context for the whole window, including the non-client edge where the
        /// border sits. Each one obtained here must be handed back through ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// When false, mouse and focus changes do not repaint, and the border always uses
        /// _BorderColor.
        /// </summary>
        private bool _HotTrack = true;

        private Color _BorderColor = Color.FromArgb(160, 160, 160);

        private Color _HotColor = Color.FromArgb(51, 94, 168);

        /// <summary>
        /// Set by every mouse move and cleared on mouse leave. WndProc reads it when choosing the
        /// border colour.
        /// </summary>
        private bool _IsMouseOver = false;

        public FENRALIOTextBox()
        {
            // The transparent-background style has to be enabled before Color.Transparent is
            // assigned, because WinForms rejects a transparent BackColor on a control without it.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.ForeColor = SystemColors.ControlDarkDark;
            this.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }

        /// <summary>
        /// 获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效")]
        [Category("行为")]
        [DefaultValue(true)]
        public bool HotTrack
        {
            get { return _HotTrack; }
            // Invalidate makes the border repaint at once with the new setting, and the same holds
            // for the two colour setters below.
            set { _HotTrack = value; Invalidate(); }
        }

        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Description("获得或设置控件的边框颜色")]
        [Category("外观")]
        [DefaultValue(typeof(Color), "#A7A6AA")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; Invalidate(); }
        }

        /// <summary>
        /// 获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效")]
        [Category("外观")]
        [DefaultValue(typeof(Color), "#335EA8")]
        public Color HotColor
        {
            get { return _HotColor; }
            set { _HotColor = value; Invalidate(); }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // With hot tracking on, this repaints on every mouse move over the control, not only
            // when the pointer enters.
            _IsMouseOver = true;

            if (_HotTrack)
            {
                Invalidate();
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _IsMouseOver = false;

            if (_HotTrack)
            {
                Invalidate();
            }

            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus changes only trigger a repaint. Focused itself is read later, while the border
            // is drawn.
            if (_HotTrack)
            {
                Invalidate();
            }

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_HotTrack)
            {
                Invalidate();
            }

            base.OnLostFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The base call runs first so the system finishes its own painting and the custom
            // border is drawn on top of it.
            base.WndProc(ref m);
            if (m.Msg == 0x000F || m.Msg == 0x0133)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);
                // A zero handle means there is nothing to draw on, so the method returns without
                // changing m.Result.
                if (hDC.ToInt32() == 0)
                {
                    return;
                }
                if (this.BorderStyle == BorderStyle.FixedSingle)
                {
                    Pen p = new Pen(_BorderColor, 1);
                    // Focus takes priority, then hover. With hot tracking off, the pen keeps
                    // _BorderColor.
                    if (_HotTrack)
                    {
                        if (Focused)
                        {
                            p.Color = _HotColor;
                        }
                        else if (_IsMouseOver)
                        {
                            p.Color = _HotColor;
                        }
                        else
                        {
                            p.Color = _BorderColor;
                        }
                    }
                    Graphics g = Graphics.FromHdc(hDC);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The size is reduced by one because a one-pixel pen covers width plus one
                    // pixels. For a 100×24 control, the rectangle runs from (0,0) to (99,23),
                    // which is the outermost ring of pixels.
                    g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                    g.Dispose();
                    p.Dispose();
                }
                // The graphics object and pen are disposed before the device context is released,
                // so nothing still uses the context when it is returned.
                m.Result = IntPtr.Zero;
                ReleaseDC(m.HWnd, hDC);
            }
        }
    }
}
