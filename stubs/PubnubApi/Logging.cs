// Replaces the unserved package PubnubApi: the logging interfaces the parts implement
// (IPubnubLogger of the newer API, IPubnubLog of the older one), the level enums and the
// PubnubLogModule handed to the HTTP service.
namespace PubnubApi;

public interface IPubnubLogger
{
    void Trace(string logMessage);
    void Debug(string logMessage);
    void Info(string logMessage);
    void Warn(string logMessage);
    void Error(string logMessage);
}

public interface IPubnubLog
{
    void WriteToLog(string logText);
}

/// <summary>Ordered from most to least verbose; a line is written when its level is at least the configured one.</summary>
public enum PubnubLogLevel
{
    All = 0,
    Trace = 1,
    Debug = 2,
    Info = 3,
    Warning = 4,
    Error = 5,
    None = 6
}

public enum PNLogVerbosity
{
    NONE,
    BODY
}

/// <summary>Routes the client's log lines to the configured loggers at the configured level.</summary>
public class PubnubLogModule
{
    private readonly List<IPubnubLogger> _loggers = [];
    private readonly PubnubLogLevel _level;
    private readonly IPubnubLog? _legacyLog;

    public PubnubLogModule(PubnubLogLevel level, IPubnubLog? legacyLog = null)
    {
        _level = level;
        _legacyLog = legacyLog;
    }

    public void AddLogger(IPubnubLogger logger)
    {
        lock (_loggers)
        {
            _loggers.Add(logger);
        }
    }

    public void Trace(string message) => Write(PubnubLogLevel.Trace, message);
    public void Debug(string message) => Write(PubnubLogLevel.Debug, message);
    public void Info(string message) => Write(PubnubLogLevel.Info, message);
    public void Warn(string message) => Write(PubnubLogLevel.Warning, message);
    public void Error(string message) => Write(PubnubLogLevel.Error, message);

    private void Write(PubnubLogLevel level, string message)
    {
        _legacyLog?.WriteToLog($"{DateTime.UtcNow:O} {level}: {message}");

        if (_level == PubnubLogLevel.None || level < _level)
        {
            return;
        }

        IPubnubLogger[] loggers;
        lock (_loggers)
        {
            loggers = _loggers.ToArray();
        }

        foreach (IPubnubLogger logger in loggers)
        {
            switch (level)
            {
                case PubnubLogLevel.Trace: logger.Trace(message); break;
                case PubnubLogLevel.Debug: logger.Debug(message); break;
                case PubnubLogLevel.Info: logger.Info(message); break;
                case PubnubLogLevel.Warning: logger.Warn(message); break;
                default: logger.Error(message); break;
            }
        }
    }
}
