using System.Security.Cryptography;
namespace BPM.Security
{
    /// <summary>
    /// 值：SecBuffer消息缓冲区类型值可用
    /// </summary>
    public enum SecBufferType
    {
        /// <summary>
        /// 版本标记（未定义）
        /// 终止一组SecBuffer说ISC_REQ_ALLOCATE_MEMORY设置。如果安全包需要额外的缓冲，它将分配从客户端的堆，该客户端负责释放缓冲区
        /// </summary>
        SECBUFFER_VERSION = 0,
        /// <summary>
        /// 空的(未定义)
        /// 在使用ISC_REQ_ALLOCATE_MEMORY,设置该类型是一个可选创建在安全包中使用的消息
        /// </summary>
        SECBUFFER_EMPTY = 0,
        /// <summary>
        /// 数据：用于塞信息，这个类型由安全句柄显示和指示应用程序
        /// </summary>
        SECBUFFER_DATA = 0x1,
        /// <summary>
        /// 记号或签名：为安全包装像是由InitializeSecurityContext返回的2分组，返回客户端用相互认证
        /// </summary>
        SECBUFFER_TOKEN = 0x2,
    };
}
