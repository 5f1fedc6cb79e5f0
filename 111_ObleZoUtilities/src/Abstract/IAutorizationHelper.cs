/*
 * Declares one check reporting whether admin permission is available.
 */
namespace ObleZo.Utilities.Abstract;

public interface IAutorizationHelper
{
    bool CheckAdminPermission();
}
