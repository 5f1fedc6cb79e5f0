/*
 * Parameterless factory producing IFileManager instances without the caller naming a concrete
 * type.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IFileManagerFactory
{
    IFileManager Create();
}
