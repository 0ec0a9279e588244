/*
 * Stand-in for the modem-control lines (DTR/RTS) of a serial printer port. The runs give the
 * printer a pseudo-terminal pair (socat), which has no such lines: Mono's SerialPort.Open sets
 * RTS through MonoPosixHelper's set_signal and fails there with ENOTTY. This library takes
 * MonoPosixHelper's place (mono.config beside it maps it, MONO_CONFIG points at that file): it
 * hands every function on to libMonoPosixHelper.so, which it links, and answers set_signal
 * itself, setting the line on a real serial device and accepting it on a pseudo-terminal.
 */
#include <errno.h>
#include <sys/ioctl.h>

/* Mono's SerialSignal values */
#define SIGNAL_CD 1
#define SIGNAL_CTS 2
#define SIGNAL_DSR 4
#define SIGNAL_DTR 8
#define SIGNAL_RTS 16

int set_signal(int fd, int signal, int value)
{
    int linie, bit = signal == SIGNAL_DTR ? TIOCM_DTR : signal == SIGNAL_RTS ? TIOCM_RTS : 0;
    if (ioctl(fd, TIOCMGET, &linie) == -1)
        return errno == ENOTTY ? 1 : -1;
    if (bit == 0)
        return -1;
    linie = value ? (linie | bit) : (linie & ~bit);
    return ioctl(fd, TIOCMSET, &linie) == -1 ? -1 : 1;
}
