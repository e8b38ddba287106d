/*
 * Static helpers for Unix time in whole seconds, measured from the UTC Unix epoch, and for the
 * local time zone's hour offset from UTC.
 */
using UnityEngine;
using System;
using UniRx;
using RSG;

namespace PelraNex.RealTime {
    public class RealTime {

		public RealTime () {
			GetCurrentUnixTimestampSeconds();
		}

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long GetCurrentUnixTimestampSeconds()
        {
            return (long)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
        }

        public static int GetIntCurrentUnixTimestampSeconds()
        {
            return (int)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
        }

        public static DateTime DateTimeFromUnixTimestampSeconds(long seconds)
        {
            return UnixEpoch.AddSeconds(seconds);
        }

        public static int GetUtc()
        {
            // Only the Hours part of the offset is kept, so a +05:30 zone gives 5 and a -03:30
            // zone gives -3.
            int diffHour = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.UtcNow).Hours;

            return diffHour;
        }
    }
}
