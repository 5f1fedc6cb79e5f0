using Quanero.IpcClient.Interface;

namespace ObleZo.HLS.Abstract
{
    /// <summary>
    /// Separates the tray and FontIO endpoints so callers never pick connection options themselves.
    /// </summary>
    public interface IIpcClientFactory
    {
        /// <summary>
        /// Opens grpc connection with mosaic tray
        /// </summary>
        /// <returns>Ipc client class to invoke methods</returns>
        IIpcClient CreateTrayClient();

        /// <summary>
        /// Opens grpc connection with FontIO service
        /// </summary>
        /// <returns>Ipc client class to invoke methods</returns>
        IIpcClient CreateFontIoClient();
    }
}
