/*
 * Parameterless factory that returns an ISysUserInfo for reading user details.
 */
namespace Quanero.Sharable.Common.Interface;

public interface ISysUserInfoFactory
{
    ISysUserInfo Create();
}
