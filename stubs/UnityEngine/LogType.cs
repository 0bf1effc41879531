// Stand-in for UnityEngine.LogType: the kinds of log message.
namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Log,
        Exception,
    }
}
