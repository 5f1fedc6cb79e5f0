/*
 * Names the run modes that IHLSContextProvider reports through Mode.
 */
namespace ObleZo.HLS.Enums
{
	public enum ApplicationMode
	{
		LAUNCHER,
		UNINSTALLER,
		SERVICE,
		STARTUP,
		SETUP
	}
}
