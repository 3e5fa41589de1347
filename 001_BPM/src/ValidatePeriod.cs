/*
 * Holds an optional date window and decides whether a given date falls inside it. IsActive checks
 * the flags in order: AlwaysValid accepts every date, and each bound is checked only when its Use
 * flag is set. Read and Write persist the five fields as one Package segment, so the two methods
 * must keep the same field order.
 */
using System;
using System.Runtime.CompilerServices;

namespace BPM
{
	/// <summary>
	/// Summary description for ValidatePeriod.
	/// </summary>
	public class ValidatePeriod : BPMObject
	{
		#region  Members

		private bool _alwaysValid	= false;
		/// <summary>
		/// Both dates default to today at midnight when the object is created, but they have no
		/// effect until the matching Use flag is set.
		/// </summary>
		private DateTime _fromDate	= DateTime.Today;
		private DateTime _toDate	= DateTime.Today;
		private bool _useFrom		= false;
		private bool _useTo			= false;

		#endregion

		public bool AlwaysValid
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _alwaysValid;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._alwaysValid = value;
			}
		}

		public DateTime FromDate
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _fromDate;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._fromDate = value;
			}
		}

		public DateTime ToDate
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _toDate;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._toDate = value;
			}
		}

		public bool UseFrom
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _useFrom;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._useFrom = value;
			}
		}

		public bool UseTo
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _useTo;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._useTo = value;
			}
		}

		/// <summary>
		/// Reads object from the <see cref="Package"></see>.
		/// <param name="pkg">Package object.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(Package pkg) 
		{
			// Fields come back in exactly the order Write emits them, so changing one method
			// without the other misaligns every later value.
			Segment _segment = (Segment)pkg.ReadSegment();
			_segment.Read( ref _alwaysValid );
			_segment.Read( ref _useFrom );
			_segment.Read( ref _fromDate );
			_segment.Read( ref _useTo );
			_segment.Read( ref _toDate );
		}

		/// <summary>
		/// Writes object to the <see cref="Package"></see>.
		/// <param name="pkg">Package object.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(Package pkg) 
		{
			pkg.BeginSegment();
			pkg.Write( _alwaysValid );
			pkg.Write( _useFrom );
			pkg.Write( _fromDate );
			pkg.Write( _useTo );
			pkg.Write( _toDate );
			pkg.EndSegment();
		}

		/// <summary>
		/// Return TRUE or FALSE indicating if if this instance is active.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsActive( System.DateTime date )
		{
			if ( AlwaysValid )
				return true;

			// Bounds are inclusive and include the time of day: with FromDate 2 Jan 00:00, a date
			// of 2 Jan 10:00 passes, while the same date fails against a ToDate of 2 Jan 00:00.
			if ( UseFrom && date < this.FromDate )
				return false;

			if ( UseTo && date > this.ToDate )
				return false;

			// With neither Use flag set, every date is active.
			return true;
		}
	}



}
