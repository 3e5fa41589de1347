/*
 * Holds a snapshot of server, memory, database and user-count figures, plus a licence object,
 * exposed as read-only properties and moved through a Package. Write puts every field into one
 * version-1 segment in a fixed order and then writes the licence info as its own packed object.
 * Read takes the fields back in the same order, so the two methods must change together. Version-0
 * segments hold the memory figures as 32-bit values and carry no licence data, so Read widens
 * those values and stops early.
 */
using System;

namespace BPM
{
	public class BPMSysInfoBase : BPMObject
	{
		public const int AppVersion = 350;
		public const string AppSubVersion = "t";

		protected string _prodName;
		protected string _version;
		protected string _os;
		protected string _serverName;
		protected ulong _memTotalPhys;
		protected ulong _memAvailPhys;
		protected uint _memLoad;
		protected int _processorCount;

		protected int _systemUserCount;
		protected int _activeUserCount;
		protected string _dbVersion;
		protected string _dbHostName;
		protected BPMLicenceInfo _licenceInfo;

		/// <summary>
		/// Splits a three-digit-style number into hundreds and remainder: 350 gives 3 and 50, so
		/// "3.50t". The minor part is not zero-padded, so 305 gives "3.5t".
		/// </summary>
		public static string GetVersionString(int version)
		{
			string retVersion;
			
			int major = version / 100;
			int minor = (version - major * 100); 
			
			retVersion = major + "." + minor + AppSubVersion;

			return retVersion;
		}

		public int ActiveUserCount
		{
			get { return _activeUserCount; }
		}

		public string DBHostName
		{
			get { return _dbHostName; }
		}

		public string DBVersion
		{
			get { return _dbVersion; }
		}

		public BPMLicenceInfo LicenceInfo
		{
			// Created on first use, so Write always has an object to pack and Read has one to
			// fill.
			get 
			{
				if (_licenceInfo == null)
					_licenceInfo = new BPMLicenceInfo();

				return _licenceInfo; 
			}
		}

		public ulong MemAvailPhys
		{
			get { return _memAvailPhys; }
		}
		public uint MemLoad
		{
			get { return _memLoad; }
		}
		public ulong MemTotalPhys
		{
			get { return _memTotalPhys; }
		}

		public string OS
		{
			get { return _os; }
		}

		public int ProcessorCount
		{
			get { return _processorCount; }
		}

		public string ProductName
		{
			get { return _prodName; }
		}

		public string ServerName
		{
			get { return _serverName; }
		}

		public int SystemUserCount
		{
			get { return _systemUserCount; }
		}

		public string Version
		{
			get { return _version; }
		}

		#region IPackable Members

		public override void Read(Package pkg)
		{
			Segment s = pkg.ReadSegment();

			s.Read(ref _serverName);
			s.Read(ref _prodName);
			s.Read(ref _version);
			s.Read(ref _os);
			s.Read(ref _processorCount);

			// Segments of any nonzero version store the memory totals as 64-bit values.
			if (s.Version != 0)
			{
				s.Read(ref _memTotalPhys);
				s.Read(ref _memAvailPhys);
			}
			else
			{
				// Version-0 data stored these as 32-bit values, so they are read narrow and then
				// widened into the ulong fields.
				uint memTotalPhys = 0;
				uint memAvailPhys = 0;
				s.Read(ref memTotalPhys);
				s.Read(ref memAvailPhys);
				_memTotalPhys = memTotalPhys;
				_memAvailPhys = memAvailPhys;
			}

			s.Read(ref _memLoad);
			s.Read(ref _dbHostName);
			s.Read(ref _dbVersion);
			s.Read(ref _activeUserCount);
			s.Read(ref _systemUserCount);

			// Licence data exists only from version 1 on; older packages end here and leave the
			// licence unset.
			if (s.Version < 1)
				return;
			pkg.Read(LicenceInfo);

		}

		public override void Write(Package pkg)
		{
			// Version 1 marks the layout that has 64-bit memory values and licence data following,
			// which is what Read branches on.
			pkg.BeginSegment(1);
			pkg.Write(_serverName); 
			pkg.Write(_prodName); 
			pkg.Write(_version); 
			pkg.Write(_os); 
			pkg.Write(_processorCount); 
			pkg.Write(_memTotalPhys); 
			pkg.Write(_memAvailPhys); 
			pkg.Write(_memLoad); 
			pkg.Write(_dbHostName);
			pkg.Write(_dbVersion); 
			pkg.Write(_activeUserCount); 
			pkg.Write(_systemUserCount); 
			pkg.EndSegment();
			pkg.Write(LicenceInfo); 

		}
		#endregion
	}
}
