/*
 * Builds a restart helper from a RestartStartegy and RestartConfigOptions, the type that
 * GetNotificationRetryConfigOptions returns.
 */
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.DataModal.Configurations.ServiceRestart;

namespace Quanero.Sharable.Common.Interface;

public interface IServiceRestartHelperFactory
{
    IServiceRestartHelper Create(RestartStartegy strategy, RestartConfigOptions configOptions);
}
