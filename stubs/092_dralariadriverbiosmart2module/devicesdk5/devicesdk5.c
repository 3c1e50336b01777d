/* Stand-in for the terminals' native SDK library devicesdk5, which cannot be had: the calls that
 * 092_dralariadriverbiosmart2module's DeviceSDK imports on its jobs, each sent as one line over the
 * TCP session it opens to the terminals' stand-in (stubs/092_dralariadriverbiosmart2module/
 * BioSmartTerminals) and answered by one line, "ok ..." or "err CODE". The device search asks the
 * terminals' stand-in named by DEVICESDK5_SEARCH (ADDRESS:PORT), where the real library broadcasts
 * on the local network. The line protocol is this project's own. */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include <fcntl.h>
#include <errno.h>

#define ERR_TIMEOUT 1
#define ERR_COMMAND 3
#define ERR_ARGUMENT 4
#define ERR_NOT_FOUND 7
#define ERR_NOT_CONNECTED 8
#define ERR_INVALID_PACKET 9
#define ERR_CONNECTION 13
#define MAX_DEVICES 64
#define LINE 65536

typedef struct { int type; uint32_t serial; char firmware[255]; char addr[16]; uint16_t port; } dsdk_controller;
typedef struct { uint32_t serial, user; uint16_t event_code, year; uint8_t month, day, hour, minute, second; double temperature; uint64_t card; } dsdk_log_record;
typedef struct { int door; int relays[6]; int out_state[6]; int in_state[6]; int freepass; } dsdk_relay_state;
typedef struct { uint32_t id, value; } dsdk_sys_parameter;
typedef struct { uint32_t device; uint16_t out_code, event_code, start_value, period, count; } dsdk_io_event;
typedef struct { uint16_t year; uint8_t month, day, hour, minute, second; } dsdk_datetime;
typedef struct { uint32_t start_minute, end_minute; } dsdk_interval;
typedef struct { uint32_t id; dsdk_interval days[7][5]; } dsdk_schedule;
typedef struct { uint32_t uid; uint32_t card; uint64_t cards[10]; uint32_t pin; uint8_t name[64], midname[64], surname[64];
                 uint32_t schedule; uint32_t template_count; int locked; int photo_size; void *photo; } dsdk_user;
typedef struct { int size; void *data; int finger_id; int format; int id; int quality; } dsdk_template;
typedef struct { uint32_t serial; } dsdk_access;

typedef struct { int used; int type; uint32_t serial; int fd; } device;
typedef struct { pthread_mutex_t lock; device devices[MAX_DEVICES]; } library;

static int send_all(int fd, const char *s, size_t n) {
    while (n > 0) { ssize_t w = send(fd, s, n, MSG_NOSIGNAL); if (w <= 0) return -1; s += w; n -= (size_t)w; }
    return 0;
}

static int read_line(int fd, char *buf, size_t n, int timeout_ms) {
    size_t len = 0;
    while (len + 1 < n) {
        struct pollfd p = { fd, POLLIN, 0 };
        if (poll(&p, 1, timeout_ms) <= 0) return -1;
        char c; if (recv(fd, &c, 1, 0) != 1) return -1;
        if (c == '\n') break;
        buf[len++] = c;
    }
    buf[len] = 0;
    return 0;
}

static int open_tcp(const char *addr, uint16_t port, int timeout_ms) {
    struct sockaddr_in sa; memset(&sa, 0, sizeof sa);
    sa.sin_family = AF_INET; sa.sin_port = htons(port);
    if (inet_pton(AF_INET, addr, &sa.sin_addr) != 1) return -1;
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0) return -1;
    int flags = fcntl(fd, F_GETFL, 0); fcntl(fd, F_SETFL, flags | O_NONBLOCK);
    if (connect(fd, (struct sockaddr *)&sa, sizeof sa) < 0) {
        struct pollfd p = { fd, POLLOUT, 0 }; int err = 0; socklen_t l = sizeof err;
        if (errno != EINPROGRESS || poll(&p, 1, timeout_ms) <= 0 ||
            getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &l) < 0 || err != 0) { close(fd); return -1; }
    }
    fcntl(fd, F_SETFL, flags);
    return fd;
}

