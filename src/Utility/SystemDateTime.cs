/*
 * Static wrappers around System.DateTime in local time: reading the current time or one of its
 * fields, adding offsets, converting to and from strings, comparing, and subtracting. Each getNow*
 * method reads DateTime.Now separately. Calling getNowMinute and then getNowSecond can therefore
 * straddle a minute boundary; when fields must agree, take getNowTime once and read its fields.
 */
using UnityEngine;
using System;

namespace Utility {
	public class SystemDateTime {
		//now time
        public static DateTime getNowTime(){
            return System.DateTime.Now;
        }
        public static int getNowYear () {
            return System.DateTime.Now.Year;
        }
        public static int getNowMonth () {
            return System.DateTime.Now.Month;
        }
        public static int getNowDay () {
            return System.DateTime.Now.Day;
        }
        public static int getNowHour () {
            return System.DateTime.Now.Hour;
        }
        public static int getNowMinute () {
            return System.DateTime.Now.Minute;
        }
        public static int getNowSecond () {
            return System.DateTime.Now.Second;
        }

        //add time
		public static DateTime addYears(DateTime  time, int add){
			return time.AddYears (add);
		}
		public static DateTime addMonths(DateTime  time, int add){
			return time.AddMonths (add);
		}
		/// <summary>
		/// Fractional amounts are allowed: 1.5 adds 36 hours. The double-taking helpers below
		/// behave the same way.
		/// </summary>
		public static DateTime addDays(DateTime  time, double add){
			return time.AddDays (add);
		}
		public static DateTime addHours(DateTime  time, double add){
			return time.AddHours (add);
		}
		public static DateTime addMinutes(DateTime  time, double add){
			return time.AddMinutes (add);
		}
		public static DateTime addSeconds(DateTime  time, double add){
			return time.AddSeconds (add);
		}

		//time convert
		public static DateTime getDateTime_from_TimeString(string time){
			// Parses with the current culture, the same one getTimeString_from_DateTime formats
			// with. On one device the two round-trip only to the second, because the default
			// format drops milliseconds.
			return DateTime.Parse (time);
		}

		public static string getTimeString_from_DateTime(DateTime time){
			return time.ToString ();
		}

		//compare time
		public static int compareTime (DateTime oneTime, DateTime twoTime) {
            // Negative when oneTime is earlier than twoTime, 0 when they are equal, and positive
            // when it is later.
            return oneTime.CompareTo(twoTime);
		}

		//getMinusTime
		public static string getMinusTime_String (DateTime oneTime, DateTime twoTime) {
			// Subtracts twoTime from oneTime. Ninety minutes prints as "01:30:00", a span over a
			// day as "2.01:30:00", and a leading "-" appears when oneTime is earlier.
			return oneTime.Subtract (twoTime).ToString ();
		}

		public static TimeSpan getMinusTime_TimeSpan (DateTime oneTime, DateTime twoTime) {
			return oneTime.Subtract (twoTime);
		}
	}
}
