// Replaces the StrawberryShake package (client builder returned by the generated
// Add...Client registration, and the per-request With/WithRequestUri/WithHttpClient settings),
// written from the calls in 024_QuaneroStrawberryGraphClient.
#nullable enable
using Microsoft.Extensions.DependencyInjection;

namespace StrawberryShake
{
    public interface IClientBuilder<T> where T : IStoreAccessor
    {
        string ClientName { get; }

        IServiceCollection Services { get; }

        IServiceCollection ClientServices { get; }
    }

    public sealed class ClientBuilder<T> : IClientBuilder<T> where T : IStoreAccessor
    {
        public ClientBuilder(string clientName, IServiceCollection services, IServiceCollection clientServices)
        {
            ClientName = clientName ?? throw new ArgumentNullException(nameof(clientName));
            Services = services ?? throw new ArgumentNullException(nameof(services));
            ClientServices = clientServices ?? throw new ArgumentNullException(nameof(clientServices));
        }

        public string ClientName { get; }

        public IServiceCollection Services { get; }

        public IServiceCollection ClientServices { get; }
    }

    public static class ClientBuilderExtensions
    {
        /// <summary>Registers the named HttpClient the generated client posts through.</summary>
        public static IClientBuilder<T> ConfigureHttpClient<T>(
            this IClientBuilder<T> clientBuilder,
            Action<IServiceProvider, System.Net.Http.HttpClient> configureClient)
            where T : IStoreAccessor
        {
            clientBuilder.Services.AddHttpClient(clientBuilder.ClientName).ConfigureHttpClient(configureClient);
            return clientBuilder;
        }
    }

    public static class OperationRequestExtensions
    {
        public static OperationRequest WithRequestUri(this OperationRequest request, Uri requestUri)
        {
            request.ContextData[Transport.Http.HttpConnection.RequestUri] = requestUri;
            return request;
        }

        public static OperationRequest WithHttpClient(this OperationRequest request, System.Net.Http.HttpClient httpClient)
        {
            request.ContextData[Transport.Http.HttpConnection.HttpClient] = httpClient;
            return request;
        }
    }
}