/* Sends one request line and reads the answer; on "ok" the rest of the answer is left in ans. */
static int exchange(int fd, char *ans, size_t n, const char *fmt, va_list ap) {
    char req[LINE];
    int len = vsnprintf(req, sizeof req - 1, fmt, ap);
    if (len < 0 || len >= (int)sizeof req - 1) return ERR_ARGUMENT;
    req[len++] = '\n';
    if (send_all(fd, req, (size_t)len) < 0 || read_line(fd, ans, n, 10000) < 0) return ERR_CONNECTION;
    if (strncmp(ans, "ok", 2) == 0) { memmove(ans, ans + 2 + (ans[2] == ' '), strlen(ans + 2 + (ans[2] == ' ')) + 1); return 0; }
    int code; if (sscanf(ans, "err %d", &code) == 1) return code;
    return ERR_INVALID_PACKET;
}

static int call(library *lib, uint32_t id, char *ans, size_t n, const char *fmt, ...) {
    if (!lib || id == 0 || id > MAX_DEVICES || !lib->devices[id - 1].used) return ERR_NOT_FOUND;
    pthread_mutex_lock(&lib->lock);
    device *d = &lib->devices[id - 1];
    int ret = ERR_NOT_CONNECTED;
    if (d->fd >= 0) {
        va_list ap; va_start(ap, fmt);
        ret = exchange(d->fd, ans, n, fmt, ap);
        va_end(ap);
        if (ret == ERR_CONNECTION) { close(d->fd); d->fd = -1; }
    }
    pthread_mutex_unlock(&lib->lock);
    return ret;
}

static int simple(library *lib, uint32_t id, const char *fmt, ...) {
    char ans[LINE], req[LINE];
    va_list ap; va_start(ap, fmt); vsnprintf(req, sizeof req, fmt, ap); va_end(ap);
    return call(lib, id, ans, sizeof ans, "%s", req);
}

void *dsdk_create(void) {
    library *lib = calloc(1, sizeof *lib);
    pthread_mutex_init(&lib->lock, NULL);
    for (int i = 0; i < MAX_DEVICES; i++) lib->devices[i].fd = -1;
    return lib;
}

void dsdk_release(void **handle) {
    library *lib = *handle;
    if (lib) {
        for (int i = 0; i < MAX_DEVICES; i++) if (lib->devices[i].fd >= 0) close(lib->devices[i].fd);
        pthread_mutex_destroy(&lib->lock);
        free(lib);
    }
    *handle = NULL;
}

uint32_t dsdk_add_device(library *lib, int type, uint32_t serial) {
    pthread_mutex_lock(&lib->lock);
    uint32_t id = 0;
    for (int i = 0; i < MAX_DEVICES; i++)
        if (!lib->devices[i].used) { lib->devices[i] = (device){ 1, type, serial, -1 }; id = (uint32_t)i + 1; break; }
    pthread_mutex_unlock(&lib->lock);
    return id;
}

int dsdk_remove_device(library *lib, uint32_t id) {
    if (!lib || id == 0 || id > MAX_DEVICES || !lib->devices[id - 1].used) return ERR_NOT_FOUND;
    pthread_mutex_lock(&lib->lock);
    if (lib->devices[id - 1].fd >= 0) close(lib->devices[id - 1].fd);
    lib->devices[id - 1] = (device){ 0, 0, 0, -1 };
    pthread_mutex_unlock(&lib->lock);
    return 0;
}

int dsdk_get_type(library *lib, uint32_t id) {
    return (lib && id > 0 && id <= MAX_DEVICES && lib->devices[id - 1].used) ? lib->devices[id - 1].type : 0;
}

/* Connects to the terminal at addr:port and opens the device of the given serial (0: the first
 * terminal of the device's type). */
