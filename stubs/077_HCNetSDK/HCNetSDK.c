/* Stand-in for the access-control devices' native network SDK (HCNetSDK) that 077_dralaria's
 * HikSDKWrapper imports. It holds no device logic: each call the driver makes is sent, with its
 * buffers as bytes, to the device that the login names (stubs/077_dralaria, over TCP), and the
 * device's answer is copied back into the caller's buffers. A second connection per alarm channel
 * carries the device's alarms to the registered message callback.
 * Frame: u32 length, then i32 values and blobs (u32 length, bytes); an answer starts with the
 * result and the last-error code. */
#include <arpa/inet.h>
#include <stdio.h>
#include <netdb.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

enum { FN_LOGIN = 1, FN_GET_DVR = 3, FN_SET_DVR, FN_SET_DEVICE, FN_REMOTE_CONTROL, FN_GATEWAY, FN_ALARM_OUT,
       FN_ALARMIN_SETUP, FN_ALARMIN_CLOSE, FN_ABILITY, FN_XML, FN_REMOTE_CONFIG, FN_ALARM_CHANNEL };
enum { ERR_CONNECT = 7, ERR_PARAMETER = 17, ALARM_ISAPI = 24585 };
#define MAX_SESSIONS 64

typedef int (*message_callback)(uint32_t command, void *alarmer, void *info, uint32_t length, void *user);
typedef void (*remote_callback)(uint32_t type, void *buffer, uint32_t length, void *user);

/* The struct layouts the driver passes (HikSDKWrapper's declarations). */
typedef struct { char address[129]; uint8_t transport; uint16_t port; char user[64]; char password[64];
                 void *callback; void *user_data; int32_t async; uint8_t rest[128]; } login_info;
typedef struct { uint32_t size; char *url; uint32_t url_length; void *in; uint32_t in_size; } xml_input;
typedef struct { uint32_t size; void *out; uint32_t out_size; uint32_t returned; void *status; uint32_t status_size; } xml_output;
typedef struct { char *data; uint32_t length; uint8_t type, pictures, res[2]; void *pictures_data; uint8_t res1[32]; } isapi_alarm;

typedef struct { int fd, used; char address[130], user[65], password[65]; uint16_t port; pthread_mutex_t lock; } session;
typedef struct { int used, user_id; uint32_t command; void *start; uint32_t start_length; remote_callback callback;
                 void *user_data; void *buffers[64]; int buffer_count; } remote_config;
typedef struct { int used, fd, user_id; pthread_t thread; } alarm_channel;

static session sessions[MAX_SESSIONS];
static remote_config remote_configs[MAX_SESSIONS];
static alarm_channel alarm_channels[MAX_SESSIONS];
static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;
static message_callback on_message;
static void *message_user;
static __thread int last_error;

typedef struct { uint8_t *data; uint32_t length, capacity; } buffer;

static void put(buffer *b, const void *data, uint32_t length)
{
    if (b->length + length > b->capacity) {
        b->capacity = (b->length + length) * 2 + 64;
        b->data = realloc(b->data, b->capacity);
    }
    if (length) memcpy(b->data + b->length, data, length);
    b->length += length;
}
static void put_int(buffer *b, int32_t value) { put(b, &value, 4); }
static void put_blob(buffer *b, const void *data, uint32_t length) { put_int(b, (int32_t)length); put(b, data, length); }

static int read_all(int fd, void *data, uint32_t length)
{
    uint8_t *p = data;
    while (length) {
        ssize_t n = recv(fd, p, length, 0);
        if (n <= 0) return -1;
        p += n; length -= (uint32_t)n;
    }
    return 0;
}
static int write_all(int fd, const void *data, uint32_t length)
{
    const uint8_t *p = data;
    while (length) {
        ssize_t n = send(fd, p, length, MSG_NOSIGNAL);
        if (n <= 0) return -1;
        p += n; length -= (uint32_t)n;
    }
    return 0;
}
/* Reads one frame; its bytes are the caller's to free. */
static uint8_t *read_frame(int fd, uint32_t *length)
{
    if (read_all(fd, length, 4)) return NULL;
    uint8_t *data = malloc(*length ? *length : 1);
    if (read_all(fd, data, *length)) { free(data); return NULL; }
    return data;
}
static int write_frame(int fd, buffer *b)
{
    uint32_t length = b->length;
    return write_all(fd, &length, 4) || write_all(fd, b->data, b->length);
}

