/*
 * Device stand-in for the two Windows CE shell calls of coredll.dll that NativeMethods imports. The
 * device's file system is the folder that LEOCLOCK_DEVICE names (default: the folder "device" under
 * the current one), so the Startup folder is LEOCLOCK_DEVICE/Windows/StartUp. A shortcut file
 * holds its target in the shell's "length#target" form.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define CSIDL_STARTUP 0x0007

int SHGetSpecialFolderPath(void *hwndOwner, char *lpszPath, int nFolder, int fCreate)
{
    const char *root = getenv("LEOCLOCK_DEVICE");
    char windows[4096];
    if (nFolder != CSIDL_STARTUP)
        return 0;
    if (!root || !*root)
        root = "device";
    snprintf(windows, sizeof windows, "%s/Windows", root);
    /* The caller's buffer holds 255 characters. */
    snprintf(lpszPath, 255, "%s/StartUp", windows);
    if (fCreate)
    {
        mkdir(root, 0777);
        mkdir(windows, 0777);
        mkdir(lpszPath, 0777);
    }
    return 1;
}

int SHCreateShortcut(char *szShortcut, char *szTarget)
{
    FILE *f = fopen(szShortcut, "w");
    if (!f)
        return 0;
    fprintf(f, "%d#%s", (int)strlen(szTarget), szTarget);
    return fclose(f) == 0;
}
