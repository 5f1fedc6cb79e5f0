/*
 * Contract for adding the listening endpoint described by connection options to a web host
 * builder.
 */
using Quanero.GrpcServer.WebBuilderWrapper;
using Quanero.Sharable.GrpcConfig;

namespace Quanero.GrpcServer.Interface
{
    public interface IGrpcServerHelper
    {
        void ConfigureListeningOptions(IGrpcConnectionOptions serverOptions, IWebHostBuilderWrapper webHostBuilderWrapper);
    }
}
