/*
 * Declares the Utility class in BrandingTool, which has no members.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace BrandingTool
{
    class Utility
    {
    }
}
