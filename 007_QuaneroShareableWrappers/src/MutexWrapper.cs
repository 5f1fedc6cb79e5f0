/*
 * Wraps named system mutexes behind IMutexHandle. TryOpenExisting opens an existing mutex and
 * reports a missing one as false rather than throwing. Create makes or opens a mutex and reports
 * through createdNew whether it was new. The handle only releases and disposes the wrapped Mutex.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

internal sealed class MutexHandle : IMutexHandle
{
    private readonly Mutex _mutex;

    public MutexHandle(Mutex mutex)
    {
        _mutex = mutex;
    }

    public void ReleaseMutex() => _mutex.ReleaseMutex();

    public void Dispose() => _mutex.Dispose();
}

public class MutexWrapper : IMutexWrapper
{
    public bool TryOpenExisting(string name, out IMutexHandle? mutex)
    {
        try
        {
            var nativeMutex = Mutex.OpenExisting(name);
            mutex = new MutexHandle(nativeMutex);
            return true;
        }
        catch (WaitHandleCannotBeOpenedException)
        {
            mutex = null;
            return false;
        }
    }

    public IMutexHandle Create(bool initiallyOwned, string name, out bool createdNew)
    {
        var nativeMutex = new Mutex(initiallyOwned, name, out createdNew);
        return new MutexHandle(nativeMutex);
    }
}
