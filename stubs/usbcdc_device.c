/*
 * Stand-in for the maker's USB CDC device (there is none here). It opens a pseudo-terminal, links
 * it as the first free /dev/ttyACM<n>, prints that name, and answers the frames COMHandler sends
 * until it is stopped. Channel 0 is the only channel; its hardware variant and password are given
 * at start, and it keeps its password and a 4 KiB flash (1 KiB sectors at 0x0800F000) in memory.
 *
 * usage: usbcdc-device VARIANT PASSWORD
 *
 * A frame is the 8-byte header (SOM, command, two reserved words, payload length), then the
 * payload: its length for PROD_SET_DATA, else the 52 bytes that fill a 60-byte frame. A refused
 * command is answered with SOA and an error code; GET_INFO and PROD_GET_DATA with a 60-byte data
 * frame.
 */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define SOM 0xAA
#define SOA 0x55
#define SET_PW 0x01
#define CHANGE_PW 0x02
#define GET_INFO 0x03
#define PROD_GET_DATA 0x0D
#define PROD_SET_DATA 0x0E

#define ACK_OK 0
#define ERR_REFUSED 1
#define ERR_CHANNEL_NOT_EXIST 2
#define ERR_ADDRESS 3

#define FRAME_LEN 60
#define HEADER_LEN 8
#define PASSWORD_LEN 24
#define ROW_LEN 32
#define FLASH_BASE 0x0800F000u
#define FLASH_SIZE 0x1000u
#define SECTOR_SIZE 0x400u
#define FW_VERSION 0xAABBCCDDu
#define ERASE_FLAG 0x01
#define WRITE_FLAG 0x02

static const uint8_t signature[12] = {0x34, 0x00, 0x21, 0x00, 0x0C, 0x51, 0x33, 0x39, 0x39, 0x37, 0x36, 0x31};
static char link_name[32];
static uint8_t variant;
static char password[PASSWORD_LEN + 1];
static uint8_t flash[FLASH_SIZE];
static int port;

static void stop(int sig)
{
    (void)sig;
    unlink(link_name);
    _exit(0);
}

static void read_all(uint8_t *buffer, size_t length)
{
    while (length > 0)
    {
        ssize_t n = read(port, buffer, length);
        if (n < 0 && errno == EINTR)
            continue;
        if (n <= 0)
        {
            perror("read");
            stop(0);
        }
        buffer += n;
        length -= (size_t)n;
    }
}

static void write_all(const uint8_t *buffer, size_t length)
{
    if (write(port, buffer, length) != (ssize_t)length)
        perror("write");
}

static void ack(uint8_t code)
{
    uint8_t reply[2] = {SOA, code};
    write_all(reply, sizeof reply);
}

static void data_frame(uint8_t command, const uint8_t *payload, uint16_t length)
{
    uint8_t frame[FRAME_LEN] = {SOM, command, 0, 0, 0, 0, (uint8_t)length, (uint8_t)(length >> 8)};
    memcpy(frame + HEADER_LEN, payload, length);
    write_all(frame, sizeof frame);
}

static uint32_t le32(const uint8_t *p)
{
    return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24;
}

static void put_le32(uint8_t *p, uint32_t value)
{
    for (int i = 0; i < 4; i++)
        p[i] = (uint8_t)(value >> (8 * i));
}

/* A zero-padded 24-byte password field. */
static int password_matches(const uint8_t *field)
{
    char given[PASSWORD_LEN + 1] = {0};
    memcpy(given, field, PASSWORD_LEN);
    return strcmp(given, password) == 0;
}

static int in_flash(uint32_t address, uint32_t length)
{
    return address >= FLASH_BASE && address - FLASH_BASE + length <= FLASH_SIZE;
}

static void get_info(const uint8_t *payload)
{
    if (payload[0] != 0)
    {
        ack(ERR_CHANNEL_NOT_EXIST);
        return;
    }
    uint8_t info[6 + sizeof signature] = {0, variant};
    put_le32(info + 2, FW_VERSION);
    memcpy(info + 6, signature, sizeof signature);
    data_frame(GET_INFO, info, sizeof info);
}

