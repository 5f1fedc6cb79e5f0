/*
 * Enumerates the components that IApplicationComponentProvider reports on, from versioned host
 * applications to services and helper processes.
 */
namespace Quanero.Sharable.ApplicationComponentProvider
{
    public enum ApplicationComponent
    {
        HLS, GARRALOR, UPDATER, MFEP,ILST_CEP_PLUGIN, IDSN_CEP_PLUGIN, AICY_CEP_PLUGIN, PHXS_CEP_PLUGIN, INDESIGN_2027, INDESIGN_2026, INDESIGN_2025, INDESIGN_2024,SKETCH,PHOTOSHOP_24,PHOTOSHOP_23,PHOTOSHOP_22,PHOTOSHOP_21,ACROBAT,MainUi,FontIO,MonitorService,NOTIFICATION_SERVICE,AppHelperProcess
    }
}
