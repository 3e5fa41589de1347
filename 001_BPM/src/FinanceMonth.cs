/*
 * Holds two integers, a month day and a month offset, and moves them to and from a Package as one
 * segment. Write puts the fields in the same order that Read takes them back.
 */
namespace BPM
{
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class FinanceMonth : BPMObject
	{		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Read(Package pkg)
		{
			Segment s;

			// Read takes _monthDay and then _monthOffset, matching Write; swapping either side
			// would load each value into the other field.
			s = pkg.ReadSegment();
			s.Read(ref _monthDay);
			s.Read(ref _monthOffset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(Package pkg)
		{
			pkg.BeginSegment();
			pkg.Write(_monthDay);
			pkg.Write(_monthOffset);
			pkg.EndSegment();
		}

		#region Data Member Properties

		public int MonthDay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get	{ return _monthDay; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set	{ _monthDay = value; }
		}

		public int MonthOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get	{ return _monthOffset; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set	{ _monthOffset = value; }
		}
		
		#endregion

		#region Protected Members

		int		_monthDay;
		int 	_monthOffset;

		#endregion
	}
}
