using System;

namespace GameCommon.Time
{
    /// <summary>
    /// A server time: seconds since the Unix epoch (UTC), with baseDate the device's local date
    /// and time of it.
    /// </summary>
    public class GameTime
    {
        private static readonly DateTime ms_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public readonly long seconds;

        public GameTime(long seconds)
        {
            this.seconds = seconds;
        }

        public DateTime baseDate
        {
            get { return ms_Epoch.AddSeconds(seconds).ToLocalTime(); }
        }
    }
}
