/* Stand-in for the Kernel32.dll timing calls that Win32.HiPerfTimer makes and that Mono lacks:
   QueryPerformanceCounter and QueryPerformanceFrequency, on clock_gettime (nanoseconds).
   Mapped by the dllmap in App.config. */
#include <stdint.h>
#include <time.h>

static int64_t now_ns(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
}

int QueryPerformanceCounter(int64_t *count)
{
	*count = now_ns();
	return 1;
}

int QueryPerformanceFrequency(int64_t *freq)
{
	*freq = 1000000000;
	return 1;
}
