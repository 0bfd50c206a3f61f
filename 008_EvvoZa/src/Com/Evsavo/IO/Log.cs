namespace EvvoZa.Com.Evsavo.IO
{
    /// <summary>
    /// The upgrader's log is CDCore's: the same daily file under logs beside the exe.
    /// </summary>
    public class Log : CDCore.Log
    {
    }
}
