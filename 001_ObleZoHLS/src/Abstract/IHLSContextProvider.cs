/*
 * Exposes the current ApplicationMode through a read-only Mode property.
 */
using ObleZo.HLS.Enums;

namespace ObleZo.HLS.Abstract
{
	public interface IHLSContextProvider
	{
		ApplicationMode Mode { get; }
	}
}
