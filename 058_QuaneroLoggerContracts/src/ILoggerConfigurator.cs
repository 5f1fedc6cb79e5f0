/*
 * Contract for applying one sink's options to a Serilog LoggerConfiguration; contravariant in the
 * options type.
 */
using Serilog;

namespace Quanero.Logger.Contracts;

public interface ILoggerConfigurator<in TConfigOpts> where TConfigOpts : Config.BaseLoggerOptions
{
    void Configure(LoggerConfiguration loggerConfiguration, TConfigOpts configOpts);
}
