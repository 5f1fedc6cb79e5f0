/*
 * Maps a HashAlgorithm enum value to a new hash calculator. ActivatorUtilities builds it, so
 * constructor dependencies such as IFileSystem come from the service provider. Values other than
 * MD5 and SHA256 throw NotImplementedException.
 */
using Microsoft.Extensions.DependencyInjection;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class CryptoHashWrapperFactory(IServiceProvider serviceProvider) : IHashCalculatorFactory
{
    public IHashCalculator Create(HashAlgorithm hashAlgo)
    {
        return hashAlgo switch
        {
            HashAlgorithm.MD5 => ActivatorUtilities.CreateInstance<MD5HashWrapper>(serviceProvider),
            HashAlgorithm.SHA256 => ActivatorUtilities.CreateInstance<Sha256HashWrapper>(serviceProvider),
            _ => throw new NotImplementedException($"{hashAlgo} Not implemented")
        };
    }
}
