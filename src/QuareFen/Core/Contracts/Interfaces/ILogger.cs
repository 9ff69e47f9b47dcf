/*
 * Logging surface for info lines, and for errors with or without message text.
 */
using System;

namespace QuareFen.Core.Contracts.Interfaces;

public interface ILogger
{
    void LogInfo(string message);

    void LogError(Exception exception);

    void LogError(string message, Exception exception);
}
