/*
 * Produces a Serilog ILogger through CreateLogger, leaving sink setup to the implementation.
 */
using Serilog;

namespace Quanero.Sharable.Common.Interface;

public interface ILoggingService
{
    ILogger CreateLogger();
}
