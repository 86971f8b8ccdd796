/*
 * Generates signed MSI packages with each signing method and checks them with osslsigncode against
 * a sample CA file. Signing builds a form set to sign with a given method and certificate.
 * Verified runs the verifier on one file and treats exit code 0 as a valid signature. The tests
 * expect two MSIs per run, the prompts each method shows, and that a wrong PFX password leaves
 * both files unsigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrandingTool.Tests
{
    public class SigningTests
    {
        static Form1 Signing(string method, string cert)
        {
            Form1 form = Harness.NewForm();
            form.genSettings.m_propProductName = "Signed Client";
            form.signingSettings.m_propSignMSI = true;
            form.signingSettings.m_propSigningMethod = method;
            form.signingSettings.m_propSigningCert = cert;
            return form;
        }

        static bool Verified(string msi)
        {
            int exitCode;
            Harness.Run(out exitCode, "osslsigncode", "verify", "-CAfile", Harness.ToolFolder + "sample.pem", "-in", msi);
            return exitCode == 0;
        }

        [Fact]
        public void PageListsTheStandInProvidersAndContainers()
        {
            SigningSettings page = new SigningSettings();
            page.m_propSignMSI = true;
            page.m_propSigningMethod = "HSM using certificate file";
            ComboBox providers = Harness.Get<ComboBox>(page, "cmbProviders");
            // With the HSM method chosen, the page lists one provider and one container and takes
            // that container as its current value.
            Assert.Equal(new[] { "NorriTor Stand-in CSP" }, providers.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "SampleContainer" }, Harness.Get<ComboBox>(page, "cmbContainers").Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal("SampleContainer", page.m_propContainerName);
        }

        [Fact]
        public void GeneratedMsisAreSignedByPfxAndByCsp()
        {
            Form1 form = Signing("PFX or P12 file", Harness.ToolFolder + "sample.pfx");
            List<string> msis = null;
            // The string given to Answering answers the password prompt; the PFX method asks for
            // it, while the certificate-file method below does not, as the expected prompt lists
            // show.
            var seen = Harness.Answering(() => msis = form.GenerateMsi(Harness.TempDir()), "sample");
            Assert.Equal(new[] { Harness.Resource("SignCertPasswordCaption"), Harness.Resource("strSignedMsiGenerationInfo") }, seen);
            Assert.True(msis.Count == 2 && msis.All(Verified));
            form.Dispose();

            form = Signing("HSM using certificate file", Harness.ToolFolder + "sample.cer");
            seen = Harness.Answering(() => msis = form.GenerateMsi(Harness.TempDir()));
            Assert.Equal(new[] { Harness.Resource("strSignedMsiGenerationInfo") }, seen);
            Assert.True(msis.Count == 2 && msis.All(Verified));
            form.Dispose();
        }

        [Fact]
        public void WrongPfxPasswordSignsNothing()
        {
            string pfx = Harness.ToolFolder + "sample.pfx";
            Form1 form = Signing("PFX or P12 file", pfx);
            List<string> msis = null;
            var seen = Harness.Answering(() => msis = form.GenerateMsi(Harness.TempDir()), "wrong");
            // The last prompt is built from two resource strings joined around the PFX path.
            Assert.Equal(Harness.Resource("strPFXPwdResult1") + pfx + Harness.Resource("strPFXPwdResult2"), seen.Last());
            // Generation still returns two files, and none of them verifies.
            Assert.True(msis.Count == 2 && !msis.Any(Verified));
            form.Dispose();
        }
    }
}
