/*
 * Holds the version suffixes for the 32-bit and 64-bit MSI packages as shared static strings.
 */
namespace BrandingTool
{
    class GlobalVariable
    {
        public static string versionInfo32BitMSI = "-x32-10.4";
        public static string versionInfo64BitMSI = "-x64-10.4";
    }
}
