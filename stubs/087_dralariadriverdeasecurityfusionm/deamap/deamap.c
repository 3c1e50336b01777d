/* Stand-in for the map library deamap64.dll that 087_dralariadriverdeasecurityfusionm calls: the
   calls the driver makes, over one TCP link per controller to the controller stand-in
   (stubs/087_dralariadriverdeasecurityfusionm), one text line per request. Built by the C compiler
   as "deamap64.dll" beside the output of every project that references DeaMap.csproj. */
#include <arpa/inet.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define OPOK 0
#define INIT_ALREADYDONE 10010
#define INIT_FAIL 10012
#define ADD_SRV_FAIL 10013
#define UNKNOW_SRV 10015
#define NOSIG 10018
#define ZONE_UNKNOW 10021
#define CHGMODE_ERR 10023
#define GEN_ERR 10024
#define NOLINK 10026
#define TX_TIMEOUT 11001
#define SOCKET_ERR 11004
#define BAD_IP 11005
#define MAX_SERVERS 256
#define MAX_SIGNALS 1024

#pragma pack(push, 2)
typedef struct { unsigned short ServerId, ZoneId, Mode, State; char Name[61];
    unsigned short PartNumber, BoardIndex, Line, Alarms, Tampers, Fails; unsigned char AlarmThreshold, SecLevel; } ZoneStatus;
typedef struct { unsigned short SigType; ZoneStatus Zone; unsigned short Level, IoMsk, IoState, Cmd, Result; unsigned int DateTime; } Signal;
typedef struct { unsigned short Zone; unsigned int InitDone, LinkController, SparesFlags;
    unsigned short Sectors, Areas, SecLev; unsigned char Spare[100]; } ServerState;
#pragma pack(pop)

typedef struct { int used, fd; char add[64], name[64], psw[64]; unsigned short port; } Server;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int initDone;
static Server servers[MAX_SERVERS];
static Signal signals[MAX_SIGNALS];
static int sigHead, sigCount;

static void drop(Server *s) { if (s->fd >= 0) close(s->fd); s->fd = -1; }

static int send_line(Server *s, const char *line) {
    size_t len = strlen(line);
    return send(s->fd, line, len, MSG_NOSIGNAL) == (ssize_t)len ? OPOK : SOCKET_ERR;
}

static int read_line(Server *s, char *buf, int size) {
    int n = 0;
    while (n < size - 1) {
        char c;
        ssize_t r = recv(s->fd, &c, 1, 0);
        if (r <= 0) return r == 0 ? SOCKET_ERR : TX_TIMEOUT;
        if (c == '\n') break;
        if (c != '\r') buf[n++] = c;
    }
    buf[n] = 0;
    return OPOK;
}

