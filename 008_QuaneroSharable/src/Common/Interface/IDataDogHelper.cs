/*
 * Works on a Serilog LoggerConfiguration in place, since ConfigureLogger returns nothing.
 */
using Serilog;

namespace Quanero.Sharable.Common.Interface;

public interface IDataDogHelper
{
    void ConfigureLogger(LoggerConfiguration loggerConfiguration);
}
