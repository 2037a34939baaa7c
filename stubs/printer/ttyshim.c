/*
 * Stand-in for a real serial line under the label printer's pseudo-terminal (printer.sh): Mono's
 * SerialPort.Open sets the modem lines (DTR, RTS), which a pseudo-terminal has not, and fails with
 * "Inappropriate ioctl for device". Loaded with LD_PRELOAD into the process that opens the port,
 * this lets those modem-line ioctls succeed on a terminal that has no modem lines (reading them
 * as all off); every other call goes to the C library as it is.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY
        && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return rc;
}
