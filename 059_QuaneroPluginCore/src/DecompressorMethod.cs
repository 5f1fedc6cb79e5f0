/*
 * Names the two extraction choices a plugin's DecompressorMethod string can select.
 */
namespace Quanero.Plugin.Core
{
    public class DecompressorMethod
    {
        public DecompressorMethod() { }
        public static string UNZIP = "UNZIP";
        public static string EXTRACTZIP = "EXTRACTZIP";
    }
}
