/*
 * Holds the server base address, which stays empty until assigned, plus servlet paths to append to
 * it; CDConfig prefixes its URLs with NET_URL.
 */
using CDCore;
namespace CourseToPlatform
{
    using System.Windows.Forms;

    public class NetUtil
    {
        public static string NET_URL = "";

        public static string NET_PUBLISH_COURSE_FILE = "/servlet/PublishCourseFileServlet";
        public static string NET_PUBLISH_WEI_COURSE = "/servlet/PublishWeiCourseServlet";
        public static string NET_PUBLISH_TO_MY_SPACE = "/servlet/PublishSpaceServlet";
    }
}
