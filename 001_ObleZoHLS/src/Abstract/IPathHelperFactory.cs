/*
 * Creates path helpers: an IHLSPathHelper or a plain IPathHelper instance.
 */
using Quanero.Sharable.Common.Interface;

namespace ObleZo.HLS.Abstract
{
	public interface IPathHelperFactory
	{
		IHLSPathHelper CreateInstance();
		IPathHelper CreateQuaneroInstance();
	}
}
