/*
 * Takes one file path and returns nothing, so any permission change happens in place.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IFileAccessPermissionHelper
{
    void EnsurePublicAccessPermissions(string filePath);
}
