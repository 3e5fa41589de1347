/*
 * Fixed identifier strings in GUID form for root resources and admin site entries.
 */
namespace BPM
{
	/// <summary>
	/// Being const, these values are compiled into every referencing assembly, so changing one
	/// requires rebuilding those callers.
	/// </summary>
	public class WellKnownRSID{
	
		/// <summary>
		/// Hex letters mix upper and lower case across these constants, so case-sensitive text
		/// comparisons with other GUID renderings may fail.
		/// </summary>
		public const string ExtServerRoot = "7F14F3D7-70F7-491b-BECB-4DFC6E8BBFD3"; //Root Resource
		public const string SecurityResourceRoot = "F8ADAB36-3C91-47b9-992A-67E198690843";
		public const string FormRoot = "036F6F25-A004-4109-962F-AD9F0A8F516A";
		public const string ProcessRoot = "7CBB72A3-1731-4212-8C5C-9C4E0C86FE31";
		public const string FormApplicationRoot = "79A6D413-827D-4dfa-AEA3-4C64CA715975";
		public const string OrganizatonRoot = "1CCFE783-7FBF-4582-B2F3-CE11F57917E7";
		public const string SecurityGroupRoot = "11ED19A5-89CC-4940-A40B-E53FF74B0C62";
		public const string TimeSheetRoot = "6C2E89F5-6E5D-48c0-95B9-8E0A9B4DDB0B";
		public const string TimeManagerRoot = "84DA1440-C927-4528-A249-4D49D32B01B8";
		public const string ReportRoot = "45D14DE0-13F1-47de-80D5-CBE657BD39C9";
		public const string AdminWebSiteRoot = "B278947A-2AD1-42b2-815D-D2CD25DCBC58"; //Site root 
		/// <summary>
		/// The constants from here on share the AdminWebSite prefix and sit beside the site root
		/// above.
		/// </summary>
		public const string AdminWebSiteCurStatus = "4EF94F7D-97BA-423d-B73F-04572566E562";
		public const string AdminWebSiteLog = "95BF78B1-BC9E-4c98-A2B7-787E8CCAA96F";
		public const string AdminWebSiteProcessPerformance = "007490A7-00B6-4d4c-A25A-732187317597";
		public const string AdminWebSiteSystemUsage = "5D68E69E-D256-43c1-834C-614DA97E9805";
	}
}
