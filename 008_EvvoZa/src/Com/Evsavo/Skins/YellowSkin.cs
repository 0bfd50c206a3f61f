/*
 * Supplies the yellow theme: image methods forward to the Yellow resource class, whose properties
 * call ResourceManager.GetObject on every access, and colour methods return fixed values. Unlike
 * the other skins, it pairs dark text with light menu colours and hands out a newly made title
 * brush.
 */
namespace EvvoZa.Com.Evsavo.Skins
{
    using System.Drawing;

    public class YellowSkin : ISkin
    {
        /// <summary>
        /// Nothing is cached here; each call triggers a new lookup through Yellow.ResourceManager
        /// under the resource name.
        /// </summary>
        public Image SkinLogo()
        {
            return Yellow.YELLOW_LOGO;
        }
        public Image SkinMenuBackground()
        {
            return Yellow.YELLOW_menu_background;
        }
        public Image SkinMenuTool()
        {
            return Yellow.YELLOW_MENU_TOOL;
        }
        public Image ButtonClose()
        {
            return Yellow.YELLOW_CLOSE;
        }
        public Image ButtonCloseOver()
        {
            return Yellow.YELLOW_CLOSE_OVER;
        }
        public Image ButtonMax()
        {
            return Yellow.YELLOW_MAX;
        }
        public Image ButtonMaxOver()
        {
            return Yellow.YELLOW_MAX_OVER;
        }
        public Image ButtonNormal()
        {
            return Yellow.YELLOW_NORMAL;
        }
        public Image ButtonNormalOver()
        {
            return Yellow.YELLOW_NORMAL_OVER;
        }
        public Image ButtonMin()
        {
            return Yellow.YELLOW_MIN;
        }
        public Image ButtonMinOver()
        {
            return Yellow.YELLOW_MIN_OVER;
        }
        public Image ButtonMenu()
        {
            return Yellow.YELLOW_MENU;
        }
        public Image ButtonMenuOver()
        {
            return Yellow.YELLOW_MENU_OVER;
        }
        public Image ButtonOpinion()
        {
            return Yellow.YELLOW_OPINION;
        }
        public Image ButtonOpinionOver()
        {
            return Yellow.YELLOW_OPINION_OVER;
        }

        public Color BorderColor()
        {
            return Color.FromArgb(84, 68, 0);
        }

        /// <summary>
        /// Allocates a new SolidBrush on every call, in the same colour as BorderColor (84,68,0);
        /// the caller owns it and should dispose it, unlike the shared Brushes.White returned by
        /// GreenSkin and RedSkin.
        /// </summary>
        public Brush TitleColor()
        {
            return new SolidBrush(Color.FromArgb(84, 68, 0));
        }

        public Color MenuSelectedColor()
        {
            //#A97924
            return Color.FromArgb(169, 121, 36);
        }

        public Color MenuOverColor()
        {
            //#F5DD7E
            return Color.FromArgb(245, 221, 126);
        }

        /// <summary>
        /// Dark text (48,19,0) in place of the white used by the other skins, since the menu
        /// colours in this skin are light.
        /// </summary>
        public Color MenuTextColor()
        {
            return Color.FromArgb(48, 19, 0);
        }

        public Color ProgressBarColor()
        {
            return Color.FromArgb(248, 237, 147);
        }
    }
}