static void get_data(const uint8_t *payload)
{
    uint32_t address = le32(payload + 1);
    if (payload[0] != 0)
        ack(ERR_CHANNEL_NOT_EXIST);
    else if (!in_flash(address, ROW_LEN))
        ack(ERR_ADDRESS);
    else
    {
        uint8_t row[5 + ROW_LEN];
        memcpy(row, payload, 5);
        memcpy(row + 5, flash + (address - FLASH_BASE), ROW_LEN);
        data_frame(PROD_GET_DATA, row, sizeof row);
    }
}

/* Payload: channel, operation flags, reserved word, address, then the data to write. */
static void set_data(const uint8_t *payload, uint16_t length)
{
    uint32_t address = le32(payload + 4);
    uint32_t data_length = length > 8 ? length - 8u : 0;
    if (payload[0] != 0)
    {
        ack(ERR_CHANNEL_NOT_EXIST);
        return;
    }
    if (length < 8 || !in_flash(address, data_length))
    {
        ack(ERR_ADDRESS);
        return;
    }
    uint32_t offset = address - FLASH_BASE;
    if (payload[1] & ERASE_FLAG)
    {
        uint32_t first = offset / SECTOR_SIZE * SECTOR_SIZE;
        uint32_t end = data_length ? offset + data_length : offset + 1;
        memset(flash + first, 0xFF, (end - first + SECTOR_SIZE - 1) / SECTOR_SIZE * SECTOR_SIZE);
    }
    if (payload[1] & WRITE_FLAG)
        memcpy(flash + offset, payload + 8, data_length);
    ack(ACK_OK);
}

static void serve(void)
{
    static uint8_t payload[4096];
    for (;;)
    {
        uint8_t header[HEADER_LEN];
        read_all(header, 1);
        if (header[0] != SOM)
            continue;
        read_all(header + 1, HEADER_LEN - 1);
        uint16_t length = header[6] | header[7] << 8;
        if (length > sizeof payload)
            length = sizeof payload;
        read_all(payload, header[1] == PROD_SET_DATA ? length : FRAME_LEN - HEADER_LEN);

        switch (header[1])
        {
        case SET_PW:
            ack(password_matches(payload) ? ACK_OK : ERR_REFUSED);
            break;
        case CHANGE_PW:
            if (password_matches(payload))
            {
                memcpy(password, payload + PASSWORD_LEN, PASSWORD_LEN);
                ack(ACK_OK);
            }
            else
                ack(ERR_REFUSED);
            break;
        case GET_INFO:
            get_info(payload);
            break;
        case PROD_GET_DATA:
            get_data(payload);
            break;
        case PROD_SET_DATA:
            set_data(payload, length);
            break;
        default:
            ack(ERR_REFUSED);
        }
    }
}

int main(int argc, char **argv)
{
    if (argc != 3)
    {
        fprintf(stderr, "usage: %s VARIANT PASSWORD\n", argv[0]);
        return 2;
    }
    variant = (uint8_t)strtoul(argv[1], NULL, 0);
    strncpy(password, argv[2], PASSWORD_LEN);
    memset(flash, 0xFF, sizeof flash);

    port = posix_openpt(O_RDWR | O_NOCTTY);
    if (port < 0 || grantpt(port) < 0 || unlockpt(port) < 0)
    {
        perror("posix_openpt");
        return 1;
    }
    /* Held open so that the pty stays up while no client has it open. */
    int terminal = open(ptsname(port), O_RDWR | O_NOCTTY);
    struct termios settings;
    if (terminal < 0 || tcgetattr(terminal, &settings) < 0)
    {
        perror(ptsname(port));
        return 1;
    }
    cfmakeraw(&settings);
    tcsetattr(terminal, TCSANOW, &settings);

    for (int n = 0;; n++)
    {
        snprintf(link_name, sizeof link_name, "/dev/ttyACM%d", n);
        if (symlink(ptsname(port), link_name) == 0)
            break;
        if (errno != EEXIST)
        {
            perror(link_name);
            return 1;
        }
    }
    signal(SIGTERM, stop);
    signal(SIGINT, stop);
    printf("%s\n", link_name);
    fflush(stdout);
    serve();
    return 0;
}
