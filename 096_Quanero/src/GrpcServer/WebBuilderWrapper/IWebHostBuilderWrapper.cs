/*
 * Abstraction over IWebHostBuilder whose configuration methods return the wrapper for chaining,
 * with Build producing the host.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;

namespace Quanero.GrpcServer.WebBuilderWrapper
{
    public interface IWebHostBuilderWrapper
    {
        IWebHostBuilderWrapper Configure(Action<IApplicationBuilder> configureAction);
        IWebHostBuilderWrapper UseKestrel();
        IWebHostBuilderWrapper UseUrls(params string[] urls);
        IWebHostBuilderWrapper ConfigureServices(Action<IServiceCollection> configureServices);
        IWebHost Build();

        IWebHostBuilderWrapper ConfigureKestrel(Action<KestrelServerOptions> configureOptions);

        /// <summary>
        /// Exposes the underlying builder for configuration not covered by the wrapper methods.
        /// </summary>
        public IWebHostBuilder Value { get; }
    }
}
