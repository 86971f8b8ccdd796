namespace BrandingTool.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource1() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrandingTool.Resources.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string aboutToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("aboutToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string actionsToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("actionsToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string BSecDriversHelpText {
            get {
                return ResourceManager.GetString("BSecDriversHelpText", resourceCulture);
            }
        }
        
        internal static string btnCertPathCaption {
            get {
                return ResourceManager.GetString("btnCertPathCaption", resourceCulture);
            }
        }
        
        internal static string btnOKCaption {
            get {
                return ResourceManager.GetString("btnOKCaption", resourceCulture);
            }
        }
        
        internal static string BuildErrorText {
            get {
                return ResourceManager.GetString("BuildErrorText", resourceCulture);
            }
        }
        
        internal static string CertPathHelpText {
            get {
                return ResourceManager.GetString("CertPathHelpText", resourceCulture);
            }
        }
        
        internal static string chkBSecCAPICaption {
            get {
                return ResourceManager.GetString("chkBSecCAPICaption", resourceCulture);
            }
        }
        
        internal static string chkBsecDriversCaption {
            get {
                return ResourceManager.GetString("chkBsecDriversCaption", resourceCulture);
            }
        }
        
        internal static string chkBSecPKCS11Caption {
            get {
                return ResourceManager.GetString("chkBSecPKCS11Caption", resourceCulture);
            }
        }
        
        internal static string chkeTokenCAPICaption {
            get {
                return ResourceManager.GetString("chkeTokenCAPICaption", resourceCulture);
            }
        }
        
        internal static string chketokenDriversCaption {
            get {
                return ResourceManager.GetString("chketokenDriversCaption", resourceCulture);
            }
        }
        
        internal static string chkeTokenSAPICaption {
            get {
                return ResourceManager.GetString("chkeTokenSAPICaption", resourceCulture);
            }
        }
        
        internal static string chkSacToolsCaption {
            get {
                return ResourceManager.GetString("chkSacToolsCaption", resourceCulture);
            }
        }
        
        internal static string chkSignMSICaption {
            get {
                return ResourceManager.GetString("chkSignMSICaption", resourceCulture);
            }
        }
        
        internal static string ContainerNameHelpText {
            get {
                return ResourceManager.GetString("ContainerNameHelpText", resourceCulture);
            }
        }
        
        internal static string DestinationfolderHelpText {
            get {
                return ResourceManager.GetString("DestinationfolderHelpText", resourceCulture);
            }
        }
        
        internal static string DestinationfolderLblText {
            get {
                return ResourceManager.GetString("DestinationfolderLblText", resourceCulture);
            }
        }
        
        internal static string DestinationFolderscreenChkBoxCaption {
            get {
                return ResourceManager.GetString("DestinationFolderscreenChkBoxCaption", resourceCulture);
            }
        }
        
        internal static string DestinationFolderscreenHelpText {
            get {
                return ResourceManager.GetString("DestinationFolderscreenHelpText", resourceCulture);
            }
        }
        
        internal static string EndUserLicenseAgreementChkBoxCaption {
            get {
                return ResourceManager.GetString("EndUserLicenseAgreementChkBoxCaption", resourceCulture);
            }
        }
        
        internal static string EndUserLicenseAgreementHelpText {
            get {
                return ResourceManager.GetString("EndUserLicenseAgreementHelpText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon error {
            get {
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap error_48 {
            get {
                object obj = ResourceManager.GetObject("error_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ETokenDriverHelpText {
            get {
                return ResourceManager.GetString("ETokenDriverHelpText", resourceCulture);
            }
        }
        
        internal static string exitToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("exitToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string generateMSIToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("generateMSIToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string GenSettingsPanelCaption {
            get {
                return ResourceManager.GetString("GenSettingsPanelCaption", resourceCulture);
            }
        }
        
        internal static string gpADMSettingsCaption {
            get {
                return ResourceManager.GetString("gpADMSettingsCaption", resourceCulture);
            }
        }
        
        internal static string gpExplainCaption {
            get {
                return ResourceManager.GetString("gpExplainCaption", resourceCulture);
            }
        }
        
        internal static string gpFeaturesToInstallCaption {
            get {
                return ResourceManager.GetString("gpFeaturesToInstallCaption", resourceCulture);
            }
        }
        
        internal static string grpSignMSICaption {
            get {
                return ResourceManager.GetString("grpSignMSICaption", resourceCulture);
            }
        }
        
        internal static string helpToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("helpToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap information_48 {
            get {
                object obj = ResourceManager.GetObject("information_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InstallationTypescreenChkBoxCaption {
            get {
                return ResourceManager.GetString("InstallationTypescreenChkBoxCaption", resourceCulture);
            }
        }
        
        internal static string InstallationTypescreenHelpText {
            get {
                return ResourceManager.GetString("InstallationTypescreenHelpText", resourceCulture);
            }
        }
        
        internal static string InstallwizardPanelCaption {
            get {
                return ResourceManager.GetString("InstallwizardPanelCaption", resourceCulture);
            }
        }
        
        internal static string InterfaceLanguagescreenChkBoxCaption {
            get {
                return ResourceManager.GetString("InterfaceLanguagescreenChkBoxCaption", resourceCulture);
            }
        }
        
        internal static string InterfaceLanguagescreenHelpText {
            get {
                return ResourceManager.GetString("InterfaceLanguagescreenHelpText", resourceCulture);
            }
        }
        
        internal static string LargeWindowUpperBannerHelpText {
            get {
                return ResourceManager.GetString("LargeWindowUpperBannerHelpText", resourceCulture);
            }
        }
        
        internal static string lblCertPathCaption {
            get {
                return ResourceManager.GetString("lblCertPathCaption", resourceCulture);
            }
        }
        
        internal static string lblContainerNameCaption {
            get {
                return ResourceManager.GetString("lblContainerNameCaption", resourceCulture);
            }
        }
        
        internal static string lblProviderNameCaption {
            get {
                return ResourceManager.GetString("lblProviderNameCaption", resourceCulture);
            }
        }
        
        internal static string lblSACLargeWinUpperBannerText {
            get {
                return ResourceManager.GetString("lblSACLargeWinUpperBannerText", resourceCulture);
            }
        }
        
        internal static string lblSACSmallWinUpperBannerText {
            get {
                return ResourceManager.GetString("lblSACSmallWinUpperBannerText", resourceCulture);
            }
        }
        
        internal static string lblSACToolLowerBannerText {
            get {
                return ResourceManager.GetString("lblSACToolLowerBannerText", resourceCulture);
            }
        }
        
        internal static string lblSACToolUpperBannerText {
            get {
                return ResourceManager.GetString("lblSACToolUpperBannerText", resourceCulture);
            }
        }
        
        internal static string lblSignMethodCaption {
            get {
                return ResourceManager.GetString("lblSignMethodCaption", resourceCulture);
            }
        }
        
        internal static string LicenseStringHelpText {
            get {
                return ResourceManager.GetString("LicenseStringHelpText", resourceCulture);
            }
        }
        
        internal static string LicenseStringLblText {
            get {
                return ResourceManager.GetString("LicenseStringLblText", resourceCulture);
            }
        }
        
        internal static string listViewItem1Text {
            get {
                return ResourceManager.GetString("listViewItem1Text", resourceCulture);
            }
        }
        
        internal static string listViewItem1ToolTips {
            get {
                return ResourceManager.GetString("listViewItem1ToolTips", resourceCulture);
            }
        }
        
        internal static string listViewItem2Text {
            get {
                return ResourceManager.GetString("listViewItem2Text", resourceCulture);
            }
        }
        
        internal static string listViewItem2ToolTips {
            get {
                return ResourceManager.GetString("listViewItem2ToolTips", resourceCulture);
            }
        }
        
        internal static string listViewItem3Text {
            get {
                return ResourceManager.GetString("listViewItem3Text", resourceCulture);
            }
        }
        
        internal static string listViewItem3ToolTips {
            get {
                return ResourceManager.GetString("listViewItem3ToolTips", resourceCulture);
            }
        }
        
        internal static string listViewItem4Text {
            get {
                return ResourceManager.GetString("listViewItem4Text", resourceCulture);
            }
        }
        
        internal static string listViewItem4ToolTips {
            get {
                return ResourceManager.GetString("listViewItem4ToolTips", resourceCulture);
            }
        }
        
        internal static string listViewItem5Text {
            get {
                return ResourceManager.GetString("listViewItem5Text", resourceCulture);
            }
        }
        
        internal static string listViewItem5ToolTips {
            get {
                return ResourceManager.GetString("listViewItem5ToolTips", resourceCulture);
            }
        }
        
        internal static string LoadfromFileBtnCaption {
            get {
                return ResourceManager.GetString("LoadfromFileBtnCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon main {
            get {
                object obj = ResourceManager.GetObject("main", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string MessageBoxTitle {
            get {
                return ResourceManager.GetString("MessageBoxTitle", resourceCulture);
            }
        }
        
        internal static string NewProjectToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("NewProjectToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string openProjectToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("openProjectToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string ProdNameHelpText {
            get {
                return ResourceManager.GetString("ProdNameHelpText", resourceCulture);
            }
        }
        
        internal static string ProdNameLblText {
            get {
                return ResourceManager.GetString("ProdNameLblText", resourceCulture);
            }
        }
        
        internal static string ProprietaryFileSystemAPIHelpText {
            get {
                return ResourceManager.GetString("ProprietaryFileSystemAPIHelpText", resourceCulture);
            }
        }
        
        internal static string ProprietarysupplementaryAPIHelpText {
            get {
                return ResourceManager.GetString("ProprietarysupplementaryAPIHelpText", resourceCulture);
            }
        }
        
        internal static string ProviderInfoHelpText {
            get {
                return ResourceManager.GetString("ProviderInfoHelpText", resourceCulture);
            }
        }
        
        internal static string SACToolLowerBannerHelpText {
            get {
                return ResourceManager.GetString("SACToolLowerBannerHelpText", resourceCulture);
            }
        }
        
        internal static string SACToolsHelpText {
            get {
                return ResourceManager.GetString("SACToolsHelpText", resourceCulture);
            }
        }
        
        internal static string SACToolUpperBannerHelpText {
            get {
                return ResourceManager.GetString("SACToolUpperBannerHelpText", resourceCulture);
            }
        }
        
        internal static string saveASToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("saveASToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static string saveProjectToolStripMenuItemCaption {
            get {
                return ResourceManager.GetString("saveProjectToolStripMenuItemCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon sign_warning {
            get {
                object obj = ResourceManager.GetObject("sign_warning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sign_warning_48 {
            get {
                object obj = ResourceManager.GetObject("sign_warning_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SignCertPasswordCaption {
            get {
                return ResourceManager.GetString("SignCertPasswordCaption", resourceCulture);
            }
        }
        
        internal static string SigningMethodHelpText {
            get {
                return ResourceManager.GetString("SigningMethodHelpText", resourceCulture);
            }
        }
        
        internal static string SignMSIHelpText {
            get {
                return ResourceManager.GetString("SignMSIHelpText", resourceCulture);
            }
        }
        
        internal static string SmallWindowUpperBannerHelpText {
            get {
                return ResourceManager.GetString("SmallWindowUpperBannerHelpText", resourceCulture);
            }
        }
        
        internal static string StandardCAPIimplementationHelpText {
            get {
                return ResourceManager.GetString("StandardCAPIimplementationHelpText", resourceCulture);
            }
        }
        
        internal static string strAskHSMSignInfo {
            get {
                return ResourceManager.GetString("strAskHSMSignInfo", resourceCulture);
            }
        }
        
        internal static string strAskSavingProjectfile {
            get {
                return ResourceManager.GetString("strAskSavingProjectfile", resourceCulture);
            }
        }
        
        internal static string strAskSignCertPath {
            get {
                return ResourceManager.GetString("strAskSignCertPath", resourceCulture);
            }
        }
        
        internal static string strAskValidProjectFile {
            get {
                return ResourceManager.GetString("strAskValidProjectFile", resourceCulture);
            }
        }
        
        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        internal static string strMessage {
            get {
                return ResourceManager.GetString("strMessage", resourceCulture);
            }
        }
        
        internal static string strMsiGenerationInfo {
            get {
                return ResourceManager.GetString("strMsiGenerationInfo", resourceCulture);
            }
        }
        
        internal static string strMultipleInstances {
            get {
                return ResourceManager.GetString("strMultipleInstances", resourceCulture);
            }
        }
        
        internal static string strOpenDatabaseFailedInfo {
            get {
                return ResourceManager.GetString("strOpenDatabaseFailedInfo", resourceCulture);
            }
        }
        
        internal static string strPFXPwdResult1 {
            get {
                return ResourceManager.GetString("strPFXPwdResult1", resourceCulture);
            }
        }
        
        internal static string strPFXPwdResult2 {
            get {
                return ResourceManager.GetString("strPFXPwdResult2", resourceCulture);
            }
        }
        
        internal static string strPromptOverwriteMessage {
            get {
                return ResourceManager.GetString("strPromptOverwriteMessage", resourceCulture);
            }
        }
        
        internal static string strPromptToSaveProject {
            get {
                return ResourceManager.GetString("strPromptToSaveProject", resourceCulture);
            }
        }
        
        internal static string strSignedMsiGenerationFailedInfo {
            get {
                return ResourceManager.GetString("strSignedMsiGenerationFailedInfo", resourceCulture);
            }
        }
        
        internal static string strSignedMsiGenerationInfo {
            get {
                return ResourceManager.GetString("strSignedMsiGenerationInfo", resourceCulture);
            }
        }
        
        internal static string strValidFile {
            get {
                return ResourceManager.GetString("strValidFile", resourceCulture);
            }
        }
        
        internal static string strValidURL {
            get {
                return ResourceManager.GetString("strValidURL", resourceCulture);
            }
        }
        
        internal static string strWarning {
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }
        
        internal static string SupportforiKeyCAPIapplicationsHelpText {
            get {
                return ResourceManager.GetString("SupportforiKeyCAPIapplicationsHelpText", resourceCulture);
            }
        }
        
        internal static string SupportforiKeyPKCS11applicationsHelpText {
            get {
                return ResourceManager.GetString("SupportforiKeyPKCS11applicationsHelpText", resourceCulture);
            }
        }
        
        internal static string titleApp {
            get {
                return ResourceManager.GetString("titleApp", resourceCulture);
            }
        }
        
        internal static string URLHelpText {
            get {
                return ResourceManager.GetString("URLHelpText", resourceCulture);
            }
        }
        
        internal static string URLLblText {
            get {
                return ResourceManager.GetString("URLLblText", resourceCulture);
            }
        }
        
        internal static string WelcomeScreenChkBoxCaption {
            get {
                return ResourceManager.GetString("WelcomeScreenChkBoxCaption", resourceCulture);
            }
        }
        
        internal static string WelcomeScreenHelpText {
            get {
                return ResourceManager.GetString("WelcomeScreenHelpText", resourceCulture);
            }
        }
    }
}
