using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
namespace BPM.Security
{
    /// <summary>
    /// SecHandle ：安全句柄，定义SSPI的功能。包含2个唯一的64位句柄，描述个客户端连接，该连接由SSPI的功能内部使用
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    public struct SecHandle
    {
        /// <summary>
        /// 安全句柄的低64位
        /// </summary>
        private IntPtr dwLower;
        /// <summary>
        /// 安全句柄的高64位
        /// </summary>
        private IntPtr dwUpper;
    }
}
