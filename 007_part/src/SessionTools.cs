/*
 * Reports whether the current process runs in Windows session 0 by passing its process ID from
 * kernel32 to ProcessIdToSessionId and comparing the result with zero.
 */
using System.Runtime.InteropServices;

public class SessionTools
{
    [DllImport("kernel32.dll", SetLastError = false)]
    private static extern uint GetCurrentProcessId();

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);

    public static bool IsSession0
    {
        get
        {
            uint sessionId;

            if (!ProcessIdToSessionId(GetCurrentProcessId(), out sessionId))
            {
                // A failed lookup yields false rather than an exception.
                return false;
            }

            return sessionId == 0;
        }
    }
}
