/*
 * Wraps one string of process output in a read-only Data property.
 */
namespace Quanero.Plugin.Core
{
    public class ProcessOutput
    {
        public string Data { get; }
        public ProcessOutput(string data)
        {
            Data = data;
        }
    }
}
