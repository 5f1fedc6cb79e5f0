/*
 * Declares getting an existing key or creating one from a KeyRetrievalInput.
 */
using Quanero.Shareable.Contracts.Configurations;


namespace Quanero.Shareable.Contracts.Interfaces;

public interface IKeyManager
{
    KeyRetrievalResult GetOrCreateKey(KeyRetrievalInput input);
}