int dsdk_connect(library *lib, uint32_t id, const char *addr, uint16_t port, uint16_t timeout) {
    if (!lib || id == 0 || id > MAX_DEVICES || !lib->devices[id - 1].used) return ERR_NOT_FOUND;
    pthread_mutex_lock(&lib->lock);
    device *d = &lib->devices[id - 1];
    if (d->fd >= 0) close(d->fd);
    d->fd = open_tcp(addr ? addr : "", port, (timeout ? timeout : 1) * 1000);
    int ret = ERR_CONNECTION;
    if (d->fd >= 0) {
        char ans[LINE], req[64];
        snprintf(req, sizeof req, "open %u %d", d->serial, d->type);
        if (send_all(d->fd, req, strlen(req)) == 0 && send_all(d->fd, "\n", 1) == 0 && read_line(d->fd, ans, sizeof ans, timeout * 1000 + 1000) == 0) {
            unsigned serial;
            if (sscanf(ans, "ok %u", &serial) == 1) { d->serial = serial; ret = 0; }
            else if (sscanf(ans, "err %d", &ret) != 1) ret = ERR_INVALID_PACKET;
        }
        if (ret != 0) { close(d->fd); d->fd = -1; }
    }
    pthread_mutex_unlock(&lib->lock);
    return ret;
}

int dsdk_disconnect(library *lib, uint32_t id) {
    if (!lib || id == 0 || id > MAX_DEVICES || !lib->devices[id - 1].used) return ERR_NOT_FOUND;
    pthread_mutex_lock(&lib->lock);
    if (lib->devices[id - 1].fd >= 0) close(lib->devices[id - 1].fd);
    lib->devices[id - 1].fd = -1;
    pthread_mutex_unlock(&lib->lock);
    return 0;
}

int dsdk_get_serial(library *lib, uint32_t id, uint32_t *serial) {
    if (!lib || id == 0 || id > MAX_DEVICES || !lib->devices[id - 1].used) return ERR_NOT_FOUND;
    if (lib->devices[id - 1].fd < 0) return ERR_NOT_CONNECTED;
    *serial = lib->devices[id - 1].serial;
    return 0;
}

/* Asks the terminals' stand-in named by DEVICESDK5_SEARCH for the terminals it serves. */
int dsdk_search_devices(library *lib, dsdk_controller *devices, int *count) {
    (void)lib;
    const char *where = getenv("DEVICESDK5_SEARCH");
    int capacity = *count; *count = 0;
    if (!where || !*where) return 0;
    char addr[64]; unsigned port;
    if (sscanf(where, "%63[^:]:%u", addr, &port) != 2) return ERR_ARGUMENT;
    int fd = open_tcp(addr, (uint16_t)port, 3000);
    if (fd < 0) return 0;
    char line[LINE];
    if (send_all(fd, "search\n", 7) == 0) {
        while (read_line(fd, line, sizeof line, 3000) == 0 && strcmp(line, "end") != 0) {
            dsdk_controller c; memset(&c, 0, sizeof c);
            unsigned p;
            if (*count < capacity && sscanf(line, "dev %d %u %254s %15s %u", &c.type, &c.serial, c.firmware, c.addr, &p) == 5) {
                c.port = (uint16_t)p; devices[(*count)++] = c;
            }
        }
    }
    close(fd);
    return 0;
}

int dsdk_init_device(library *lib, uint32_t id) { return simple(lib, id, "init"); }
int dsdk_reset_device(library *lib, uint32_t id) { return simple(lib, id, "reset"); }
int dsdk_open_relay(library *lib, uint32_t id) { return simple(lib, id, "relay 1"); }
int dsdk_close_relay(library *lib, uint32_t id) { return simple(lib, id, "relay 0"); }
int dsdk_set_pass_mode(library *lib, uint32_t id, int mode) { return simple(lib, id, "passmode %d", mode); }

int dsdk_get_firmware_version(library *lib, uint32_t id, char *version) {
    char ans[LINE];
    int ret = call(lib, id, ans, sizeof ans, "firmware");
    if (ret == 0) { strncpy(version, ans, 254); version[254] = 0; }
    return ret;
}

int dsdk_set_time(library *lib, uint32_t id, dsdk_datetime *t) {
    return simple(lib, id, "time %u %u %u %u %u %u", t->year, t->month, t->day, t->hour, t->minute, t->second);
}

