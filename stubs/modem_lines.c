/*
 * Stand-in for the serial device: gives its pseudo-terminal the modem lines (DTR, RTS, ...) that
 * a real serial port has. Loaded with LD_PRELOAD, it hands every ioctl on to the real one and,
 * only where that refuses TIOCMGET, TIOCMSET, TIOCMBIS or TIOCMBIC, keeps the lines here.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    int *lines;
    int result;

    va_start(args, request);
    lines = va_arg(args, int *);
    va_end(args);

    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, lines);
    if (result == 0 || (errno != ENOTTY && errno != EINVAL))
    {
        return result;
    }

    switch (request)
    {
    case TIOCMGET:
        *lines = modem_lines;
        return 0;
    case TIOCMSET:
        modem_lines = *lines;
        return 0;
    case TIOCMBIS:
        modem_lines |= *lines;
        return 0;
    case TIOCMBIC:
        modem_lines &= ~*lines;
        return 0;
    default:
        return result;
    }
}
