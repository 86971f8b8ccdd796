/*
 * Holds the editing session: five pages for general settings, features, policy settings, signing
 * and bitmaps, switched by the list on the left, plus project files and MSI generation. The
 * constructor localises captions from the resource file, loads the policy template and the feature
 * tree from the base 32-bit MSI, and stores the project XML as the saved baseline. BuildProject
 * gathers every page into one DataSet, and comparing its XML with m_savedProject decides whether
 * New, Open or closing must ask to save. GenerateMsi copies each base MSI, writes properties,
 * feature levels, registry rows and banners into the copy, commits it, and then passes the written
 * files to SignMsis.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Win32;
using BrandingTool.Class;
using WindowsInstaller;

namespace BrandingTool
{
    /// <summary>
    /// The main window: the list of pages on the left, the chosen page on the right, and the
    /// File, Actions and Help menus.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Base file name of the shipped installers; BaseMsiPath appends the version tag and the
        /// .msi extension to it.
        /// </summary>
        private const string BaseMsiName = "NorriTorAuthenticationClient";

        /// <summary>
        /// The features of the tree, each group a parent followed by its children, parents first.
        /// </summary>
        private static readonly string[][] FeatureTree = {
            new[] { "TokenEngines", "eTokenDevices", "eTokenJava", "IDPrime", "SISIDPrime", "IDPVSlot" },
            new[] { "CoreFeature", "eTokenPKCS11", "IDPrimePKCS11", "UIDialogs", "CAPI", "CNG", "NorriTorMinidriver" },
            new[] { "CAPI", "eTokenCAPI", "IDPrimeCAPI" },
            new[] { "CNG", "KSP", "IDPrimeKSP" },
            new[] { "NorriTorMinidriver", "IDPrimeMinidriver", "eTokenMinidriver", "SISMinidriver" },
            new[] { "Applications", "SACTools" },
            new[] { "Services", "SACService", "SACMonitor" },
            new[] { "IDClassicV3support", "IDClassicV3CSP", "IDClassicV3P11", "IDClassicV3MD" },
            new[] { "AntiKeyLoggerMenu", "AntiKeyLogger", "AntiScreenCapture" },
        };

        /// <summary>
        /// Source of every caption and message; lookups ignore case, and GetString gives null for a
        /// name the resources lack.
        /// </summary>
        private ResourceManager resMgr;
        /// <summary>
        /// Path of the project last saved or opened; empty means Save must ask for a file name
        /// first.
        /// </summary>
        private string m_projectFile = "";
        /// <summary>
        /// XML of the project as last saved, opened or reset; ConfirmDiscard compares the current
        /// BuildProject XML with it to detect unsaved changes.
        /// </summary>
        private string m_savedProject;

        public Form1()
        {
            InitializeComponent();
            resMgr = new ResourceManager("BrandingTool.Resources.Resource1", typeof(Form1).Assembly);
            resMgr.IgnoreCase = true;
            Text = resMgr.GetString("titleApp");
            Icon = (System.Drawing.Icon)resMgr.GetObject("main");
            foreach (ToolStripMenuItem item in new[] { newProjectToolStripMenuItem, openProjectToolStripMenuItem, saveProjectToolStripMenuItem,
                saveAsToolStripMenuItem, exitToolStripMenuItem, actionsToolStripMenuItem, generateMSIToolStripMenuItem, helpToolStripMenuItem, aboutToolStripMenuItem })
            {
                // The resource key is the item's name with ToolStripMenuItem replaced by
                // ToolStripMenuItemCaption, e.g. newProjectToolStripMenuItem looks up
                // newProjectToolStripMenuItemCaption; when that key is missing, the existing text
                // is kept.
                item.Text = resMgr.GetString(item.Name.Replace("ToolStripMenuItem", "ToolStripMenuItemCaption")) ?? item.Text;
            }
            // Five entries, listViewItem1Text to listViewItem5Text, added in the same order as the
            // pages in ShowPage, so a selected index maps straight to a page.
            for (int i = 1; i <= 5; i++)
            {
                ListViewItem item = listView1.Items.Add(resMgr.GetString("listViewItem" + i + "Text"));
                item.ToolTipText = resMgr.GetString("listViewItem" + i + "ToolTips");
            }
            // Template and features must both be loaded, and the Typical profile applied, before
            // the baseline XML is taken, so a fresh start counts as unchanged.
            LoadTemplate();
            LoadFeatures();
            m_savedProject = BuildProject().GetXml();
            // The selection raises SelectedIndexChanged; ShowPage(0) is also called directly so
            // the first page is shown in any case.
            listView1.Items[0].Selected = true;
            ShowPage(0);
        }

        /// <summary>
        /// Appends a time-stamped line to BrandingTool.log in the temp folder.
        /// </summary>
        public static void BT_LogInfo(string message)
        {
            // Logging must not break the caller: an IOException while appending is swallowed,
            // while other exception types still propagate.
            try
            {
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "BrandingTool.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// The tool folder from the registry, ending with a path separator, or "" when it is not set.
        /// </summary>
        public static string ReadToolPath()
        {
            // Opens the key read-only in the 32-bit registry view; a null key, like an empty
            // ToolPath value, ends in an empty result below.
            using (RegistryKey rKey = Crypto._openSubKey(Registry.LocalMachine, @"SOFTWARE\NorriTor\Authentication\SACAdmin",
                false, Crypto.RegWow64Options.KEY_WOW64_32KEY))
            {
                string path = rKey == null ? null : rKey.GetValue("ToolPath") as string;
                if (string.IsNullOrEmpty(path))
                    return "";
                // A trailing separator lets callers append a file name directly, as SignMsis does
                // with signtool.exe; e.g. C:\Tools becomes C:\Tools\ and C:\Tools\ stays as it is.
                return path.EndsWith("\\") || path.EndsWith("/") ? path : path + Path.DirectorySeparatorChar;
            }
        }

        internal static string BaseMsiPath(string arch, string tag)
        {
            // E.g. arch x64 gives ToolPath\DefaultInstallers\x64\ followed by the base name, the
            // tag and .msi; with an empty ToolPath the result is relative to the working folder.
            return Path.Combine(ReadToolPath(), "DefaultInstallers", arch, BaseMsiName + tag + ".msi");
        }

        private void ShowPage(int index)
        {
            // Order must match the list items added in the constructor; only the page at index is
            // made visible, and an index outside 0 to 4 hides all of them.
            Control[] pages = { genSettings, features, admSettings, signingSettings, bitmapCustomization };
            for (int i = 0; i < pages.Length; i++)
                pages[i].Visible = i == index;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selection also fires this event while nothing is selected; that case is
            // ignored, so the current page stays visible.
            if (listView1.SelectedIndices.Count > 0)
                ShowPage(listView1.SelectedIndices[0]);
        }

        #region Policy template and features

        /// <summary>
        /// Reads the ADM template that ships beside the program into dsAdm and dsProject and
        /// builds the policy tree.
        /// </summary>
        private void LoadTemplate()
        {
            DataSet template = new DataSet();
            // The template is read from ADMTemplate.xml beside the assembly; a missing or
            // malformed file throws to the caller, which may be the constructor, OpenProject or
            // NewProject.
            template.ReadXml(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "ADMTemplate.xml"));
            admSettings.dsAdm = template;
            // dsProject is a separate copy, so edits to one data set do not show in the other;
            // OpenProject therefore writes DEFAULT into both.
            admSettings.dsProject = template.Copy();
            // The policy tree is rebuilt from the new data every time the template is reloaded.
            admSettings.PopulateADMSettingsTree();
        }

        /// <summary>
        /// Builds the feature tree from the base x32 MSI and applies the Typical profile; without
        /// the tool folder or the MSI it says so and leaves the page empty.
        /// </summary>
        private void LoadFeatures()
        {
            try
            {
                string msi = BaseMsiPath("x32", GlobalVariable.versionInfo32BitMSI);
                // A missing tool folder and a missing file both go through the catch below, so
                // each is logged and shown in the same way.
                if (ReadToolPath() == "" || !File.Exists(msi))
                    throw new myCustomException("Base MSI not found: " + msi);
                // The base MSI is only read here; generation later works on copies of it.
                using (MsiDatabase database = new MsiDatabase(msi, MsiDbPersistMode.ReadOnly))
                {
                    IntPtr db = database.Handle;
                    features.GetInstallLevel(db);
                    foreach (string[] group in FeatureTree)
                    {
                        Features.feature parent;
                        // A parent already created as a child of an earlier group, like CAPI under
                        // CoreFeature, is reused so its own children attach to the same node; this
                        // is why such groups come after the group that adds the parent.
                        if (Features.g_featureList.ContainsKey(group[0]))
                            parent = Features.g_featureList[group[0]];
                        else if (group[0] == "AntiKeyLoggerMenu")
                            parent = features.CreateFeatures(true, false, true, group[0], "Protection against key loggers and screen capture.", "Anti Key Logger");
                        else
                            parent = features.GetFeaturesDataEx(db, group[0]);
                        // Children start at index 1, since index 0 of each group is the parent.
                        for (int i = 1; i < group.Length; i++)
                            features.GetFeaturesDataEx(db, group[i], parent);
                    }
                }
                // The profile is applied only when the whole tree was built; any exception above
                // skips it.
                SetProfile("TypicalProfile");
            }
            catch (Exception ex)
            {
                // The failure is logged with its detail in the temp-folder log, while the user
                // sees only the generic open-database message.
                BT_LogInfo(ex.Message);
                features.DeleteAll();
                MessageBox.Show(resMgr.GetString("strOpenDatabaseFailedInfo"), resMgr.GetString("strError"));
            }
        }

        /// <summary>
        /// Sets Features.g_mode and calls the profile's method.
        /// </summary>
        internal void SetProfile(string mode)
        {
            // With no features loaded there is nothing to set, and g_mode keeps its previous
            // value.
            if (Features.g_featureList.Count == 0)
                return;
            Features.g_mode = mode;
            // Any mode not matched below, including TypicalProfile or an empty or unknown string
            // read from a project, falls back to SetDefault.
            if (mode == "ClassicProfile")
                features.SetClassicClient();
            else if (mode == "eTPKCS11Profile")
                features.MenuSeteTPKCS11Profile();
            else if (mode == "MinidriverProfile")
                features.MenuSetMiniDriver();
            else
                features.SetDefault();
        }

        private void profileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The profile name comes from the Tag the designer sets on each profile menu item.
            SetProfile((string)((ToolStripMenuItem)sender).Tag);
        }

        #endregion

        #region Project file

        /// <summary>
        /// Column order of the Settings table; it must match, item by item, the order of the values
        /// SettingValues returns.
        /// </summary>
        private static readonly string[] SettingNames = { "ProductName", "LicenseString", "DestinationFolder", "URL", "Language",
            "SACToolUpperBanner", "SACToolLowerBanner", "SmallWinUpperBanner", "SignMSI", "SigningMethod", "SigningCert",
            "ProviderName", "ContainerName", "Profile" };

        private string[] SettingValues()
        {
            // SignMSI is stored as its ToString text, True or False, which OpenProject compares
            // with bool.TrueString.
            return new[] { genSettings.m_propProductName, genSettings.m_propLicenseString, genSettings.m_propDestinationFolder,
                genSettings.m_propURL, genSettings.m_propLanguage, bitmapCustomization.m_PropSACToolUpperBanner,
                bitmapCustomization.m_PropSACToolLowerBanner, bitmapCustomization.m_PropSmallWinUpperBanner,
                signingSettings.m_propSignMSI.ToString(), signingSettings.m_propSigningMethod, signingSettings.m_propSigningCert,
                signingSettings.m_propProviderName, signingSettings.m_propContainerName, Features.g_mode };
        }

        /// <summary>
        /// dsProject's tables, a Settings row with the other pages' values, and each feature's
        /// Value and Enable.
        /// </summary>
        internal DataSet BuildProject()
        {
            // Works on a copy, so adding the Settings and Features tables leaves dsProject itself
            // unchanged.
            DataSet project = admSettings.dsProject.Copy();
            DataTable settings = project.Tables.Add("Settings");
            foreach (string name in SettingNames)
                settings.Columns.Add(name);
            // Exactly one Settings row is written, and OpenProject refuses files with any other
            // count.
            settings.Rows.Add(SettingValues());
            DataTable states = project.Tables.Add("Features");
            states.Columns.Add("Name");
            states.Columns.Add("Value", typeof(bool));
            states.Columns.Add("Enable", typeof(bool));
            // Feature rows follow g_featureList's enumeration order; OpenProject matches them by
            // Name, so that order does not matter on load.
            foreach (Features.feature feature in Features.g_featureList.Values)
                states.Rows.Add(feature.Name, feature.Value, feature.Enable);
            return project;
        }

        internal void SaveProject(string path)
        {
            DataSet project = BuildProject();
            // The schema is written with the data so column types, such as the bool Value and
            // Enable, are kept when the file is read back.
            project.WriteXml(path, XmlWriteMode.WriteSchema);
            m_projectFile = path;
            // The baseline comes from the same DataSet just written, so closing right after saving
            // does not prompt.
            m_savedProject = project.GetXml();
        }

        /// <summary>
        /// Restores every page from a project file; a file that is not one is refused and
        /// changes nothing.
        /// </summary>
        internal bool OpenProject(string path)
        {
            DataSet project = new DataSet();
            try
            {
                // A read error is only logged; the checks below then judge whatever tables were
                // read, and an empty DataSet fails them.
                project.ReadXml(path);
            }
            catch (Exception ex)
            {
                BT_LogInfo("Open project: " + ex.Message);
            }
            // A valid project has a Features table, exactly one Settings row, and as many PART
            // rows as the loaded template, because DEFAULT values are copied back by row index.
            if (!project.Tables.Contains("Settings") || !project.Tables.Contains("Features") || !project.Tables.Contains("PART")
                || project.Tables["Settings"].Rows.Count != 1 || project.Tables["PART"].Rows.Count != admSettings.dsProject.Tables["PART"].Rows.Count)
            {
                MessageBox.Show(resMgr.GetString("strAskValidProjectFile"), resMgr.GetString("strError"));
                return false;
            }
            // The template is reloaded so the file's DEFAULT values are applied on top of fresh
            // template data.
            LoadTemplate();
            DataTable parts = project.Tables["PART"];
            for (int i = 0; i < parts.Rows.Count; i++)
            {
                // Rows are matched by position, not by key, and both data sets receive the same
                // value.
                admSettings.dsAdm.Tables["PART"].Rows[i]["DEFAULT"] = parts.Rows[i]["DEFAULT"];
                admSettings.dsProject.Tables["PART"].Rows[i]["DEFAULT"] = parts.Rows[i]["DEFAULT"];
            }
            DataRow settings = project.Tables["Settings"].Rows[0];
            // A column missing from the file reads as an empty string, so a project without some
            // settings still opens.
            Func<string, string> value = name => settings.Table.Columns.Contains(name) ? settings[name].ToString() : "";
            genSettings.m_propProductName = value("ProductName");
            genSettings.m_propLicenseString = value("LicenseString");
            genSettings.m_propDestinationFolder = value("DestinationFolder");
            genSettings.m_propURL = value("URL");
            genSettings.m_propLanguage = value("Language");
            bitmapCustomization.m_PropSACToolUpperBanner = value("SACToolUpperBanner");
            bitmapCustomization.m_PropSACToolLowerBanner = value("SACToolLowerBanner");
            bitmapCustomization.m_PropSmallWinUpperBanner = value("SmallWinUpperBanner");
            signingSettings.m_propSignMSI = value("SignMSI") == bool.TrueString;
            signingSettings.m_propSigningMethod = value("SigningMethod");
            signingSettings.m_propSigningCert = value("SigningCert");
            signingSettings.m_propProviderName = value("ProviderName");
            signingSettings.m_propContainerName = value("ContainerName");
            // Features are restored only when the tree was loaded from the base MSI.
            if (Features.g_featureList.Count > 0)
            {
                // The saved profile runs first, then each feature named in the file gets its saved
                // Value and Enable; names not in the tree are ignored.
                SetProfile(value("Profile"));
                foreach (DataRow row in project.Tables["Features"].Rows)
                {
                    Features.feature feature;
                    if (Features.g_featureList.TryGetValue(row["Name"].ToString(), out feature))
                    {
                        feature.Value = Convert.ToBoolean(row["Value"]);
                        feature.Enable = Convert.ToBoolean(row["Enable"]);
                    }
                }
                features.UpdateValue();
                features.CollapsUnselected();
            }
            m_projectFile = path;
            // The baseline is rebuilt from the restored state rather than from the file's XML, so
            // it matches what BuildProject gives now.
            m_savedProject = BuildProject().GetXml();
            return true;
        }

        /// <summary>
        /// Back to the template, the Typical profile and empty pages.
        /// </summary>
        internal void NewProject()
        {
            // Reloading the template puts every policy DEFAULT back to the template's value.
            LoadTemplate();
            genSettings.m_propProductName = "";
            genSettings.m_propLicenseString = "";
            genSettings.m_propDestinationFolder = "[ProgramFilesFolder]NorriTor\\Authentication";
            genSettings.m_propURL = "";
            genSettings.m_propLanguage = "English";
            bitmapCustomization.m_PropSACToolUpperBanner = "";
            bitmapCustomization.m_PropSACToolLowerBanner = "";
            bitmapCustomization.m_PropSmallWinUpperBanner = "";
            signingSettings.m_propSignMSI = false;
            signingSettings.m_propSigningMethod = "PFX or P12 file";
            // The Typical profile is applied after the pages are reset; it does nothing when no
            // features were loaded.
            SetProfile("TypicalProfile");
            m_projectFile = "";
            m_savedProject = BuildProject().GetXml();
        }

        /// <summary>
        /// Asks strPromptToSaveProject when the settings differ from those last saved or opened;
        /// false when the user cancels.
        /// </summary>
        private bool ConfirmDiscard()
        {
            // Counts as unchanged only when the rebuilt XML equals the baseline text exactly.
            if (BuildProject().GetXml() == m_savedProject)
                return true;
            DialogResult answer = MessageBox.Show(resMgr.GetString("strPromptToSaveProject"), resMgr.GetString("titleApp"),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes saves to the current file, or asks for a name when there is none; cancelling
            // that dialog counts as cancelling the whole action.
            if (answer == DialogResult.Yes)
                return SaveProjectAs(m_projectFile);
            // No discards the changes; Cancel or closing the box returns false.
            return answer == DialogResult.No;
        }

        private bool SaveProjectAs(string path)
        {
            // An empty path means a file name must be asked for; Save with no project file yet
            // lands here too.
            if (path == "")
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = "Project files (*.xml)|*.xml";
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return false;
                    path = dialog.FileName;
                }
            }
            SaveProject(path);
            return true;
        }

        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ConfirmDiscard())
                NewProject();
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ConfirmDiscard())
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Project files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenProject(dialog.FileName);
            }
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectAs(m_projectFile);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectAs("");
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a UserClosing close can be cancelled; closes for other reasons, such as Windows
            // shutting down, skip the prompt.
            if (e.CloseReason == CloseReason.UserClosing && !ConfirmDiscard())
                e.Cancel = true;
        }

        #endregion

        #region Generate MSI and signing

        private void generateMSIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null folder makes GenerateMsi ask the user to choose one.
            GenerateMsi(null);
        }

        /// <summary>
        /// Checks the URL, asks for the output folder when none is given, writes the customised
        /// x32 and x64 MSIs into it, then signs them when Sign MSI is checked. Returns the MSIs
        /// written.
        /// </summary>
        internal List<string> GenerateMsi(string folder)
        {
            List<string> written = new List<string>();
            // An empty URL passes this check; any other must be an absolute http or https URL.
            if (!MsiGenerator.IsValidUrl(genSettings.m_propURL))
            {
                MessageBox.Show(resMgr.GetString("strValidURL"), resMgr.GetString("strError"));
                return written;
            }
            if (folder == null)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return written;
                    folder = dialog.SelectedPath;
                }
            }
            // Each row pairs an architecture folder with that build's version tag, used for both
            // the base path and the output name.
            string[,] installers = { { "x32", GlobalVariable.versionInfo32BitMSI }, { "x64", GlobalVariable.versionInfo64BitMSI } };
            for (int i = 0; i < installers.GetLength(0); i++)
            {
                // The output name is the product name plus the version tag, e.g. product Demo and
                // tag -1 give Demo-1.msi; an empty product name leaves just the tag.
                string target = Path.Combine(folder, genSettings.m_propProductName + installers[i, 1] + ".msi");
                // Declining the overwrite skips this architecture only, and the other one may
                // still be written.
                if (File.Exists(target) && MessageBox.Show(resMgr.GetString("strPromptOverwriteMessage") + "\r\n" + target,
                    resMgr.GetString("strWarning"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                    continue;
                try
                {
                    // The base MSI is copied over the target, and every edit below goes to the
                    // copy.
                    File.Copy(BaseMsiPath(installers[i, 0], installers[i, 1]), target, true);
                    // In Transact mode changes reach the file only at Commit, so an exception
                    // before it leaves the target as the plain copy.
                    using (MsiDatabase db = new MsiDatabase(target, MsiDbPersistMode.Transact))
                    {
                        db.SetProperty("ProductName", genSettings.m_propProductName);
                        db.SetProperty("INSTALLDIR", genSettings.m_propDestinationFolder);
                        db.SetProperty("ARPHELPLINK", genSettings.m_propURL);
                        // LANGUAGE is written only when the language was changed on the page.
                        if (genSettings.m_propLanguageChanged)
                            db.SetProperty("LANGUAGE", genSettings.m_propLanguage);
                        db.SetProperty("LICENSESTRING", genSettings.m_propLicenseString);
                        // Each feature writes its own install level into the copy through the raw
                        // database handle.
                        foreach (Features.feature feature in Features.g_featureList.Values)
                            feature.SetInstallLevel(db.Handle);
                        MsiGenerator.WriteRegistry(db, admSettings.dsAdm);
                        // Empty banner paths are skipped by SetBinary, which keeps the base MSI's
                        // image.
                        db.SetBinary("SACToolUpperBanner", bitmapCustomization.m_PropSACToolUpperBanner);
                        db.SetBinary("SACToolLowerBanner", bitmapCustomization.m_PropSACToolLowerBanner);
                        db.SetBinary("SmallWinUpperBanner", bitmapCustomization.m_PropSmallWinUpperBanner);
                        db.Commit();
                    }
                    // Added only after Commit succeeded, so the list holds only completed MSIs.
                    written.Add(target);
                }
                catch (Exception ex)
                {
                    BT_LogInfo("Generate " + target + ": " + ex.Message);
                    MessageBox.Show(resMgr.GetString("strOpenDatabaseFailedInfo"), resMgr.GetString("strError"));
                    // The first failure ends the loop; MSIs already written are returned without
                    // being signed.
                    return written;
                }
            }
            // When nothing was written, because both were skipped or the folder dialog was
            // cancelled, there is no message and no signing.
            if (written.Count == 0)
                return written;
            if (signingSettings.m_propSignMSI)
                SignMsis(written);
            else
                MessageBox.Show(resMgr.GetString("strMsiGenerationInfo"), resMgr.GetString("strMessage"));
            return written;
        }

        /// <summary>
        /// Signs the MSIs with signtool.exe from the tool folder by the method the MSI Signing
        /// page holds.
        /// </summary>
        private void SignMsis(List<string> msis)
        {
            string method = signingSettings.m_propSigningMethod;
            string cert = signingSettings.m_propSigningCert;
            string arguments;
            // Both file-based methods need a certificate path, checked before any password is
            // asked for.
            if ((method == "PFX or P12 file" || method == "HSM using certificate file") && cert == "")
            {
                MessageBox.Show(resMgr.GetString("strAskSignCertPath"), resMgr.GetString("strError"));
                return;
            }
            // Methods are matched by their display text; any method not named below is treated as
            // HSM using certificate file, which takes the certificate with /f and the CSP and key
            // container from the page.
            if (method == "PFX or P12 file")
            {
                // Null means the dialog was cancelled, and nothing is signed.
                string password = PasswordDialog.Ask(resMgr.GetString("SignCertPasswordCaption"));
                if (password == null)
                    return;
                try
                {
                    // Loading the file with the password checks it before signtool runs; a
                    // CryptographicException means a wrong password or an unreadable file.
                    new X509Certificate2(cert, password).Reset();
                }
                catch (CryptographicException)
                {
                    MessageBox.Show(resMgr.GetString("strPFXPwdResult1") + cert + resMgr.GetString("strPFXPwdResult2"), resMgr.GetString("strError"));
                    return;
                }
                // The path and the password are each quoted, since signtool receives them inside
                // one command line.
                arguments = "/f " + MsiSigner.Quote(cert) + " /p " + MsiSigner.Quote(password);
            }
            else if (method == "Smartcard")
                arguments = "/a";
            else if (method == "HSM using certificate store")
            {
                // The user is told about the HSM step before signing begins.
                MessageBox.Show(resMgr.GetString("strAskHSMSignInfo"), resMgr.GetString("strMessage"));
                // /a lets signtool choose a certificate automatically, and /sm makes it use the
                // machine store.
                arguments = "/a /sm";
            }
            else
                arguments = "/f " + MsiSigner.Quote(cert) + " /csp " + MsiSigner.Quote(signingSettings.m_propProviderName)
                    + " /kc " + MsiSigner.Quote(signingSettings.m_propContainerName);
            // Every MSI is tried even after one fails; &= keeps signed true only when all of them
            // succeed.
            bool signed = true;
            foreach (string msi in msis)
                signed &= MsiSigner.Sign(ReadToolPath() + "signtool.exe", arguments, msi);
            // A single summary message reports success or failure for all MSIs together.
            MessageBox.Show(resMgr.GetString(signed ? "strSignedMsiGenerationInfo" : "strSignedMsiGenerationFailedInfo"),
                resMgr.GetString(signed ? "strMessage" : "strError"));
        }

        #endregion

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The version shown is Application.ProductVersion, read from the assembly.
            MessageBox.Show(resMgr.GetString("titleApp") + "\r\nVersion " + Application.ProductVersion, aboutToolStripMenuItem.Text);
        }
    }
}