int dsdk_get_user_count(library *lib, uint32_t id, uint32_t *users, uint32_t *biometrics) {
    char ans[LINE];
    int ret = call(lib, id, ans, sizeof ans, "users");
    if (ret == 0 && sscanf(ans, "%u %u", users, biometrics) != 2) ret = ERR_INVALID_PACKET;
    return ret;
}

/* Reads n numbers from *p; returns n, or -1 when one is missing. */
static int parse_numbers(char **p, unsigned long long *out, int n) {
    for (int i = 0; i < n; i++) {
        char *end; out[i] = strtoull(*p, &end, 10);
        if (end == *p) return -1;
        *p = end;
    }
    return n;
}

static int read_records(char **p, dsdk_log_record *logs, int maxcount, int *count) {
    unsigned long long n, f[10];
    if (parse_numbers(p, &n, 1) < 0) return ERR_INVALID_PACKET;
    *count = 0;
    for (unsigned long long i = 0; i < n; i++) {
        if (parse_numbers(p, f, 10) < 0) return ERR_INVALID_PACKET;
        if (*count >= maxcount) continue;
        dsdk_log_record *r = &logs[(*count)++]; memset(r, 0, sizeof *r);
        r->serial = (uint32_t)f[0]; r->user = (uint32_t)f[1]; r->event_code = (uint16_t)f[2];
        r->year = (uint16_t)f[3]; r->month = (uint8_t)f[4]; r->day = (uint8_t)f[5];
        r->hour = (uint8_t)f[6]; r->minute = (uint8_t)f[7]; r->second = (uint8_t)f[8];
        r->card = f[9];
    }
    return 0;
}

int dsdk_get_logs(library *lib, uint32_t id, int maxcount, dsdk_log_record *logs, int *count) {
    char ans[LINE]; *count = 0;
    int ret = call(lib, id, ans, sizeof ans, "logs %d", maxcount);
    char *p = ans;
    return ret ? ret : read_records(&p, logs, maxcount, count);
}

int dsdk_get_log_cache(library *lib, uint32_t id, int maxcount, dsdk_log_record *logs, int *count, dsdk_relay_state *state) {
    char ans[LINE]; *count = 0;
    int ret = call(lib, id, ans, sizeof ans, "cache %d", maxcount);
    if (ret) return ret;
    char *p = ans; unsigned long long s[20];
    if (parse_numbers(&p, s, 20) < 0) return ERR_INVALID_PACKET;
    state->door = (int)s[0];
    for (int i = 0; i < 6; i++) { state->relays[i] = (int)s[1 + i]; state->out_state[i] = (int)s[7 + i]; state->in_state[i] = (int)s[13 + i]; }
    state->freepass = (int)s[19];
    return read_records(&p, logs, maxcount, count);
}

int dsdk_get_system_parameters(library *lib, uint32_t id, dsdk_sys_parameter *params, int *count) {
    char ans[LINE]; int capacity = 255; *count = 0;
    int ret = call(lib, id, ans, sizeof ans, "params");
    if (ret) return ret;
    char *p = ans; unsigned long long n, f[2];
    if (parse_numbers(&p, &n, 1) < 0) return ERR_INVALID_PACKET;
    for (unsigned long long i = 0; i < n && *count < capacity; i++) {
        if (parse_numbers(&p, f, 2) < 0) return ERR_INVALID_PACKET;
        params[*count].id = (uint32_t)f[0]; params[(*count)++].value = (uint32_t)f[1];
    }
    return 0;
}

int dsdk_set_system_parameters(library *lib, uint32_t id, dsdk_sys_parameter *params, int count) {
    char req[LINE]; int len = snprintf(req, sizeof req, "setparams %d", count);
    for (int i = 0; i < count && len < (int)sizeof req - 32; i++) len += snprintf(req + len, sizeof req - (size_t)len, " %u %u", params[i].id, params[i].value);
    return simple(lib, id, "%s", req);
}

