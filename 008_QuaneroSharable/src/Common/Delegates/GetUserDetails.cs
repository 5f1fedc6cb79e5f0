/*
 * Delegate type for a callback that supplies LoggerUserDetails when invoked.
 */
using Quanero.Sharable.Common.DataModal;

namespace Quanero.Sharable.Common.Delegates
{
    public delegate LoggerUserDetails GetUserDetails();
}
