/*
 * Stand-in for the PresenceLock sensor's firmware (the USB device can't be had here). It creates
 * a pseudo-terminal in raw mode, keeps its own slave end open so that the program can open and
 * close the other end again and again, links the slave at the path it is given, and answers each
 * report as src/HYHID.cs describes: it reads report ID 0 and 64 bytes, and writes 64 bytes back.
 *
 * Usage: presencelock-device PATH
 */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define REPORT_SIZE 64
#define MAX_KEYS 26

static const char *link_path;
static unsigned char sensor = 1, os_index, distance, timeout = 10;
static unsigned char walk_away[MAX_KEYS], wake_up[MAX_KEYS], walk_away_count, wake_up_count;

static void stop(int signal_number)
{
    (void)signal_number;
    unlink(link_path);
    _exit(0);
}

static int set_byte(unsigned char *field, unsigned char value, unsigned char low, unsigned char high)
{
    if (value < low || value > high) {
        return 1;
    }
    *field = value;
    return 0;
}

static int set_keys(unsigned char *list, unsigned char *count, const unsigned char *data)
{
    if (data[0] < 1 || data[0] > MAX_KEYS || memchr(data + 1, 0xFF, data[0])) {
        return 1;
    }
    memcpy(list, data + 1, data[0]);
    *count = data[0];
    return 0;
}

/* command is the report after its ID: the command code, then its data. */
static void answer(const unsigned char *command, unsigned char *reply)
{
    const unsigned char *data = command + 1;
    int length = 2, status;
    memset(reply, 0, REPORT_SIZE);
    switch (command[0]) {
    case 0x41: status = set_byte(&sensor, data[0], 0, 1); break;
    case 0x42: status = set_byte(&os_index, data[0], 0, 2); break;
    case 0x43: status = set_byte(&distance, data[0], 0, 4); break;
    case 0x44: status = set_byte(&timeout, data[0], 5, 60); break;
    case 0x46: status = set_keys(walk_away, &walk_away_count, data); break;
    case 0x47: status = set_keys(wake_up, &wake_up_count, data); break;
    case 0x45:
        status = 0;
        reply[2] = distance;
        reply[4] = timeout;
        reply[6] = sensor;
        length = 8;
        memcpy(reply + length, walk_away, walk_away_count);
        length += walk_away_count;
        reply[length++] = 0xFF;
        memcpy(reply + length, wake_up, wake_up_count);
        length += wake_up_count;
        reply[length++] = 0xFF;
        reply[length++] = os_index;
        break;
    default: status = 1; break;
    }
    reply[0] = length;
    reply[1] = status;
}

static int transfer(int fd, unsigned char *buffer, int size, int writing)
{
    for (int done = 0; done < size;) {
        int n = writing ? write(fd, buffer + done, size - done) : read(fd, buffer + done, size - done);
        if (n <= 0) {
            return -1;
        }
        done += n;
    }
    return 0;
}

int main(int argc, char **argv)
{
    if (argc != 2) {
        fprintf(stderr, "usage: %s PATH\n", argv[0]);
        return 2;
    }
    link_path = argv[1];
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) {
        perror("posix_openpt");
        return 1;
    }
    const char *slave_name = ptsname(master);
    int slave = open(slave_name, O_RDWR | O_NOCTTY);
    struct termios settings;
    tcgetattr(slave, &settings);
    cfmakeraw(&settings);
    tcsetattr(slave, TCSANOW, &settings);
    unlink(link_path);
    if (symlink(slave_name, link_path)) {
        perror(link_path);
        return 1;
    }
    signal(SIGTERM, stop);
    signal(SIGINT, stop);
    fprintf(stderr, "PresenceLock device stand-in at %s\n", link_path);

    unsigned char report[REPORT_SIZE + 1], reply[REPORT_SIZE];
    while (transfer(master, report, sizeof report, 0) == 0) {
        answer(report + 1, reply);
        transfer(master, reply, sizeof reply, 1);
    }
    stop(0);
    return 0;
}
