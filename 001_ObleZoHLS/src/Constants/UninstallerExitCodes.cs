/*
 * Uninstaller exit codes, one per failure kind, numbered 1 through 4.
 */
namespace ObleZo.HLS.Constants
{
	public static class UninstallerExitCodes
	{
		public const int FontRegisterFailureErrorCode = 1;
		public const int CommonFailureErrorCode = 2;
		public const int PluginCleanUpFailureErrorCode = 3;
		public const int MFEPCleanUpFailureErrorCode = 4;
	}
}
