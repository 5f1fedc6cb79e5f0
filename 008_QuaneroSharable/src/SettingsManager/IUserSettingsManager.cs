/*
 * Same Set and Get shape as ISystemSettingsManager, kept as a separate interface for user
 * settings.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.SettingsManager;

public interface IUserSettingsManager
{
    void Set(Dictionary<string, string> dict);
    string Get(string key);
}
