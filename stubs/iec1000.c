/*
 * STAND-IN, not the real thing: a plain replacement for the IEC-1000 board's driver
 * (\Windows\IEC1000HWCON.DLL) and for the few Windows CE calls (coredll) that CalnoRix makes, so
 * that the library's own code runs on this machine. CalnoRix.dll.config maps those import names
 * here. Only the functions the library calls, with the argument types Mono passes.
 *
 * Settings (environment variables, read at each call):
 *   CALNORIX_TRACE           file to which every call appends one line: its name and arguments
 *   CALNORIX_BATTERY_VOLTAGE battery voltage the board measures (default 12.0)
 *   CALNORIX_EXT_DC          1 when external DC power is in (default 0)
 *   CALNORIX_COUNTER_RATE    pulses per second of the input counters' simulated input (default 100)
 */
#include <errno.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t posted = PTHREAD_COND_INITIALIZER;

static void trace(const char *format, ...)
{
    const char *path = getenv("CALNORIX_TRACE");
    FILE *file;
    va_list args;
    if (path == NULL || *path == 0 || (file = fopen(path, "a")) == NULL)
        return;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    fclose(file);
}

static double setting(const char *name, double fallback)
{
    const char *value = getenv(name);
    return value != NULL && *value != 0 ? atof(value) : fallback;
}

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* ---- Windows CE message queues: named queues of 4-byte messages ---- */

#define QUEUES 16
#define QUEUE_SIZE 4096

static struct queue {
    char name[64];
    int used, opens, head, count;
    uint32_t messages[QUEUE_SIZE];
} queues[QUEUES];

static struct queue *find_queue(const char *name) /* called under lock */
{
    int i;
    for (i = 0; i < QUEUES; i++)
        if (queues[i].used && name != NULL && strcmp(queues[i].name, name) == 0)
            return &queues[i];
    for (i = 0; i < QUEUES; i++)
        if (!queues[i].used) {
            queues[i].used = 1;
            snprintf(queues[i].name, sizeof queues[i].name, "%s", name != NULL ? name : "");
            return &queues[i];
        }
    return NULL;
}

static struct queue *from_handle(void *handle)
{
    intptr_t index = (intptr_t)handle - 1;
    return index >= 0 && index < QUEUES && queues[index].used ? &queues[index] : NULL;
}

static void post(const char *name, uint32_t message) /* called under lock */
{
    struct queue *queue = find_queue(name);
    if (queue == NULL || queue->count == QUEUE_SIZE)
        return;
    queue->messages[(queue->head + queue->count++) % QUEUE_SIZE] = message;
    pthread_cond_broadcast(&posted);
}

EXPORT void *CreateMsgQueue(const char *name, void *options)
{
    struct queue *queue;
    trace("CreateMsgQueue(%s)", name != NULL ? name : "");
    pthread_mutex_lock(&lock);
    queue = find_queue(name);
    if (queue != NULL)
        queue->opens++;
    pthread_mutex_unlock(&lock);
    return queue != NULL ? (void *)(intptr_t)(queue - queues + 1) : NULL;
}

