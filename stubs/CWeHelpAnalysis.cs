// Stand-in for the chat-database analysis behind iWechatAssistant40, which would outgrow its
// caller: it analyses nothing and logs the arguments it was given.
using Util;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Stand-in for the chat-database analysis.
    /// </summary>
    public class CWeHelpAnalysis
    {
        public static void Analysis(string a1, string a2, string a3, string a4, string a5, string a6, string a7, int a8)
        {
            Common.Log(string.Format("CWeHelpAnalysis.Analysis: {0} {1} {2} {3} {4} {5} {6} {7}", a1, a2, a3, a4, a5, a6, a7, a8));
        }
    }
}
