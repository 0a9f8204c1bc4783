/* Stand-in for the native MDVCli event client, which can't be had: it exports just the three calls
   that DradeRel.RALRONORNet makes and writes each call, in order, as a line to the file named by the
   environment variable MDVCLI_LOG, or to standard output where that is not set or empty. */
#include <stdio.h>
#include <stdlib.h>

static FILE *log_open(void)
{
    const char *path = getenv("MDVCLI_LOG");
    return path && *path ? fopen(path, "a") : stdout;
}

static void log_close(FILE *f)
{
    if (f == stdout)
        fflush(f);
    else
        fclose(f);
}

void mMDVCliBlockBeg(unsigned int obj)
{
    FILE *f = log_open();
    fprintf(f, "mMDVCliBlockBeg %u\n", obj);
    log_close(f);
}

void mMDVCliConn(unsigned int obj, const char *evn, const char *prm)
{
    FILE *f = log_open();
    fprintf(f, "mMDVCliConn %u %s %s\n", obj, evn, prm);
    log_close(f);
}

void mMDVCliBlockEnd(unsigned int obj, int arg1, int arg2)
{
    FILE *f = log_open();
    fprintf(f, "mMDVCliBlockEnd %u %d %d\n", obj, arg1, arg2);
    log_close(f);
}
