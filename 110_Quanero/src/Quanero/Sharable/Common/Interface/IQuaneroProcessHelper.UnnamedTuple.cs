/*
 * Declares running a process from a path and an argument list, returning an unnamed tuple of an
 * int and two strings.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.Common.Interface
{
    public interface IQuaneroProcessHelper
    {
        (int, string, string) ExecProcess(string path, IList<string> args);
    }
}
