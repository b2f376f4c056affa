// Seconds since the Unix epoch.
public static class DateTimeExtension
{
    public static long UnixTimestamp(this System.DateTime dateTime)
    {
        return new System.DateTimeOffset(dateTime.ToUniversalTime()).ToUnixTimeSeconds();
    }
}
