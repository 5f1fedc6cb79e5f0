using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Contracts.Config;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Core.Providers.Adobe;
using Quanero.Analytics.Core.Providers.Adobe.Mappers;
using Quanero.Analytics.Core.Providers.Adobe.Models;

namespace Quanero.Analytics.Core.Extensions;

/// <summary>
/// Extension methods for registering analytics services in DI container.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers analytics core services and dependencies.
    /// </summary>
    public static IServiceCollection AddAnalyticsService(this IServiceCollection services)
    {
        // One context service and one analytics service are shared for the container's lifetime.
        services.AddSingleton<IAnalyticsContextService, AnalyticsContextService>();
        services.AddSingleton<IAnalyticsService, AnalyticsService>();

        return services;
    }

    /// <summary>
    /// Registers Adobe Analytics provider with configuration binding.
    /// </summary>
    public static IServiceCollection AddAdobeAnalyticsProvider(this IServiceCollection services, string configurationSectionPath)
    {
        // The section is bound when the options are first resolved. The singleton mapper reads
        // Value once in its constructor, so later configuration changes do not reach it.
        services.AddOptions<AdobeAnalyticsOptions>()
            .BindConfiguration(configurationSectionPath);

        services.AddSingleton<IPayloadMapper<AdobePayload>, AdobePayloadMapper>();
        // AddSingleton appends rather than replaces, so several IAnalyticsProvider registrations
        // can coexist.
        services.AddSingleton<IAnalyticsProvider, AdobeAnalyticsProvider>(); // register provider

        return services;
    }
}
