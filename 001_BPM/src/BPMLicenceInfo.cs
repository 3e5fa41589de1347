using System;
using System.Runtime.CompilerServices;

namespace BPM
{
	/// <summary>
	/// BPM licence information class inherited BPMObject, used to licence package
	/// </summary>
	public class BPMLicenceInfo : BPMObject
	{
		private string _companyName;
		private int _concurrentUsers;
		private int _cpus;
		private int _days;
		private DateTime _expireTime;
		private BPMLicenceType _licenceType;
		private string _mac;
		private int _processes;
		private int _users;

        /// <summary>
        /// read from package
        /// </summary>
        /// <param name="pkg">package</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(Package pkg)
        {
            // All licence fields are read from one segment, matching the single segment Write
            // opens.
            Segment segment = pkg.ReadSegment();

            // Fields carry no tags, so this order must match Write exactly. Reordering, adding or
            // removing a field on one side only shifts every later field.
            segment.Read(ref _licenceType);
            segment.Read(ref _mac);
            segment.Read(ref _companyName);
            segment.Read(ref _users);
            segment.Read(ref _cpus);
            segment.Read(ref _days);
            segment.Read(ref _expireTime);
            segment.Read(ref _processes);
            segment.Read(ref _concurrentUsers);
        }

		/// <summary>
		/// write to package
		/// </summary>
		/// <param name="pkg">package</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(Package pkg)
		{
			// All fields go into one segment so that Read can take them back with a single
			// ReadSegment.
			pkg.BeginSegment();

			// Written in the 4-byte enum form. The read side must expect that width.
			pkg.WriteIEnum(_licenceType);
			// The machine address and company name may be null. PackageCalc sizes a null string as
			// its 4-byte prefix only.
			pkg.Write(_mac);
			pkg.Write(_companyName);
			pkg.Write(_users);
			pkg.Write(_cpus);
			pkg.Write(_days);
			// Expiry is written between the day count and the process limit. Read takes it back at
			// the same position.
			pkg.Write(_expireTime);
			pkg.Write(_processes);
			pkg.Write(_concurrentUsers);

			pkg.EndSegment();
		}

		/// <summary>
		/// Licence company name
		/// </summary>
		public string CompanyName
		{ 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _companyName;}
		}

        /// <summary>
        /// Concurrent users for licence
        /// </summary>
        public int ConcurrentUsers
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _concurrentUsers;}
        }

        /// <summary>
        /// CPUs for licence
        /// </summary>
        public int CPUs
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _cpus;}
        }

        /// <summary>
        /// Licence expire time
        /// </summary>
        public DateTime ExpireTime
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _expireTime;}
        }

		/// <summary>
		/// Licence type
		/// </summary>
		public BPMLicenceType LicenceType
		{ 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _licenceType;}
		}

        /// <summary>
        /// MAC address
        /// </summary>
        public string MAC
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _mac;}
        }
        
        /// <summary>
        /// BPM process for licence
        /// </summary>
        public int Processes
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _processes;}
        }
        
        /// <summary>
        /// BPM users for licence
        /// </summary>
        public int Users { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return _users;}
        }
    }
}
