/*
 * Stand-in for the thermal camera's native driver (libUVCController): there is no camera. It
 * exports the functions UVCManage.cs declares and, between StartDev and StopDev/DevClose, sends
 * 256x192 type-4 frames about 25 times a second from its own thread. The scene is read from the
 * text file named by the environment variable UVC_SCENE (192 lines of 256 degree C values, read
 * again when the file changes), else it is a built-in board at about 25 degrees C with a few
 * hotter parts.
 *
 * Raw codes and degrees C follow one linear mapping, used by the frames, DevGetTempTable and
 * DevGetTempToRaw: T = raw / 128 - 40, raw 0..32767, so -40 to about 216 degrees C in steps of
 * 1/128 degree.
 */
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#if defined(__i386__)
#define CALLBACK __attribute__((stdcall))
#else
#define CALLBACK
#endif

#define WIDTH 256
#define HEIGHT 192
#define PIXELS (WIDTH * HEIGHT)
#define RAW_PER_DEGREE 128
#define RAW_OF_ZERO (40 * RAW_PER_DEGREE)
#define RAW_MAX 32767
#define FRAME_NS 40000000L

typedef struct
{
    char name[120];
    int16_t Numbering, arg1, arg2, arg3, arg4, arg5;
} DEVICE;

typedef struct
{
    float maxTemp, minTemp, centerTemp;
    int16_t max_X, max_Y, min_X, min_Y;
} TEMP_MAX_MIN;

typedef int32_t (CALLBACK *display_callback)(void *data, void *temp, TEMP_MAX_MIN tempPoint, int32_t type);
typedef int32_t (CALLBACK *printf_callback_t)(const char *str);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t thread;
static volatile int running;
static int opened;
static volatile display_callback display_cb;
static volatile printf_callback_t printf_cb;

static float scene[PIXELS];
static int scene_loaded; /* 0: nothing yet, 1: the built-in board, 2: the UVC_SCENE file */
static struct timespec scene_mtime;
static off_t scene_size;

static int16_t raws[PIXELS + 16];
static float temps[PIXELS];
static long frame_sum;

static float emiss = 0.95f, refltmp = 25.0f, airtmp = 25.0f, humi = 0.45f, fix = 0.0f;
static int16_t distance = 1;
static char user_sn[2][14];

static void say(const char *text)
{
    printf_callback_t cb = printf_cb;
    if (cb)
        cb(text);
}

static int raw_of(float t)
{
    float r = (t * RAW_PER_DEGREE) + RAW_OF_ZERO;
    if (r <= 0)
        return 0;
    if (r >= RAW_MAX)
        return RAW_MAX;
    return (int)(r + 0.5f);
}

static float temp_of(int raw)
{
    if (raw < 0)
        raw = 0;
    if (raw > RAW_MAX)
        raw = RAW_MAX;
    return (float)(raw - RAW_OF_ZERO) / RAW_PER_DEGREE;
}

/* Adds a part at (x0,y0)-(x1,y1) at temperature t whose warmth falls off over `spread` pixels. */
static void add_part(int x0, int y0, int x1, int y1, float t, int spread)
{
    for (int y = 0; y < HEIGHT; y++)
        for (int x = 0; x < WIDTH; x++)
        {
            int dx = x < x0 ? x0 - x : (x > x1 ? x - x1 : 0);
            int dy = y < y0 ? y0 - y : (y > y1 ? y - y1 : 0);
            int d = dx > dy ? dx : dy;
            float *p = &scene[y * WIDTH + x];
            if (d < spread && t > *p)
                *p = t - (t - *p) * d / spread;
        }
}

static void builtin_scene(void)
{
    for (int i = 0; i < PIXELS; i++)
        scene[i] = 25.0f;
    add_part(20, 16, 235, 175, 27.0f, 1);   /* the board */
    add_part(100, 70, 140, 110, 68.0f, 14); /* processor */
    add_part(40, 40, 55, 60, 47.0f, 8);     /* regulator */
    add_part(180, 130, 186, 134, 39.0f, 5); /* resistor */
    add_part(190, 40, 215, 52, 33.0f, 6);   /* connector */
}

