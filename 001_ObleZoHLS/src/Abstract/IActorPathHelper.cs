/*
 * Supplies a single string, VersionsDBActor, for locating that actor.
 */
namespace ObleZo.HLS.Abstract
{
	public interface IActorPathHelper
	{
		string VersionsDBActor { get; }
	}
}
