/*
 * Delegate type for a callback that supplies string-to-string tags when invoked.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.Common.Delegates
{
    public delegate Dictionary<string, string> GetTags();
}
