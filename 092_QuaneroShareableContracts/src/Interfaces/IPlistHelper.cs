/*
 * Declares reading one key from a plist file, saving a string dictionary to it and deleting keys
 * from it.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IPlistHelper
{
    string Read(string key, string filePath);
    void Save(IDictionary<string, string> dict, string filePath);
    void Delete(IEnumerable<string> keyNames, string filePath);
}
