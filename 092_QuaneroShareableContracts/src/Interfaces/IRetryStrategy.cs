/*
 * Gives the delay before a numbered attempt and the maximum attempt count.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IRetryStrategy
{
    TimeSpan GetDelay(int attempt);
    int MaxAttempts { get; }
}
