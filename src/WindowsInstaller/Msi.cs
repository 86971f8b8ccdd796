/*
 * Declares Windows Installer constants as enums, plus P/Invoke bindings to msi.dll for editing a
 * package's tables. The usual call sequence is as follows. MsiOpenDatabase yields a database
 * handle, and MsiDatabaseOpenView compiles a query into a view. MsiViewExecute runs that view,
 * optionally with a parameter record built by MsiCreateRecord. MsiViewFetch then hands back one
 * record handle per row, whose fields the MsiRecordGet and MsiRecordSet calls read or fill. Most
 * of these calls report failure through an MsiError code instead of throwing. The bindings share
 * no state beyond the handles the caller keeps.
 */
namespace WindowsInstaller
{
    // This stuff is private to avoid conflicts with the redistributable 
    // Windows Installer primary interop assembly (PIA), in case 
    // an application developer decides to reference it. 

    using System;
    using System.IO;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    /// <summary>
    /// Two halves of one 64-bit value, low word first; rebuild it as ((ulong)HighDateTime &lt;&lt;
    /// 32) | LowDateTime.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    struct FILETIME 
    {
        public uint LowDateTime;
        public uint HighDateTime;
    }
    
    /// <summary>
    /// Current is 0, so it is the absence of both bits and cannot be tested as a flag on its own.
    /// </summary>
    [Flags]
    enum PlatformArchitecture : uint 
    {
        Current   = 0x00000000, // No particular architecture is required
        X86       = 0x00000001, // X86 architecture is required
        IA64      = 0x00000002 // IA64 architecture is required
    }
    
    /// <summary>
    /// The message kind sits in the top byte, so masking a uint messageType with 0xFF000000
    /// isolates it; for example, 0x0a000000 is Progress.
    /// </summary>
    enum MsiInstallMessage: long 
    {
        FatalExit     = 0x00000000,
        Error         = 0x01000000,
        Warning       = 0x02000000,
        User          = 0x03000000,
        Info          = 0x04000000,
        FilesInUse    = 0x05000000,
        ResolveSource = 0x06000000,
        OutOfDiskSpace= 0x07000000,
        ActionStart   = 0x08000000,
        ActionData    = 0x09000000,
        Progress      = 0x0a000000,
        CommonData    = 0x0b000000,
        Initialize    = 0x0c000000,
        Terminate     = 0x0d000000,
        ShowDialog    = 0x0e000000
    }
    
    enum MsiColInfoType: int
    {
        Names = 0,
        Types = 1
    }

    enum MsiLogAttribute: int
    {
        Append = 1,
        FlushEachLine = 2
    }

    enum MsiDbState: int
    {
        Error = -1,
        Read = 0,
        Write = 1
    }

    /// <summary>
    /// When passed as the szPersist IntPtr, new IntPtr((int)MsiDbPersistMode.Transact) carries the
    /// value 1. Changes made in that mode persist only after MsiDatabaseCommit.
    /// </summary>
    enum MsiDbPersistMode: int
    {
        ReadOnly = 0,
        Transact = 1,
        Direct = 2,
        Create = 3,
        CreateDirect = 4,
        PatchFile = 8
    }

    enum MsiAdvertismentOptions: uint
    {
        None = 0,
        Instance = 1
    }

    /// <summary>
    /// A type combines a base kind (1 to 7), a source location (0x00 to 0x30) and option bits; for
    /// example, Exe | Directory is 0x22.
    /// </summary>
    enum MsiCustomActionType: int
    {
        Dll             = 1,
        Exe             = 2,
        TextData        = 3,
        JScript         = 5,
        VBScript        = 6,
        Install         = 7,
        BinaryData      = 0,
        SourceFile      = 0x10,
        Directory       = 0x20,
        Property        = 0x30,
        Continue        = 0x40,
        Async           = 0x80,
        FirstSequence   = 0x100,
        OncePerProcess  = 0x200,
        ClientRepeat    = 0x300,
        InScript        = 0x400,
        /// <summary>
        /// Rollback and Commit reuse the bits of FirstSequence and OncePerProcess, and they carry
        /// the rollback or commit meaning together with InScript, as in InScript | Rollback =
        /// 0x500.
        /// </summary>
        Rollback        = 0x100,
        Commit          = 0x200,
        NoImpersonate   = 0x800,
        TSAware         = 0x4000,
        Type64BitScript = 0x1000,
        HideTarget      = 0x2000
    }
    
