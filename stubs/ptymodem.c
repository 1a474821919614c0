/*
 * Stand-in for a serial cable's modem lines, for running the program against the device
 * stand-in's pseudo-terminal (relay_device.py --serial). Mono's SerialPort sets the RTS and DTR
 * lines when it opens a port; a pseudo-terminal has no modem lines, so those ioctl calls fail
 * with ENOTTY and Open throws. Preloaded (LD_PRELOAD), this library lets TIOCMBIS, TIOCMBIC,
 * TIOCMSET and TIOCMGET succeed on a descriptor that answers ENOTTY (TIOCMGET reports no line
 * set); every other call goes to the C library's ioctl unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/libptymodem.so stubs/ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
