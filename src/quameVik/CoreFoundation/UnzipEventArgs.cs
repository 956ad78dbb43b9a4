using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Arguments an UnZipEventHandler receives about an unzip in progress.
    /// </summary>
    public class UnzipEventArgs : EventArgs
    {
    }
}