/* Opens the link and logs in with the controller's password. */
static int link_up(Server *s) {
    struct sockaddr_in addr = { .sin_family = AF_INET, .sin_port = htons(s->port) };
    struct timeval tv = { 3, 0 };
    char answer[128], login[160];
    int code;
    if (s->fd >= 0) return OPOK;
    if (inet_pton(AF_INET, s->add, &addr.sin_addr) != 1) return BAD_IP;
    s->fd = socket(AF_INET, SOCK_STREAM, 0);
    setsockopt(s->fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    setsockopt(s->fd, SOL_SOCKET, SO_SNDTIMEO, &tv, sizeof tv);
    if (connect(s->fd, (struct sockaddr *)&addr, sizeof addr) != 0) { drop(s); return SOCKET_ERR; }
    snprintf(login, sizeof login, "LOGIN %s\n", s->psw);
    if ((code = send_line(s, login)) != OPOK || (code = read_line(s, answer, sizeof answer)) != OPOK) { drop(s); return code; }
    if (strcmp(answer, "OK") != 0) { drop(s); return ADD_SRV_FAIL; }
    return OPOK;
}

/* Sends one request and reads the first answer line; an "ERR n" answer gives n. */
static int request(unsigned short id, const char *line, char *answer, int size, Server **out) {
    Server *s = &servers[id];
    int code;
    if (!initDone) return INIT_FAIL;
    if (!s->used) return UNKNOW_SRV;
    if ((code = link_up(s)) != OPOK) return code == SOCKET_ERR ? NOLINK : code;
    if ((code = send_line(s, line)) != OPOK || (code = read_line(s, answer, size)) != OPOK) { drop(s); return NOLINK; }
    if (out) *out = s;
    if (sscanf(answer, "ERR %d", &code) == 1) return code;
    return OPOK;
}

unsigned int DeaMapInit(unsigned short port, const char *name, const char *psw) {
    pthread_mutex_lock(&lock);
    int result = initDone ? INIT_ALREADYDONE : OPOK;
    if (!initDone) { for (int i = 0; i < MAX_SERVERS; i++) servers[i].fd = -1; initDone = 1; }
    pthread_mutex_unlock(&lock);
    return result;
}

unsigned int DeaMapAddTcpServer(unsigned short id, const char *add, unsigned short port, const char *name, const char *psw) {
    if (id >= MAX_SERVERS) return ADD_SRV_FAIL;
    pthread_mutex_lock(&lock);
    Server *s = &servers[id];
    drop(s);
    s->used = 1;
    s->port = port;
    snprintf(s->add, sizeof s->add, "%s", add ? add : "");
    snprintf(s->name, sizeof s->name, "%s", name ? name : "");
    snprintf(s->psw, sizeof s->psw, "%s", psw ? psw : "");
    int result = initDone ? link_up(s) : INIT_FAIL;
    pthread_mutex_unlock(&lock);
    return result;
}

unsigned int DeaMapDeleteServer(unsigned short id) {
    if (id >= MAX_SERVERS) return UNKNOW_SRV;
    pthread_mutex_lock(&lock);
    int result = servers[id].used ? OPOK : UNKNOW_SRV;
    drop(&servers[id]);
    servers[id].used = 0;
    pthread_mutex_unlock(&lock);
    return result;
}

unsigned int DeaMapGetServerState(unsigned short id, ServerState *info) {
    char answer[128];
    unsigned int zones = 0, sectors = 0, areas = 0, seclev = 0;
    if (id >= MAX_SERVERS) return UNKNOW_SRV;
    pthread_mutex_lock(&lock);
    memset(info, 0, sizeof *info);
    info->InitDone = initDone;
    int result = request(id, "STATE\n", answer, sizeof answer, NULL);
    if (result == NOLINK) result = OPOK;
    else if (result == OPOK && sscanf(answer, "STATE %u %u %u %u", &zones, &sectors, &areas, &seclev) == 4) {
        info->LinkController = 1;
        info->Zone = zones; info->Sectors = sectors; info->Areas = areas; info->SecLev = seclev;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

static int parse_zone(const char *text, unsigned short id, ZoneStatus *zone) {
    unsigned int zoneId, mode, state, alarms, tampers, fails;
    int offset = 0;
    if (sscanf(text, "%u %u %u %u %u %u %n", &zoneId, &mode, &state, &alarms, &tampers, &fails, &offset) < 6) return GEN_ERR;
    zone->ServerId = id; zone->ZoneId = zoneId; zone->Mode = mode; zone->State = state;
    zone->Alarms = alarms; zone->Tampers = tampers; zone->Fails = fails;
    snprintf(zone->Name, sizeof zone->Name, "%s", text + offset);
    return OPOK;
}

unsigned int DeaMapGetZoneStatus(unsigned short id, unsigned short zoneId, ZoneStatus *info) {
    char line[64], answer[256];
    if (id >= MAX_SERVERS) return UNKNOW_SRV;
    snprintf(line, sizeof line, "ZONE %u\n", zoneId);
    pthread_mutex_lock(&lock);
    memset(info, 0, sizeof *info);
    int result = request(id, line, answer, sizeof answer, NULL);
    if (result == OPOK) result = strncmp(answer, "ZONE ", 5) == 0 ? parse_zone(answer + 5, id, info) : GEN_ERR;
    pthread_mutex_unlock(&lock);
    return result;
}

unsigned int DeaMapSetZoneModality(unsigned short id, unsigned short zoneId, int mode) {
    char line[64], answer[64];
    if (id >= MAX_SERVERS) return UNKNOW_SRV;
    snprintf(line, sizeof line, "MODE %u %d\n", zoneId, mode);
    pthread_mutex_lock(&lock);
    int result = request(id, line, answer, sizeof answer, NULL);
    pthread_mutex_unlock(&lock);
    return result == NOLINK ? CHGMODE_ERR : result;
}

unsigned int DeaMapOperation(unsigned short id, unsigned short zoneId, int op, unsigned int par1, unsigned int par2) {
    char line[96], answer[64];
    if (id >= MAX_SERVERS) return UNKNOW_SRV;
    snprintf(line, sizeof line, "OP %u %d %u %u\n", zoneId, op, par1, par2);
    pthread_mutex_lock(&lock);
    int result = request(id, line, answer, sizeof answer, NULL);
    pthread_mutex_unlock(&lock);
    return result;
}

/* Collects the signals each linked controller has queued since the last call. */
unsigned int DeaMapHaveSignals(void) {
    char answer[256];
    pthread_mutex_lock(&lock);
    if (sigCount == 0 && initDone) {
        for (int id = 0; id < MAX_SERVERS; id++) {
            Server *s;
            if (!servers[id].used || servers[id].fd < 0) continue;
            if (request(id, "EVENTS\n", answer, sizeof answer, &s) != OPOK) continue;
            while (strcmp(answer, "END") != 0) {
                unsigned int type, level, mask, state;
                int offset = 0;
                Signal sig;
                memset(&sig, 0, sizeof sig);
                if (sscanf(answer, "SIG %u %u %u %u %n", &type, &level, &mask, &state, &offset) >= 4
                    && parse_zone(answer + offset, id, &sig.Zone) == OPOK && sigCount < MAX_SIGNALS) {
                    sig.SigType = type; sig.Level = level; sig.IoMsk = mask; sig.IoState = state;
                    sig.DateTime = (unsigned int)time(NULL);
                    signals[(sigHead + sigCount++) % MAX_SIGNALS] = sig;
                }
                if (read_line(s, answer, sizeof answer) != OPOK) { drop(s); break; }
            }
        }
    }
    int count = sigCount;
    pthread_mutex_unlock(&lock);
    return count;
}

unsigned int DeaMapGetSignal(Signal *sig) {
    pthread_mutex_lock(&lock);
    int result = NOSIG;
    if (sigCount > 0) { *sig = signals[sigHead]; sigHead = (sigHead + 1) % MAX_SIGNALS; sigCount--; result = OPOK; }
    pthread_mutex_unlock(&lock);
    return result;
}
