using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
namespace BPM.Security
{
    /// <summary>
    /// 为特定的协商包获取安全上下文,阻塞的最大尺寸,最大尺寸单位大小,与安全相关的尾随的最大尺寸
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    public struct SecPkgContext_Sizes
    {
        /// <summary>
        /// 最大签名令牌的大小
        /// </summary>
        public UInt32 cbMaxToken;
        /// <summary>
        /// 最大签名的尺寸
        /// </summary>
        public UInt32 cbMaxSignature;
        /// <summary>
        /// 块大小
        /// </summary>
        public UInt32 cbBlockSize;
        /// <summary>
        /// 安全相关的尾随的最大尺寸
        /// </summary>
        public UInt32 cbSecurityTrailer;
    }
}
