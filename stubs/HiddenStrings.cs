// Stand-in for the hidden-string table that the shipped BPM assembly carried. Its texts are
// hidden and are not decoded here: each call returns a marker that names the index asked for
// and that ordinary input never holds, so that the code around the calls runs.
namespace X4vckRISblwYfhcLu1
{
	internal static class yMs8kGHnxK8u8PsnAJ
	{
		internal static string D75ygOBQH(int index)
		{
			return "[hidden string " + index + "]";
		}
	}
}
