/*
 * Two database kinds, DEFAULT and COMMON, told apart by value.
 */
namespace ObleZo.HLS.Enums
{
	public enum DatabaseTypes
	{
		DEFAULT,
		COMMON
	}
}
