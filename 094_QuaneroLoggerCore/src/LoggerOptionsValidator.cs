/*
 * Validates bound LoggerOptions by checking the Datadog, file and console sections in that order
 * and returning the message of the first section that fails. A section left null is skipped, so
 * options with no sinks configured pass.
 */
using Microsoft.Extensions.Options;
using Quanero.Logger.Contracts.Config;

namespace Quanero.Logger.Core
{
    public class LoggerOptionsValidator : IValidateOptions<LoggerOptions>
    {
        public ValidateOptionsResult Validate(string? name, LoggerOptions options)
        {
            if (options.DataDog != null && !IsValid(options.DataDog))
            {
                return ValidateOptionsResult.Fail("DatadogLoggerOptions is not valid");
            }

            if (options.File != null && !IsValid(options.File))
            {
                return ValidateOptionsResult.Fail("FileLoggerOptions is not valid");
            }

            if (options.Console != null && !IsValid(options.Console))
            {
                return ValidateOptionsResult.Fail("ConsoleLoggerOptions is not valid");
            }

            return ValidateOptionsResult.Success;
        }

        private static bool IsValid(ConsoleLoggerOptions options)
        {
            // The casts select the BaseLoggerOptions overload. Console options have no checks
            // beyond the shared ones.
            return IsValid((BaseLoggerOptions)options);
        }

        private static bool IsValid(DatadogLoggerOptions options)
        {
            return !string.IsNullOrEmpty(options.ApiKey)
                   && !string.IsNullOrEmpty(options.Source)
                   && !string.IsNullOrEmpty(options.Service)
                   && !string.IsNullOrEmpty(options.Url)
                   && IsValid((BaseLoggerOptions)options);
        }

        private static bool IsValid(FileLoggerOptions options)
        {
            return !string.IsNullOrEmpty(options.FilePath)
                   && options.FileSizeLimitInMb > 0
                   && options.FileCountLimit > 0
                   && IsValid((BaseLoggerOptions)options);
        }

        private static bool IsValid(BaseLoggerOptions options)
        {
            // These rules are shared by every sink. Any non-empty LogLevel passes because
            // GetLogLevel maps unknown names to Error. MaxEvents and WindowTimeHrs must be above
            // zero because the rate limiter uses them as the per-window event count and the window
            // length in hours.
            return !string.IsNullOrEmpty(options.LogLevel) && options.MaxEvents > 0 && options.WindowTimeHrs > 0;
        }
    }
}
