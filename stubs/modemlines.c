/* Stand-in for a USB serial adapter's modem lines (DTR, RTS, CTS, DSR, CD).
 * Mono's SerialPort.Open sets DTR and RTS with the TIOCMGET/TIOCMSET ioctls, which a
 * pseudo-terminal refuses ("Inappropriate ioctl for device"). Preloaded with LD_PRELOAD,
 * this answers those two as an adapter would when the descriptor refuses them, and hands
 * every other call to libc unchanged.
 * Build: gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int mLines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!realIoctl)
        realIoctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    result = realIoctl(fd, request, arg);
    if (result == -1 && request == TIOCMGET)
    {
        *(int *)arg = mLines;
        return 0;
    }
    if (result == -1 && request == TIOCMSET)
    {
        mLines = *(int *)arg;
        return 0;
    }
    return result;
}
