/*
 * Holds three logging switches in private fields; a null argument sets all and datadog to true and
 * sentry to false.
 */
namespace Quanero.Sharable.Common.DataModal.Configurations.Public;

public class RemoteLoggingConfig {
    private readonly bool _all;
    private readonly bool _sentry;
    private readonly bool _datadog;

    public RemoteLoggingConfig(bool? all = null, bool? sentry = null, bool? datadog = null) {
        _all = all ?? true;
        _sentry = sentry ?? false;
        _datadog = datadog ?? true;
    }
}
