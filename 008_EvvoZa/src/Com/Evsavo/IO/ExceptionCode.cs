/*
 * Holds string error codes. Each value is six digits: a three-digit group followed by a
 * three-digit item, matching the last two numeric parts of its name, so CODE_FA_102_107 is
 * "102107". The groups run from 100 through 116. Apart from the first group, each group numbers
 * its items consecutively from 101 with no gaps.
 */
namespace EvvoZa.Com.Evsavo.IO
{
    /// <summary>
    /// Every member is const, so callers compile the values into their own code, and changing a
    /// value means rebuilding every assembly that uses it.
    /// </summary>
    public class ExceptionCode
    {
        /// <summary>
        /// Group 100 is the one exception to the numbering: its items are 404 and 405 rather than
        /// starting at 101.
        /// </summary>
        public const string CODE_LM_100_404 = "100404";
        public const string CODE_LM_100_405 = "100405";

        public const string CODE_CA_101_101 = "101101";
        public const string CODE_CA_101_102 = "101102";
        public const string CODE_CA_101_103 = "101103";
        public const string CODE_CA_101_104 = "101104";
        public const string CODE_CA_101_105 = "101105";

        /// <summary>
        /// Group 102 runs from 101 to 115, fifteen codes, the same count as group 116.
        /// </summary>
        public const string CODE_FA_102_101 = "102101";
        public const string CODE_FA_102_102 = "102102";
        public const string CODE_FA_102_103 = "102103";
        public const string CODE_FA_102_104 = "102104";
        public const string CODE_FA_102_105 = "102105";
        public const string CODE_FA_102_106 = "102106";
        public const string CODE_FA_102_107 = "102107";
        public const string CODE_FA_102_108 = "102108";
        public const string CODE_FA_102_109 = "102109";
        public const string CODE_FA_102_110 = "102110";
        public const string CODE_FA_102_111 = "102111";
        public const string CODE_FA_102_112 = "102112";
        public const string CODE_FA_102_113 = "102113";
        public const string CODE_FA_102_114 = "102114";
        public const string CODE_FA_102_115 = "102115";

        /// <summary>
        /// Group 103 has seven codes, 101 to 107.
        /// </summary>
        public const string CODE_SA_103_101 = "103101";
        public const string CODE_SA_103_102 = "103102";
        public const string CODE_SA_103_103 = "103103";
        public const string CODE_SA_103_104 = "103104";
        public const string CODE_SA_103_105 = "103105";
        public const string CODE_SA_103_106 = "103106";
        public const string CODE_SA_103_107 = "103107";

        /// <summary>
        /// Group 104 has four codes, 101 to 104.
        /// </summary>
        public const string CODE_DL_104_101 = "104101";
        public const string CODE_DL_104_102 = "104102";
        public const string CODE_DL_104_103 = "104103";
        public const string CODE_DL_104_104 = "104104";

        /// <summary>
        /// Group 105 has six codes, 101 to 106.
        /// </summary>
        public const string CODE_AWF_105_101 = "105101";
        public const string CODE_AWF_105_102 = "105102";
        public const string CODE_AWF_105_103 = "105103";
        public const string CODE_AWF_105_104 = "105104";
        public const string CODE_AWF_105_105 = "105105";
        public const string CODE_AWF_105_106 = "105106";

        /// <summary>
        /// Group 106 has nine codes, 101 to 109.
        /// </summary>
        public const string CODE_AWPF_106_101 = "106101";
        public const string CODE_AWPF_106_102 = "106102";
        public const string CODE_AWPF_106_103 = "106103";
        public const string CODE_AWPF_106_104 = "106104";
        public const string CODE_AWPF_106_105 = "106105";
        public const string CODE_AWPF_106_106 = "106106";
        public const string CODE_AWPF_106_107 = "106107";
        public const string CODE_AWPF_106_108 = "106108";
        public const string CODE_AWPF_106_109 = "106109";

        public const string CODE_VU_107_101 = "107101";

        /// <summary>
        /// Group 108 has seven codes, 101 to 107.
        /// </summary>
        public const string CODE_CC_108_101 = "108101";
        public const string CODE_CC_108_102 = "108102";
        public const string CODE_CC_108_103 = "108103";
        public const string CODE_CC_108_104 = "108104";
        public const string CODE_CC_108_105 = "108105";
        public const string CODE_CC_108_106 = "108106";
        public const string CODE_CC_108_107 = "108107";

        public const string CODE_CEF_109_101 = "109101";
        public const string CODE_CEF_109_102 = "109102";

        /// <summary>
        /// Groups 110, 111 and 112 each hold a single code, item 101, as do 107, 113 and 114.
        /// </summary>
        public const string CODE_MF_110_101 = "110101";
        public const string CODE_NU_111_101 = "111101";
        public const string CODE_ZU_112_101 = "112101";

        public const string CODE_VFCF_113_101 = "113101";

        public const string CODE_VCF_114_101 = "114101";

        /// <summary>
        /// Group 115 has two codes, 101 and 102.
        /// </summary>
        public const string CODE_VSF_115_101 = "115101";
        public const string CODE_VSF_115_102 = "115102";

        /// <summary>
        /// Group 116 runs consecutively from 101 to 115, so the last value is "116115".
        /// </summary>
        public const string CODE_VRF_116_101 = "116101";
        public const string CODE_VRF_116_102 = "116102";
        public const string CODE_VRF_116_103 = "116103";
        public const string CODE_VRF_116_104 = "116104";
        public const string CODE_VRF_116_105 = "116105";
        public const string CODE_VRF_116_106 = "116106";
        public const string CODE_VRF_116_107 = "116107";
        public const string CODE_VRF_116_108 = "116108";
        public const string CODE_VRF_116_109 = "116109";
        public const string CODE_VRF_116_110 = "116110";
        public const string CODE_VRF_116_111 = "116111";
        public const string CODE_VRF_116_112 = "116112";
        public const string CODE_VRF_116_113 = "116113";
        public const string CODE_VRF_116_114 = "116114";
        public const string CODE_VRF_116_115 = "116115";
    }
}
