/*
 * Measures the time left since Start against a duration held in DateTime ticks, 10,000 per
 * millisecond, so Start(500) gives 5,000,000 ticks and GetRemaining returns ticks, not
 * milliseconds.
 */
using System;

namespace App.Core
{
	internal class Countdown
	{
		private long duration;
		private long startTicks;
		private bool running;

		public void Start(long milliseconds)
		{
			this.duration = milliseconds * 10000L;
			this.startTicks = DateTime.Now.Ticks;
			this.running = true;
		}

		public long GetRemaining()
		{
			long result = 0L;
			if (this.running)
			{
				long num = 0L;
				long ticks = DateTime.Now.Ticks;
				if (this.startTicks <= ticks)
				{
					num = ticks - this.startTicks;
				}
				else
				{
					// If the clock reads earlier than the start, the countdown counts as finished.
					num = this.duration;
				}
				if (num < this.duration)
				{
					result = this.duration - num;
				}
				else
				{
					this.running = false;
				}
			}
			return result;
		}
	}
}