    /// <summary>
    /// Each bit is 1 shifted by the top byte of the matching MsiInstallMessage; Progress is
    /// 0x0a000000, so it maps to 1 &lt;&lt; 10.
    /// </summary>
    [Flags]
    enum MsiInstallLogMode: uint
    {
        None               = 0,
        FatalExit          = 1,
        Error              = 1 << 1,
        Warning            = 1 << 2,
        User               = 1 << 3,
        Info               = 1 << 4,      
        ResolveSource      = 1 << 6,
        OutOfDiskSpace     = 1 << 7,
        ActionStart        = 1 << 8,
        ActionData         = 1 << 9,      
        CommonData       = 1 << 11,
        /// <summary>
        /// PropertyDump and Progress share 1 &lt;&lt; 10, as do Verbose and Initialize at 1
        /// &lt;&lt; 12 and ExtraDebug and Terminate at 1 &lt;&lt; 13, so a combined mask cannot
        /// tell these pairs apart.
        /// </summary>
        PropertyDump       = 1 << 10, 
        Verbose            = 1 << 12,
        ExtraDebug         = 1 << 13,
        Progress           = 1 << 10,      
        Initialize         = 1 << 12,
        Terminate          = 1 << 13,
        ShowDialog         = 1 << 14,
        /// <summary>
        /// The sum is 1+2+4+8 for the first four bits, plus 256+512+1024+2048+16384, which gives
        /// 20239 (0x4F0F).
        /// </summary>
        ExternalUI         = FatalExit | Error | Warning | User | ActionStart | ActionData | Progress | CommonData | ShowDialog
    }

    enum MsiInstallLevel: int
    {
        Default = 0,
        Minimum = 1,
        /// <summary>
        /// 0xFFFF is 65535.
        /// </summary>
        Maximum = 0xFFFF
    }
    
    /// <summary>
    /// None means the condition was empty, and Error means it could not be evaluated.
    /// </summary>
    enum MsiCondition: int
    {
        False = 0,
        True  = 1,
        None  = 2,
        Error = 3
    }
    
    [Flags]
    enum MsiFeatureInstallState: int
    {
        Advertised = 1 << 1,
        Absent     = 1 << 2,
        Local      = 1 << 3,
        Source     = 1 << 4,
        Default    = 1 << 5
    }

    //  values for dwAttributes argument to MsiSetFeatureAttributes
    [Flags]
    enum MsiInstallFeatureAttribute: int
    {
        FavorLocal          = 1 << 0,
        FavorSource         = 1 << 1,
        FollowParent        = 1 << 2,
        FavorAdvertise      = 1 << 3,
        DisallowAdvertise   = 1 << 4,
        NounSupportedAdvertise = 1 << 5,
        /// <summary>
        /// All is 0x1F and leaves out NounSupportedAdvertise (0x20).
        /// </summary>
        All                 = FavorLocal | FavorSource | FollowParent | FavorAdvertise | DisallowAdvertise,
    }
    
    //  values for dwReinstallMode argument to MsiReinstallFeature
    [Flags]
    enum MsiReinstallMode: uint
    {
        /// <summary>
        /// Bits are ORed together; for example, FileOlderVersion | MachineData | UserData |
        /// Shortcut is 0x4 + 0x80 + 0x100 + 0x200 = 0x384.
        /// </summary>
        Repair = 1 << 0,
        FileMissing = 1 << 1,
        FileOlderVersion = 1 << 2,
        FileEqualVersion = 1 << 3,
        FileExact = 1 << 4,
        FileVerify = 1 << 5,
        FileReplace = 1 << 6,
        MachineData = 1 << 7,
        UserData = 1 << 8,
        Shortcut = 1 << 9,
        Package = 1 << 10,
    }
    
