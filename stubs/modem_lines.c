/* ****************************************************************
 * modem_lines.c (stand-in)
 *
 * Stands in for the modem lines (CTS, DSR, CD, RTS, DTR) that a serial
 * port has and a pseudo terminal lacks: Mono's SerialPort.Open asks
 * for them and fails on a pty. Preloaded with LD_PRELOAD, it answers
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC where the real ioctl fails
 * with ENOTTY, keeping the lines' state here.
 * **************************************************************** */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    ret = real_ioctl(fd, request, arg);
    if (ret < 0 && errno == ENOTTY)
    {
        switch (request)
        {
            case TIOCMGET: *(int *)arg = lines;   return 0;
            case TIOCMSET: lines = *(int *)arg;   return 0;
            case TIOCMBIS: lines |= *(int *)arg;  return 0;
            case TIOCMBIC: lines &= ~*(int *)arg; return 0;
        }
    }
    return ret;
}
