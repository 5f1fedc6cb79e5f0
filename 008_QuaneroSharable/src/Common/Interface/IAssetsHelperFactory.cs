/*
 * Factory that hands out IAssetsHelper instances through a parameterless Create.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IAssetsHelperFactory
{
    IAssetsHelper Create();
}