/* Reads the UVC_SCENE file when it is new or has changed; keeps the last scene if it cannot. */
static void update_scene(void)
{
    const char *path = getenv("UVC_SCENE");
    struct stat st;
    if (!path || !*path || stat(path, &st) != 0)
    {
        if (scene_loaded != 1)
        {
            builtin_scene();
            scene_loaded = 1;
        }
        return;
    }
    if (scene_loaded == 2 && st.st_mtim.tv_sec == scene_mtime.tv_sec && st.st_mtim.tv_nsec == scene_mtime.tv_nsec && st.st_size == scene_size)
        return;
    FILE *f = fopen(path, "r");
    if (!f)
        return;
    static float next[PIXELS];
    int n = 0;
    while (n < PIXELS && fscanf(f, "%f", &next[n]) == 1)
        n++;
    fclose(f);
    if (n < PIXELS)
    {
        if (scene_loaded == 0)
        {
            builtin_scene();
            scene_loaded = 1;
        }
        return; /* not complete (perhaps still being written): tried again on the next frame */
    }
    memcpy(scene, next, sizeof scene);
    scene_loaded = 2;
    scene_mtime = st.st_mtim;
    scene_size = st.st_size;
    char text[300];
    snprintf(text, sizeof text, "UVCController: scene read from %s", path);
    say(text);
}

/*
 * Fills raws and temps from the scene and returns the extremes. After the pixels, raws holds the
 * hottest pixel's x, y and raw code at +2, +3, +4 and the coldest one's at +5, +6, +7.
 */
static TEMP_MAX_MIN make_frame(void)
{
    int max_i = 0, min_i = 0;
    long sum = 0;
    for (int i = 0; i < PIXELS; i++)
    {
        raws[i] = (int16_t)raw_of(scene[i]);
        temps[i] = temp_of(raws[i]);
        sum += raws[i];
        if (raws[i] > raws[max_i])
            max_i = i;
        if (raws[i] < raws[min_i])
            min_i = i;
    }
    frame_sum = sum;
    TEMP_MAX_MIN tp;
    tp.maxTemp = temps[max_i];
    tp.minTemp = temps[min_i];
    tp.centerTemp = temps[(HEIGHT / 2) * WIDTH + WIDTH / 2];
    tp.max_X = (int16_t)(max_i % WIDTH);
    tp.max_Y = (int16_t)(max_i / WIDTH);
    tp.min_X = (int16_t)(min_i % WIDTH);
    tp.min_Y = (int16_t)(min_i / WIDTH);
    raws[PIXELS + 2] = tp.max_X;
    raws[PIXELS + 3] = tp.max_Y;
    raws[PIXELS + 4] = raws[max_i];
    raws[PIXELS + 5] = tp.min_X;
    raws[PIXELS + 6] = tp.min_Y;
    raws[PIXELS + 7] = raws[min_i];
    return tp;
}

/*
 * Mono waits at exit for every thread that has called into it, so a program ending without
 * StopDev or DevClose would hang: the thread also ends when the runtime shuts down.
 */
static void *frame_thread(void *arg)
{
    int (*shutting_down)(void) = (int (*)(void))dlsym(RTLD_DEFAULT, "mono_runtime_is_shutting_down");
    struct timespec next;
    clock_gettime(CLOCK_MONOTONIC, &next);
    while (running && !(shutting_down && shutting_down()))
    {
        update_scene();
        TEMP_MAX_MIN tp = make_frame();
        display_callback cb = display_cb;
        if (cb)
            cb(raws, temps, tp, 4);
        next.tv_nsec += FRAME_NS;
        if (next.tv_nsec >= 1000000000L)
        {
            next.tv_sec++;
            next.tv_nsec -= 1000000000L;
        }
        /* Mono's collector signals this thread often (many times a second while a sound plays):
           an interrupted sleep is resumed, so the frames keep their pace. */
        while (clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &next, NULL) == EINTR)
            ;
    }
    return NULL;
}

static void stop_thread(void)
{
    if (!running)
        return;
    running = 0;
    if (pthread_equal(thread, pthread_self()))
        pthread_detach(thread);
    else
        pthread_join(thread, NULL);
}

