/*
 * Lists the plugin categories that PluginInfo parses from the type element.
 */
namespace ObsaDex.Updater.Api {
    /// <summary>
    /// Specified the type of Plugin
    /// </summary>
    public enum PluginType {
        Output
    }
}
