/*
 * Reads one value by key from a plist file, and writes a flat string-to-string dictionary to one.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.Common.Interface;

public interface IPListHelper
{
    public string Read(string key, string filePath);
    public void Save(Dictionary<string, string> plistDict, string filePath);
}
