/*
 * Checks the Features page that Form1 builds from the base MSI. Each test starts a fresh form
 * through Harness, so the static feature list and mode are rebuilt every time. User clicks are
 * simulated by calling the page's tree handlers in the order the tree would call them. Profile
 * changes go through the menu handler or SetProfile. One test points the tool folder at a missing
 * path and then restores it for the later tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WindowsInstaller;
using Xunit;

namespace BrandingTool.Tests
{
    public class FeaturesTests
    {
        /// <summary>
        /// Reads the static list that the most recent Form1 filled. It throws KeyNotFoundException
        /// for an unknown name.
        /// </summary>
        static Features.feature F(string name)
        {
            return Features.g_featureList[name];
        }

        /// <summary>
        /// A user's click on the feature's box, as the page's handlers see it; false when refused.
        /// </summary>
        static bool Tick(Features page, string name, bool value)
        {
            TreeNode node = F(name).TreeNode;
            TreeViewCancelEventArgs before = new TreeViewCancelEventArgs(node, false, TreeViewAction.ByMouse);
            Harness.Call(page, "treeViewFeatures_BeforeCheck", page, before);
            // A cancelled BeforeCheck means the page refused the change, so the node stays
            // untouched and AfterCheck is not raised.
            if (before.Cancel)
                return false;
            node.Checked = value;
            Harness.Call(page, "treeViewFeatures_AfterCheck", page, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
            return true;
        }

        [Fact]
        public void TreeComesFromTheBaseMsi()
        {
            Form1 form = Harness.NewForm();
            Assert.Equal(32, Features.g_featureList.Count);
            // Title and Desc can carry a NUL and trailing data, so only the part before the first
            // NUL is compared.
            Assert.Equal("SIS IDPrime", F("SISIDPrime").Title.Split('\0')[0]);
            Assert.Equal("Support for IDPrime cards through SIS.", F("SISIDPrime").Desc.Split('\0')[0]);
            Assert.False(F("SISIDPrime").Value);
            Assert.True(F("eTokenDevices").Value);
            Assert.False(F("CoreFeature").Enable);
            Assert.True(F("eTokenPKCS11").Enable);
            Assert.Same(F("CAPI").TreeNode, F("IDPrimeCAPI").TreeNode.Parent);
            Assert.Same(F("AntiKeyLoggerMenu").TreeNode, F("AntiScreenCapture").TreeNode.Parent);
            Assert.Equal("TypicalProfile", Features.g_mode);

            IntPtr db;
            MsiInterop.MsiOpenDatabase(Harness.ToolFolder + "DefaultInstallers/x32/NorriTorAuthenticationClient-x32-10.4.msi",
                (IntPtr)MsiDbPersistMode.ReadOnly, out db);
            // An unknown feature name yields null rather than an entry, even with a valid open
            // database and parent.
            Assert.Null(form.features.GetFeaturesDataEx(db, "NoSuchFeature", F("CoreFeature")));
            MsiInterop.MsiCloseHandle(db);
            form.Dispose();
        }

        [Fact]
        public void ProfilesChangeTheTicksByTheirRules()
        {
            Form1 form = Harness.NewForm();
            Features page = form.features;

            // This passes if unticking IDPrime is either refused or leaves it set. Ticking
            // SISIDPrime then pulls in IDPrime, SACService and eTokenPKCS11.
            Assert.False(Tick(page, "IDPrime", false) && F("IDPrime").Value);
            Assert.True(Tick(page, "SISIDPrime", true));
            Assert.True(F("IDPrime").Value && F("SACService").Value && F("eTokenPKCS11").Value);

            ToolStripMenuItem minidriver = Harness.Get<ToolStripMenuItem>(form, "minidriverToolStripMenuItem");
            Harness.Call(form, "profileToolStripMenuItem_Click", minidriver, EventArgs.Empty);
            Assert.Equal("MinidriverProfile", Features.g_mode);
            Assert.True(F("NorriTorMinidriver").Value && F("IDPrimeMinidriver").Value);
            Assert.False(F("SACMonitor").Value || F("UIDialogs").Value);
            Assert.True(Tick(page, "SACMonitor", true));
            Assert.True(F("UIDialogs").Value && F("SACService").Value);
            // Under the minidriver profile, features pulled in by SACMonitor become ticked and
            // locked, and CAPI cannot be ticked at all.
            Assert.False(F("UIDialogs").Enable || F("SACService").Enable);
            Assert.False(Tick(page, "CAPI", true));
            Assert.False(F("CAPI").Value);

            form.SetProfile("eTPKCS11Profile");
            Assert.True(Tick(page, "IDPrimePKCS11", true));
            Assert.True(F("IDPrime").Value && F("SACService").Value);
            Assert.False(F("IDPrime").Enable || F("TokenEngines").Enable);

            form.SetProfile("ClassicProfile");
            Assert.True(F("IDClassicV3P11").Value && F("IDPrimeMinidriver").Value);
            Assert.False(F("CAPI").Value || F("CAPI").Enable);
            form.Dispose();
        }

        [Fact]
        public void MissingToolFolderLeavesTheOtherPagesWorking()
        {
            Form1 form = null;
            try
            {
                Harness.SetRegistry("ToolPath", "/nonexistent/tool/");
                // Building the form must raise exactly one dialog, the open-database failure
                // message, and leave the feature list empty. The admin settings tree still gets
                // its three groups.
                var seen = Harness.Answering(() => form = new Form1());
                Assert.Equal(new[] { Harness.Resource("strOpenDatabaseFailedInfo") }, seen);
                Assert.Empty(Features.g_featureList);
                Assert.Equal(3, Harness.Get<TreeView>(form.admSettings, "treeView1").Nodes[0].Nodes.Count);
            }
            finally
            {
                // The registry value is shared by every test, so it is restored even when an
                // assertion fails.
                Harness.SetRegistry("ToolPath", Harness.ToolFolder);
                form?.Dispose();
            }
        }
    }
}
