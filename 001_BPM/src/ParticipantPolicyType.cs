/*
 * Policies for how several participants share a step. Values are implicit, so FirstUser is 0 and
 * SelectFromOrg is 4.
 */
namespace BPM
{
    /// <summary>
    /// 多个参与者之间的关系：共享（每个参与者都可执行）、全选（需要都执行）、选时第一个（至少一个）
    /// 某个机构的人数：指定一个人时（选时第一个）、选多人（需要都执行）
    /// </summary>
    public enum ParticipantPolicyType
    {
        FirstUser,
        Share,
        All,
        SelectFromList,
        SelectFromOrg
    }
}
