/*
 * Draws a flat push button entirely by hand: a white face with a grey one-pixel border and centred
 * text, a light grey face while the pointer is over it, and grey text when disabled. Mouse enter
 * and leave flip a single hover flag and request a repaint only when that flag actually changes.
 * The Paint handler reads the flag together with Enabled to pick one of three colour sets. Each
 * frame is composed in an off-screen buffer and copied to the screen in one step.
 */
using System;
using System.Drawing;
namespace EvvoZa.Com.Evsavo.Controls
{
    public class FENRALIOButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// True between MouseEnter and MouseLeave; the Paint handler reads it to choose the hover
        /// colours.
        /// </summary>
        private bool ButtonOver = false;
        public FENRALIOButton():base()
        {
            this.Paint += new System.Windows.Forms.PaintEventHandler(FENRALIOButton_Paint);
            // MouseEnter rather than MouseHover, so the highlight appears at once instead of after
            // the hover delay.
            this.MouseEnter += new EventHandler(FENRALIOButton_MouseEnter);
            this.MouseLeave += new EventHandler(FENRALIOButton_MouseLeave);
            // With UserPaint set the control paints itself instead of leaving it to the system, so
            // the Paint handler alone defines how the button looks.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
                        
            // Default size of 80 by 30 pixels; the designer or a caller can still change it after
            // construction.
            this.Width = 80;
            this.Height = 30;
        }
        private void FENRALIOButton_MouseLeave(object sender, EventArgs e)
        {
            // Invalidating only on a real change means a leave that finds the flag already false
            // causes no extra repaint.
            if (ButtonOver)
            {
                ButtonOver = false;
                this.Invalidate();
            }
        }
        private void FENRALIOButton_MouseEnter(object sender, EventArgs e)
        {
            if (!ButtonOver)
            {
                ButtonOver = true;
                this.Invalidate();
            }
        }
        private void FENRALIOButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            BufferedGraphicsContext current = BufferedGraphicsManager.Current;
            // The buffer covers only the clip rectangle being repainted; drawing still uses client
            // coordinates, and Render copies the finished image onto e.Graphics at the end, which
            // avoids flicker.
            BufferedGraphics bufferedGraphics = current.Allocate(e.Graphics, e.ClipRectangle);
            Graphics g = bufferedGraphics.Graphics;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            g.Clear(this.BackColor);          
            // Disabled is checked first, so a disabled button keeps its grey-text look even if
            // ButtonOver is still true.
            if (this.Enabled == false)
            {
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width, this.Height));
                Font font = new Font("微软雅黑", 10, FontStyle.Regular);
                StringFormat format = new StringFormat();
                format.LineAlignment = System.Drawing.StringAlignment.Center;
                format.Alignment = System.Drawing.StringAlignment.Center;
                g.DrawString(this.Text, font, Brushes.Gray, new Rectangle(0, 0, this.Width, this.Height), format);
                Pen pen = new Pen(Color.FromArgb(160, 160, 160), 1);
                // DrawRectangle outlines one pixel past the given width and height, so Width - 1
                // and Height - 1 keep the border inside the control, e.g. columns 0 to 79 on an
                // 80-pixel-wide button.
                g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                font.Dispose(); format.Dispose(); pen.Dispose();
            }
            else
            { 
                if (ButtonOver)
                {
                    // Hover state: light grey face, black text and a slightly darker border (153
                    // instead of 160 per channel).
                    g.FillRectangle(Brushes.Gainsboro, new Rectangle(0, 0, this.Width, this.Height));
                    Font font = new Font("微软雅黑", 10, FontStyle.Regular);
                    StringFormat format = new StringFormat();
                    format.LineAlignment = System.Drawing.StringAlignment.Center;
                    format.Alignment = System.Drawing.StringAlignment.Center;
                    g.DrawString(this.Text, font, Brushes.Black, new Rectangle(0, 0,this.Width,this.Height), format);
                    Pen pen = new Pen(Color.FromArgb(153, 153, 153), 1);
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    font.Dispose(); format.Dispose(); pen.Dispose();
                }
                else
                {
                    // Normal state: the same face and border colours as the disabled state, but
                    // with black text.
                    g.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width, this.Height));
                    Font font = new Font("微软雅黑", 10, FontStyle.Regular);
                    StringFormat format = new StringFormat();
                    format.LineAlignment = System.Drawing.StringAlignment.Center;
                    format.Alignment = System.Drawing.StringAlignment.Center;
                    g.DrawString(this.Text, font, Brushes.Black, new Rectangle(0, 0, this.Width, this.Height), format);
                    Pen pen = new Pen(Color.FromArgb(160, 160, 160), 1);
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    font.Dispose(); format.Dispose(); pen.Dispose();
                }
            }
            bufferedGraphics.Render(e.Graphics);
            g.Dispose();
            bufferedGraphics.Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            // Detaches the handlers attached in the constructor before the base class releases the
            // control.
            this.MouseEnter -= new EventHandler(FENRALIOButton_MouseEnter);
            this.MouseLeave -= new EventHandler(FENRALIOButton_MouseLeave);
            this.Paint -= new System.Windows.Forms.PaintEventHandler(FENRALIOButton_Paint);
            base.Dispose(disposing);
        }
    }
}
