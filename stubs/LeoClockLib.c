/*
 * Device stand-in for LeoClockLib.dll, the phone's native clock library, which can't be had off the
 * phone. It keeps the clock's state in the file clock.state in the folder that LEOCLOCK_DEVICE names
 * (default: the folder "device" under the current one), read anew at every call, so programs
 * started one after the other see the same device. The file is one line of numbers:
 *   level lval scaling min max initok initialized
 * A missing file means the initial state "18 26 1 1 18 1 0". The clock is lval x 38400 kHz. A change
 * to level L sets lval L + 8; setting the level already in force leaves the clock as it is, so an
 * overclock made at that level stays. Initialize succeeds while initok is non-zero; a device that is not
 * initialized refuses every change.
 */
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

typedef struct { unsigned level, lval, scaling, min, max, initok, initialized; } ClockState;

static const char *DeviceDir(void)
{
    const char *dir = getenv("LEOCLOCK_DEVICE");
    return dir && *dir ? dir : "device";
}

static ClockState Load(void)
{
    ClockState s = { 18, 26, 1, 1, 18, 1, 0 };
    char path[4096];
    snprintf(path, sizeof path, "%s/clock.state", DeviceDir());
    FILE *f = fopen(path, "r");
    if (f)
    {
        if (fscanf(f, "%u %u %u %u %u %u %u", &s.level, &s.lval, &s.scaling, &s.min, &s.max, &s.initok, &s.initialized) != 7)
            fprintf(stderr, "LeoClockLib stand-in: %s is not a clock state\n", path);
        fclose(f);
    }
    return s;
}

static int Save(ClockState s)
{
    char path[4096];
    mkdir(DeviceDir(), 0777);
    snprintf(path, sizeof path, "%s/clock.state", DeviceDir());
    FILE *f = fopen(path, "w");
    if (!f)
        return 0;
    fprintf(f, "%u %u %u %u %u %u %u\n", s.level, s.lval, s.scaling, s.min, s.max, s.initok, s.initialized);
    return fclose(f) == 0;
}

int Initialize(void)
{
    ClockState s = Load();
    if (!s.initok)
        return 0;
    s.initialized = 1;
    return Save(s);
}

int Deinitialize(void)
{
    ClockState s = Load();
    s.initialized = 0;
    return Save(s);
}

unsigned GetQsd8x50Frequency(void) { return Load().lval * 38400; }

int SetQsd8x50Frequency(unsigned lval)
{
    ClockState s = Load();
    if (!s.initialized || lval == 0)
        return 0;
    s.lval = lval;
    return Save(s);
}

static int SetScaling(unsigned enabled)
{
    ClockState s = Load();
    if (!s.initialized)
        return 0;
    s.scaling = enabled;
    return Save(s);
}

int DisableFrequencyScaling(void) { return SetScaling(0); }

int EnableFrequencyScaling(void) { return SetScaling(1); }

int IsFrequencyScalingEnabled(void) { return Load().scaling != 0; }

int SetPerformanceLevel(unsigned perfLevel)
{
    ClockState s = Load();
    if (!s.initialized || perfLevel < s.min || perfLevel > s.max)
        return 0;
    if (perfLevel != s.level)
        s.lval = perfLevel + 8;
    s.level = perfLevel;
    return Save(s);
}

unsigned GetCurrentPerformanceLevel(void) { return Load().level; }

unsigned GetMaxPerformanceLevel(void) { return Load().max; }

unsigned GetMinPerformanceLevel(void) { return Load().min; }
