/*
 * Gives how long the process has run, as local now minus the process start time, which is also
 * local; the Process handle is disposed after each read.
 */
using System;
using System.Diagnostics;

namespace QuareFen.Diagnostics;

public static class ProcessStartupInfo
{
    public static TimeSpan TimeSinceProcessStart
    {
        get
        {
            using Process currentProcess = Process.GetCurrentProcess();
            return DateTime.Now - currentProcess.StartTime;
        }
    }
}
