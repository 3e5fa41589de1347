/*
 * Adds an enabled flag and a date field name to the finance month and stores them as a second
 * segment after the base one.
 */
namespace BPM
{
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class ReportFinanceMonth : FinanceMonth
	{		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Read(Package pkg)
		{
			Segment s;

			// The base segment is read first because Write puts it first; reading this class's
			// segment before it would misparse both.
			base.Read(pkg);
			s = pkg.ReadSegment();
			s.Read(ref _enabled);
			s.Read(ref _dateField);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(Package pkg)
		{
			base.Write(pkg);
			// These fields go in their own segment after the base segment, in the order Read
			// expects: _enabled, then _dateField.
			pkg.BeginSegment();
			pkg.Write(_enabled);
			pkg.Write(_dateField);
			pkg.EndSegment();
		}

		#region Data Member Properties

		public string DateField
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get	{ return _dateField; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set	{ _dateField = value; }
		}

		public bool Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get	{ return _enabled; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set	{ _enabled = value; }
		}
		
		#endregion

		#region Protected Members

		string	_dateField;	 
		bool	_enabled;

		#endregion

		#region Construction

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportFinanceMonth()
		{ 
		}

		#endregion
	}
}
