using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.CodeDom.Compiler;
using System.IO;
using System.Windows.Forms;
using BPM.Resources;
using Microsoft.CSharp;
namespace BPM
{
	/// <summary>
	/// Exception carrying a typed error and the parameters of its message.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(_Exception))]
	[ClassInterface(ClassInterfaceType.None)]
	public class BPMException : Exception, IPackableItem
	{
		/// <summary>
		/// Create an exception from package.
		/// </summary>
		/// <param name="pkg"></param>
		public BPMException( Package pkg )
		{
			// The body must be sought before Read, because Read takes the next segment from the
			// package's current position.
			pkg.SeekBody();

			//	deserialize from segment.

			Read(pkg);
		}

		/// <summary> 
		/// Constructor for BPM Exception base class.
		/// </summary>
		/// <param name="type">Type of BPMException</param>
		/// <param name="list">Parameters for description of exceptiom</param>
		public BPMException( BPMExceptionType type, params object[] list )
		{
			this._expType = type;

			// One string per argument, in order, so the resource text's {0}, {1} placeholders
			// match the call's arguments; a null argument stays a null entry.
			_params = new string[ list.Length ];

			for ( int i = 0; i < list.Length; i++ )
				_params[i] =  FormatMsg( list[i] ); 
		}

		/// <summary> 
		/// A deserialization constructor that BPMException calls when it deserializes a serialized object. 
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination</param>
		protected BPMException ( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			if( info == null )
				throw new System.ArgumentNullException("info");
			
			// deserialize BPMException fields
			_expType = (BPMExceptionType) info.GetInt32("_expType");
			// The count is stored under the bare "_params[]" key, and each value under that key
			// plus its index, e.g. "_params[]0", "_params[]1"; this must stay in step with
			// GetObjectData.
			int nParamLen = info.GetInt32( "_params[]" );
			List<string> readParams = new List<string>();
			
			for ( int i = 0; i < nParamLen; i++ )
				readParams.Add( (string) info.GetString( "_params[]" + i.ToString() ) );

			_params = readParams.ToArray();
		}

		/// <summary>
		/// This method used to determine correct string to be put into exception segment.
		/// </summary>
		/// <param name="orgObject"></param>
		protected string FormatMsg( object orgObject )
		{
			string sMsg = null;

			//	determine what this object is.

			if ( orgObject is System.Exception )
			{
				// SqlException derives from Exception, so this branch also takes every
				// SqlException and the next branch is never reached.
				Exception exp = orgObject as Exception;
				sMsg = exp.Message;
			}
			else if ( orgObject is SqlException )
			{
				SqlException sqlExp = orgObject as SqlException;
				sMsg = sqlExp.Message;				
			}
			else if ( orgObject is System.CodeDom.Compiler.CompilerResults )
			{
				StringBuilder strErrors = new StringBuilder();
				CompilerResults errRes  = orgObject as CompilerResults;

				foreach ( CompilerError err in errRes.Errors )
				{
					// The reader is built from the error's FileName text, which holds its source.
					StringReader sourceReader = new StringReader( err.FileName );

					string strOneLine = string.Empty;

					// read up to the line of the error
					for ( int readCount = 0; readCount < err.Line; readCount++ )
						strOneLine = sourceReader.ReadLine();

					// A null strOneLine here means the source has fewer lines than err.Line, and no
					// source line is shown; for err.Line zero or less the value stays empty.
					if ( strOneLine != null && strOneLine.StartsWith( "------------------" ) )
						strOneLine = strOneLine.Substring( 8, strOneLine.Length - 10 );

					strErrors.Append( err.ErrorNumber );
					strErrors.Append( ": " );
					strErrors.Append( strOneLine );
					strErrors.Append( " " );
					strErrors.Append( err.ErrorText );
					strErrors.AppendLine();
				}

				sMsg = strErrors.ToString();
				
			}
			else if ( orgObject is string )
			{
				sMsg = orgObject as string;
			}
			else if ( orgObject != null )
				sMsg = orgObject.ToString();

			return sMsg;
		}

		/// <summary>
		/// Get back the information and write it to the serialization stream.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData (info, context);

			// serialize BPMException fields
			info.AddValue("_expType", (int) _expType);
			// Writing the count before the values lets the deserialization constructor know how
			// many indexed keys to read.
			info.AddValue("_params[]", _params.Length);

			for ( int i = 0; i < _params.Length; i++ )
				info.AddValue("_params[]" + i.ToString(), _params[i]);
		}
		
		/// <summary>
		/// Read the exception from package, and to get the information back from package to this exception object.
		/// </summary>
		/// <param name="pkg"></param>
		public virtual void Read(Package pkg)
		{
			Segment segData = pkg.ReadSegment();			//	load up the segment data

			int nTemp = 0;

			//	load the exception type.

			segData.Read( ref nTemp );
			_expType = (BPMExceptionType)nTemp;

			//	load the params.

			segData.Read( ref nTemp );

			// _params is set whatever the count, an empty array for zero, as Write and
			// TryGetParam read its Length.
			List<string> readParams = new List<string>();

			for ( int i = 0; i < nTemp; i++ )
			{
				string sParam = null;
				segData.Read( ref sParam );
				readParams.Add( sParam );
			}

			_params = readParams.ToArray();
		}

