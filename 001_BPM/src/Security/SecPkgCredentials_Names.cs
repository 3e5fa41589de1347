using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
namespace BPM.Security
{
    /// <summary>
    /// 统一相关凭据的用户名信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    public struct SecPkgCredentials_Names
    {
        /// <summary>
        /// IntPtr指向凭据
        /// </summary>
        public IntPtr sUserName;
    }
}
