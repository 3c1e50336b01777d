/* Stand-in for the terminals' native SDK library (HeartKernal.dll) that the driver
 * 037_dralariadriverheartmodule calls through HeartClient: the calls it makes, each sent as one line
 * over the TCP session that SDK_TcpOpen opens to the terminals' controller (the stand-in in
 * ../HeartTerminals), and answered by one line:
 *   TYPE T -> module name of terminal T      COUNT T -> number of cards, -1 offline
 *   TIME T yyMMddHHmmss -> 0 or -1           DOOR T STATUS -> 0 or -1
 *   ADD T CARD START EXPIRE TZ GROUP HOLIDAY PIN -> 1 or 0     DEL T CARD -> 1 or 0
 * A session that fails answers TCP_Error as module name and -1 to the other calls. */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

typedef struct { char ModuleName[20]; } StructModuleType;

typedef struct {
    const char *HolidayStatus, *AccessGroup, *AccessCardNo, *AccessStartDate, *AccessExpireDate,
        *AccessTimeZone, *AccessPassWord;
} structAccessCard;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Sends one line and reads the answer line; 0 on success, -1 when the session fails. */
static int request(long session, int timeout_sec, const char *line, char *answer, size_t size)
{
    struct timeval tv = { timeout_sec, 0 };
    size_t n = 0;
    int result = -1;
    pthread_mutex_lock(&lock);
    setsockopt((int)session, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    if (send((int)session, line, strlen(line), MSG_NOSIGNAL) == (ssize_t)strlen(line) &&
        send((int)session, "\n", 1, MSG_NOSIGNAL) == 1)
        while (n + 1 < size && recv((int)session, answer + n, 1, 0) == 1)
            if (answer[n++] == '\n') { result = 0; break; }
    pthread_mutex_unlock(&lock);
    answer[n > 0 && result == 0 ? n - 1 : 0] = '\0';
    return result;
}

static int number(long session, int timeout_sec, const char *line)
{
    char answer[64];
    return request(session, timeout_sec, line, answer, sizeof answer) == 0 ? atoi(answer) : -1;
}

long SDK_TcpOpen(const char *ip, unsigned short port)
{
    struct sockaddr_in address = { .sin_family = AF_INET, .sin_port = htons(port) };
    int s = socket(AF_INET, SOCK_STREAM, 0);
    if (s < 0) return -1;
    if (inet_pton(AF_INET, ip, &address.sin_addr) != 1 || connect(s, (struct sockaddr *)&address, sizeof address) != 0) {
        close(s);
        return -1;
    }
    return s;
}

int SDK_TcpClose(long session) { return close((int)session) == 0 ? 1 : 0; }

StructModuleType SDK_HA6535A_GetModuleType(long session, unsigned char terminal, int timeout)
{
    StructModuleType result;
    char line[32], answer[64];
    snprintf(line, sizeof line, "TYPE %u", terminal);
    if (request(session, timeout, line, answer, sizeof answer) != 0) strcpy(answer, "TCP_Error");
    snprintf(result.ModuleName, sizeof result.ModuleName, "%s", answer);
    return result;
}

int SDK_HA6535A_GetRecordCount(long session, unsigned char terminal, int timeout)
{
    char line[32];
    snprintf(line, sizeof line, "COUNT %u", terminal);
    return number(session, timeout, line);
}

int SDK_HA6535A_SynchronizeDateTime(long session, unsigned char terminal, int timeout, const char *dateTime)
{
    char line[64];
    snprintf(line, sizeof line, "TIME %u %s", terminal, dateTime);
    return number(session, timeout, line);
}

int SDK_HA6535A_SetDoorStatus(long session, unsigned char terminal, int timeout, int status)
{
    char line[32];
    snprintf(line, sizeof line, "DOOR %u %d", terminal, status);
    return number(session, timeout, line);
}

int SDK_HA6535A_AddAccessCard(long session, unsigned char terminal, int timeout, structAccessCard *card)
{
    char line[256];
    snprintf(line, sizeof line, "ADD %u %s %s %s %s %s %s %s", terminal, card->AccessCardNo, card->AccessStartDate,
             card->AccessExpireDate, card->AccessTimeZone, card->AccessGroup, card->HolidayStatus, card->AccessPassWord);
    return number(session, timeout, line);
}

int SDK_HA6535A_DeleteAccessCard(long session, unsigned char terminal, int timeout, const char *card)
{
    char line[64];
    snprintf(line, sizeof line, "DEL %u %s", terminal, card);
    return number(session, timeout, line);
}
