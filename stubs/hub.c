/*
 * Stand-in for the CAN hub, a USB device these machines lack. It is not the hub's firmware: it is a
 * small native library that answers the program's native calls the way the hub and Windows would.
 * On Linux, Mono's dllmap in the program's config (App.config) sends hid_hub.dll, kernel32.dll,
 * winmm.dll and msvcrt.dll here.
 *
 * The hub's live inputs come from the plain text file that the environment variable HUB_STATE
 * names. While that file is absent the hub is unplugged: GetHandle, ReadFile and WriteFile fail.
 * Each line is a name and its values; lines left out count as 0:
 *   out 1 0 0 1 0 0 0 0 0 0 0 0     OUT1-12, the Button Status lights
 *   in 0 1 0 0 0 0 0 0 0 0 0 0      IN1-12, the Info Status lights
 *   pressed 1 5                     a control pressed on the wheel: kind (1 button, 2 toggle
 *                                   switch, 3 paddle, 4 knob, 5 input channel) and index (1-255)
 *   device 123456                   the device ID
 *   sensors 0 0 1 0 0 0 0 0         the eight ECU sensors, 0 normal
 *   pump 2                          fuel pump: 0 On, 1 Off, 2 Prime, 3 Hold, 4 Test
 *   antilag 1                       0 disabled, 1 armed, 2 enabled
 *   launch 1                        launch control, 1 enabled
 *   gear 3                          0 reverse, 1 neutral, 2..7 first to sixth
 * What the program writes (SetFunction, SelectIndex, RequestIndex, SendCode) is kept in the hub's
 * memory for as long as the program runs. The report layout is described beside COEM
 * (src/OEM_HUB_STUDIO/COEM.cs). Like a hub without a licence server, it refuses every activation
 * code.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

static unsigned char memory[256][256]; /* [control index][slot] */
static int requested = -1;             /* index whose slots the next report carries */
static int selected;                   /* the control being edited */
static int answer;                     /* answer to the last activation code: 1 refused */

static const struct { const char *name; int first, count; } inputs[] = {
    {"out", 0, 12}, {"in", 12, 12}, {"pressed", 24, 2}, {"sensors", 29, 8},
    {"pump", 37, 1}, {"antilag", 38, 1}, {"launch", 39, 1}, {"gear", 40, 1},
};

/* Fills the 52 live values from the state file and the hub's memory; 0 while unplugged. */
static int plugged(unsigned char *values)
{
    const char *path = getenv("HUB_STATE");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[512], name[32];
    if (!f)
        return 0;
    memset(values, 0, 52);
    while (fgets(line, sizeof line, f)) {
        char *p = line;
        int n, used;
        if (sscanf(p, "%31s%n", name, &used) != 1)
            continue;
        p += used;
        if (!strcmp(name, "device")) {
            long id = strtol(p, NULL, 10);
            values[26] = id & 255, values[27] = id >> 8 & 255, values[28] = id >> 16 & 255;
            continue;
        }
        for (size_t i = 0; i < sizeof inputs / sizeof inputs[0]; i++)
            if (!strcmp(name, inputs[i].name))
                for (int k = 0; k < inputs[i].count && sscanf(p, "%d%n", &n, &used) == 1; k++, p += used)
                    values[inputs[i].first + k] = (unsigned char)n;
    }
    fclose(f);
    values[41] = 0; /* the protocol is never activated */
    values[42] = answer;
    memcpy(values + 43, memory[0], 8);
    values[51] = selected;
    return 1;
}

int GetHandle(int vendor, int product, int *index, void **handle)
{
    unsigned char values[52];
    if (vendor != 6168 || product != 2 || !plugged(values))
        return 0;
    *index = 0;
    *handle = (void *)1;
    return 1;
}

/* Input report: bytes 5..8 the report type (19), 9..12 the page, then 52 bytes of data. */
int ReadFile(void *handle, unsigned char *buffer, unsigned length, unsigned *read, void *overlapped)
{
    unsigned char values[52];
    if (length < 65 || !plugged(values))
        return 0;
    memset(buffer, 0, length);
    buffer[5] = 19;
    if (requested >= 0) {
        buffer[9] = 1;
        memcpy(buffer + 13, memory[requested], 7);
        requested = -1;
    } else {
        memcpy(buffer + 13, values, 52);
    }
    *read = 65;
    return 1;
}

/* Output report: byte 1 the command (18), 2 the sub-command, 3..4 the index (3..10 a code),
   13 the slot or index argument, 14 the value. */
int WriteFile(void *handle, const unsigned char *buffer, unsigned length, unsigned *written, void *overlapped)
{
    unsigned char values[52];
    if (length < 65 || !plugged(values))
        return 0;
    if (buffer[1] == 18) {
        switch (buffer[2]) {
        case 2: memory[buffer[3]][buffer[13]] = buffer[14]; break;
        case 4: selected = buffer[13]; break;
        case 6: requested = buffer[13]; break;
        case 8: answer = 1; break;
        }
    }
    *written = 65;
    return 1;
}

void Sleep(unsigned milliseconds) { usleep(milliseconds * 1000u); }

unsigned timeBeginPeriod(unsigned period) { return 0; }

unsigned timeEndPeriod(unsigned period) { return 0; }

/* C's clock as Windows gives it: milliseconds since the program started. */
static struct timespec start;

__attribute__((constructor)) static void started(void) { clock_gettime(CLOCK_MONOTONIC, &start); }

long clock(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (now.tv_sec - start.tv_sec) * 1000 + (now.tv_nsec - start.tv_nsec) / 1000000;
}
