namespace quameVik.Android
{
    using System;

    /// <summary>
    /// 应用类型
    /// </summary>
    [Serializable]
    public enum BizAppType
    {
        /// <summary>
        /// Values start at 1, so a default BizAppType of 0 matches no named member.
        /// </summary>
        msi = 1, //msi
        uwp = 2, //uwp
        exe = 3, //exe
    }
}