typedef struct { uint8_t *data; uint32_t length, offset; } reader;
static int32_t get_int(reader *r)
{
    int32_t value = 0;
    if (r->offset + 4 <= r->length) memcpy(&value, r->data + r->offset, 4);
    r->offset += 4;
    return value;
}
static uint8_t *get_blob(reader *r, uint32_t *length)
{
    *length = (uint32_t)get_int(r);
    if (r->offset + *length > r->length) { *length = 0; return NULL; }
    uint8_t *data = r->data + r->offset;
    r->offset += *length;
    return data;
}

static int connect_to(const char *address, uint16_t port)
{
    struct addrinfo hints = { .ai_family = AF_INET, .ai_socktype = SOCK_STREAM }, *found;
    char service[8];
    snprintf(service, sizeof service, "%u", port);
    if (getaddrinfo(address, service, &hints, &found)) return -1;
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    struct timeval timeout = { .tv_sec = 10 };
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &timeout, sizeof timeout);
    if (connect(fd, found->ai_addr, found->ai_addrlen)) { close(fd); fd = -1; }
    freeaddrinfo(found);
    return fd;
}

/* Logs in on a new connection; the answer's result is 0 when the device takes the user. */
static int login(session *s)
{
    s->fd = connect_to(s->address, s->port);
    if (s->fd < 0) { last_error = ERR_CONNECT; return -1; }
    buffer b = {0};
    put_int(&b, FN_LOGIN); put_blob(&b, s->user, strlen(s->user)); put_blob(&b, s->password, strlen(s->password));
    uint32_t length; uint8_t *answer = NULL;
    if (!write_frame(s->fd, &b)) answer = read_frame(s->fd, &length);
    free(b.data);
    if (!answer) { close(s->fd); s->fd = -1; last_error = ERR_CONNECT; return -1; }
    reader r = { answer, length, 0 };
    int result = get_int(&r);
    last_error = get_int(&r);
    free(answer);
    if (result < 0) { close(s->fd); s->fd = -1; }
    return result;
}

/* Sends a request on the session, logging in again when its connection has dropped; the answer
 * is returned after its result and last-error code. */
static uint8_t *call(int user_id, buffer *request, reader *r, int *result)
{
    *result = -1;
    if (user_id < 0 || user_id >= MAX_SESSIONS || !sessions[user_id].used) { last_error = 47; free(request->data); return NULL; }
    session *s = &sessions[user_id];
    pthread_mutex_lock(&s->lock);
    uint8_t *answer = NULL;
    uint32_t length = 0;
    for (int attempt = 0; attempt < 2 && !answer; attempt++) {
        if (s->fd < 0 && login(s) < 0) break;
        if (!write_frame(s->fd, request)) answer = read_frame(s->fd, &length);
        if (!answer) { close(s->fd); s->fd = -1; last_error = ERR_CONNECT; }
    }
    pthread_mutex_unlock(&s->lock);
    free(request->data);
    if (!answer) return NULL;
    *r = (reader){ answer, length, 0 };
    *result = get_int(r);
    last_error = get_int(r);
    return answer;
}

static int simple_call(int user_id, buffer *request)
{
    reader r; int result;
    free(call(user_id, request, &r, &result));
    return result;
}

int NET_DVR_Init(void) { return 1; }
int NET_DVR_Cleanup(void) { return 1; }
int NET_DVR_GetLastError(void) { return last_error; }
uint32_t NET_DVR_GetSDKBuildVersion(void) { return 0x01000000; }

int NET_DVR_SetDVRMessageCallBack_V50(int index, message_callback callback, void *user)
{
    (void)index;
    on_message = callback;
    message_user = user;
    return 1;
}

