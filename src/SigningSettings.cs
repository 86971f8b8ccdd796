/*
 * Backs a settings panel for MSI signing. A check box switches the panel on, and a signing-method
 * list decides which of the certificate-path, provider and key-container inputs are enabled.
 * Public properties let a host read or restore each choice. Picking the HSM-with-certificate-file
 * method fills the provider list through CryptoAPI, and each provider selection refills the
 * container list through the provider selection handler. Because the selection handlers empty the
 * path and rebuild the lists, a host restoring settings should set the signing method first, then
 * the provider, then the container and then the certificate path, or later values are wiped by
 * earlier ones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;

namespace BrandingTool
{
    public partial class SigningSettings : UserControl
    {

        /// <summary>
        /// Set as soon as a file is picked in the browse dialog, even if its extension is then
        /// rejected. It keeps its value across clicks and is copied into txtCertPath at the end of
        /// a browse.
        /// </summary>
        private string strPFXFilePath = "";
        /// <summary>
        /// Looks up captions, help texts and error messages in the Resource1 table embedded in the
        /// assembly that holds Form1. GetString returns null for a key it cannot find.
        /// </summary>
        private System.Resources.ResourceManager resMgr;
        public SigningSettings()
        {
            InitializeComponent();
            resMgr = new System.Resources.ResourceManager("BrandingTool.Resources.Resource1", System.Reflection.Assembly.GetAssembly(typeof(Form1)));

            this.chkSignMSI.Text = resMgr.GetString("chkSignMSICaption");
            // Each input gets the same resource text twice: as F1 help through SFhelpProvider and
            // as a hover tooltip.
            this.SFhelpProvider.SetShowHelp(this.chkSignMSI, true);
            this.SFhelpProvider.SetHelpString(this.chkSignMSI, resMgr.GetString("SignMSIHelpText"));
            this.toolTip1.SetToolTip(this.chkSignMSI, resMgr.GetString("SignMSIHelpText"));

            this.lblSignMethod.Text = resMgr.GetString("lblSignMethodCaption");
            this.SFhelpProvider.SetShowHelp(this.cmbSigningMethods, true);
            this.SFhelpProvider.SetHelpString(this.cmbSigningMethods, resMgr.GetString("SigningMethodHelpText"));
            this.toolTip1.SetToolTip(this.cmbSigningMethods, resMgr.GetString("SigningMethodHelpText"));

            this.btnCertPath.Text = resMgr.GetString("btnCertPathCaption");

            this.lblCertPath.Text = resMgr.GetString("lblCertPathCaption");
            this.SFhelpProvider.SetShowHelp(this.txtCertPath, true);
            this.SFhelpProvider.SetHelpString(this.txtCertPath, resMgr.GetString("CertPathHelpText"));
            this.toolTip1.SetToolTip(this.txtCertPath, resMgr.GetString("CertPathHelpText"));

            this.lblProviderName.Text = resMgr.GetString("lblProviderNameCaption");
            this.SFhelpProvider.SetShowHelp(this.cmbProviders, true);
            this.SFhelpProvider.SetHelpString(this.cmbProviders, resMgr.GetString("ProviderInfoHelpText"));
            this.toolTip1.SetToolTip(this.cmbProviders, resMgr.GetString("ProviderInfoHelpText"));


            this.lblContainerName.Text = resMgr.GetString("lblContainerNameCaption");
            this.SFhelpProvider.SetShowHelp(this.cmbContainers, true);
            this.SFhelpProvider.SetHelpString(this.cmbContainers, resMgr.GetString("ContainerNameHelpText"));
            this.toolTip1.SetToolTip(this.cmbContainers, resMgr.GetString("ContainerNameHelpText"));

            this.grpSignMSI.Text = resMgr.GetString("grpSignMSICaption");

            // Selecting the first method runs cmbSigningMethods_SelectedIndexChanged at once. That
            // handler seeds both the provider and container lists with a blank item and enables
            // the path controls. SigningSettings_Load disables those controls again while Sign MSI
            // is unchecked.
            this.cmbSigningMethods.SelectedIndex = 0;

        }

        /// <summary>
        /// The finalizer has no body and releases nothing; component cleanup happens in Dispose.
        /// </summary>
        ~SigningSettings()
        {
        }

        /// <summary>
        /// Setting a different value raises CheckStateChanged, so the dependent controls are
        /// enabled or disabled just as a user click would do.
        /// </summary>
        public bool m_propSignMSI
        {
            get
            {
                return this.chkSignMSI.Checked;
            }

            set
            {
                this.chkSignMSI.Checked = value;
            }
        }

        public string m_propSigningMethod
        {
            get
            {

                // Reads SelectedItem directly, so it relies on some method always being selected,
                // which the constructor's SelectedIndex = 0 provides.
                if (string.IsNullOrEmpty(this.cmbSigningMethods.SelectedItem.ToString()))
                    return "";
                return this.cmbSigningMethods.SelectedItem.ToString();

            }

            set
            {
                // Moving the selection fires cmbSigningMethods_SelectedIndexChanged, which empties
                // txtCertPath and resets the provider and container lists. Set this before the
                // certificate path, provider and container.
                this.cmbSigningMethods.SelectedItem = value;
            }
        }

        public string m_propSigningCert
        {
            get
            {
                return this.txtCertPath.Text;
            }

            set
            {
                this.txtCertPath.Text = value;
            }
        }

        /// <summary>
        /// Exposes only the Enabled state of the path text box, not its text.
        /// </summary>
        public bool m_propTxtSigningCert
        {
            get
            {
                return this.txtCertPath.Enabled;
            }

            set
            {
                this.txtCertPath.Enabled = value;
            }
        }

        /// <summary>
        /// Exposes only whether the Browse button is enabled.
        /// </summary>
        public bool m_propBtnCertPath
        {
            get
            {
                return this.btnCertPath.Enabled;
            }

            set
            {
                this.btnCertPath.Enabled = value;
            }
        }
    
        public bool IsProviderExists(string provname)
        {
    
            // Items.Contains compares with Equals, so a provider name matches only by exact,
            // case-sensitive value.
            if (this.cmbProviders.Items.Contains(provname))
                return true;
    
                    return false;
    
        }

        public string m_propProviderName
        {
            get
            {
                if (this.cmbProviders.Items.Count > 0)
                {
                    // Convert.ToString turns a null SelectedItem into an empty string. Both "no
                    // selection" and the blank item inserted by the method handler therefore read
                    // as "".
                    if (string.IsNullOrEmpty(Convert.ToString(this.cmbProviders.SelectedItem)))
                        return "";
                    return this.cmbProviders.SelectedItem.ToString();
                }
                else
                    return "";

            }

            set
            {
                // Changing the selection runs cmbProviders_SelectedIndexChanged, which rebuilds
                // the container list; set m_propContainerName afterwards.
                this.cmbProviders.SelectedItem = value;
            }
        }

        public string m_propContainerName
        {
            get
            {
                if (this.cmbContainers.Items.Count > 0)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(this.cmbContainers.SelectedItem)))
                        return "";
                    return this.cmbContainers.SelectedItem.ToString();
                }
                else
                    return "";
            }

            set
            {
                this.cmbContainers.SelectedItem = value;

            }
        }

        /// <summary>
        /// Enables only what the current method needs. In the PFX branch the provider and container
        /// controls keep whatever state they already had.
        /// </summary>
        private void chkSignMSI_CheckStateChanged(object sender, EventArgs e)
        {

            if (this.chkSignMSI.Checked)
            {
                this.lblSignMethod.Enabled = true;
                this.cmbSigningMethods.Enabled = true;
                if (this.cmbSigningMethods.SelectedItem.ToString() == "PFX or P12 file")
                {
                    this.lblCertPath.Enabled = true;
                    this.txtCertPath.Enabled = true;
                    this.btnCertPath.Enabled = true;
                }
                else if ((this.cmbSigningMethods.SelectedItem.ToString() == "HSM using certificate store") || (this.cmbSigningMethods.SelectedItem.ToString() == "Smartcard"))
                {
                    this.lblCertPath.Enabled = false;
                    this.txtCertPath.Enabled = false;
                    this.lblProviderName.Enabled = false;
                    this.cmbProviders.Enabled = false;
                    this.lblContainerName.Enabled = false;
                    this.cmbContainers.Enabled = false;
                    this.btnCertPath.Enabled = false;

                }
                else if (this.cmbSigningMethods.SelectedItem.ToString() == "HSM using certificate file")
                {
                    this.lblCertPath.Enabled = true;
                    this.txtCertPath.Enabled = true;
                    this.lblProviderName.Enabled = true;
                    this.cmbProviders.Enabled = true;
                    this.lblContainerName.Enabled = true;
                    this.cmbContainers.Enabled = true;
                    this.btnCertPath.Enabled = true;

                    // Filling the list selects its first entry, which makes
                    // cmbProviders_SelectedIndexChanged load that provider's containers.
                    PopulateProviderList();
                }
            }
            else
            {
                // When unchecked, every dependent control is disabled whatever the method, but
                // selections and path text are kept.
                this.lblSignMethod.Enabled = false;
                this.cmbSigningMethods.Enabled = false;
                this.lblCertPath.Enabled = false;
                this.txtCertPath.Enabled = false;
                this.btnCertPath.Enabled = false;
                this.lblProviderName.Enabled = false;
                this.cmbProviders.Enabled = false;
                this.lblContainerName.Enabled = false;
                this.cmbContainers.Enabled = false;
            }

        }

        /// <summary>
        /// Rebuilds cmbProviders from the CryptoAPI provider enumeration and always returns true.
        /// Any SystemException is swallowed, leaving the list filled only as far as the loop got.
        /// </summary>
        public bool PopulateProviderList()
        {

            uint iProvReset = 0;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
            uint dwProvType = 0;
            uint dwSize = 0;

            try
            {
                if (this.cmbProviders.Items.Count > 0)
                    this.cmbProviders.Items.Clear();

                // Each index is queried twice: first with no name buffer, to test that the index
                // exists, then with sb. The second call uses iProvReset - 1 because the
                // post-increment has already moved the counter on. The loop stops at the first
                // index whose call fails.
                while (Crypto.CryptEnumProviders(iProvReset++, IntPtr.Zero, 0, ref dwProvType, null, ref dwSize))
                {
                    // i is reset on every pass, so each name goes in at index 0 and the list ends
                    // in reverse enumeration order: providers enumerated A, B, C show as C, B, A.
                    int i = 0;
                    if (Crypto.CryptEnumProviders(iProvReset - 1, IntPtr.Zero, 0, ref dwProvType, sb, ref dwSize))
                    {
                        this.cmbProviders.Items.Insert(i++, sb.ToString());
                    }
                }
                // Selects the top entry, which is the last one enumerated, and fires
                // cmbProviders_SelectedIndexChanged. On an empty list this throws
                // ArgumentOutOfRangeException, which the catch below absorbs.
                this.cmbProviders.SelectedIndex = 0;
            }
            catch (SystemException)
            {

            }
            finally
            {
                if (sb != null)
                {
                    sb = null;
                }
                GC.Collect();
            }
            return true;
        }

        
        /// <summary>
        /// Lists the named provider's key containers into cmbContainers through a verify-only
        /// context and always returns true. If the context cannot be acquired, the Win32 error code
        /// is wrapped in myCustomException and swallowed, so callers see only an empty list.
        /// </summary>
        public bool PopulateContainerList(string providerName)
        {

            uint iRetVal = 1;
            
            try
            {
                // Clearing first keeps containers from different providers from mixing across
                // repeated calls.
                if (this.cmbContainers.Items.Count > 0)
                {
                    this.cmbContainers.Items.Clear();
                }
                    

                bool bOfflag;
                IntPtr pCryptProvHandle;
                pCryptProvHandle = IntPtr.Zero;

                // Obtain a handle to the context set.
                if (!Crypto.CryptAcquireContext(ref pCryptProvHandle, null, providerName, Crypto.PROV_RSA_FULL, Crypto.CRYPT_VERIFYCONTEXT))
                {
                    int iLastErr = Marshal.GetLastWin32Error();
                    throw new myCustomException(iLastErr.ToString());
                }
                UInt32 dwParamLen = 0u;
                // A fixed 1000-byte buffer is reused for every container name.
                Byte[] pByteData = new Byte[1000];
                bOfflag = true;
                string ttlstr;
                while (bOfflag == true)
                {
                    int i = 0;
                    // Reset on each pass because the call writes the returned data length into
                    // dwParamLen. Without the reset, the next read would be limited to the
                    // previous name's length.
                    dwParamLen = (UInt32)pByteData.Length;
                    // The first call passes 1 in iRetVal and every later call passes CRYPT_NEXT,
                    // stepping through the containers. The loop ends when the call returns false,
                    // whether at the end of the list or on any error.
                    if (Crypto.CryptGetProvParam(pCryptProvHandle, Crypto.PP_ENUMCONTAINERS, pByteData, ref dwParamLen, iRetVal) == true)
                    {
                        iRetVal = Crypto.CRYPT_NEXT;
                        // The whole buffer is decoded and cut at the first null, so leftover bytes
                        // from a longer earlier name are dropped. After "LongName" then "Ab", the
                        // buffer holds "Ab\0gName\0…" and yields "Ab". A buffer containing no null
                        // is skipped.
                        ttlstr = System.Text.Encoding.ASCII.GetString(pByteData);
                        if (ttlstr.Contains("\0"))
                        {
                            // i restarts at 0 each pass, so containers also appear in reverse
                            // enumeration order.
                            cmbContainers.Items.Insert(i++, ttlstr.Split('\0')[0]);
                        }
                    }
                    else
                    {
                        bOfflag = false;
                    }
                }
                // The first container is selected if the provider has any.
                this.cmbContainers.SelectedIndex = this.cmbContainers.Items.Count > 0 ? 0 : -1;
                Crypto.CryptReleaseContext(pCryptProvHandle, 0);
                pCryptProvHandle = System.IntPtr.Zero;

            }
            catch (myCustomException )
            {

            }
            catch (SystemException)
            {

            }
            finally
            {
               
                GC.Collect();
            }
            return true;
        }

        /// <summary>
        /// Lets the user pick a certificate file whose accepted extensions depend on the method:
        /// .pfx or .p12 for PFX, .cer or .spc for HSM using a certificate file.
        /// </summary>
        private void btnCertPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog OD = new OpenFileDialog();
            try
            {

               
                if (this.m_propSigningMethod == "PFX or P12 file")
                {
                    OD.Filter = "pfx/p12 files (*.pfx;*.p12)|*.pfx;*.p12";
                    OD.Title = "Open file";
                    OD.ShowDialog();

                    // The ShowDialog result is ignored. A cancelled dialog leaves FileName empty,
                    // so the click ends with nothing changed.
                    if (OD.FileName.Length == 0)
                    {
                        return;
                    }
                    this.strPFXFilePath = OD.FileName;
                    // The extension is everything from the last dot, compared upper-cased:
                    // "C:\keys\code.Pfx" gives ".PFX" and passes. A dot only in a folder name, as
                    // in "C:\a.b\cert", gives ".b\cert" and is rejected. A path with no dot gives
                    // -1, Substring throws, and the catch ends the click silently.
                    int res = this.strPFXFilePath.LastIndexOf(".");
                    if ((this.strPFXFilePath.Substring(res, this.strPFXFilePath.Length - res).ToUpper() != ".P12") && (this.strPFXFilePath.Substring(res, this.strPFXFilePath.Length - res).ToUpper() != ".PFX"))
                    {
                        System.Windows.Forms.MessageBox.Show(resMgr.GetString("strValidFile"), resMgr.GetString("strError"));
                        return;
                    }
                }
                else if (this.m_propSigningMethod == "HSM using certificate file")
                {
                    OD.Filter = "cer/spc files (*.cer;*.spc)|*.cer;*.spc";
                    OD.Title = "Open file";
                    OD.ShowDialog();
                    if (OD.FileName.Length == 0)
                    {
                        return;
                    }
                    this.strPFXFilePath = OD.FileName;

                    int res = this.strPFXFilePath.LastIndexOf(".");
                    if ((this.strPFXFilePath.Substring(res, this.strPFXFilePath.Length - res).ToUpper() != ".SPC") && (this.strPFXFilePath.Substring(res, this.strPFXFilePath.Length - res).ToUpper() != ".CER"))
                    {
                        System.Windows.Forms.MessageBox.Show(resMgr.GetString("strValidFile"), resMgr.GetString("strError"));
                        return;
                    }
                }
                // Reached after a passing check. For any other method no dialog opens and the
                // field's earlier value is copied in.
                this.txtCertPath.Text = this.strPFXFilePath;

            }
            catch (SystemException)
            {

            }
            finally
            {
                // The dialog is disposed whether the click succeeds, is cancelled or fails.
                if (OD != null)
                {
                    OD.Dispose();
                }
                GC.Collect();

            }

        }

        /// <summary>
        /// Every branch empties the certificate path, so switching method discards a chosen file.
        /// </summary>
        private void cmbSigningMethods_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSigningMethods.SelectedItem.ToString() == "PFX or P12 file")
            {
                this.lblCertPath.Enabled = true;
                if (this.txtCertPath.Text.ToString() != "")
                { 
                    this.txtCertPath.Text = ""; 
                }

                this.txtCertPath.Enabled = true;
                this.btnCertPath.Enabled = true;
                // A blank item is inserted and selected so the provider and container getters read
                // "" for methods that don't use them. Each switch to one of these methods adds
                // another blank at index 0. Selecting the blank runs
                // cmbProviders_SelectedIndexChanged, which clears the container list before its
                // own blank is inserted below.
                this.cmbProviders.Items.Insert(0, "");
                this.cmbProviders.SelectedIndex = 0;
                this.cmbProviders.Enabled = false;
                this.lblContainerName.Enabled = false;
                this.cmbContainers.Items.Insert(0,"");
                this.cmbContainers.SelectedIndex = 0;
                this.cmbContainers.Enabled = false;
                
            }
            else if (this.cmbSigningMethods.SelectedItem.ToString() == "Smartcard")
            {
                this.lblCertPath.Enabled = false;
                if (this.txtCertPath.Text.ToString() != "")
                { 
                    this.txtCertPath.Text = ""; 
                }

                this.txtCertPath.Enabled = false;
                this.lblProviderName.Enabled = false;
                this.cmbProviders.Items.Insert(0, "");
                this.cmbProviders.SelectedIndex = 0;
                this.cmbProviders.Enabled = false;
                this.lblContainerName.Enabled = false; 
                this.cmbContainers.Items.Insert(0, "");
                this.cmbContainers.SelectedIndex = 0;
                this.cmbContainers.Enabled = false;
                this.btnCertPath.Enabled = false;
            }
            else if (this.cmbSigningMethods.SelectedItem.ToString() == "HSM using certificate store")
            {
                this.lblCertPath.Enabled = false;
                if (this.txtCertPath.Text.ToString() != "")
                { 
                    this.txtCertPath.Text = ""; 
                }

                this.txtCertPath.Enabled = false;
                this.lblProviderName.Enabled = false;
                this.cmbProviders.Items.Insert(0, "");
                this.cmbProviders.SelectedIndex = 0;
                this.cmbProviders.Enabled = false;
                this.lblContainerName.Enabled = false; 
                this.cmbContainers.Items.Insert(0, "");
                this.cmbContainers.SelectedIndex = 0;
                this.cmbContainers.Enabled = false;
                this.btnCertPath.Enabled = false;
            }
            else if (this.cmbSigningMethods.SelectedItem.ToString() == "HSM using certificate file")
            {
                // Drops one leading blank left by the other methods. Items[0] requires the
                // provider list to hold at least one entry.
                if (this.cmbProviders.Items[0].ToString().Length == 0)
                    this.cmbProviders.Items.RemoveAt(0);
                this.lblCertPath.Enabled = true;

                if (this.txtCertPath.Text.ToString() != "")
                { 
                    this.txtCertPath.Text = ""; 
                }

                this.txtCertPath.Enabled = true;
                this.lblProviderName.Enabled = true;
                this.cmbProviders.Enabled = true;
                this.lblContainerName.Enabled = true;
                this.cmbContainers.Enabled = true;
                this.btnCertPath.Enabled = true;
                // PopulateProviderList already loads the first provider's containers through its
                // selection event. The explicit PopulateContainerList call then clears and reloads
                // them for the same provider.
                PopulateProviderList();
                PopulateContainerList(this.cmbProviders.SelectedItem.ToString());
            }

        }

        /// <summary>
        /// Undoes the enabling done by the constructor's first method selection when the box starts
        /// unchecked. If a host checked the box before loading, the state set by the check handler
        /// stays.
        /// </summary>
        private void SigningSettings_Load(object sender, EventArgs e)
        {
            if (!this.chkSignMSI.Checked)
            {
                this.lblSignMethod.Enabled = false;
                this.cmbSigningMethods.Enabled = false;
                this.lblCertPath.Enabled = false;
                this.txtCertPath.Enabled = false;
                this.lblProviderName.Enabled = false;
                this.cmbProviders.Enabled = false;
                this.lblContainerName.Enabled = false;
                this.cmbContainers.Enabled = false;
                this.btnCertPath.Enabled = false;
            }

        }

        private void cmbProviders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono also raises this when the selected item is removed, leaving no selection.
            if (this.cmbProviders.SelectedItem == null)
                return;
            // Shows the full name of the newly selected provider as the combo box tooltip.
            this.toolTip1.SetToolTip(this.cmbProviders, this.cmbProviders.SelectedItem.ToString());
            this.cmbContainers.Items.Clear();
            if (this.cmbContainers.Items.Count > 0)
            {
                if (this.cmbContainers.SelectedText != "")
                {
                    this.cmbContainers.SelectedText = "";
                }
                this.cmbContainers.Items.Clear();
            }

            // PopulateContainerList already selects the first container or none, so the selection
            // here repeats that result.
            if (this.cmbProviders.Items.Count > 0)
            {
                PopulateContainerList(this.cmbProviders.SelectedItem.ToString());
                if (this.cmbContainers.Items.Count > 0)
                {
                    this.cmbContainers.SelectedIndex = 0;
                }
                else
                {
                    this.cmbContainers.SelectedIndex = -1;
                }
            }
        
        }

        private void cmbContainers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when nothing is selected, so an empty or cleared list leaves the
            // tooltip as it was.
            if (this.cmbContainers.SelectedItem == null)
                return;
            this.toolTip1.SetToolTip(this.cmbContainers, this.cmbContainers.SelectedItem.ToString());
        }

        /// <summary>
        /// Paints one provider entry in the item's own colours. While that entry is highlighted,
        /// its full text is shown in a tooltip 5 pixels below it; in any other state the tooltip is
        /// hidden.
        /// </summary>
        private void cmbProviders_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Get the text corresponding to the item at the specified index.
            string tooltext = this.cmbProviders.GetItemText(this.cmbProviders.Items[e.Index]);
            e.DrawBackground();
            // A brush is created for each item and disposed by the using block right after the
            // text is drawn.
            using (SolidBrush br = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(tooltext, e.Font, br, e.Bounds);
            // Show the item's text as a tooltip while it is selected.
            if ((e.State & DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
            {
                toolTip1.Show(tooltext, this.cmbProviders, e.Bounds.Left, e.Bounds.Bottom + 5);
            }
            else
            {
                toolTip1.Hide(this.cmbProviders);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Applies the same drawing and tooltip logic as cmbProviders_DrawItem to the container
        /// list.
        /// </summary>
        private void cmbContainers_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Get the text corresponding to the item at the specified index.
            string tooltext = this.cmbContainers.GetItemText(this.cmbContainers.Items[e.Index]);
            e.DrawBackground();
            using (SolidBrush br = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(tooltext, e.Font, br, e.Bounds);
            // Show the item's text as a tooltip while it is selected.
            if ((e.State & DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
            {
                toolTip1.Show(tooltext, this.cmbContainers, e.Bounds.Left, e.Bounds.Bottom + 5);
            }
            else
            {
                toolTip1.Hide(this.cmbContainers);
            }
            e.DrawFocusRectangle();
        }
                
        }


}
