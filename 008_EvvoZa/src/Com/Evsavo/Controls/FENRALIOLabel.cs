/*
 * Sets up a label with transparent background support enabled, a transparent back colour, dark
 * grey system text colour and a fixed 10-point font.
 */
using System.Drawing;

namespace EvvoZa.Com.Evsavo.Controls
{
    public class FENRALIOLabel : System.Windows.Forms.Label
    {
        public FENRALIOLabel()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Font = new System.Drawing.Font("微软雅黑", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

        }
    }
}
