namespace CourseToPlatform.types
{
    /// <summary>
    /// Values are compared as strings against the course type field taken from the command line.
    /// </summary>
    public class CourseType
    {
        /// <summary>
        /// 网盘课件
        /// </summary>
        public const string CLOUD = "0";
        /// <summary>
        /// 邀请课件
        /// </summary>
        public const string INVITE = "1";
        /// <summary>
        /// 微课
        /// </summary>
        public const string MINI_COURSE = "2";
        /// <summary>
        /// 样本课件
        /// </summary>
        public const string TEMPLATE = "3";
        /// <summary>
        /// 本地课件
        /// </summary>
        public const string LOCAL = "100000";
    }
}
