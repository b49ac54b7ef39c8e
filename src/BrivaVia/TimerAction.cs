/*
 * Represents one persistent, repeating countdown measured against the wall clock. StartCountDown
 * sets the next action time one span ahead. CheckReadiness, polled by Timer, reports how many
 * intervals have elapsed through ActionReady and moves the next time past now. Each state change
 * is saved under keys prefixed with "Timer.TimerAction." plus the name, and Load reads them back,
 * so countdowns keep running across app restarts.
 */
using UnityEngine;

using System;



namespace BrivaVia {
	public class TimerAction {
		private TimerSpan span;
		private TimeSpan actionTimeSpan;
		private DateTime nextActionDateTime;
		private bool isRunning;

		/// <summary>
		/// The argument is the number of intervals completed since the last report, and it is
		/// always at least 1.
		/// </summary>
		public event Action <int> ActionReady;

		private TimerAction () {
		}
		
		public string Name { get; private set; }

		private TimerSpan Span {
			get { return span;}
			// actionTimeSpan is derived here, so every span assignment, including the one in
			// Create, keeps the two in step.
			set {
				span = value;
				actionTimeSpan = new TimeSpan (span.days, span.hours, span.minutes, span.seconds);
			}
		}

		public bool IsRunning {
			get { return isRunning; }
			// Saves only when the value actually changes.
			private set {
				if (isRunning != value) {
					isRunning = value;
					Save ();
				}
			}
		}

		private static TimerAction Create (string name, TimerSpan span) {
			return new TimerAction () {
				Name = name,
				Span = span
			};
		}
		
		public static TimerAction CreateAndSave (string name, TimerSpan span) {
			TimerAction action = Create (name, span);
			action.Save ();

			return action;
		}

		public void CheckReadiness () {
			if (isRunning && IsActionReady ()) {
				// Example: a 10-second span, with the next action at T and now at T+25s. Elapsed
				// is 25, giving 2.5 intervals and a readyCount of 2.
				TimeSpan elapsedTimeSpan = DateTime.Now.Subtract (nextActionDateTime);
				float numberOfActions = (float) (elapsedTimeSpan.TotalSeconds / actionTimeSpan.TotalSeconds);

				int readyCount = Mathf.FloorToInt (numberOfActions);
				
				if (ActionReady != null) {
					// Continuing the example, ActionReady receives 3, and the loop advances the
					// next action by 3 × 10s to T+30s, which is 5s ahead.
					ActionReady (readyCount + 1);
				}
				
				for (int i = 0; i < readyCount + 1; i ++) {
					nextActionDateTime = nextActionDateTime.Add (actionTimeSpan);
				}
				
				Save ();
			}
		}

		private bool IsActionReady () {
			return DateTime.Compare (DateTime.Now, nextActionDateTime) >= 0;
		}

		public int GetRemainingSecondsToAction () {
			// Returns 0 once the time has passed, whether or not the countdown is running.
			// Otherwise the cast truncates, so 4.7 seconds gives 4.
			if (IsActionReady ()) return 0;

			return (int) nextActionDateTime.Subtract (DateTime.Now).TotalSeconds;
		}

		public void StartCountDown () {
			// The field is written directly and Save is called once, because the next time changes
			// even when the timer is already running.
			nextActionDateTime = DateTime.Now.Add (actionTimeSpan);
			isRunning = true;
			Save ();
		}

		public void StopCountDown () {
			IsRunning = false;
		}
		
		private void Save () {
			Lantelin.Saver.Lantelin.Save (Name, ("Timer.TimerAction." + Name + ".name"));
			
			Lantelin.Saver.Lantelin.Save (Span.days, ("Timer.TimerAction." + Name + ".span.days"));
			Lantelin.Saver.Lantelin.Save (Span.hours, ("Timer.TimerAction." + Name + ".span.hours"));
			Lantelin.Saver.Lantelin.Save (Span.minutes, ("Timer.TimerAction." + Name + ".span.minutes"));
			Lantelin.Saver.Lantelin.Save (Span.seconds, ("Timer.TimerAction." + Name + ".span.seconds"));
			
			// ToBinary keeps the DateTime kind, so FromBinary restores the same local time.
			Lantelin.Saver.Lantelin.Save (nextActionDateTime.ToBinary (), ("Timer.TimerAction." + Name + ".nextActionDateTime"));
			
			Lantelin.Saver.Lantelin.Save (IsRunning, ("Timer.TimerAction." + Name + ".isRunning"));
		}
		
		public static TimerAction Load (string timerTag) {
			string name_tag = timerTag + ".name";
			string name = string.Empty;
			if (Lantelin.Saver.Lantelin.Exists (name_tag)) {
				name = Lantelin.Saver.Lantelin.Load <string> (name_tag);
			}
			
			string days_tag = timerTag + ".span.days";
			int days = 0;
			if (Lantelin.Saver.Lantelin.Exists (days_tag)) {
				days = Lantelin.Saver.Lantelin.Load <int> (days_tag);
			}
			
			string hours_tag = timerTag + ".span.hours";
			int hours = 0;
			if (Lantelin.Saver.Lantelin.Exists (hours_tag)) {
				hours = Lantelin.Saver.Lantelin.Load <int> (hours_tag);
			}
			
			string minutes_tag = timerTag + ".span.minutes";
			int minutes = 0;
			if (Lantelin.Saver.Lantelin.Exists (minutes_tag)) {
				minutes = Lantelin.Saver.Lantelin.Load <int> (minutes_tag);
			}
			
			string seconds_tag = timerTag + ".span.seconds";
			int seconds = 0;
			if (Lantelin.Saver.Lantelin.Exists (seconds_tag)) {
				seconds = Lantelin.Saver.Lantelin.Load <int> (seconds_tag);
			}
			
			// Missing keys give 0 here, not TimerSpan's default of 10 seconds.
			TimerSpan span = new TimerSpan () {
				days = days,
				hours = hours,
				minutes = minutes,
				seconds = seconds
			};
			
			TimerAction action = Create (name, span);
			
			string nextActionDateTime_tag = timerTag + ".nextActionDateTime";
			// Without a saved time, nextActionDateTime stays DateTime.MinValue, which reads as
			// already due.
			if (Lantelin.Saver.Lantelin.Exists (nextActionDateTime_tag)) {
				action.nextActionDateTime = DateTime.FromBinary (Lantelin.Saver.Lantelin.Load <long> (nextActionDateTime_tag));
			}
			
			string isRunning_tag = timerTag + ".isRunning";
			if (Lantelin.Saver.Lantelin.Exists (isRunning_tag)) {
				// The field is assigned directly so that loading does not trigger another save.
				action.isRunning = Lantelin.Saver.Lantelin.Load <bool> (isRunning_tag);
			}
			
			return action;
		}
	}
}
