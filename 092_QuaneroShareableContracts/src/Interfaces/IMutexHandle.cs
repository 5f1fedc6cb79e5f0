/*
 * A disposable mutex handle that can also release ownership explicitly.
 */
using System;


namespace Quanero.Shareable.Contracts.Interfaces;

public interface IMutexHandle : IDisposable
{
    void ReleaseMutex();
}