    enum MsiInstallMode: int
    {
        NoSourceResolution = -3,
        NoDetection       = -2,
        Existing          = -1,
        Default           =  0
    }

    enum MsiOpenPackageFlags : uint
    {
        None = 0,
        IgnoreMachineState = 1
    };

    /// <summary>
    /// Values 0 to 5 pick a base level, and 32 and above are modifiers ORed onto it, as in Basic |
    /// ProgressOnly = 67.
    /// </summary>
    enum MsiInstallUILevel: uint
    {
        NoChange = 0,
        Default = 1,
        None = 2,
        Basic = 3,
        Reduced = 4,
        Full = 5,
        HideCancel = 32,
        ProgressOnly = 64,
        EndDialog = 128,
        SourceResOnly = 256
    }

    enum MsiCostTree: int
    {
        SelfOnly    =0, // compute cost for single feature and its subfeatures
        Children    =1, // compute cost for feature and all features underneath
        Parents     =2, // include costs from all parent features as well
        Reserved    =3
    }
    
    /// <summary>
    /// These bits name transform error conditions to suppress, while ViewTransform (0x100) is a
    /// separate request.
    /// </summary>
    [Flags]
    enum MsiTransformError
    {
        None                = 0,
        AddExistingRow      = 1 << 0,
        DelMissingRow       = 1 << 1,
        AddExistingTable    = 1 << 2,
        DelMissingTable     = 1 << 3,
        UpdateMissingRow    = 1 << 4,
        ChangeCodePage      = 1 << 5,
        ViewTransform       = 1 << 8
    }

    enum MsiInstallType
    {
        Default = 0,
        NetworkImage = 1,
        SingleInstance = 2,
    }

    enum MsiAssemblyInfo: uint
    {
        NetAssembly,
        Win32Assembly
    }

    /// <summary>
    /// The messageType argument combines an MsiInstallMessage kind in its top byte with the lower
    /// bits.
    /// </summary>
    delegate int MsiInstallUIHandler(IntPtr context, 
                                            uint   messageType, 
                            [MarshalAs(UnmanagedType.LPTStr)] 
                                            string message);

    /// <summary>
    /// From 0x00010000 up, a bit's meaning depends on the control type: 0x00010000 is Transparent,
    /// MultiLine, Progress95, RemovableVolume, Sorted or ImageHandle. BiDi is 0xE0.
    /// </summary>
    [Flags]
    enum MsiControlAttribute : int
    {
        //Common attributes
        Visible       = 0x00000001,
        Enabled       = 0x00000002,
        Sunken        = 0x00000004,
        Indirect      = 0x00000008,
        Integer       = 0x00000010,
        RTLRO         = 0x00000020,
        RightAligned  = 0x00000040,
        LeftScroll    = 0x00000080,
        BiDi          = RTLRO | LeftScroll | RightAligned,
        //Text control attributes
        Transparent   = 0x00010000,
        NoPrefix      = 0x00020000,
        NoWrap        = 0x00040000,
        FormatSize    = 0x00080000,
        UsersLanguage = 0x00100000,
                
        //Edit control attributes
        MultiLine     = 0x00010000,
        PasswordInput = 0x00200000,
        Progress95    = 0x00010000,

        //Volume Select Combo
        RemovableVolume = 0x00010000,
        FixedVolume     = 0x00020000,
        RemoteVolume    = 0x00040000,
        CDRomVolume     = 0x00080000,
        RAMDiskVolume   = 0x00100000,
        FloppyVolume    = 0x00200000,
        ShowRollbackCost = 0x400000,

        //List/Combo/Radio Button group attributes
        Sorted        = 0x00010000,
        ComboList     = 0x00020000,

