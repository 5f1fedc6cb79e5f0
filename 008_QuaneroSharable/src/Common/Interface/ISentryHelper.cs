/*
 * Like IDataDogHelper, edits a Serilog LoggerConfiguration in place through a void call.
 */
using Serilog;

namespace Quanero.Sharable.Common.Interface;

public interface ISentryHelper
{
    void ConfigureLogger(LoggerConfiguration loggerConfiguration);
}
