/*
 * Stand-in for the modem lines of a real serial port: an LD_PRELOAD shim for Mono.
 * Mono's SerialPort.Open reads and sets the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC); a pseudo-terminal has none and answers ENOTTY, so the open fails. When the
 * real ioctl says ENOTTY for one of these four, this shim keeps the lines itself: DTR and
 * RTS as the caller sets them, CTS, DSR and CD always on. Every other call goes through.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int result;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result != -1 || errno != ENOTTY || !arg)
		return result;

	switch (request) {
	case TIOCMGET:
		*(int *)arg = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		break;
	case TIOCMSET:
		lines = *(int *)arg;
		break;
	case TIOCMBIS:
		lines |= *(int *)arg;
		break;
	case TIOCMBIC:
		lines &= ~*(int *)arg;
		break;
	default:
		return result;
	}
	errno = 0;
	return 0;
}
