/*
 * Loads upload and submit settings from config/parameters.config under the startup folder into one
 * shared instance. GetInstance creates that instance on first use; loadConfig must then be called
 * on it to fill the two URLs and the two name/value dictionaries. NetUtil.NET_URL must already
 * hold the server base, because it is prefixed onto both URLs. A parsing failure is logged with an
 * alert box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using CDCore;
namespace CourseToPlatform
{
    public class CDConfig
    {
        public const string UPLOAD_URL = "uploadUrl";
        public const string SUBMIT_URL = "submitUrl";
        public const string UPLOAD_PARAMETERS = "uploadParameters";
        public const string SUBMIT_PARAMETERS = "submitParameters";
        public const string PARAMETER = "parameter";

        public Dictionary<string, string> parameterUpload = new Dictionary<string, string>();
        public Dictionary<string, string> parameterSubmit = new Dictionary<string, string>();

        public string uploadUrl;
        public string submitUrl;

        private static CDConfig instance = null;

        public static CDConfig GetInstance()
        {
            if (instance == null)
                instance = new CDConfig();
            return instance;
        }
        public static string ReadString(string path, string fileName)
        {
            // Joins the parts with a forward slash instead of Path.Combine; a missing file gives
            // an empty string rather than an exception.
            string fileFullName = path + "/" + fileName;
            if (!File.Exists(fileFullName))
                return "";
            StreamReader reader = new StreamReader(fileFullName, Encoding.UTF8);
            string allContent = reader.ReadToEnd();
            reader.Close();
            return allContent;
        }
        public void loadConfig()
        {
            // Cleared first so that a reload does not hit duplicate keys; if the file is absent,
            // the dictionaries stay empty and the URL fields keep their earlier values.
            parameterUpload.Clear();
            parameterSubmit.Clear();
            try
            {
                String configFileName = Path.Combine(Application.StartupPath, "config/parameters.config");
                if (File.Exists(configFileName))
                {
                    string xml = CDConfig.ReadString(Path.Combine(Application.StartupPath, "config"), "parameters.config");
                    XmlDocument myBaseConfig = new XmlDocument();
                    // A null resolver keeps the parser from fetching external DTDs or entities.
                    myBaseConfig.XmlResolver = null;
                    myBaseConfig.LoadXml(xml.Trim());
                    XmlElement myXmlElement = myBaseConfig.DocumentElement;
                    XmlNodeList xmlNodeList = myXmlElement.ChildNodes;

                    this.uploadUrl = NetUtil.NET_URL+ myXmlElement.Attributes[UPLOAD_URL].Value;
                    this.submitUrl = NetUtil.NET_URL + myXmlElement.Attributes[SUBMIT_URL].Value;

                    // Sections are taken by position: the root's first child holds the upload
                    // parameters and its second holds the submit parameters, with each entry
                    // carrying name and value attributes.
                    foreach (XmlElement xElement in xmlNodeList[0].ChildNodes)
                    {
                        parameterUpload.Add(xElement.Attributes["name"].Value, xElement.Attributes["value"].Value);
                    }

                    foreach (XmlElement xElement in xmlNodeList[1].ChildNodes)
                    {
                        parameterSubmit.Add(xElement.Attributes["name"].Value, xElement.Attributes["value"].Value);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // Failures such as a missing attribute or a repeated parameter name end up here;
                // entries added before the failure stay in the dictionaries.
                Log.error(ex, ex.Message, true);
            }
        }
        }

}
