/*
 * Measures playback time as wall-clock ticks since a movable origin. SetStart shifts that origin
 * so reads continue from a given millisecond.
 */
namespace CommentPlayer
{
    using System;

    internal class TimeManager
    {
        /// <summary>
        /// A DateTime tick is 100 ns, so 10,000 ticks make one millisecond.
        /// </summary>
        private const long TickPerMilsec = 10000L;
        private long _tickStart;

        public TimeManager()
        {
            this._tickStart = 0L;
        }

        public void SetStart(long startMilsec)
        {
            // Moves the origin back so playback time starts at startMilsec.
            this._tickStart = DateTime.Now.Ticks - (startMilsec * TickPerMilsec);
        }

        public long Time_MiliSec {
            get {
                // Integer division drops any partial millisecond.
                return this.Time_Ticks / TickPerMilsec;
            }
        }

        public long Time_Ticks {
            get {
                return (DateTime.Now.Ticks - this._tickStart);
            }
        }
    }
}
