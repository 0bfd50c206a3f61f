/*
 * Supplies the red theme in the same shape as GreenSkin: image methods forward to the matching Red
 * resource members, and colour methods return fixed RGB values. It keeps no state, so switching
 * theme comes down to which ISkin instance a caller holds.
 */
namespace EvvoZa.Com.Evsavo.Skins
{
    using System.Drawing;

    public class RedSkin : ISkin
    {
        /// <summary>
        /// No lookup logic lives here, so changing a picture means changing the Red resources, not
        /// this method.
        /// </summary>
        public Image SkinLogo()
        {
            return Red.RED_LOGO;
        }
        public Image SkinMenuBackground()
        {
            return Red.RED_menu_background;
        }
        public Image SkinMenuTool()
        {
            return Red.RED_MENU_TOOL;
        }
        public Image ButtonClose()
        {
            return Red.RED_CLOSE;
        }
        public Image ButtonCloseOver()
        {
            return Red.RED_CLOSE_OVER;
        }
        public Image ButtonMax()
        {
            return Red.RED_MAX;
        }
        public Image ButtonMaxOver()
        {
            return Red.RED_MAX_OVER;
        }
        public Image ButtonNormal()
        {
            return Red.RED_NORMAL;
        }
        public Image ButtonNormalOver()
        {
            return Red.RED_NORMAL_OVER;
        }
        public Image ButtonMin()
        {
            return Red.RED_MIN;
        }
        public Image ButtonMinOver()
        {
            return Red.RED_MIN_OVER;
        }
        public Image ButtonMenu()
        {
            return Red.RED_MENU;
        }
        public Image ButtonMenuOver()
        {
            return Red.RED_MENU_OVER;
        }
        public Image ButtonOpinion()
        {
            return Red.RED_OPINION;
        }
        public Image ButtonOpinionOver()
        {
            return Red.RED_OPINION_OVER;
        }

        /// <summary>
        /// Border uses a greyer tone (128,88,91) than the saturated MenuSelectedColor (210,26,53).
        /// </summary>
        public Color BorderColor()
        {
            return Color.FromArgb(128, 88, 91);
        }

        /// <summary>
        /// Brushes.White is a shared system brush, so the caller must not dispose it.
        /// </summary>
        public Brush TitleColor()
        {
            return Brushes.White;
        }

        public Color MenuSelectedColor()
        {
            //#D21A35
            return Color.FromArgb(210, 26, 53);
        }

        public Color MenuOverColor()
        {
            //#F6788A
            return Color.FromArgb(246, 120, 138);
        }

        public Color MenuTextColor()
        {
            return Color.FromArgb(255, 255, 255);
        }

        public Color ProgressBarColor()
        {
            return Color.FromArgb(160, 65, 71);
        }
    }
}
