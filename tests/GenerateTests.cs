/*
 * Builds installers end to end. It fills the general, bitmap, profile and admin-policy pages of a
 * fresh form, runs GenerateMsi into a new temporary folder, and inspects each output with the
 * msiinfo program. The MSI tables come back as tab-separated rows. A second test checks that a
 * malformed support URL stops generation before any file is written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrandingTool.Tests
{
    public class GenerateTests
    {
        static void SetDefault(Form1 form, string name, string value)
        {
            // The row filter is built by concatenation, so name must not contain a single quote.
            // It throws IndexOutOfRangeException when no PART row matches.
            form.admSettings.dsAdm.Tables["PART"].Select("Name = '" + name + "'")[0]["DEFAULT"] = value;
        }

        static string[] Rows(string msi, string table)
        {
            // msiinfo prints one table row per line. The carriage returns are stripped so
            // whole-row comparisons with Contains work.
            return Harness.Run("msiinfo", "export", msi, table).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }

        [Fact]
        public void GeneratedMsisCarryEveryPage()
        {
            string dir = Harness.TempDir();
            string banner = Path.Combine(dir, "upper.png");
            File.WriteAllBytes(banner, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 4 });
            Form1 form = Harness.NewForm();
            form.genSettings.m_propProductName = "Acme Client";
            form.genSettings.m_propDestinationFolder = "[ProgramFilesFolder]Acme";
            form.genSettings.m_propURL = "https://support.acme.test/help";
            form.genSettings.m_propLanguage = "French";
            form.bitmapCustomization.m_PropSACToolUpperBanner = banner;
            form.SetProfile("MinidriverProfile");
            SetDefault(form, "LogonTimeout", "45");
            SetDefault(form, "KeySize", "4096 bits");
            SetDefault(form, "TokenLabel", "Acme Token");
            SetDefault(form, "MANKeys", "#x01000101");

            List<string> msis = null;
            var seen = Harness.Answering(() => msis = form.GenerateMsi(dir));
            Assert.Equal(new[] { Harness.Resource("strMsiGenerationInfo") }, seen);
            // One info dialog is expected. The outputs are named from the product name, the
            // architecture and the base installer's version, x32 first.
            Assert.Equal(new[] { "Acme Client-x32-10.4.msi", "Acme Client-x64-10.4.msi" }, msis.Select(Path.GetFileName));

            foreach (string msi in msis)
            {
                string[] properties = Rows(msi, "Property");
                Assert.Contains("ProductName\tAcme Client", properties);
                Assert.Contains("INSTALLDIR\t[ProgramFilesFolder]Acme", properties);
                Assert.Contains("ARPHELPLINK\thttps://support.acme.test/help", properties);
                Assert.Contains("LANGUAGE\tFrench", properties);
                // No license string was set, so the Property table must have no such row at all,
                // not even an empty one.
                Assert.DoesNotContain(properties, p => p.StartsWith("LICENSESTRING"));

                string[] features = Rows(msi, "Feature");
                // In an MSI Feature table, a row ends with Level, Directory_ and Attributes. These
                // checks pin those three columns only; SACService gets Level 0.
                Assert.Contains(features, f => f.StartsWith("IDPrimeMinidriver\t") && f.EndsWith("\t3\t\t24"));
                Assert.Contains(features, f => f.StartsWith("SACService\t") && f.EndsWith("\t0\t\t8"));

                string[] registry = Rows(msi, "Registry");
                string key = "SOFTWARE\\Policies\\NorriTor\\Authentication\\";
                // Registry rows end with Root, Key, Name, Value and Component_. Root 2 is
                // HKEY_LOCAL_MACHINE, and a leading # marks an integer value.
                Assert.Contains(registry, r => r.EndsWith("\t2\t" + key + "GENERAL\tStartOnLogon\t#1\tCoreComponent"));
                Assert.Contains(registry, r => r.EndsWith("\t2\t" + key + "GENERAL\tLogonTimeout\t#45\tCoreComponent"));
                // The default "4096 bits" comes out as the integer #4096, so the unit text is
                // dropped. The MANKeys text passes through unchanged.
                Assert.Contains(registry, r => r.EndsWith("\t2\t" + key + "Init\tKeySize\t#4096\tCoreComponent"));
                Assert.Contains(registry, r => r.EndsWith("\t2\t" + key + "Init\tTokenLabel\tAcme Token\tCoreComponent"));
                Assert.Contains(registry, r => r.EndsWith("\t2\t" + key + "Security\tMANKeys\t#x01000101\tCoreComponent"));

                string extracted = Path.Combine(dir, "extracted");
                // The binary stream is extracted through a shell redirect into a file, then
                // compared byte for byte with the banner that was supplied.
                Harness.Run("sh", "-c", "msiinfo extract '" + msi + "' Binary.SACToolUpperBanner > '" + extracted + "'");
                Assert.Equal(File.ReadAllBytes(banner), File.ReadAllBytes(extracted));
            }
            form.Dispose();
        }

        [Fact]
        public void MalformedUrlIsRefusedWithNothingWritten()
        {
            string dir = Harness.TempDir();
            Form1 form = Harness.NewForm();
            form.genSettings.m_propProductName = "Acme Client";
            form.genSettings.m_propURL = "htp:/support acme";
            var seen = Harness.Answering(() => form.GenerateMsi(dir));
            Assert.Equal(new[] { Harness.Resource("strValidURL") }, seen);
            // The URL check must run before anything is written, so the output folder stays empty.
            Assert.Empty(Directory.GetFiles(dir));
            form.Dispose();
        }
    }
}
