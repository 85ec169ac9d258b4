/* Stand-in for kernel32.dll under Mono on Linux: only the two calls SessionTools.IsSession0 makes.
   The session of a process is the operating system's own session id (getsid). Built by
   007_part/Part007.csproj and found through the dllmap in 007_part/Part007.dll.config. */
#include <errno.h>
#include <sys/types.h>
#include <unistd.h>

unsigned int GetCurrentProcessId(void)
{
    return (unsigned int)getpid();
}

/* Returns nonzero on success; zero, with errno set, when the process does not exist. */
int ProcessIdToSessionId(unsigned int processId, unsigned int *sessionId)
{
    pid_t sid;

    if (processId == 0) {
        /* getsid(0) would mean the calling process, not a process with id 0. */
        errno = ESRCH;
        return 0;
    }
    sid = getsid((pid_t)processId);
    if (sid < 0)
        return 0;
    *sessionId = (unsigned int)sid;
    return 1;
}
