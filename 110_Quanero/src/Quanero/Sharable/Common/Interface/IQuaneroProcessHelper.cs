/*
 * Contract for running an executable and capturing its exit code, output and error text.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.Common.Interface;

public interface IQuaneroProcessHelper {
    (int ExitCode, string Output, string Error) ExecProcess(string path, IList<string> args);
}
