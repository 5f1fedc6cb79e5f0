/*
 * Declares creating a single-instance manager for a chosen strategy, or a default manager.
 */
namespace Quanero.Shareable.Contracts.SingleInstance;

public interface ISingleInstanceFactory
{
    ISingleInstanceManager CreateManager(SingleInstanceStrategy strategy);
    ISingleInstanceManager CreateDefaultManager();
}
