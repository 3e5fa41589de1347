/*
 * Gives a list of ints its own name by deriving from BPMList<int>.
 */
using BPM;

namespace BPM.Collections
{
	public class BPMIntCollection : BPMList<int>
	{
		public BPMIntCollection() : base()
			{}
	}
}
