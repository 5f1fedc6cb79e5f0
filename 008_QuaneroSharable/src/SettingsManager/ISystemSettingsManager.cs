/*
 * Writes settings as a batch dictionary and reads them back one key at a time.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.SettingsManager;

public interface ISystemSettingsManager
{
    void Set(Dictionary<string, string> dict);

    string Get(string key);
}
