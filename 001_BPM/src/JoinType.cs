/*
 * Declares JoinType: Normal is implicitly 0 and Vote is 1.
 */
namespace BPM
{
	#region JoinType
	public enum JoinType
	{
		Normal, 
		Vote
	}
	#endregion
}
