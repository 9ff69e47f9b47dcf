/*
 * Returns the entry assembly's version, or the executing assembly's version when there is no entry
 * assembly.
 */
using System;
using System.Reflection;

namespace QuareFen;

public static class ApplicationVersion
{
    public static Version GetCurrentApplicationVersion()
    {
        return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
    }
}
