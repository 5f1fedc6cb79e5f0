/*
 * Returns a separate IGrpcConnectionOptions for each gRPC peer: MFEP, tray, HLS, FontIO, and the
 * thin client CLI and service.
 */
namespace Quanero.Sharable.GrpcConfig;

public interface IGrpcConnectionOptionsProvider
{
    IGrpcConnectionOptions GetMFEPOptions();
    IGrpcConnectionOptions GetTrayOptions();
    IGrpcConnectionOptions GetHlsOptions();
    IGrpcConnectionOptions GetFontIOOptions();
    IGrpcConnectionOptions GetThinClientCliOptions();
    IGrpcConnectionOptions GetThinClientServiceOptions();
}
