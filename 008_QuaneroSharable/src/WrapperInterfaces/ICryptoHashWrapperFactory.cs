/*
 * Returns an ICryptoHashWrapper for the HASH_ALGO value the caller picks.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.WrapperInterfaces;

public interface ICryptoHashWrapperFactory
{
    ICryptoHashWrapper Create(HASH_ALGO hashAlgo);
}
