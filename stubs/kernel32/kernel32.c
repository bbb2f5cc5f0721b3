/* Replacement for Windows' kernel32, not kernel32: the two calls that the conversions reach,
   Sleep and GetLastError, for Linux. The library's build compiles it into libkernel32.so, which
   goes beside each program that loads the library, where Mono finds it for "kernel32". */
#include <errno.h>
#include <time.h>

void Sleep(unsigned int ms)
{
	struct timespec time = { ms / 1000, (ms % 1000) * 1000000L };
	nanosleep(&time, 0);
}

/* The last error of the calling thread: errno. */
unsigned int GetLastError(void)
{
	return errno;
}
