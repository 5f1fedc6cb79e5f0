/*
 * Adds nine context properties to every log event, read from an injected ILogContext: environment,
 * OS version, device and installation ids, build version, CPU architecture, platform, user id and
 * customer id. Serilog calls Enrich once per event, and the values are read from the context at
 * that moment rather than captured at construction.
 */
using Quanero.Logger.Contracts;
using Serilog.Core;
using Serilog.Events;

namespace Quanero.Logger.Core
{
    public class LogContextEnricher : ILogEventEnricher
    {
        private readonly ILogContext _logContext;

        public LogContextEnricher(ILogContext logContext)
        {
            _logContext = logContext;
        }

        /// <summary>
        /// All nine properties are built first and then added. The event keys differ in places from
        /// the context member names, for example "Version" for BuildVersion.
        /// </summary>
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            var environmentProperty = propertyFactory.CreateProperty("Environment", _logContext.Environment);
            var osVersionProperty = propertyFactory.CreateProperty("OSVersion", _logContext.OsVersion);
            var deviceIdProperty = propertyFactory.CreateProperty("DeviceId", _logContext.DeviceId);
            var userInstallationIdProperty = propertyFactory.CreateProperty("UserInstallationId", _logContext.UserInstallationId);
            var versionProperty = propertyFactory.CreateProperty("Version", _logContext.BuildVersion);
            var cpuArchitectureProperty = propertyFactory.CreateProperty("CPUArchitecture", _logContext.CpuArchitecture);
            var platformProperty = propertyFactory.CreateProperty("Platform", _logContext.Platform);
            var userIdProperty = propertyFactory.CreateProperty("UserId", _logContext.UserId);
            var customerIdProperty = propertyFactory.CreateProperty("CustomerId", _logContext.CustomerId);

            // AddPropertyIfAbsent leaves a property of the same name untouched, so a value the
            // caller logged explicitly, such as its own UserId, wins over the context value.
            logEvent.AddPropertyIfAbsent(environmentProperty);
            logEvent.AddPropertyIfAbsent(osVersionProperty);
            logEvent.AddPropertyIfAbsent(deviceIdProperty);
            logEvent.AddPropertyIfAbsent(userInstallationIdProperty);
            logEvent.AddPropertyIfAbsent(versionProperty);
            logEvent.AddPropertyIfAbsent(cpuArchitectureProperty);
            logEvent.AddPropertyIfAbsent(platformProperty);
            logEvent.AddPropertyIfAbsent(userIdProperty);
            logEvent.AddPropertyIfAbsent(customerIdProperty);
        }
    }
}