int dsdk_get_io_config(library *lib, uint32_t id, dsdk_io_event *events, int *count) {
    char ans[LINE]; int capacity = 255; *count = 0;
    int ret = call(lib, id, ans, sizeof ans, "io");
    if (ret) return ret;
    char *p = ans; unsigned long long n, f[6];
    if (parse_numbers(&p, &n, 1) < 0) return ERR_INVALID_PACKET;
    for (unsigned long long i = 0; i < n && *count < capacity; i++) {
        if (parse_numbers(&p, f, 6) < 0) return ERR_INVALID_PACKET;
        events[(*count)++] = (dsdk_io_event){ (uint32_t)f[0], (uint16_t)f[1], (uint16_t)f[2], (uint16_t)f[3], (uint16_t)f[4], (uint16_t)f[5] };
    }
    return 0;
}

int dsdk_set_io_config(library *lib, uint32_t id, dsdk_io_event *events, int count) {
    char req[LINE]; int len = snprintf(req, sizeof req, "setio %d", count);
    for (int i = 0; i < count && len < (int)sizeof req - 64; i++)
        len += snprintf(req + len, sizeof req - (size_t)len, " %u %u %u %u %u %u", events[i].device, events[i].out_code,
                        events[i].event_code, events[i].start_value, events[i].period, events[i].count);
    return simple(lib, id, "%s", req);
}

int dsdk_add_schedule(library *lib, uint32_t id, dsdk_schedule *s) {
    char req[LINE]; int len = snprintf(req, sizeof req, "schedule %u", s->id);
    for (int d = 0; d < 7; d++)
        for (int i = 0; i < 5; i++)
            len += snprintf(req + len, sizeof req - (size_t)len, " %u %u", s->days[d][i].start_minute, s->days[d][i].end_minute);
    return simple(lib, id, "%s", req);
}

int dsdk_remove_schedule(library *lib, uint32_t id, dsdk_schedule *s) { return simple(lib, id, "unschedule %u", s->id); }

/* A name goes as the hex of its bytes ("-" when empty), so that it stays one word of the line. */
static int put_name(char *out, size_t n, const uint8_t *name) {
    int len = 0;
    for (int i = 0; i < 64 && name[i] && len + 3 < (int)n; i++) len += snprintf(out + len, n - (size_t)len, "%02x", name[i]);
    if (len == 0) len = snprintf(out, n, "-");
    return len;
}

int dsdk_add_user(library *lib, uint32_t id, dsdk_user *u, int tcount, dsdk_template *templates, int acount, dsdk_access *accesses) {
    char req[LINE], name[160], midname[160], surname[160];
    put_name(name, sizeof name, u->name); put_name(midname, sizeof midname, u->midname); put_name(surname, sizeof surname, u->surname);
    int ncards = 0;
    while (ncards < 10 && u->cards[ncards]) ncards++;
    int len = snprintf(req, sizeof req, "adduser %u %u %u %d %s %s %s %d", u->uid, u->pin, u->schedule, u->locked, name, midname, surname, ncards);
    for (int i = 0; i < ncards; i++) len += snprintf(req + len, sizeof req - (size_t)len, " %llu", (unsigned long long)u->cards[i]);
    len += snprintf(req + len, sizeof req - (size_t)len, " %d", tcount);
    for (int i = 0; i < tcount && templates; i++) len += snprintf(req + len, sizeof req - (size_t)len, " %d:%d", templates[i].finger_id, templates[i].size);
    len += snprintf(req + len, sizeof req - (size_t)len, " %d", acount);
    for (int i = 0; i < acount && accesses; i++) len += snprintf(req + len, sizeof req - (size_t)len, " %u", accesses[i].serial);
    return simple(lib, id, "%s", req);
}

int dsdk_remove_user(library *lib, uint32_t id, dsdk_user *u) { return simple(lib, id, "deluser %u", u->uid); }
int dsdk_block_user(library *lib, uint32_t id, dsdk_user *u) { return simple(lib, id, "block %u 1", u->uid); }
int dsdk_unblock_user(library *lib, uint32_t id, dsdk_user *u) { return simple(lib, id, "block %u 0", u->uid); }

int dsdk_scan_card(library *lib, uint32_t id, uint64_t *card) {
    char ans[LINE];
    int ret = call(lib, id, ans, sizeof ans, "scancard");
    if (ret == 0) *card = strtoull(ans, NULL, 10);
    return ret;
}
