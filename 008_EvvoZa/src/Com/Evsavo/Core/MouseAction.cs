/*
 * Computes the new window bounds while a form is dragged or resized, and shows them as a dashed
 * frame. Each subclass is built with the form's position, size or grab offset at the start of the
 * gesture. On each cursor position, in screen coordinates, Action works out the new bounds and
 * passes them to SetRegion. SetRegion clamps the size, stores the result in Region and draws a
 * reversible frame there. The frame is drawn by inverting pixels, so drawing the same rectangle a
 * second time restores the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoZa.Com.Evsavo.Core
{
    public abstract class MouseAction
    {
        public abstract void Action(int ScreenX, int ScreenY, Form form);

        private Rectangle region;

        public Rectangle Region
        {
            get { return region; }
            set { region = value; }
        }

        /// <summary>
        /// The width and height are first capped at the working area, then raised to the form's
        /// MinimumSize, so the minimum wins if the two conflict. Example with a 1920-wide working
        /// area and a 300-wide minimum: a request of 2500 gives 1920, and a request of 100 gives
        /// 300. X and Y are stored without clamping.
        /// </summary>
        public void SetRegion(int x, int y, int width, int height, Form form)
        {
            region.X = x;
            region.Y = y;
            region.Width = Math.Min(SystemInformation.WorkingArea.Width, width);
            region.Height = Math.Min(SystemInformation.WorkingArea.Height, height);
            region.Width = Math.Max(region.Width, form.MinimumSize.Width);
            region.Height = Math.Max(region.Height, form.MinimumSize.Height);
                        
            ControlPaint.DrawReversibleFrame(region,Color.White,FrameStyle.Dashed);
        }
    }

    public class MouseDrag : MouseAction
    {
        private int x, y;

        /// <summary>
        /// hitX and hitY are the grab point's offset inside the form. Subtracting them keeps that
        /// point under the cursor. Example: grabbed at (30,10) with the cursor at (500,300), the
        /// frame is placed at (470,290) and keeps the form's current size.
        /// </summary>
        public MouseDrag(int hitX, int hitY)
        {
            x = hitX;
            y = hitY;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            this.SetRegion(ScreenX - x, ScreenY - y, form.Size.Width, form.Size.Height, form);
        }
    }

    public class MouseSizeTopLeft : MouseAction
    {
        private int lx, ly;
        private int width, height;

        public MouseSizeTopLeft(int LocationX, int LocationY, int Width, int Height)
        {
            lx = LocationX;
            ly = LocationY;
            width = Width;
            height = Height;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // The left and top edges follow the cursor while the right edge stays at lx+width and
            // the bottom at ly+height. Example: lx=100, width=400 and a cursor at x=150 give width
            // 350, with the right edge still at 500.
            SetRegion(ScreenX, ScreenY , width - ScreenX + lx, height - ScreenY + ly, form);
        }
    }

    public class MouseSizeLeft : MouseAction
    {
        private int lx;
        private int width;

        public MouseSizeLeft(int LocationX, int Width)
        {
            lx = LocationX;
            width = Width;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // Only the left edge moves; the top and height come from the form as it is now.
            SetRegion(ScreenX, form.Location.Y, width - ScreenX + lx, form.Size.Height, form);
        }
    }

    public class MouseSizeBottomLeft : MouseAction
    {
        private int lx, ly;
        private int width, height;
        public MouseSizeBottomLeft(int LocationX, int LocationY, int Width, int Height)
        {
            lx = LocationX;
            ly = LocationY;
            width = Width;
            height = Height;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // The top stays at ly, the left edge follows the cursor, and the height is the
            // distance from ly down to the cursor.
            SetRegion(ScreenX, ly, width - ScreenX + lx, ScreenY - ly, form);
        }
    }

    public class MouseSizeBottom : MouseAction
    {
        private int ly;
        private int height;

        public MouseSizeBottom(int LocationY, int Height)
        {
            ly = LocationY;
            height = Height;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // A cursor above ly gives a negative height, which the minimum-size step in SetRegion
            // raises.
            SetRegion(form.Location.X, ly, form.Size.Width,ScreenY - ly, form);
        }
    }

    public class MouseSizeBottomRight : MouseAction
    {
        private int lx, ly;
        private int width, height;
        public MouseSizeBottomRight(int LocationX, int LocationY, int Width, int Height)
        {
            lx = LocationX;
            ly = LocationY;
            width = Width;
            height = Height;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // The right and bottom edges follow the cursor. Example: lx=100 with the cursor at
            // x=600 gives width 500.
            SetRegion(form.Location.X, form.Location.Y, ScreenX - lx, ScreenY - ly, form);
        }
    }

    public class MouseSizeRight : MouseAction
    {
        private int lx;
        
        public MouseSizeRight(int LocationX)
        {
            lx = LocationX;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            SetRegion(form.Location.X, form.Location.Y, ScreenX - lx, form.Size.Height, form);
        }
    }

    public class MouseSizeTopRight : MouseAction
    {
        private int lx, ly;
        private int width, height;

        public MouseSizeTopRight(int LocationX, int LocationY, int Width, int Height)
        {
            lx = LocationX;
            ly = LocationY;
            width = Width;
            height = Height;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // The left edge stays at lx while the top follows the cursor and the bottom stays at
            // ly+height.
            SetRegion(lx, ScreenY, ScreenX - lx, height - ScreenY + ly, form);
        }
    }

    public class MouseSizeTop : MouseAction
    {
        private int ly;
        private int height;

        public MouseSizeTop(int LocationY, int Height)
        {
            ly = LocationY;
            height = Height;
        }

        public override void Action(int ScreenX, int ScreenY, Form form)
        {
            // Only the top edge moves; the bottom stays at ly+height.
            SetRegion(form.Location.X, ScreenY,form.Size.Width, height - ScreenY + ly, form);
        }
    }
}
