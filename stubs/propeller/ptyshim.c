/* Serial-line shim, preloaded (LD_PRELOAD) into every process that opens the pty "cable"
   between the debugger and the board stand-in. Mono's SerialPort.Open sets DTR and RTS with
   modem-control ioctls that a pseudo-terminal refuses; here those four requests succeed where
   the real call fails with ENOTTY or EINVAL (TIOCMGET then reports no lines set). Every
   other call passes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
