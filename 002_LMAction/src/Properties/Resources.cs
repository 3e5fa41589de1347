using System.IO;

namespace LM_Action.Properties
{
    /// <summary>
    /// 程序集中嵌入的资源。
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// DevExpress.Utils.v10.1.dll 的内容。
        /// </summary>
        internal static byte[] DevExpress_Utils_v10_1
        {
            get
            {
                // GetManifestResourceStream returns null for a name that is not embedded, and
                // reading Length on null then throws.
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("DevExpress.Utils.v10.1.dll"))
                {
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                    return buffer;
                }
            }
        }
    }
}
