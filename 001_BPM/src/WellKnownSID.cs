namespace BPM
{
	/// <summary>
	/// 众所周知的SID
	/// </summary>
	public class WellKnownSID
	{
        /// <summary>
        /// 代表Everyone的全局ID
        /// </summary>
        public const string Everyone = "S_GS_90674E5E-AC3C-4032-9EDF-7477F2247542";

        /// <summary>
        /// 企业管理员用户的全局ID
        /// </summary>
		public const string EnterpriseManagerUsers = "S_GS_D7DF3159-4621-4781-B558-9DDC65DA4253";

        /// <summary>
        /// 系统管理员用户的全局ID
        /// </summary>
		public const string Administrators = "S_GS_B639EB43-67D7-42fb-BD2E-B754BB11915B";

        /// <summary>
        /// 组织管理员用户的GlobalID
        /// </summary>
        public const string OrganizationManagerUsers = "S_GS_D3DF3828-25DC-464b-8CE6-55E0086DFAD3";

        /// <summary>
        /// 系统报表管理员用户的GlobalID
        /// </summary>
        public const string SystemReportUsers = "S_GS_4EE27F53-EF71-4732-A0F0-BFCBE888B3A9";
	}
}
