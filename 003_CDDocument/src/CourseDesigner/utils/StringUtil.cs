namespace CourseDesigner.utils
{
    /// <summary>
    /// The upgrader's StringUtil, compiled into this library as well, under the namespace that
    /// the forms use.
    /// </summary>
    public class StringUtil : EvvoZa.Com.Evsavo.Utils.StringUtil
    {
    }
}
