/*
 * Stand-in for the modem-control lines of a real serial port, loaded with LD_PRELOAD into the
 * process that opens the dashboard stand-in's pseudo-terminal. Mono's SerialPort.Open sets DTR
 * and RTS (TIOCMGET, then TIOCMSET); a pty has no modem lines and refuses these with ENOTTY, so
 * Open would fail. Where the real ioctl refuses one of TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with
 * ENOTTY, it succeeds here and TIOCMGET reports no lines set. Every other call is passed on.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

	r = real_ioctl(fd, request, arg);
	if (r == -1 && errno == ENOTTY) {
		switch (request) {
		case TIOCMGET:
			if (arg)
				*(int *)arg = 0;
			return 0;
		case TIOCMSET:
		case TIOCMBIS:
		case TIOCMBIC:
			return 0;
		}
	}
	return r;
}