int NET_DVR_Login_V40(login_info *info, void *device_info)
{
    (void)device_info;
    pthread_mutex_lock(&table_lock);
    int id = 0;
    while (id < MAX_SESSIONS && sessions[id].used) id++;
    if (id == MAX_SESSIONS) { pthread_mutex_unlock(&table_lock); last_error = ERR_PARAMETER; return -1; }
    session *s = &sessions[id];
    memset(s, 0, sizeof *s);
    s->used = 1;
    pthread_mutex_init(&s->lock, NULL);
    memcpy(s->address, info->address, 129); memcpy(s->user, info->user, 64); memcpy(s->password, info->password, 64);
    s->port = info->port;
    pthread_mutex_unlock(&table_lock);
    if (login(s) < 0) { s->used = 0; return -1; }
    return id;
}

int NET_DVR_Logout(int user_id)
{
    if (user_id < 0 || user_id >= MAX_SESSIONS || !sessions[user_id].used) return 0;
    pthread_mutex_lock(&sessions[user_id].lock);
    if (sessions[user_id].fd >= 0) close(sessions[user_id].fd);
    sessions[user_id].fd = -1;
    sessions[user_id].used = 0;
    pthread_mutex_unlock(&sessions[user_id].lock);
    return 1;
}

int NET_DVR_GetDVRConfig(int user_id, uint32_t command, int channel, void *out, uint32_t out_size, uint32_t *returned)
{
    buffer b = {0};
    put_int(&b, FN_GET_DVR); put_int(&b, (int32_t)command); put_int(&b, channel); put_int(&b, (int32_t)out_size);
    reader r; int result;
    uint8_t *answer = call(user_id, &b, &r, &result);
    if (!answer) return 0;
    uint32_t length; uint8_t *data = get_blob(&r, &length);
    if (result > 0 && data) { memcpy(out, data, length < out_size ? length : out_size); *returned = length; }
    free(answer);
    return result > 0;
}

int NET_DVR_SetDVRConfig(int user_id, uint32_t command, int channel, void *in, uint32_t in_size)
{
    buffer b = {0};
    put_int(&b, FN_SET_DVR); put_int(&b, (int32_t)command); put_int(&b, channel); put_blob(&b, in, in_size);
    return simple_call(user_id, &b) > 0;
}

int NET_DVR_SetDeviceConfig(int user_id, uint32_t command, uint32_t count, void *in, uint32_t in_size, void *status,
                            void *param, uint32_t param_size)
{
    buffer b = {0};
    put_int(&b, FN_SET_DEVICE); put_int(&b, (int32_t)command); put_int(&b, (int32_t)count);
    put_blob(&b, in, in_size); put_blob(&b, param, param_size);
    reader r; int result;
    uint8_t *answer = call(user_id, &b, &r, &result);
    if (!answer) return 0;
    uint32_t length; uint8_t *data = get_blob(&r, &length);
    if (status && data) memcpy(status, data, length < 4 * count ? length : 4 * count);
    free(answer);
    return result > 0;
}

int NET_DVR_RemoteControl(int user_id, uint32_t command, void *in, uint32_t in_size)
{
    buffer b = {0};
    put_int(&b, FN_REMOTE_CONTROL); put_int(&b, (int32_t)command); put_blob(&b, in, in_size);
    return simple_call(user_id, &b) > 0;
}

int NET_DVR_ControlGateway(int user_id, int gateway, uint32_t command)
{
    buffer b = {0};
    put_int(&b, FN_GATEWAY); put_int(&b, gateway); put_int(&b, (int32_t)command);
    return simple_call(user_id, &b) > 0;
}

int NET_DVR_SetAlarmHostOut(int user_id, int port, int state)
{
    buffer b = {0};
    put_int(&b, FN_ALARM_OUT); put_int(&b, port); put_int(&b, state);
    return simple_call(user_id, &b) > 0;
}

/* The alarm-input setup is 512 input flags and 100 reserved bytes. */
int NET_DVR_AlarmHostSetupAlarmChan(int user_id, void *setup)
{
    buffer b = {0};
    put_int(&b, FN_ALARMIN_SETUP); put_blob(&b, setup, 612);
    return simple_call(user_id, &b) > 0;
}

