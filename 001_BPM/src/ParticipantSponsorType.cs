/*
 * Scopes within the initiator's organization for picking participants, with Unknown last at 6.
 */
namespace BPM
{
    /// <summary>
    /// 发起用户机构
    /// </summary>
    public enum ParticipantSponsorType
    {
        DeptLeader,
        DeptRole,
        DeptAllMember,
        Leader,
        Role,
        AllMember, 
        Unknown
    }
}
