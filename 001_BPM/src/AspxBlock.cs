/*
 * Holds a block of ASPX text paired with a GUID, and a non-empty GUID marks the block as ASPX.
 * Setting AspxText assigns a new GUID only when the text contains the web begin tag. The isCode
 * constructor assigns one for any non-empty text, while AspxTextInner and the Guid constructor
 * leave the GUID as given.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;

namespace BPM 
{
	public class AspxBlock : System.MarshalByRefObject
	{
		#region Setup/Loading

		public const Byte TypeCode = 129;

		/// <summary>
		/// 带 GUID 写出的代码块的前缀，其后为 36 位 GUID 与文本。
		/// </summary>
		public const string CODE = "#ASPX:";

		#endregion
		
		#region Private Instance Variables
		
		protected string _aspxText;
		protected Guid _guid;

		#endregion
		
		#region Default Constructor
		
		public AspxBlock()
		{
			_guid = Guid.Empty;
		}
		
		#endregion
		
		#region Public Constructors
		
		public AspxBlock(string aspxText)
		{
			_guid = Guid.Empty;
			AspxText = aspxText;
		}

		public AspxBlock(Guid guid, string aspxText)
		{
			_aspxText = aspxText;
			_guid = guid;
			
		}

		public AspxBlock(string aspxText, bool isCode)
		{
			_guid = Guid.Empty;
			
			// With isCode true the tag check is skipped, so null or empty text keeps Guid.Empty.
			if (!isCode)
			{
				AspxText = aspxText;
			}
			else
			{
				_aspxText = aspxText;
				
				if (!string.IsNullOrEmpty(aspxText))
				{
					_guid = Guid.NewGuid();
				}
			}
		}
		#endregion
		
		#region Public Properties

		public override string ToString()
		{
			return _aspxText;
		}
		
		public string AspxText
		{
			get
			{
				return _aspxText;
			}
			
			set
			{
				_aspxText = value;
				// Each set with the tag draws a fresh GUID, so reassigning identical text changes
				// identity.
				_guid = !string.IsNullOrEmpty(value) && value.IndexOf(Constants._BEGIN_WEB_TAG) != -1 ? Guid.NewGuid() : Guid.Empty;
			}
		}

        internal string AspxTextInner
        {
            get
            {
                return _aspxText;
            }

            set
            {
                _aspxText = value;
            }
        }

		public Guid GUID
		{
			get
			{
				return _guid;
			}
			
			set
			{
				_guid = value;
			}
		}

        public bool IsAspx
        {
            // Also true for any non-empty GUID assigned directly through GUID.
            get { return _guid != Guid.Empty; }
        }
		#endregion
	}
}