int NET_DVR_AlarmHostCloseAlarmChan(int user_id, void *setup)
{
    buffer b = {0};
    put_int(&b, FN_ALARMIN_CLOSE); put_blob(&b, setup, 612);
    return simple_call(user_id, &b) > 0;
}

int NET_DVR_GetDeviceAbility(int user_id, uint32_t type, void *in, uint32_t in_length, void *out, uint32_t out_length)
{
    buffer b = {0};
    put_int(&b, FN_ABILITY); put_int(&b, (int32_t)type); put_blob(&b, in, in ? in_length : 0);
    reader r; int result;
    uint8_t *answer = call(user_id, &b, &r, &result);
    if (!answer) return 0;
    uint32_t length; uint8_t *data = get_blob(&r, &length);
    if (result > 0 && out_length) {
        if (length >= out_length) length = out_length - 1;
        if (data) memcpy(out, data, length);
        ((char *)out)[length] = 0;
    }
    free(answer);
    return result > 0;
}

int NET_DVR_STDXMLConfig(int user_id, xml_input *in, xml_output *out)
{
    buffer b = {0};
    put_int(&b, FN_XML); put_blob(&b, in->url, in->url_length); put_blob(&b, in->in, in->in ? in->in_size : 0);
    reader r; int result;
    uint8_t *answer = call(user_id, &b, &r, &result);
    if (!answer) return 0;
    uint32_t length, status_length;
    uint8_t *data = get_blob(&r, &length), *status = get_blob(&r, &status_length);
    if (out->out && out->out_size) {
        memset(out->out, 0, out->out_size);
        if (data) memcpy(out->out, data, length < out->out_size ? length : out->out_size - 1);
        out->returned = length;
    }
    if (out->status && out->status_size) {
        memset(out->status, 0, out->status_size);
        if (status) memcpy(out->status, status, status_length < out->status_size ? status_length : out->status_size - 1);
    }
    free(answer);
    return result > 0;
}

/* A remote configuration keeps its start buffer; each send goes to the device with it, and the
 * device's answers reach the callback before the send returns. Their buffers live until the stop. */
int NET_DVR_StartRemoteConfig(int user_id, uint32_t command, void *in, uint32_t in_length, remote_callback callback, void *user)
{
    if (user_id < 0 || user_id >= MAX_SESSIONS || !sessions[user_id].used) { last_error = 47; return -1; }
    pthread_mutex_lock(&table_lock);
    int handle = 0;
    while (handle < MAX_SESSIONS && remote_configs[handle].used) handle++;
    if (handle == MAX_SESSIONS) { pthread_mutex_unlock(&table_lock); last_error = ERR_PARAMETER; return -1; }
    remote_config *c = &remote_configs[handle];
    memset(c, 0, sizeof *c);
    c->used = 1; c->user_id = user_id; c->command = command; c->callback = callback; c->user_data = user;
    c->start = malloc(in_length ? in_length : 1);
    if (in_length) memcpy(c->start, in, in_length);
    c->start_length = in_length;
    pthread_mutex_unlock(&table_lock);
    return handle;
}

int NET_DVR_SendRemoteConfig(int handle, uint32_t type, void *data, uint32_t length)
{
    if (handle < 0 || handle >= MAX_SESSIONS || !remote_configs[handle].used) { last_error = ERR_PARAMETER; return 0; }
    remote_config *c = &remote_configs[handle];
    buffer b = {0};
    put_int(&b, FN_REMOTE_CONFIG); put_int(&b, (int32_t)c->command); put_int(&b, (int32_t)type);
    put_blob(&b, c->start, c->start_length); put_blob(&b, data, length);
    reader r; int result;
    uint8_t *answer = call(c->user_id, &b, &r, &result);
    if (!answer) return 0;
    int count = get_int(&r);
    for (int i = 0; i < count; i++) {
        uint32_t callback_type = (uint32_t)get_int(&r), blob_length;
        uint8_t *blob = get_blob(&r, &blob_length);
        void *copy = malloc(blob_length + 1);
        if (blob) memcpy(copy, blob, blob_length);
        ((char *)copy)[blob_length] = 0;
        if (c->buffer_count < 64) c->buffers[c->buffer_count++] = copy;
        c->callback(callback_type, copy, blob_length, c->user_data);
    }
    free(answer);
    return result > 0;
}

