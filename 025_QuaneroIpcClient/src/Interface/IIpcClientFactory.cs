/*
 * Contract for creating IPC clients, with one creation method per target process.
 */
namespace Quanero.IpcClient.Interface;

public interface IIpcClientFactory
{
    IIpcClient CreateTrayClient();
    IIpcClient CreateFontIoClient();
    IIpcClient CreateThincClientServiceClient();
    IIpcClient CreateThinClientCliClient();
}
