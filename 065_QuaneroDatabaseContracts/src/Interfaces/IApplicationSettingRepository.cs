/*
 * Repository contract for saving and reading an application setting, where a read may yield null.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Interfaces;

public interface IApplicationSettingRepository
{
    Task SaveApplicationSetting(ApplicationSetting applicationSetting);
    Task<ApplicationSetting?> GetApplicationSetting();
}
