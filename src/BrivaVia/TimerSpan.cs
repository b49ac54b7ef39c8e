/*
 * Serializable day, hour, minute and second parts of an interval; seconds default to 10.
 */
using System;

namespace BrivaVia {
	[Serializable] public class TimerSpan {
		public int days;
		public int hours;
		public int minutes;
		public int seconds = 10;
	}
}
