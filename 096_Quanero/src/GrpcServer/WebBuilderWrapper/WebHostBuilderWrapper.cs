/*
 * Forwards each configuration call to the wrapped IWebHostBuilder and returns itself so calls
 * chain. Build returns the host from the wrapped builder.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;

namespace Quanero.GrpcServer.WebBuilderWrapper
{
    public class WebHostBuilderWrapper : IWebHostBuilderWrapper
    {
        private readonly IWebHostBuilder _builder;

        public IWebHostBuilder Value => _builder;

        public WebHostBuilderWrapper(IWebHostBuilder builder)
        {
            _builder = builder;
        }

        public IWebHostBuilderWrapper Configure(Action<IApplicationBuilder> configureAction)
        {
            _builder.Configure(configureAction);
            return this;
        }

        public IWebHostBuilderWrapper ConfigureServices(Action<IServiceCollection> configureServices)
        {
            // Service actions are recorded and run in registration order when Build is called,
            // which is why registrations must happen before the first build.
            _builder.ConfigureServices(configureServices);
            return this;
        }

        public IWebHostBuilderWrapper UseUrls(params string[] urls)
        {
            _builder.UseUrls(urls);
            return this;
        }

        public IWebHostBuilderWrapper UseKestrel()
        {
            _builder.UseKestrel();
            return this;
        }

        public IWebHost Build()
        {
            // GrpcServer calls this once and keeps the returned host.
            return _builder.Build();
        }

        public IWebHostBuilderWrapper ConfigureKestrel(Action<KestrelServerOptions> configureOptions)
        {
            // Kestrel options actions also run at Build, so the listening endpoint must be added
            // before it.
            _builder.ConfigureKestrel(configureOptions);
            return this;
        }
    }
}
