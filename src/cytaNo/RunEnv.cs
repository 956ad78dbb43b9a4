/*
 * Declares two enumerations that map names to fixed numeric codes, one for languages and one for
 * run types; explicit values keep each code stable if members are reordered.
 */
namespace cytaNo
{
    /// <summary>
    /// Codes run 0 to 4 without gaps; casting any other int yields an unnamed value rather than an
    /// error.
    /// </summary>
    public enum LanguageType
    {
        zh_CN=0,
        en_US=1,
        vi_VN=2,
        th_TH=3,
        ringtone_en_US=4,
    };
    /// <summary>
    /// Long-backed; every code below is distinct, grouped by hundreds with 102 unused, so a new
    /// member needs an unused value.
    /// </summary>
    public enum RunType : long
    {
        SKPlayer = 501,
        Other = 0,
        Welmero = 100,
        iClover = 101,
        JBHelper = 103,
        Dongbo = 104,
        ZJHelper = 105,
        AirDroid = 106,
        AAHelper = 107,
        KKHelper = 108,
        WeixinEmoticon = 109,

        WelmeroLite = 110,
        DuoBao = 111,
        SyncMobileDeviceHelper = 112,
        Welmero_Abroad = 113,
        WechatMasterWin = 114,
        iDataRecovery = 115,

        iWeChatMigration = 116,
        iWechatAssistant = 117,
        iDataRecovery_Abroad = 118,
        iWechatRecoveryForAndroid = 119,
        iVoiceMerge=120,
        iWechatPCTool = 121,

        /// <summary>
        /// Listed out of numeric order; Enum.GetValues still returns the members sorted by value.
        /// </summary>
        FlashGetCast = 1001,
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
        iRecoveryDevice=605,

        tbMobileService=606,
        tbFlashHelper=607,
        tbRepair=608,
        tbVipHelper=609,
        tbWCRHelper = 610,
    };
}
