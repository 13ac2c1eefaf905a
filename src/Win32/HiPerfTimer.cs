/*
 * Measures the time between Start and Stop with the Windows performance counter and reports it in
 * seconds through Duration.
 */
using System.Runtime.InteropServices;

namespace Win32 {
	internal class HiPerfTimer {
		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceFrequency(out long lpFrequency);
		private long startTime, stopTime;
		private long freq;

		// Constructor
		public HiPerfTimer() {
			startTime = 0;
			stopTime = 0;

			// The counter frequency is read once here; Duration needs it to convert ticks.
			if (QueryPerformanceFrequency(out freq) == false) {
				// high-performance counter not supported
				throw new System.ComponentModel.Win32Exception();
			}
		}


		public void Start() {
			// lets do the waiting threads their work
			System.Threading.Thread.Sleep(0);

			QueryPerformanceCounter(out startTime);
		}


		public void Stop() {
			QueryPerformanceCounter(out stopTime);
		}


		public double Duration {
			get {
				// Ticks divided by ticks per second: 5,000,000 ticks at 10,000,000 per second is
				// 0.5 s.
				return (double) (stopTime - startTime) / (double) freq;
			}
		}
	}

}
