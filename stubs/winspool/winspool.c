/* Stand-in for the Windows spooler library winspool.drv: GetPrinterDriverDirectory only, giving the
 * driver folder of the printer list (the list's folder, $J5000_PRINTERS or <temp>/J5000, plus
 * "drivers"). Built as libwinspool.drv.so beside StatusJ5000.exe, which Mono loads for
 * DllImport("winspool.drv"). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Writes the folder into outPath (bufferSize bytes) and its length, with the terminating zero, into
 * *bytes; gives 0 when the buffer is too small. */
int GetPrinterDriverDirectory(const char *name, const char *environment, int level, char *outPath, int bufferSize, int *bytes)
{
    char folder[4096];
    const char *list = getenv("J5000_PRINTERS");
    if (list != NULL && *list != '\0')
    {
        const char *slash = strrchr(list, '/');
        if (slash == NULL)
            snprintf(folder, sizeof folder, "drivers");
        else
            snprintf(folder, sizeof folder, "%.*s/drivers", (int)(slash - list), list);
    }
    else
    {
        const char *temp = getenv("TMPDIR");
        snprintf(folder, sizeof folder, "%s/J5000/drivers", temp != NULL && *temp != '\0' ? temp : "/tmp");
    }

    *bytes = (int)strlen(folder) + 1;
    if (outPath == NULL || bufferSize < *bytes)
        return 0;
    memcpy(outPath, folder, *bytes);
    return 1;
}