int FindDevs(DEVICE **devs, int length, int *nums)
{
    *nums = 0;
    if (length < 1 || !devs || !devs[0])
        return 0;
    memset(devs[0], 0, sizeof(DEVICE));
    strcpy(devs[0]->name, "Thermal Camera 256x192");
    *nums = 1;
    return 0;
}

int32_t set_display_callback(display_callback cb)
{
    display_cb = cb;
    return 0;
}

int32_t printf_callback(printf_callback_t cb)
{
    printf_cb = cb;
    return 0;
}

int32_t OpenDev(DEVICE dev, int *width, int *height)
{
    pthread_mutex_lock(&lock);
    opened = 1;
    pthread_mutex_unlock(&lock);
    *width = WIDTH;
    *height = HEIGHT;
    char text[160];
    snprintf(text, sizeof text, "UVCController: opened %.119s, %dx%d", dev.name, WIDTH, HEIGHT);
    say(text);
    return 0;
}

int32_t StartDev(void)
{
    int result = 0;
    pthread_mutex_lock(&lock);
    if (!opened)
        result = -1;
    else if (!running)
    {
        running = 1;
        if (pthread_create(&thread, NULL, frame_thread, NULL) != 0)
        {
            running = 0;
            result = -1;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int32_t StopDev(void)
{
    pthread_mutex_lock(&lock);
    stop_thread();
    pthread_mutex_unlock(&lock);
    return 0;
}

int32_t DevClose(void)
{
    pthread_mutex_lock(&lock);
    stop_thread();
    opened = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int32_t SetUVC(int address, int par)
{
    char text[80];
    snprintf(text, sizeof text, "UVCController: SetUVC(0x%x, %d)", address, par);
    say(text);
    return 0;
}

void DevGetSensorData(float *fpatmp, float *coretmp, int *fpaavg, int *orgavg)
{
    *fpatmp = airtmp;
    *coretmp = airtmp;
    *fpaavg = (int)(frame_sum / PIXELS);
    *orgavg = *fpaavg;
}

void DevUpdateFixParam(float Emiss, float Refltmp, float Airtmp, float Humi, int16_t Distance, float Fix)
{
    emiss = Emiss;
    refltmp = Refltmp;
    airtmp = Airtmp;
    humi = Humi;
    distance = Distance;
    fix = Fix;
}

void DevGetFixParam(float *Emiss, float *Refltmp, float *Airtmp, float *Humi, int16_t *Distance, float *Fix)
{
    *Emiss = emiss;
    *Refltmp = refltmp;
    *Airtmp = airtmp;
    *Humi = humi;
    *Distance = distance;
    *Fix = fix;
}

void DevGetTempTable(int table_index, float *tempf)
{
    *tempf = temp_of(table_index);
}

/* startRaw is the raw code of temp, endRaw that of temp + distance (a temperature span). */
void DevGetTempToRaw(float temp, int32_t *startRaw, int32_t *endRaw, float distance)
{
    *startRaw = raw_of(temp);
    *endRaw = raw_of(temp + distance);
}

/* Saves the parameters as the device's own; here they are simply the ones in use. */
int32_t SaveTempPar(float correction, float reflection, float amb, float humidity, float Emiss, int16_t Distance)
{
    DevUpdateFixParam(Emiss, reflection, amb, humidity, Distance, correction);
    return 0;
}

int32_t SetUserSN(int position, const char *SN, int32_t SNLength)
{
    if (position < 0 || position > 1 || !SN || SNLength < 0 || SNLength > 13)
        return -1;
    memset(user_sn[position], 0, sizeof user_sn[position]);
    strncpy(user_sn[position], SN, SNLength);
    return 0;
}

int32_t GetUserSN(int position, char *SN, char *ir_sn, int32_t SNLength)
{
    if (position < 0 || position > 1 || SNLength < 0 || SNLength > 13)
        return -1;
    if (SN)
        snprintf(SN, SNLength + 1, "%s", user_sn[position]);
    if (ir_sn)
        snprintf(ir_sn, SNLength + 1, "%s", "TC25619200001");
    return 0;
}
