using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Handler type that receives unzip progress arguments.
    /// </summary>
    public delegate void UnZipEventHandler(UnzipEventArgs e);

    /// <summary>
    /// FLASHWINFO图片闪烁结构
    /// </summary>
    public struct FLASHWINFO
    {
        /// <summary>
        /// 该结构体的大小（以字节为单位）
        /// </summary>
        public UInt32 cbSize;

        /// <summary>
        /// 要闪烁的窗口的句柄
        /// </summary>
        public IntPtr hwnd;

        /// <summary>
        /// 闪烁的类型
        /// </summary>
        public UInt32 dwFlags;

        /// <summary>
        /// 闪烁窗口的次数
        /// </summary>
        public UInt32 uCount;

        /// <summary>
        /// 窗口闪烁的频度，以毫秒为单位，若该值为0，则为默认频度
        /// </summary>
        public UInt32 dwTimeout;
    }

    /// <summary>
    /// 强制使用某种语言, 默认是使用UI线程CurrentCulture
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 使用简体版
        /// </summary>
        zh_CN = 0,

        /// <summary>
        /// 使用英文版
        /// </summary>
        en_US = 1,

        /// <summary>
        /// 使用越文版
        /// </summary>
        vi_VN = 2,

        /// <summary>
        /// 使用泰文版
        /// </summary>
        th_TH = 3,

        /// <summary>
        /// 使用lproj下en-US版本的铃声目录
        /// </summary>
        ringtone_en_US = 4,
    }

    /// <summary>
    /// 应用运行类型
    /// </summary>
    public enum RunType : long
    {
        /// <summary>
        /// Every member has an explicit value, so reordering members changes nothing. Changing a
        /// number changes the id it stands for. The enum is long-based and its values are neither
        /// contiguous nor sorted.
        /// </summary>
        SKPlayer = 501,
        Other = 0,
        /// <summary>
        /// 中文同步
        /// </summary>
        Welmero = 100,
        iClover = 101,
        JBHelper = 103,
        Dongbo = 104,
        ZJHelper = 105,
        AAHelper = 107,
        KKHelper = 108,
        /// <summary>
        /// 表情微信
        /// </summary>
        WeixinEmoticon = 109,
        /// <summary>
        /// 中文同步
        /// </summary>        
        WelmeroLite = 110,//优化版本号  
        DuoBao = 111, //夺宝
        /// <summary>
        /// Apple移动设备服务
        /// </summary>
        SyncMobileDeviceHelper = 112,
        /// <summary>
        /// 英文同步--海外的id，方便查询app统计使用
        /// </summary>
        Welmero_Abroad = 113,
        /// <summary>
        /// 微神器
        /// </summary>
        WechatMasterWin = 114,

        iDataRecovery = 115,
        iWeChatMigration = 116,
        /// <summary>
        /// 微信助手
        /// </summary>
        iWechatAssistant = 117,
        /// <summary>
        /// 数据恢复大师海外版
        /// </summary>
        iDataRecovery_Abroad = 118,
        iWechatRecoveryForAndroid = 119,
        iVoiceMerge = 120,
        /// <summary>
        /// 微信助手
        /// </summary>
        iWechatPCTool = 121,

        /// <summary>
        /// 闪获投屏助手 (Cast平台暂无统计由H5统计)
        /// </summary>
        FlashGetCast = 1001,
        /// <summary>
        /// 闪获Cast的电视端
        /// </summary>        
        FlashGetCastToTV = 1005,
        /// <summary>
        /// 闪获Cast的电视端云投屏模式
        /// </summary>
        FlashGetCastScreenToTV = 1006,
        /// <summary>
        /// 闪获Cast的电视端镜像模式
        /// </summary>
        FlashGetMirrorScreenToTV = 1007,




        AppHashServer = 201,
        AppBuySverver = 202,
        AppActiveMgr = 203,
        AppActiveServer = 204,
        AppActiveSelf = 205,
        TestApp = 206,
        TestSharp = 207,
        WechatMaster = 208,
        AltSigner = 209,

        BackupToAloneBackup = 301,


        zxKefu = 401,
        tbToolkit = 402,

        Helper = 601,
        PkgInstaller = 602,
        Feedback = 603,
        AppSearch = 604,
        iRecoveryDevice = 605,
        tbMobileService = 606,
        tbFlashHelper = 607,
        tbRepair = 608,
        tbVipHelper = 609,
        tbWCRHelper = 610,

        AirDroid = 2001,
        AirDroidMirror = 2002,
        AirDroidBusiness = 2003,
        AirDroidBusinessDaemon = 2004,
        AirDroidCast = 2005,
        AirDroidRs = 2006,
        RemoteSupport = 2007,
        AirDroidParentalConnector = 2008,
        BizDaemon = 2009,
        /// <summary>
        /// Value 23 lies outside every numbered group above. A new member must avoid all values
        /// already used.
        /// </summary>
        PandaSpy = 23
    }

    /// <summary>
    /// 操作系统类型枚
    /// </summary>
    public enum OSType
    {
        /// <summary>
        /// No values are given, so members number from 0 in declaration order. Inserting a member
        /// shifts every later value, and any stored number then means a different name.
        /// </summary>
        Server2000,
        XP,
        XP_SP2,
        WinXP64,
        Server2003,
        Vista,
        Server2008,
        Win7,
        Win8,
        Server2012,
        Win8_1,
        Win10,
        Server2016,
        Server2019,
        Server2022,

        Win11,

        Other,

        MacOS,
        iOS
    }

    /// <summary>
    /// 操作系统构建号
    /// </summary>
    public enum OSBuild
    {
        /// <summary>
        /// Some names share a value: Server2003 and XP_Anvil are both 3790, and Win7 and
        /// Server2008R2 are both 7601. ToString of such a value may return either name.
        /// </summary>
        Windows2000 = 2195,
        Server2003 = 3790,
        Server2008 = 6003,
        Server2008R2 = 7601,
        Server2012 = 9200,
        Server2012R2 = 9600,
        Server2016 = 14393,
        XP = 2600,
        XP_Symphony = 2700,
        XP_Emerald = 2710,
        XP_Anvil = 3790,
        Vista = 6002,
        Win7 = 7601,
        Win8 = 9200,
        Win8_1 = 9600,
        Win10_1507 = 10240,
        Win10_1511 = 10586,
        Win10_1607 = 14393,
        Win10_1703 = 15063,
        Win10_1709 = 16299,
        Win10_1803 = 17134,
        Win10_1809 = 17763,
        Win10_19H1 = 18362,
        Win10_19H2 = 18363,
        Win10_20H1 = 19041,
        Win10_20H2 = 19042,
        Win10_21H1 = 19043,
        Win10_21H2 = 19044,
        Win10_22H2 = 19045,

        Win11_21H2 = 22000,
        Win11_22H2 = 22621,
        Win11_23H2 = 22631,

        
    }

    /// <summary>
    /// Fields follow the Win32 STARTUPINFO layout in order. cb must be set to the marshalled size
    /// before the struct is passed.
    /// </summary>
    public struct STARTUPINFO
    {
        public Int32 cb;
        public IntPtr lpReserved;
        public IntPtr lpDesktop;
        public IntPtr lpTitle;
        public Int32 dwX;
        public Int32 dwY;
        public Int32 dwXSize;
        public Int32 dwYSize;
        public Int32 dwXCountChars;
        public Int32 dwYCountChars;
        public Int32 dwFillAttribute;
        public Int32 dwFlags;
        public Int16 wShowWindow;
        public Int16 cbReserved2;
        public IntPtr lpReserved2;
        public IntPtr hStdInput;
        public IntPtr hStdOutput;
        public IntPtr hStdError;
    }

    /// <summary>
    /// lpData is marshalled as an ANSI string pointer. cbData should count its bytes including the
    /// terminating null, e.g. 6 for "hello".
    /// </summary>
    public struct COPYDATASTRUCT
    {
        /// <summary>
        /// 数据值
        /// </summary>
        public IntPtr dwData;
        /// <summary>
        /// 数据通知长度
        /// </summary>
        public int cbData;
        /// <summary>
        /// 数据内容
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }

    /// <summary>
    /// FLASHWINFO图片闪烁类型枚举
    /// </summary>
    public enum FlashType : uint
    {
        /// <summary>
        /// 停止闪烁 The system restores the window to its original state.
        /// </summary>
        FLASHW_STOP = 0,

        /// <summary>
        /// 闪烁窗口的标题
        /// </summary>
        FALSHW_CAPTION = 1,

        /// <summary>
        /// 闪烁窗口的任务栏按钮
        /// </summary>
        FLASHW_TRAY = 2,

        /// <summary>
        /// 同时闪烁窗口的标题和任务栏按钮
        /// </summary>
        FLASHW_ALL = FALSHW_CAPTION | FLASHW_TRAY,

        /// <summary>
        /// 持续闪烁，直到前景窗口
        /// </summary>
        FLASHW_PARAM1 = 0x00000004,

        /// <summary>
        /// 持续闪烁，直到停止闪烁（FLASHW_STOP）
        /// </summary>
        FLASHW_PARAM2 = 0x0000000C,

        /// <summary>
        /// 持续闪烁，直到预分配闪烁次数用完
        /// </summary>
        FLASHW_TIMER = 0x00000006,

        /// <summary>
        /// 持续闪烁，直到前景窗口或直到预分配闪烁次数用完
        /// </summary>
        FLASHW_TIMERNOFG = 0x0000000E
    }

    /// <summary>
    /// 内存信息结构体
    /// </summary>
    public struct MEMORY_INFO
    {
        /// <summary>
        /// Eight 32-bit fields make a 32-byte struct, hence the starting length of 32. The byte
        /// counts are UInt32, so amounts above 4 GB cannot be represented here.
        /// </summary>
        public UInt32 dwLength;             //每一次重新计算时分配的长度，开始为32长度
        public UInt32 dwMemoryLoad;         // 已经使用的百分比，0说明空闲，1-100说明使用的百分比
        public UInt32 dwTotalPhys;          // 内存的物理大小，单位为字节
        public UInt32 dwAvailPhys;          // 剩余的内存大小，单位为字节
        public UInt32 dwTotalPageFile;      // 页文件大小，单位为字节
        public UInt32 dwAvailPageFile;      // 剩余的页文件大小，单位为字节
        public UInt32 dwTotalVirtual;       // 虚拟内存大小，单位为字节
        public UInt32 dwAvailVirtual;       // 未使用的虚拟内存大小，单位为字节
    }
}
