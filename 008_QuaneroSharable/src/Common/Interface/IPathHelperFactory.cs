/*
 * Factory whose parameterless Create returns an IPathHelper for looking up application paths.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IPathHelperFactory
{
    IPathHelper Create();
}
