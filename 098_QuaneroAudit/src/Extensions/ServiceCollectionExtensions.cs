/*
 * Registers audit configuration and services with dependency injection. Options are bound from a
 * configuration section, "Audit" unless another name is given, and then post-configured; the audit
 * services are all singletons, so each is shared across the container.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Quanero.Audit.Configuration;
using Quanero.Audit.Contracts.Configuration;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Services;

namespace Quanero.Audit.Extensions;

public static class ServiceCollectionExtensions
{
	public static IServiceCollection AddAuditServices
	(
		this IServiceCollection services,
		string sectionName = "Audit"
	)
	{
		services
			.AddOptions<AuditConfig>()
			.BindConfiguration(sectionName);

		// Post-configure steps run after binding, when the options are first built, so the
		// placeholder and machine id defaults apply to bound values.
		services.AddSingleton<IPostConfigureOptions<AuditConfig>, PostAuditConfiguration>();

		services.AddSingleton<IAuditContextService, AuditContextService>();
		services.AddSingleton<IAuditTrackingService, AuditTrackingService>();
		services.AddSingleton<IAuditEventMapper, AuditEventMapper>();
		services.AddSingleton<IAuditFlowsProvider, AuditFlowsProvider>();
		services.AddSingleton<IAuditStreamOrchestrator, AuditStreamOrchestrator>();

		return services;
	}
}
