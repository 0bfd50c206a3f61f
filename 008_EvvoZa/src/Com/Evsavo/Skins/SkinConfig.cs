/*
 * Holds a stored skin choice as a value and label pair and converts it to and from a small JSON
 * object; the SKIN_ constants are the value strings a caller can put in SkinValue.
 */
namespace EvvoZa.Com.Evsavo.Skins
{
    [System.SerializableAttribute()]
    public class SkinConfig
    {
        private string skinValue = null;
        private string skinLabel = null;

        public const string SKIN_DEFAULT = "default";
        public const string SKIN_GREEN = "green";
        public const string SKIN_YELLOW = "yellow";
        public const string SKIN_RED = "red";

        public string SkinValue
        {
            get { return skinValue; }
            set { skinValue = value; }
        }

        public string SkinLabel
        {
            get { return skinLabel; }
            set { skinLabel = value; }
        }

        /// <summary>
        /// Built by string formatting, so a null field turns into an empty string: SkinValue
        /// "green" with a null SkinLabel gives {"skinValue":"green","skinLabel":""}.
        /// </summary>
        public string toConfigJSON()
        {
            string s = string.Format(
                "\"{0}\":\"{1}\",\"{2}\":\"{3}\""
                , "skinValue", this.skinValue
                , "skinLabel", this.skinLabel);
            return "{" + s + "}";
        }

        /// <summary>
        /// Returns a new SkinConfig built from the JSON and leaves this instance untouched, so the
        /// caller has to use the returned object.
        /// </summary>
        public SkinConfig parseConfigJSON(string json)
        {
            System.Web.Script.Serialization.JavaScriptSerializer serializer
                = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Deserialize<SkinConfig>(json);
        }
    }
}
