/*
 * Wraps a cancellable delay that returns a bool instead of a plain Task.
 */
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Quanero.Sharable.WrapperInterfaces;

public interface ITaskWrapper
{
    public Task<bool> Delay(TimeSpan timeSpan, CancellationToken token);
}
