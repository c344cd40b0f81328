/*
 * STAND-IN helper, not part of CalnoRix: an LD_PRELOAD library that lets a pseudo-terminal stand
 * in for a serial cable under Mono's SerialPort. Every other call goes to the C library unchanged.
 * - The modem lines (DTR, RTS, ...) are set and read with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC,
 *   which a pty refuses; here those four succeed on it (TIOCMGET answers DSR, CTS and CD up).
 * - Closing a serial port ends a read that waits on it, as a serial driver does; a pty does not,
 *   so a poll of one terminal waits in short slices and answers POLLNVAL once its fd is closed.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *argument;
    int result;
    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argument);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)argument = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;
        return 0;
    }
    return result;
}

int poll(struct pollfd *fds, nfds_t count, int timeout)
{
    static int (*real_poll)(struct pollfd *, nfds_t, int);
    int waited = 0, result;
    if (real_poll == 0)
        real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (count != 1 || !isatty(fds[0].fd))
        return real_poll(fds, count, timeout);
    for (;;) {
        int slice = timeout < 0 || timeout - waited > 50 ? 50 : timeout - waited;
        result = real_poll(fds, count, slice);
        waited += slice;
        if (result != 0 || (timeout >= 0 && waited >= timeout))
            return result;
        if (fcntl(fds[0].fd, F_GETFD) == -1) {
            fds[0].revents = POLLNVAL;
            return 1;
        }
    }
}
