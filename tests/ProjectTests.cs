/*
 * Round-trips a project through save, New and open on the main window. Enter fills fields on the
 * general, graphics and signing pages, picks a feature profile, and sets the LogonTimeout default
 * in both policy datasets. The first test saves, resets through the New menu handler and reopens,
 * comparing each field. The second test checks that an XML file without the project layout is
 * refused with a prompt and leaves the form's values untouched.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BrandingTool.Tests
{
    public class ProjectTests
    {
        static string Default(Form1 form, string name)
        {
            // Indexing with [0] throws IndexOutOfRangeException when no PART row has that Name.
            return form.admSettings.dsProject.Tables["PART"].Select("Name = '" + name + "'")[0]["DEFAULT"].ToString();
        }

        static void Enter(Form1 form)
        {
            form.genSettings.m_propProductName = "Acme Client";
            form.genSettings.m_propLicenseString = "LIC-0001";
            form.genSettings.m_propDestinationFolder = "[ProgramFilesFolder]Acme";
            form.genSettings.m_propURL = "https://support.acme.test/help";
            form.genSettings.m_propLanguage = "French";
            form.bitmapCustomization.m_PropSACToolUpperBanner = "/banners/upper.png";
            form.bitmapCustomization.m_PropSACToolLowerBanner = "/banners/lower.png";
            form.bitmapCustomization.m_PropSmallWinUpperBanner = "/banners/small.png";
            form.signingSettings.m_propSignMSI = true;
            form.signingSettings.m_propSigningMethod = "HSM using certificate file";
            form.signingSettings.m_propSigningCert = "/certs/sign.cer";
            form.signingSettings.m_propContainerName = "SampleContainer";
            form.SetProfile("MinidriverProfile");
            // g_mode and g_featureList are static, so their values outlive a single form and must
            // be reset by New for the later asserts to hold.
            Features.g_featureList["eTokenMinidriver"].Value = true;
            // Both datasets get 45, and OpenProject is later expected to restore 45 into each of
            // them.
            foreach (System.Data.DataSet ds in new[] { form.admSettings.dsAdm, form.admSettings.dsProject })
                ds.Tables["PART"].Select("Name = 'LogonTimeout'")[0]["DEFAULT"] = "45";
        }

        [Fact]
        public void SavedProjectComesBackAfterNew()
        {
            string path = Path.Combine(Harness.TempDir(), "acme.xml");
            Form1 form = Harness.NewForm();
            Enter(form);
            form.SaveProject(path);
            // Right after saving, New shows no prompt, so Answering returns an empty list.
            Assert.Empty(Harness.Answering(() => Harness.Call(form, "newProjectToolStripMenuItem_Click", form, System.EventArgs.Empty)));
            Assert.Equal("", form.genSettings.m_propProductName);

            Enter(form);
            // After Enter runs again, New asks whether to save. Answering No discards the edits
            // and resets the profile, the feature flag and LogonTimeout to the template's 15.
            var seen = Harness.Answering(() => Harness.Call(form, "newProjectToolStripMenuItem_Click", form, System.EventArgs.Empty), DialogResult.No);
            Assert.Equal(new[] { Harness.Resource("strPromptToSaveProject") }, seen);
            Assert.Equal("", form.genSettings.m_propProductName);
            Assert.Equal("TypicalProfile", Features.g_mode);
            Assert.False(Features.g_featureList["eTokenMinidriver"].Value);
            Assert.Equal("15", Default(form, "LogonTimeout"));

            Assert.True(form.OpenProject(path));
            Assert.Equal("Acme Client", form.genSettings.m_propProductName);
            Assert.Equal("LIC-0001", form.genSettings.m_propLicenseString);
            Assert.Equal("[ProgramFilesFolder]Acme", form.genSettings.m_propDestinationFolder);
            Assert.Equal("https://support.acme.test/help", form.genSettings.m_propURL);
            Assert.Equal("French", form.genSettings.m_propLanguage);
            Assert.Equal("/banners/lower.png", form.bitmapCustomization.m_PropSACToolLowerBanner);
            Assert.Equal("/banners/small.png", form.bitmapCustomization.m_PropSmallWinUpperBanner);
            Assert.True(form.signingSettings.m_propSignMSI);
            Assert.Equal("HSM using certificate file", form.signingSettings.m_propSigningMethod);
            Assert.Equal("/certs/sign.cer", form.signingSettings.m_propSigningCert);
            // The provider name is never set by Enter; after opening it is expected to hold the
            // single entry from the signing page's provider list.
            Assert.Equal("NorriTor Stand-in CSP", form.signingSettings.m_propProviderName);
            Assert.Equal("SampleContainer", form.signingSettings.m_propContainerName);
            Assert.Equal("MinidriverProfile", Features.g_mode);
            Assert.True(Features.g_featureList["eTokenMinidriver"].Value);
            Assert.Equal("45", Default(form, "LogonTimeout"));
            Assert.Equal("45", form.admSettings.dsAdm.Tables["PART"].Select("Name = 'LogonTimeout'")[0]["DEFAULT"]);
            form.Dispose();
        }

        [Fact]
        public void FileThatIsNoProjectIsRefused()
        {
            string path = Path.Combine(Harness.TempDir(), "other.xml");
            // Well-formed XML with a ProductName element is still refused, so a matching element
            // name alone does not make a project.
            File.WriteAllText(path, "<settings><ProductName>Other</ProductName></settings>");
            Form1 form = Harness.NewForm();
            form.genSettings.m_propProductName = "Kept";
            // opened starts as true, so the assertion shows that OpenProject returned false rather
            // than never ran.
            bool opened = true;
            var seen = Harness.Answering(() => opened = form.OpenProject(path));
            Assert.False(opened);
            Assert.Equal(new[] { Harness.Resource("strAskValidProjectFile") }, seen);
            Assert.Equal("Kept", form.genSettings.m_propProductName);
            form.Dispose();
        }
    }
}
