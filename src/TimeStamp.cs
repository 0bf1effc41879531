/*
 * Converts between Unix timestamps held as decimal strings and DateTime: the current time as UTC
 * seconds, and back to local time.
 */
using System;

/// <summary>
/// Unix 时间戳
/// </summary>
public static class TimeStamp
{
    /// <summary>
    /// 当前时间戳（秒）
    /// </summary>
    public static string GetTimeStame()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
    }

    /// <summary>
    /// 时间戳转本地时间（13位为毫秒）
    /// </summary>
    public static DateTime GetTime(string timeStamp)
    {
        long time = long.Parse(timeStamp);
        // Only the string length picks the unit: 13 characters means milliseconds, and any other
        // length means seconds. Non-numeric text makes long.Parse throw.
        DateTimeOffset date = timeStamp.Length == 13 ? DateTimeOffset.FromUnixTimeMilliseconds(time) : DateTimeOffset.FromUnixTimeSeconds(time);
        return date.LocalDateTime;
    }
}
