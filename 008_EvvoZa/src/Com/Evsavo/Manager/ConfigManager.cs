/*
 * Reads skin.json from the program's folder as UTF-8 and returns the SkinConfig that
 * parseConfigJSON builds from it; a missing file throws from File.ReadAllText.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using EvvoZa.Com.Evsavo.Skins;

namespace EvvoZa.Com.Evsavo.Manager
{
    public class ConfigManager
    {
        /// <summary>
        /// 皮肤配置文件，与程序在同一目录。
        /// </summary>
        public const string SKIN_CONFIG_FILE = "skin.json";

        public static SkinConfig GetSkinConfig()
        {
            string json = File.ReadAllText(Path.Combine(Application.StartupPath, SKIN_CONFIG_FILE), Encoding.UTF8);
            return new SkinConfig().parseConfigJSON(json);
        }
    }
}
