using EvvoZa.Com.Evsavo.Skins;

namespace EvvoZa.Com.Evsavo.Manager
{
    /// <summary>
    /// Holds the skin in force. Until SkinValue is set it is the default skin, so forms built
    /// before the settings are read still have one.
    /// </summary>
    public class SkinManager
    {
        private static SkinManager instance = null;

        private string skinValue = SkinConfig.SKIN_DEFAULT;
        private ISkin customSkin = new GreenSkin();

        public static SkinManager GetInstance()
        {
            if (instance == null)
                instance = new SkinManager();
            return instance;
        }

        /// <summary>
        /// One of SkinConfig's SKIN_* values; default, and any value it does not name, is green.
        /// </summary>
        public string SkinValue
        {
            get { return skinValue; }
            set
            {
                skinValue = value;
                if (value == SkinConfig.SKIN_YELLOW)
                    customSkin = new YellowSkin();
                else if (value == SkinConfig.SKIN_RED)
                    customSkin = new RedSkin();
                else
                    customSkin = new GreenSkin();
            }
        }

        /// <summary>
        /// 当前使用的皮肤
        /// </summary>
        public ISkin CustomSkin
        {
            get { return customSkin; }
        }
    }
}
