/*
 * Extends IPathHelper with two read-only paths: DatabasePath and CommonDatabasePath.
 */
using Akka.Actor;
using ObleZo.Utilities.Abstract;

namespace ObleZo.HLS.Abstract
{
	public interface IHLSPathHelper : IPathHelper
	{
		string DatabasePath { get; }
		string CommonDatabasePath { get; }
	}
}
