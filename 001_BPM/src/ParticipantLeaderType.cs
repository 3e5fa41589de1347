/*
 * Ways to find a participant's leader, with implicit values, so Unknown is last at 4.
 */
namespace BPM
{
    /// <summary>
    /// 按直接领导、领导职务、角色、本级主管
    /// </summary>
    public enum ParticipantLeaderType
    {
        Supervisor,
        Leader,
        Role,
        SupervisorByLevel,
        Unknown
    }
}
