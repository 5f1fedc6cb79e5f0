/*
 * Factory whose CreateInstance returns an ILoggingService, which in turn creates loggers.
 */
namespace Quanero.Sharable.Common.Interface;

public interface ILoggingServiceFactory
{
    ILoggingService CreateInstance();
}
