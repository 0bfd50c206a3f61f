/*
 * Paints a progress bar by hand as a white box with a one-pixel outline in BackgroundColor and a
 * solid bar in the same colour whose width follows Value over Maximum.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EvvoZa.Controls
{
    public class FENRALIOProgressBar : ProgressBar
    {
        /// <summary>
        /// Colour of the outline and the filled bar; BackColor is only used to clear the buffer
        /// before the white fill covers it.
        /// </summary>
        private Color backgroundColor = Color.FromArgb(46, 148, 202);
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }
        public FENRALIOProgressBar()
        {
            this.Paint += new PaintEventHandler(FENRALIOProgressBar_Paint);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        private void FENRALIOProgressBar_Paint(object sender, PaintEventArgs e)
        {
            BufferedGraphicsContext current = BufferedGraphicsManager.Current;
            BufferedGraphics bufferedGraphics = current.Allocate(e.Graphics, e.ClipRectangle);
            Graphics g = bufferedGraphics.Graphics;

            // Set the quality for the graphics & the pixel offsets. This is of course needed to produce the antialiasing effect.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            g.Clear(this.BackColor);


            // New Rectangle
            using (SolidBrush white = new SolidBrush(Color.FromArgb(255, 255, 255)))
                g.FillRectangle(white, new Rectangle(0, 0, this.Width, this.Height));

            Pen pen = new Pen(backgroundColor, 1);
            g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            pen.Dispose();

            // Bar width is (Width - 5) * Value / Maximum in integer arithmetic, multiplying first
            // so small ratios are not cut to 0; for Width 205, Value 50 and Maximum 100 it is 200
            // * 50 / 100 = 100 px, starting at x = 2 inside the outline.
            using (SolidBrush fill = new SolidBrush(backgroundColor))
                g.FillRectangle(fill, new Rectangle(2, 2, (this.Width - 5) * this.Value / this.Maximum, this.Height - 5));
            bufferedGraphics.Render(e.Graphics);
            g.Dispose();
            bufferedGraphics.Dispose();
        }
    }
}
