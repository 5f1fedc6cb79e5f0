namespace Quanero.Plugin.Core
{
    /// <summary>
    /// Action names are compared as strings via ToString, so renaming a member changes the matching
    /// text.
    /// </summary>
    public enum PluginActionTypes
    {
        INSTALL,                    //Install a plugin.
        UNINSTALL,                  //Uninstall a plugin
        UPDATE,                     //Install a downloaded plugin
        FETCH,                      //Fetch install status of all plugin from specified host
        ENABLE,                     //Enable a plugin for the host
        DISABLE,                    //Disable a plugin for the host
        COPYFILE,                   //Copy prerequisite files for a plugin
        DELETE_FILE,                //Delete prerequisite files of a plugin
        CHECK_APP_NOT_RUNNING,      //Check if app is running for that plugin path
        MODIFY                      //Modify a prerequisite file of a plugin
    }

    /// <summary>
    /// Serialized by Newtonsoft as the member name rather than a number.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DisplayTypes
    {
        SINGLE,
        DISCRETE
    }

}
