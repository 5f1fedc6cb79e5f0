/*
 * Takes an Action to run under debounce and skew handling chosen by the implementation.
 */
using System;

namespace Quanero.Sharable.DebounceAndSkewHandler;

public interface IDebounceAndSkewHandler
{
    void HandleDebounceAndSkew(Action action);
}
