/*
 * Holds the executable file name and argument string for starting a process, both fixed at
 * construction.
 */
namespace Quanero.Plugin.Core
{
    public class StartProcess
    {
        public string FileName { get; }
        public string Arguments { get; }
        public StartProcess(string fileName, string arguments)
        {
            FileName = fileName;
            Arguments = arguments;
        }
    }
}
