/*
 * Distinguishes first-time setup from update setup; only two values.
 */
namespace ObleZo.HLS.Enums
{
	public enum SetupMode
	{
		FIRST_TIME_SETUP,
		UPDATE_SETUP
	}
}