        //Image Control attributes.
        ImageHandle   = 0x00010000,
        PushLike      = 0x00020000,
        Bitmap        = 0x00040000,
        Icon          = 0x00080000,
        FixedSize     = 0x00100000,
        IconSize16    = 0x00200000,
        IconSize32    = 0x00400000,
        /// <summary>
        /// Setting both size bits gives 0x600000.
        /// </summary>
        IconSize48    = IconSize16|IconSize32,
        //PathEdit attribute
        HasBorder     = 0x01000000
    }
    /// <summary>
    /// The Windows error codes that the Msi functions return.
    /// </summary>
    enum MsiError : uint
    {
        NoError = 0,
        AccessDenied = 5,
        InvalidHandle = 6,
        InvalidData = 13,
        InvalidParameter = 87,
        OpenFailed = 110,
        /// <summary>
        /// MoreData means a string buffer was too small, and NoMoreItems marks the end of a fetched
        /// view; neither one means the data is corrupt.
        /// </summary>
        MoreData = 234,
        NoMoreItems = 259,
        BadQuerySyntax = 1615,
        InvalidField = 1616,
        FunctionFailed = 1627,
        InvalidTable = 1628
    }

    /// <summary>
    /// The msi.dll functions that open a database, run parameterised queries and read or write
    /// records. A persist mode is passed as an IntPtr holding an MsiDbPersistMode value.
    /// </summary>
    static class MsiInterop
    {
        /// <summary>
        /// On success, phDatabase receives a handle that must eventually go to MsiCloseHandle, and
        /// any open views should be closed first.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern MsiError MsiOpenDatabase(string szDatabasePath, IntPtr szPersist, out IntPtr phDatabase);

        /// <summary>
        /// A query may contain ? markers, which MsiViewExecute fills in order from the fields of a
        /// record.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern MsiError MsiDatabaseOpenView(IntPtr hDatabase, string szQuery, out IntPtr phView);

        /// <summary>
        /// Passing IntPtr.Zero as hRecord runs a query that has no ? markers.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern MsiError MsiViewExecute(IntPtr hView, IntPtr hRecord);

        /// <summary>
        /// Each successful fetch puts a new record handle in hRecord that the caller must close.
        /// Once the rows run out, the call returns NoMoreItems.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern MsiError MsiViewFetch(IntPtr hView, ref IntPtr hRecord);

        [DllImport("msi.dll")]
        public static extern MsiError MsiViewClose(IntPtr hView);

        /// <summary>
        /// Edits made in Transact mode are discarded when the handle closes unless this call
        /// succeeds first.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern MsiError MsiDatabaseCommit(IntPtr hDatabase);

        /// <summary>
        /// This releases any handle from this class, whether it belongs to a database, a view or a
        /// record.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern MsiError MsiCloseHandle(IntPtr hAny);

        /// <summary>
        /// Fields are numbered 1 to cParams, and field 0 is reserved for a format string.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern IntPtr MsiCreateRecord(uint cParams);

        /// <summary>
        /// A null or non-integer field yields int.MinValue, not an error code.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern int MsiRecordGetInteger(IntPtr hRecord, uint iField);

        [DllImport("msi.dll")]
        public static extern MsiError MsiRecordSetInteger(IntPtr hRecord, uint iField, int iValue);

        /// <summary>
        /// pcchValueBuf gives the buffer size in characters on input and the string length on
        /// output. When the buffer is too short, the call returns MoreData.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern MsiError MsiRecordGetString(IntPtr hRecord, uint iField, string szValueBuf, ref uint pcchValueBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern MsiError MsiRecordSetString(IntPtr hRecord, uint iField, string szValue);

        /// <summary>
        /// The file at szFilePath is read into the stream field when the record is later written
        /// through a view.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern MsiError MsiRecordSetStream(IntPtr hRecord, uint iField, string szFilePath);
    }
}
