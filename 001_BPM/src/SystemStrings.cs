namespace BPM
{
    /// <summary>
    /// 该类中定义的字符用于系统中使用的固定提示.
    /// </summary>
    public class SystemStrings
    {
        // Fields
        public const string Company = "示例软件";
        public const string Copyright = "版权所有 (C) 示例软件 2008";

        /// <summary>
        /// These are properties rather than constants, so each value is produced by its getter on
        /// every access instead of being compiled into callers.
        /// </summary>
        public static string BPMServer
        {
            get
            {
                return "";
            }
        }

        public static string ErrorBPMResourceIncorrectParamCount
        {
            get
            {
                return "";
            }
        }

        public static string MissBPMResource
        {
            get
            {
                return "";
            }
        }

        public static string MissUIResource
        {
            get
            {
                return "";
            }
        }
    }
}
