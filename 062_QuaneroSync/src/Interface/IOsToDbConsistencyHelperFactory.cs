/*
 * Declares a parameterless factory that produces an IOsToDbConsistencyHelper.
 */
using Akka.Actor;

namespace Quanero.Sync.Interface
{
    public interface IOsToDbConsistencyHelperFactory
    {
        IOsToDbConsistencyHelper Create();
    }
}
