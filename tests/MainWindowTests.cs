/*
 * Checks the main window's start state and the license option of the general page. The page list
 * holds five entries in a fixed order, and selecting an entry shows only the matching page. The
 * SupportLicense registry value decides whether the license text box appears.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrandingTool.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTheFivePagesAndTheChosenOne()
        {
            Form1 form = Harness.NewForm();
            ListView pages = Harness.Get<ListView>(form, "listView1");
            Assert.Equal(new[] { "General Settings", "Features", "Policy Settings", "MSI Signing", "Graphics" },
                pages.Items.Cast<ListViewItem>().Select(i => i.Text));
            form.Show();
            // The array follows the list order, so selecting index 3 (MSI Signing) should leave
            // only signingSettings visible, as the expected booleans show.
            Control[] controls = { form.genSettings, form.features, form.admSettings, form.signingSettings, form.bitmapCustomization };
            Assert.True(form.genSettings.Visible);
            pages.Items[3].Selected = true;
            Assert.Equal(new[] { false, false, false, true, false }, controls.Select(c => c.Visible));
            Assert.Equal("&Generate MSI", Harness.Get<ToolStripMenuItem>(form, "generateMSIToolStripMenuItem").Text);
            form.Dispose();
        }

        [Fact]
        public void SupportLicenseShowsTheLicenseControls()
        {
            try
            {
                Harness.SetRegistry("SupportLicense", 1);
                // A new GenSettings is built after each registry change, because visibility is
                // asserted on a fresh instance.
                Assert.True(Harness.Get<TextBox>(new GenSettings(), "txtLicenseString").Visible);
                Harness.SetRegistry("SupportLicense", 0);
                Assert.False(Harness.Get<TextBox>(new GenSettings(), "txtLicenseString").Visible);
            }
            finally
            {
                // Setting null in finally clears the value even when an assertion fails, so later
                // tests start without it.
                Harness.SetRegistry("SupportLicense", null);
            }
        }
    }
}
