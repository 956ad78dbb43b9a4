namespace evvoLix.Class 
{
    using System;

    /// <summary>
    /// 应用类型
    /// </summary>
    [Serializable]
    public enum BizAppType
    {
        /// <summary>
        /// Keep these numbers identical to quameVik.Android.BizAppType so casts between the two
        /// enums keep their meaning.
        /// </summary>
        msi = 1, //msi
        uwp = 2, //uwp
        exe = 3, //exe
    }
}
