/*
 * Supplies the green theme: each ISkin image method hands back the matching member of the Green
 * resources, and the colour methods return fixed RGB values for the border, the menu states, the
 * menu text and the progress bar. The class holds no state, so one instance can be shared and the
 * methods can be called in any order.
 */
namespace EvvoZa.Com.Evsavo.Skins
{
    using System.Drawing;

    public class GreenSkin : ISkin
    {
        /// <summary>
        /// Each image accessor forwards directly to Green with no caching or null check here, so
        /// whatever Green yields is passed on unchanged.
        /// </summary>
        public Image SkinLogo()
        {
            return Green.GREEN_LOGO;
        }
        public Image SkinMenuBackground()
        {
            return Green.GREEN_menu_background;
        }
        public Image SkinMenuTool()
        {
            return Green.GREEN_MENU_TOOL;
        }
        public Image ButtonClose()
        {
            return Green.GREEN_CLOSE;
        }
        public Image ButtonCloseOver()
        {
            return Green.GREEN_CLOSE_OVER;
        }
        public Image ButtonMax()
        {
            return Green.GREEN_MAX;
        }
        public Image ButtonMaxOver()
        {
            return Green.GREEN_MAX_OVER;
        }
        public Image ButtonNormal()
        {
            return Green.GREEN_NORMAL;
        }
        public Image ButtonNormalOver()
        {
            return Green.GREEN_NORMAL_OVER;
        }
        public Image ButtonMin()
        {
            return Green.GREEN_MIN;
        }
        public Image ButtonMinOver()
        {
            return Green.GREEN_MIN_OVER;
        }
        public Image ButtonMenu()
        {
            return Green.GREEN_MENU;
        }
        public Image ButtonMenuOver()
        {
            return Green.GREEN_MENU_OVER;
        }
        public Image ButtonOpinion()
        {
            return Green.GREEN_OPINION;
        }
        public Image ButtonOpinionOver()
        {
            return Green.GREEN_OPINION_OVER;
        }

        public Color BorderColor()
        {
            return Color.FromArgb(53, 101, 81);
        }

        /// <summary>
        /// Brushes.White is a shared system brush that callers must not dispose; YellowSkin instead
        /// builds a new brush on each call.
        /// </summary>
        public Brush TitleColor()
        {
            return Brushes.White;
        }

        public Color MenuSelectedColor()
        {
            //#208F5D
            return Color.FromArgb(32, 143, 93);
        }

        public Color MenuOverColor()
        {
            //#7AECB9
            return Color.FromArgb(122, 236, 185);
        }

        public Color MenuTextColor()
        {
            return Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Progress bar fill is close to, but not the same as, MenuSelectedColor (35,146,95 against
        /// 32,143,93).
        /// </summary>
        public Color ProgressBarColor()
        {
            return Color.FromArgb(35, 146, 95);
        }
    }
}
