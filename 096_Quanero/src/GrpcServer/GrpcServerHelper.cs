/*
 * Adds a Kestrel listening endpoint chosen by the channel type, using the options' endpoint string
 * as either a named-pipe name or a Unix socket path.
 */
using System.IO.Abstractions;
using Quanero.GrpcServer.Interface;
using Quanero.GrpcServer.WebBuilderWrapper;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.GrpcConfig;
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace Quanero.GrpcServer
{
    public class GrpcServerHelper : IGrpcServerHelper
    {
        private readonly IFileSystem fileSystem;

        public GrpcServerHelper(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        public void ConfigureListeningOptions(IGrpcConnectionOptions serverOptions, IWebHostBuilderWrapper webHostBuilderWrapper)
        {
            // The setup is queued with ConfigureKestrel and runs when the host is built. Any
            // channel type other than the two below throws NotSupportedException.
            switch (serverOptions.ChannelType)
            {
                case IPC_CHANNEL_TYPE.NAMED_PIPE:
                    webHostBuilderWrapper.ConfigureKestrel(x => ListendOnNamedPipe(x, serverOptions));
                    break;
                case IPC_CHANNEL_TYPE.UDS:
                    webHostBuilderWrapper.ConfigureKestrel(x => ListenOnUDS(x, serverOptions));
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        private void ListenOnUDS(KestrelServerOptions options, IGrpcConnectionOptions serverOptions)
        {
            string socketPath = serverOptions.ConnectionEndPoint;
            // For a path like run/app.sock the directory is run, and it is created if missing. A
            // bare file name gives an empty directory, so nothing is created.
            string? directory = Path.GetDirectoryName(socketPath);
            if (!string.IsNullOrEmpty(directory) && !fileSystem.Directory.Exists(directory))
            {
                fileSystem.Directory.CreateDirectory(directory);
            }

            // A socket file left at the path would make binding fail, so it is removed first.
            if (fileSystem.File.Exists(socketPath))
            {
                fileSystem.File.Delete(socketPath);
            }

            options.ListenUnixSocket(socketPath, listenOptions =>
            {
                // gRPC needs HTTP/2, and without TLS there is no protocol negotiation, so the
                // endpoint accepts HTTP/2 only.
                listenOptions.Protocols = HttpProtocols.Http2;
            });
        }

        private void ListendOnNamedPipe(KestrelServerOptions options, IGrpcConnectionOptions serverOptions)
        {
            string pipeName = serverOptions.ConnectionEndPoint;
            options.ListenNamedPipe(pipeName, listenOptions =>
            {
                listenOptions.Protocols = HttpProtocols.Http2;
            });
        }
    }
}
