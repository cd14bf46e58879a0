/* Stand-in for Windows' winmm.dll (MCI), which this machine lacks; there is no sound device here.
 * Built as libwinmm.so, it is what Mono loads for TextSpeech's DllImport("winmm.dll").
 * mciSendString prints each command string it gets, one a line, to standard output, or appends it
 * to the file named by WINMM_LOG when that is set, and answers 0 (success). */
#include <stdio.h>
#include <stdlib.h>

int mciSendString(const char *command, char *buffer, int bufferSize, void *hwndCallback)
{
    const char *log = getenv("WINMM_LOG");
    FILE *out = log ? fopen(log, "a") : stdout;

    (void)buffer; (void)bufferSize; (void)hwndCallback;
    if (out) {
        fprintf(out, "mci: %s\n", command);
        if (log)
            fclose(out);
        else
            fflush(out);
    }
    return 0;
}
