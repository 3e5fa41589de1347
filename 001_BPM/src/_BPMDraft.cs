/*
 * Carries a saved draft record and moves it through a Package segment. The record holds a guid, a
 * process name, create and modify times, an account, an owner position and account, a description,
 * comments and an xml body. Read and Write must list the fields in the same order. The package's
 * Flag decides whether the xml body travels: InfoList packages omit it and carry only the header
 * fields plus comments. The properties are plain accessors over protected fields that subclasses
 * can also reach directly.
 */
using System;
using System.Runtime.CompilerServices;

namespace BPM
{
	/// <summary>
	/// Summary description for _BPMDraft.
	/// </summary>
	public class _BPMDraft : BPMObject
	{
		protected string _account;
		protected DateTime _createDate;
		protected string _description;
		protected Guid _draftGuid;
		protected DateTime _modifyDate;
		protected string _ownerAccount;
		protected string _ownerPosition;
		protected string _processName;
		protected string _comments;
		/// <summary>
		/// This field is transferred only when the package flag is not InfoList, so reading an
		/// InfoList package leaves whatever value the instance already had.
		/// </summary>
		protected string _xml;

        #region 序列化反序列化

		/// <summary>
		/// Reads object from the <see cref="Package"></see>.
		/// <param name="pkg">Package object.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

        public override void Read(Package pkg) 
		{
			// The fixed header fields are read first, in the same order Write emits them.
			Segment _segment = (Segment)pkg.ReadSegment();

			_segment.Read( ref _draftGuid );
			_segment.Read( ref _processName );
			_segment.Read( ref _createDate );
			_segment.Read( ref _modifyDate );
			_segment.Read( ref this._account );
			_segment.Read( ref _ownerPosition );
			_segment.Read( ref _ownerAccount );
			_segment.Read( ref _description );

			// This branch must match the one in Write: for InfoList, comments follows description
			// directly, otherwise xml sits between them. Reading with a different flag than the
			// writer used would put xml text into comments and leave the segment partly unread.
			if(pkg.Flag == PackageFlag.InfoList)
			{
				_segment.Read( ref _comments );
			}
			else
			{
				_segment.Read( ref _xml );
				_segment.Read( ref _comments );
			}
		}
		
		/// <summary>
		/// Writes object to the <see cref="Package"></see>.
		/// <param name="pkg">Package object.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(Package pkg)
		{
			// Mirrors Read field for field, and that ordering is the only thing that tells the two
			// sides which value is which.
			pkg.BeginSegment();
			pkg.Write( _draftGuid );
			pkg.Write( _processName );
			pkg.Write( _createDate );
			pkg.Write( _modifyDate );
			pkg.Write( _account );
			pkg.Write( _ownerPosition );
			pkg.Write( _ownerAccount );
			pkg.Write( _description );

			// The xml body is left out of InfoList packages, so list transfers stay small and the
			// reader must apply the same test.
			if(pkg.Flag == PackageFlag.InfoList)
			{
				pkg.Write( _comments );
			}
			else
			{
				pkg.Write( _xml );
				pkg.Write( _comments );
			}

			pkg.EndSegment();
		}

		#endregion
		
		#region 属性
		
		public string Account
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _account;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._account = value;
			}
		}

		public DateTime CreateDate
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _createDate;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._createDate = value;
			}
		}

		public string Description
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _description;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._description = value;
			}
		}

		public Guid DraftGuid
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _draftGuid;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._draftGuid = value;
			}
		}

		public DateTime ModifyDate
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _modifyDate;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._modifyDate = value;
			}
		}

		public string OwnerAccount
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _ownerAccount;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ownerAccount = value;
			}
		}

		public string OwnerPosition
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _ownerPosition;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ownerPosition = value;
			}
		}

		public string ProcessName
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _processName;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._processName = value;
			}
		}

		/// <summary>
		/// After Read from an InfoList package this keeps its earlier value rather than data from
		/// the package.
		/// </summary>
		public string xml
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return _xml;
			}  
		    [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._xml = value;
			}
		}

		#endregion

		/// <summary>
		/// Creates a new _BPMDraft instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public _BPMDraft() 
		{}
	}
}
