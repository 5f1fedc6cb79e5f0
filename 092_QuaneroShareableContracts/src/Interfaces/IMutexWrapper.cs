/*
 * Declares opening an existing named mutex or creating one; createdNew reports whether the mutex
 * was newly created.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IMutexWrapper
{
    bool TryOpenExisting(string name, out IMutexHandle mutex);
    IMutexHandle Create(bool initiallyOwned, string name, out bool createdNew);
}
