/*
 * Declares GroupMemberType with two members: User is 0 and Group is 1.
 */
using System;
using System.Text.RegularExpressions;
namespace BPM
{
	#region Enum
	public enum GroupMemberType
	{
		User,
		Group
	}
	#endregion
}
