/*
 * Declares LineType with explicit values: Line is 0 and ZigZag is 1.
 */
namespace BPM
{
	#region LineType
	public enum LineType
	{
		Line = 0,
		ZigZag = 1
	}
	#endregion

}
