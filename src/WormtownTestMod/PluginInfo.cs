/*
 * Constant identity values for the WormtownTestMod plugin.
 */
namespace WormtownTestMod;

public static class PluginInfo
{
    public const string PLUGIN_GUID = "WormtownTestMod";
    public const string PLUGIN_NAME = "WormtownTestMod";
    public const string PLUGIN_VERSION = "1.0.0";
}
