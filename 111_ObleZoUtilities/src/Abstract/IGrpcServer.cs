/*
 * Declares a cancellable async server start plus registration of singleton dependency objects.
 */
namespace ObleZo.Utilities.Abstract;

public interface IGrpcServer
{
    Task Start(CancellationToken token);

    void AddSingletonDependency<T>(T obj) where T : class;
}
