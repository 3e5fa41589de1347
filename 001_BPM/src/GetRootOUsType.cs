/*
 * Declares GetRootOUsType with six members, implicitly numbered 0 to 5 in declaration order.
 */
using System.Web;
namespace BPM
{
	public enum GetRootOUsType
	{
		All,
		SameProvider,
		SameOU,
		ImportUserFrom,
		MoveOUTo,
		MoveRoleMemberTo
	}
}
