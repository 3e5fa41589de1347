using System;

namespace BPM
{
    /// <summary>
    /// 工作流系统的活动名称
    /// </summary>
    public class SystemAction
    {
        /// <summary>
        /// 中止当前步骤
        /// </summary>
        public const String Abort = "sysAbort";
        /// <summary>
        /// 指派责任人
        /// </summary>
        public const String AssignOwner = "sysAssignOwner";
        /// <summary>
        /// 继续当前步骤
        /// </summary>
        public const String Continue = "sysContinue";
        /// <summary>
        /// 删除任务
        /// </summary>
        public const String Delete = "sysDelete";
        /// <summary>
        /// 将任务文件分发给责任人所在部门
        /// </summary>
        public const String DirectSend = "sysDirectSend";
        /// <summary>
        /// 指派协办人
        /// </summary>
        public const String InviteIndicate = "sysInviteIndicate";
        /// <summary>
        /// 跳转到某一步骤
        /// </summary>
        public const String Jump = "sysJump";
        /// <summary>
        /// Pick Back Restart
        /// </summary>
        public const String PickBackRestart = "sysPickBackRestart";
        /// <summary>
        /// 退回至上一步骤
        /// </summary>
        public const String RecedeBack = "sysRecedeBack";
        /// <summary>
        /// 退回当前步骤重办
        /// </summary>
        public const String RecedeRestart = "sysRecedeRestart";
        /// <summary>
        /// 拒绝
        /// </summary>
        public const String Reject = "sysReject";
        /// <summary>
        /// 重办当前步骤
        /// </summary>
        public const String Restart = "sysRestart";
        /// <summary>
        /// 超时后跳转
        /// </summary>
        public const String TimeoutJump = "sysTimeoutJump";
        /// <summary>
        /// 转交
        /// </summary>
        public const String Transfer = "sysTransfer";
    }
}