int NET_DVR_StopRemoteConfig(int handle)
{
    if (handle < 0 || handle >= MAX_SESSIONS || !remote_configs[handle].used) return 0;
    remote_config *c = &remote_configs[handle];
    for (int i = 0; i < c->buffer_count; i++) free(c->buffers[i]);
    free(c->start);
    c->used = 0;
    return 1;
}

/* Reads the device's alarms, each a command and its data, and hands them to the message callback
 * with an alarmer that names the session. */
static void *read_alarms(void *argument)
{
    alarm_channel *a = argument;
    uint8_t alarmer[512] = {0};
    alarmer[0] = 1;
    memcpy(alarmer + 8, &a->user_id, 4);
    uint32_t length; uint8_t *frame;
    while ((frame = read_frame(a->fd, &length))) {
        reader r = { frame, length, 0 };
        uint32_t command = (uint32_t)get_int(&r), data_length;
        uint8_t *data = get_blob(&r, &data_length);
        if (on_message && data) {
            if (command == ALARM_ISAPI) {
                isapi_alarm info = { .data = (char *)data, .length = data_length, .type = 1 };
                on_message(command, alarmer, &info, sizeof info, message_user);
            } else {
                /* A structure may be followed by the offset of a pointer field and the block it
                 * points to (an access event's extension). */
                int32_t offset = get_int(&r);
                uint32_t extension_length;
                uint8_t *extension = get_blob(&r, &extension_length);
                if (extension && extension_length && offset >= 0 && (uint32_t)offset + sizeof(void *) <= data_length)
                    memcpy(data + offset, &extension, sizeof(void *));
                on_message(command, alarmer, data, data_length, message_user);
            }
        }
        free(frame);
    }
    return NULL;
}

int NET_DVR_SetupAlarmChan_V50(int user_id, void *param, void *sub, uint32_t sub_size)
{
    (void)param; (void)sub; (void)sub_size;
    if (user_id < 0 || user_id >= MAX_SESSIONS || !sessions[user_id].used) { last_error = 47; return -1; }
    session *s = &sessions[user_id];
    int fd = connect_to(s->address, s->port);
    if (fd < 0) { last_error = ERR_CONNECT; return -1; }
    struct timeval none = {0};
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &none, sizeof none);
    buffer b = {0};
    put_int(&b, FN_ALARM_CHANNEL); put_blob(&b, s->user, strlen(s->user)); put_blob(&b, s->password, strlen(s->password));
    uint32_t length; uint8_t *answer = NULL;
    if (!write_frame(fd, &b)) answer = read_frame(fd, &length);
    free(b.data);
    reader r = { answer, answer ? length : 0, 0 };
    int result = answer ? get_int(&r) : -1;
    last_error = answer ? get_int(&r) : ERR_CONNECT;
    free(answer);
    if (result < 0) { close(fd); return -1; }
    pthread_mutex_lock(&table_lock);
    int handle = 0;
    while (handle < MAX_SESSIONS && alarm_channels[handle].used) handle++;
    if (handle == MAX_SESSIONS) { pthread_mutex_unlock(&table_lock); close(fd); last_error = ERR_PARAMETER; return -1; }
    alarm_channel *a = &alarm_channels[handle];
    a->used = 1; a->fd = fd; a->user_id = user_id;
    pthread_mutex_unlock(&table_lock);
    pthread_create(&a->thread, NULL, read_alarms, a);
    return handle;
}

int NET_DVR_CloseAlarmChan_V30(int handle)
{
    if (handle < 0 || handle >= MAX_SESSIONS || !alarm_channels[handle].used) return 0;
    alarm_channel *a = &alarm_channels[handle];
    shutdown(a->fd, SHUT_RDWR);
    pthread_join(a->thread, NULL);
    close(a->fd);
    a->used = 0;
    return 1;
}
