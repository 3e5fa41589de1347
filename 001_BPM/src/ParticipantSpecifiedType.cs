/*
 * Sources for choosing step participants, numbered implicitly from Initiator at 0 to Unknown at
 * 20. Inserting a member shifts every later value.
 */
namespace BPM
{
    /// <summary>
    /// 按角色、人员、按机构取直接领导、按机构取领导职务、本环节用户、发起用户、机构取角色、机构取本级成员、机构取所有成员
    /// </summary>
    public enum ParticipantSpecifiedType
    {
        /// <summary>
        /// These six share one line but still take values 0 to 5 in order.
        /// </summary>
        Initiator,StepRecipient, Leader, Role, Member, User, 
        OUNameAndLeaderTitle,
        OUNameAndRoleName,
        OUNameAllMember,
        OULevelAndLeaderTitle,
        OULevelAndRoleName,
        OULevelAllMember,
        LeaderTitle,
        RoleName,
        SpecDeptAllLeader,
        SpecDeptAllRole,
        SpecDeptAllMember,
        AllCompanyMember,
        MembersInRepeatTable,
        UsersInRepeatTable,
        Unknown
    }
}