		/// <summary>
		/// Report the BPMException with MessageBox. Title is default. 
		/// </summary>
		/// <param name="e">The BPMException need to be reported.</param>
		public static void Report(Exception e)
		{
			Report(e, null);
		}

		/// <summary>
		/// Report the BPMException with MessageBox. Title can be set.  
		/// </summary>
		/// <param name="e">The BPMException need to be reported.</param>
		/// <param name="strTitle">Title of the MessageBox.</param>
		public static void Report(Exception e, string strTitle)
		{
			if(e is BPMException )
				MessageBox.Show(null, e.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				MessageBox.Show(null, e.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Report the BPMException with MessageBox. Title can be localizated by resource with parameter list. 
		/// </summary>
		/// <param name="e">The BPMException need to be reported.</param>
		/// <param name="strTitleResourceName">The title resource name in UIResource.</param>
		/// <param name="list">The parameter list for the localizating title.</param>
		public static void Report(Exception e, string strTitleResourceName, params object[] list)
		{
			UIStrings uiStrings = new UIStrings();
			string s = null; // default title

			if(string.IsNullOrEmpty(strTitleResourceName) == false){
				s = (string)uiStrings[strTitleResourceName];
				try
				{
					// A format failure is swallowed, and the unformatted resource text is kept as
					// the title.
					s = string.Format(s, list);
				}
				catch
				{}
			}
			
			// A BPMException shows its own dialog with this title through ReportErr.
			if(e is BPMException )
				((BPMException)e).ReportErr(strTitleResourceName, list);
			else
				Report(e,s);
		}
		
		/// <summary>
		/// Report BPMException by using ReportErr(string, params object[]), but without paramter source code and title.
		/// </summary>
		protected void ReportErr()
		{
			ReportErr(null, new object[0] );
		}

		/// <summary>
		/// Show the error in a MessageBox with a title localized from resource.
		/// </summary>
		/// <param name="strTitleResourceName"></param>
		/// <param name="list"></param>
		protected void ReportErr(string strTitleResourceName, params object[] list )
		{
			UIStrings uiStrings = new UIStrings();
			string s = null; // default title

			if(string.IsNullOrEmpty(strTitleResourceName) == false)
			{
				s = (string)uiStrings[strTitleResourceName];
				try
				{
					s = string.Format(s, list);
				}
				catch
				{
				}
			}

			// Warning icon for BPM errors; other exceptions use the Information icon in Report.
			MessageBox.Show(null, this.Message, s, MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		/// <summary>
		/// Save the exception to the stream (Package).
		/// </summary>
		/// <param name="pkg"></param>
		public virtual void Write ( Package pkg )
		{
			// The type, count and params are wrapped in one segment so that Read can load them
			// back with a single ReadSegment in the same order.
			pkg.BeginSegment();

			pkg.Write((int)_expType);
			
			pkg.Write(_params.Length);

			//	save params next.

			for ( int i = 0; i < _params.Length ; i++ )
				pkg.Write(_params[i] );

			pkg.EndSegment();
		}

		/// <summary>
		/// Get back the specified param that saved in the exception.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string TryGetParam ( int index )
		{
			string str = string.Empty;

			// Out-of-range indexes, including negatives, give null rather than throwing.
			if ( index < 0 || index >= _params.Length )
				str = null;
			else
				str = _params[index];

			return str;
		}

		/// <summary>
		/// Return the BPM exception type.
		/// </summary>
		public BPMExceptionType ExceptionType
		{
			get{return _expType;}
		}

		public EventLogEntryType LogType
		{
			get
			{
				int exceptionTypeInt = (int)_expType;

				EventLogEntryType entryType;

				// Ranges by code value: 0x60000000 and up is Error; negative or 0x10000000 up to
				// 0x5FFFFFFF is Information; 0 to 0x0FFFFFFF is Warning. For example, 0x20000001
				// logs as Information.
				if(exceptionTypeInt >= 0x60000000)
					entryType = EventLogEntryType.Error;
				else 
					if(exceptionTypeInt < 0 || exceptionTypeInt >= 0x10000000)
						entryType = EventLogEntryType.Information;
					else
						entryType = EventLogEntryType.Warning;

				return entryType;
			}
		}

		/// <summary>
		/// Get the error message from this exception.
		/// </summary>
		public override string Message
		{
			get
			{
				string strMsg;

				//	get defaults.

				BPMStrings resource = new BPMStrings();
				strMsg = resource[_expType];

				// A type with no resource string gives a fallback message naming the type and its
				// numeric code, not null.
				if ( strMsg == null )
					return string.Format( SystemStrings.MissBPMResource, _expType.ToString(), ((int)_expType).ToString() );

				//	localize by using the resource file.

				try 
				{
					if ( _params != null )
						strMsg = string.Format( strMsg, _params );
				} 
				catch 
				{				
					// A format error, such as more placeholders than params, is turned into a
					// message that still holds the raw resource text.
					strMsg = string.Format( SystemStrings.ErrorBPMResourceIncorrectParamCount, _expType.ToString(), ((int)_expType).ToString(), strMsg );
				} 

				return strMsg;
			}
		}
	
		#region Data
		/// <summary>
		/// array of parameters for instantiating strings.
		/// </summary>
		private string [] _params; 

		/// <summary>
		/// Type of exception.
		/// </summary>
		private BPMExceptionType _expType;
		#endregion

	}
}