EXPORT int ReadMsgQueue(void *handle, void *buffer, uint32_t size, uint32_t *read, uint32_t timeout, uint32_t *flags)
{
    struct queue *queue;
    struct timespec until;
    uint32_t message;
    int result = 0;
    trace("ReadMsgQueue(%ld,%u)", (long)(intptr_t)handle, timeout);
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += timeout / 1000;
    until.tv_nsec += (timeout % 1000) * 1000000L;
    if (until.tv_nsec >= 1000000000L) {
        until.tv_sec++;
        until.tv_nsec -= 1000000000L;
    }
    pthread_mutex_lock(&lock);
    while ((queue = from_handle(handle)) != NULL && queue->count == 0) {
        if (timeout == 0 || (timeout != 0xFFFFFFFFu ? pthread_cond_timedwait(&posted, &lock, &until) : pthread_cond_wait(&posted, &lock)) == ETIMEDOUT)
            break;
    }
    if (queue != NULL && queue->count > 0) {
        message = queue->messages[queue->head];
        queue->head = (queue->head + 1) % QUEUE_SIZE;
        queue->count--;
        memcpy(buffer, &message, size < sizeof message ? size : sizeof message);
        *read = size < sizeof message ? size : sizeof message;
        *flags = 0;
        result = 1;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

EXPORT int CloseMsgQueue(void *handle)
{
    struct queue *queue;
    trace("CloseMsgQueue(%ld)", (long)(intptr_t)handle);
    pthread_mutex_lock(&lock);
    queue = from_handle(handle);
    if (queue != NULL && --queue->opens <= 0) {
        queue->opens = 0;
        queue->count = 0;
    }
    pthread_mutex_unlock(&lock);
    return queue != NULL;
}

EXPORT uint32_t GetPortQueueCount(void *handle)
{
    struct queue *queue;
    uint32_t count;
    trace("GetPortQueueCount(%ld)", (long)(intptr_t)handle);
    pthread_mutex_lock(&lock);
    queue = from_handle(handle);
    count = queue != NULL ? (uint32_t)queue->count : 0;
    pthread_mutex_unlock(&lock);
    return count;
}

/* ---- the board's driver ICF1: answers the identifiers of a compatible board ---- */

#define DRIVER_HANDLE ((void *)(intptr_t)0x1CF1)

EXPORT void *CreateFile(const char *name, uint32_t access, uint32_t share, void *security, uint32_t creation, uint32_t flags, void *template_file)
{
    trace("CreateFile(%s)", name != NULL ? name : "");
    return name != NULL && strcmp(name, "ICF1:") == 0 ? DRIVER_HANDLE : (void *)(intptr_t)-1;
}

EXPORT int CloseHandle(void *handle)
{
    trace("CloseHandle(%ld)", (long)(intptr_t)handle);
    return handle == DRIVER_HANDLE;
}

EXPORT int DeviceIoControl(void *device, uint32_t code, void *in, uint32_t in_size, uint8_t *out, uint32_t out_size, void *returned, void *overlapped)
{
    const char *answer = code == 0x1002 ? "73878E42-2C81-4944-945E-CC7C55966265"
                       : code == 0x1100 ? "77762EAB-A68E-48f8-B20F-0AE9210A061C" : NULL;
    int i;
    trace("DeviceIoControl(0x%X)", code);
    if (device != DRIVER_HANDLE || answer == NULL || out == NULL)
        return 0;
    for (i = 0; i < 36; i++) { /* UTF-16LE text, 72 bytes */
        out[2 * i] = (uint8_t)answer[i];
        out[2 * i + 1] = 0;
    }
    return 1;
}

/* ---- GPIO ports A-H: the data latch stands in for the pins ---- */

static struct port {
    int directions, data, watching, priority, idle_interval;
} ports[8];

static void set_data(int index, int data)
{
    pthread_mutex_lock(&lock);
    data &= index == 7 ? 0x0F : 0xFF; /* port H has pins 0-3 */
    if (data != ports[index].data) {
        char name[32];
        ports[index].data = data;
        snprintf(name, sizeof name, "CalnoRix_SmartGPIOFast%c", 'A' + index);
        if (ports[index].watching)
            post(name, (uint32_t)data);
    }
    pthread_mutex_unlock(&lock);
}

#define PORT(X, I) \
EXPORT int SetPort##X##Cfg(int directions) { trace("SetPort" #X "Cfg(%d)", directions); ports[I].directions = directions; return 1; } \
EXPORT void SetPort##X##BitCfg(int bit, int direction) \
{ \
    trace("SetPort" #X "BitCfg(%d,%d)", bit, direction); \
    ports[I].directions = direction ? ports[I].directions | 1 << bit : ports[I].directions & ~(1 << bit); \
} \
EXPORT int SetPort##X##Data(int data) { trace("SetPort" #X "Data(%d)", data); set_data(I, data); return 1; } \
EXPORT int SetPort##X##Bit(int bit, int value) \
{ \
    trace("SetPort" #X "Bit(%d,%d)", bit, value); \
    set_data(I, value ? ports[I].data | 1 << bit : ports[I].data & ~(1 << bit)); \
    return 1; \
} \
EXPORT uint8_t GetPort##X##Data(void) { trace("GetPort" #X "Data()"); return (uint8_t)ports[I].data; } \
EXPORT uint8_t GetPort##X##Bit(int bit) { trace("GetPort" #X "Bit(%d)", bit); return (uint8_t)(ports[I].data >> bit & 1); } \
EXPORT void Port##X##WatchStartEx(void) { trace("Port" #X "WatchStartEx()"); ports[I].watching = 1; } \
EXPORT void Port##X##WatchStopEx(void) { trace("Port" #X "WatchStopEx()"); ports[I].watching = 0; } \
EXPORT void Port##X##WatchPriority(int priority) { trace("Port" #X "WatchPriority(%d)", priority); ports[I].priority = priority; } \
EXPORT void Port##X##WatchIdleInterval(int interval) { trace("Port" #X "WatchIdleInterval(%d)", interval); ports[I].idle_interval = interval; }

PORT(A, 0) PORT(B, 1) PORT(C, 2) PORT(D, 3) PORT(E, 4) PORT(F, 5) PORT(G, 6) PORT(H, 7)

/* ---- I2C bus: each address keeps the bytes written to it and gives them back in order ---- */

static struct {
    int started, address;
    uint64_t ack_timeout;
    int64_t speed;
} bus;
static struct {
    uint8_t bytes[256];
    int head, count;
} devices[128];

EXPORT void Init(void) { trace("Init()"); bus.started = 0; }
EXPORT void SetACKWaitTimeOut(uint64_t value) { trace("SetACKWaitTimeOut(%llu)", (unsigned long long)value); bus.ack_timeout = value; }
EXPORT void SetSpeed(int64_t loops) { trace("SetSpeed(%lld)", (long long)loops); bus.speed = loops; }
EXPORT void StartSignal(void) { trace("StartSignal()"); bus.started = 1; bus.address = -1; }
EXPORT void StopSignal(void) { trace("StopSignal()"); bus.started = 0; }

EXPORT int WriteByte(uint8_t data)
{
    trace("WriteByte(0x%02X)", data);
    if (!bus.started)
        return 0;
    if (bus.address < 0) {
        bus.address = data;
    } else if (!(bus.address & 1) && devices[bus.address >> 1].count < 256) {
        devices[bus.address >> 1].bytes[(devices[bus.address >> 1].head + devices[bus.address >> 1].count++) % 256] = data;
    }
    return 1;
}

EXPORT uint8_t ReadByte(int ack)
{
    uint8_t data = 0xFF;
    if (bus.started && bus.address >= 0 && (bus.address & 1) && devices[bus.address >> 1].count > 0) {
        data = devices[bus.address >> 1].bytes[devices[bus.address >> 1].head];
        devices[bus.address >> 1].head = (devices[bus.address >> 1].head + 1) % 256;
        devices[bus.address >> 1].count--;
    }
    trace("ReadByte(%d)=0x%02X", ack, data);
    return data;
}

/* ---- PWM: registers stored, channels started and stopped ---- */

static struct pwm {
    int prescaler, divider1, divider2, dead_time, polarity1, polarity2, running1, running2;
    uint32_t counter1, counter2;
    double duty1, duty2;
} pwm;

EXPORT void SetPWMPrescaler(uint8_t value) { trace("SetPWMPrescaler(%d)", value); pwm.prescaler = value; }
EXPORT void SetPWMClkDivider1(uint8_t value) { trace("SetPWMClkDivider1(%d)", value); pwm.divider1 = value; }
EXPORT void SetPWMClkDivider2(uint8_t value) { trace("SetPWMClkDivider2(%d)", value); pwm.divider2 = value; }
EXPORT void SetPWMCounter1(uint32_t value) { trace("SetPWMCounter1(%u)", value); pwm.counter1 = value; }
EXPORT void SetPWMCounter2(uint32_t value) { trace("SetPWMCounter2(%u)", value); pwm.counter2 = value; }
EXPORT void SetPWMDeadTime(uint8_t value) { trace("SetPWMDeadTime(%d)", value); pwm.dead_time = value; }
EXPORT void SetPWMPolarity1(int value) { trace("SetPWMPolarity1(%d)", value); pwm.polarity1 = value; }
EXPORT void SetPWMPolarity2(int value) { trace("SetPWMPolarity2(%d)", value); pwm.polarity2 = value; }
EXPORT void SetPWMDutyRate1(double value) { trace("SetPWMDutyRate1(%g)", value); pwm.duty1 = value; }
EXPORT void SetPWMDutyRate2(double value) { trace("SetPWMDutyRate2(%g)", value); pwm.duty2 = value; }

EXPORT void SetPWMCarryFreq1(uint8_t prescaler, uint8_t divider, uint32_t counter)
{
    trace("SetPWMCarryFreq1(%d,%d,%u)", prescaler, divider, counter);
    pwm.prescaler = prescaler;
    pwm.divider1 = divider;
    pwm.counter1 = counter;
}

EXPORT void SetPWMCarryFreq2(uint8_t prescaler, uint8_t divider, uint32_t counter)
{
    trace("SetPWMCarryFreq2(%d,%d,%u)", prescaler, divider, counter);
    pwm.prescaler = prescaler;
    pwm.divider2 = divider;
    pwm.counter2 = counter;
}

EXPORT void Start_PWM1(void) { trace("Start_PWM1()"); pwm.running1 = 1; }
EXPORT void Start_PWM2(void) { trace("Start_PWM2()"); pwm.running2 = 1; }
EXPORT void Stop_PWM1(void) { trace("Stop_PWM1()"); pwm.running1 = 0; }
EXPORT void Stop_PWM2(void) { trace("Stop_PWM2()"); pwm.running2 = 0; }
EXPORT void PWMRestore(void) { trace("PWMRestore()"); memset(&pwm, 0, sizeof pwm); }

/* ---- battery ---- */

static double max_voltage, min_voltage, dc_offset;

EXPORT void SetBatteryVoltageLimit(double max, double min) { trace("SetBatteryVoltageLimit(%g,%g)", max, min); max_voltage = max; min_voltage = min; }
EXPORT void SetExtDCPowerInOffsetVoltage(double offset) { trace("SetExtDCPowerInOffsetVoltage(%g)", offset); dc_offset = offset; }
EXPORT int IsExtDCPowerIN(void) { trace("IsExtDCPowerIN()"); return setting("CALNORIX_EXT_DC", 0) != 0; }
EXPORT void GetBatteryVoltage1(double *voltage) { trace("GetBatteryVoltage1()"); *voltage = setting("CALNORIX_BATTERY_VOLTAGE", 12.0); }

EXPORT int GetBatteryPercent(void)
{
    double voltage = setting("CALNORIX_BATTERY_VOLTAGE", 12.0);
    trace("GetBatteryPercent()");
    if (max_voltage <= min_voltage || voltage <= min_voltage)
        return 0;
    return voltage >= max_voltage ? 100 : (int)((voltage - min_voltage) * 100 / (max_voltage - min_voltage));
}

EXPORT void PowerOFF(void) { trace("PowerOFF()"); }

/* ---- sound: nothing is heard; a path that names an existing file plays until stopped ---- */

static char play_path[4096];
static int playing;
static uint64_t volume;

EXPORT void SetPlayFilePath(const char *path) { trace("SetPlayFilePath(%s)", path != NULL ? path : ""); snprintf(play_path, sizeof play_path, "%s", path != NULL ? path : ""); }
EXPORT int Play_Sound(void) { trace("Play_Sound()"); playing = access(play_path, R_OK) == 0; return playing; }
EXPORT int Stop_Sound(void) { trace("Stop_Sound()"); playing = 0; return 1; }
EXPORT void Pause_Sound(void) { trace("Pause_Sound()"); playing = 0; }
EXPORT int Is_Play(void) { trace("Is_Play()"); return playing; }
EXPORT void SetVolume(uint64_t value) { trace("SetVolume(%llu)", (unsigned long long)value); volume = value; }
EXPORT uint32_t GetVolume(void) { trace("GetVolume()"); return (uint32_t)volume; }

/* ---- input counters A1, A2, B1, B2: pulses of a simulated input at CALNORIX_COUNTER_RATE ---- */

static struct channel {
    int initialized, speed, mode, width;
    double started;
    struct { double count, since; int paused; } counters[3]; /* 0: encoder channel 1, 1-2: pins */
} channels[4];

static double counted(struct channel *channel, int index)
{
    double time = now();
    if (!channel->counters[index].paused)
        channel->counters[index].count += setting("CALNORIX_COUNTER_RATE", 100) * (time - channel->counters[index].since);
    channel->counters[index].since = time;
    return channel->counters[index].count;
}

static int initial(struct channel *channel, int speed)
{
    int i;
    channel->initialized = 1;
    channel->speed = speed;
    channel->started = now();
    for (i = 0; i < 3; i++) {
        channel->counters[i].count = 0;
        channel->counters[i].since = channel->started;
    }
    return 1;
}

#define VALID(I, index) (channels[I].initialized && (index) >= 0 && (index) <= 2)
#define COUNTER(N, I) \
EXPORT int InputCounter##N##_Initial(int speed) { trace("InputCounter" #N "_Initial(%d)", speed); return initial(&channels[I], speed); } \
EXPORT int InputCounter##N##_Firmware(void) { trace("InputCounter" #N "_Firmware()"); return 0x0100; } \
EXPORT int InputCounter##N##_SetMode(int mode) { trace("InputCounter" #N "_SetMode(%d)", mode); channels[I].mode = mode; return 1; } \
EXPORT int InputCounter##N##_GetMode(void) { trace("InputCounter" #N "_GetMode()"); return channels[I].mode; } \
EXPORT int InputCounter##N##_SetCounterDataWidth(int width) { trace("InputCounter" #N "_SetCounterDataWidth(%d)", width); channels[I].width = width; return 1; } \
EXPORT int InputCounter##N##_ReadCounter32(int pin, uint32_t *count) { trace("InputCounter" #N "_ReadCounter32(%d)", pin); *count = VALID(I, pin) ? (uint32_t)(uint64_t)counted(&channels[I], pin) : 0; return 1; } \
EXPORT int InputCounter##N##_ReadCounter64(int pin, uint64_t *count) { trace("InputCounter" #N "_ReadCounter64(%d)", pin); *count = VALID(I, pin) ? (uint64_t)counted(&channels[I], pin) : 0; return 1; } \
EXPORT int InputCounter##N##_ReadEncoderCounter(int port, int32_t *count) { trace("InputCounter" #N "_ReadEncoderCounter(%d)", port); *count = VALID(I, port - 1) ? (int32_t)counted(&channels[I], 0) : 0; return 1; } \
EXPORT void InputCounter##N##_ResetCounter(int pin) \
{ \
    trace("InputCounter" #N "_ResetCounter(%d)", pin); \
    if (VALID(I, pin)) { counted(&channels[I], pin); channels[I].counters[pin].count = 0; } \
} \
EXPORT void InputCounter##N##_ResetEncoderCounter(int port) \
{ \
    trace("InputCounter" #N "_ResetEncoderCounter(%d)", port); \
    if (VALID(I, port - 1)) { counted(&channels[I], 0); channels[I].counters[0].count = 0; } \
} \
EXPORT void InputCounter##N##_PauseCounter(int pin, int pause) \
{ \
    trace("InputCounter" #N "_PauseCounter(%d,%d)", pin, pause); \
    if (VALID(I, pin)) { counted(&channels[I], pin); channels[I].counters[pin].paused = pause != 0; } \
} \
EXPORT int InputCounter##N##_ReadPinStatus(int pin) /* high in the first half of each pulse */ \
{ \
    double rate = setting("CALNORIX_COUNTER_RATE", 100), phase = (now() - channels[I].started) * rate; \
    trace("InputCounter" #N "_ReadPinStatus(%d)", pin); \
    return VALID(I, pin) && rate > 0 && phase - (int64_t)phase < 0.5; \
}

COUNTER(A1, 0) COUNTER(A2, 1) COUNTER(B1, 2) COUNTER(B2, 3)

/* ---- the rest of Windows CE ---- */

EXPORT void Reboot(void) { trace("Reboot()"); }

EXPORT int RegFlushKey(uint32_t key) { trace("RegFlushKey(0x%X)", key); return 0; }

/* Code page conversions, one byte to one character (characters past 0xFF become '?'). */
EXPORT int WideCharToMultiByte(uint32_t code_page, uint32_t flags, const uint16_t *wide, int wide_count, char *bytes, int byte_count, void *default_char, int *used_default)
{
    int i, length = wide_count;
    trace("WideCharToMultiByte(%u,%d,%d)", code_page, wide_count, byte_count);
    if (length < 0)
        for (length = 0; wide[length++] != 0;)
            ;
    if (used_default != NULL)
        *used_default = 0;
    if (byte_count == 0)
        return length;
    for (i = 0; i < length && i < byte_count; i++) {
        bytes[i] = wide[i] <= 0xFF ? (char)wide[i] : '?';
        if (wide[i] > 0xFF && used_default != NULL)
            *used_default = 1;
    }
    return i;
}

EXPORT int MultiByteToWideChar(uint32_t code_page, int flags, const uint8_t *bytes, int byte_count, uint16_t *wide, int wide_count)
{
    int i, length = byte_count < 0 ? (int)strlen((const char *)bytes) + 1 : byte_count;
    trace("MultiByteToWideChar(%u,%d,%d)", code_page, byte_count, wide_count);
    if (wide_count == 0)
        return length;
    for (i = 0; i < length && i < wide_count; i++)
        wide[i] = bytes[i];
    if (i < wide_count)
        wide[i] = 0;
    return i;
}
