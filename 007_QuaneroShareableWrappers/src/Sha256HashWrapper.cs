/*
 * Supplies SHA-256 to BaseHashCalculator, both as a fresh HashAlgorithm instance and as a one-shot
 * hash of a byte array.
 */
using System.IO.Abstractions;
using System.Security.Cryptography;

namespace Quanero.Shareable.Wrappers;

public class Sha256HashWrapper : BaseHashCalculator {
  public Sha256HashWrapper(IFileSystem fileSystem) : base(fileSystem) { }

  protected override HashAlgorithm CreateHashAlgorithm() {
    return SHA256.Create();
  }

  protected override byte[] HashData(byte[] input) {
    return SHA256.HashData(input);
  }
}
