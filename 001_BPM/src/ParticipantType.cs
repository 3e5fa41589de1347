/*
 * Kinds of participant assignment, set by whose direct or department leader is used, plus
 * SpecifiedUser and Custom. Unknown is 8.
 */
namespace BPM
{
    /// <summary>
    /// 发起用户直接领导（Sponser：本用户），环节提交人直接领导（Last User），当前用户领导（Current User）,指定人员（Specified User）,发起用户机构，上个环节用户所在机构，当前环节所在机构
    /// </summary>
    public enum ParticipantType
    {
        InitiatorDirectLeader,
        StepRecipientDirectLeader,
        UserDirectLeader,
        SpecifiedUser,
        InitiatorDeptLeader,
        StepRecipientDeptLeader,
        UserDeptLeader,
        Custom,
        Unknown
    }
}
