/*
 * Reads values back out of a window of a shared byte array by walking a single cursor forward
 * through little-endian integers, floats, length-prefixed strings and byte blocks, collections and
 * tagged objects. Each primitive reader first calls Peek, which either confirms that enough bytes
 * remain or moves the cursor to the window's end so that all later reads fail too. Primitive
 * readers report a shortfall as false and leave their target untouched. Composite readers are
 * built from the primitive ones, so values must be read in exactly the order and types they were
 * written. Strings are decoded through the owning package's encoding, and a DataTable block is
 * rebuilt by BinaryFormatter under a type allowlist.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BPM.Collections;
using BPM.Data.Common;

namespace BPM
{
	/// <summary>
	/// 序列化片段(包)。
	/// </summary>
	public class Segment
	{
		/// <summary>
		/// Held as passed to the constructor. Reads index into it directly, and the Stream reader
		/// wraps it without copying, so its contents must stay fixed while this segment or its
		/// streams are in use.
		/// </summary>
		private byte[] _buffer;
		/// <summary>
		/// Number of bytes in the window. The readable range runs from _startIndex up to
		/// _startIndex + _length.
		/// </summary>
		private int _length;
		/// <summary>
		/// Supplies the text encoding that the string reader uses to decode string payloads.
		/// </summary>
		private Package _package;
		/// <summary>
		/// Absolute index into _buffer of the next byte to read. It advances by the size of each
		/// value read, or jumps to the window end when Peek fails.
		/// </summary>
		private int _position;
		/// <summary>
		/// Absolute index where the window begins. Remaining bytes are computed as _length minus
		/// (_position - _startIndex).
		/// </summary>
		private int _startIndex;
		/// <summary>
		/// Stored from the constructor and exposed through Version. The readers in this class do
		/// not consult it.
		/// </summary>
		private int _version;

		/// <summary>
		/// 初始化Segment类的新实例，该实例将指定的顺序和顺序长度的字节数组视为新的Segment对象。
		/// </summary>
		/// <param name="package">对象所在的包</param>
		/// <param name="buffer">字节数组</param>
		/// <param name="offset">Segment块中第一个数据字节的偏移</param>
		/// <param name="count">段中的字节数</param>
		/// <param name="version">字节数组的版本</param>
		public Segment (Package package, byte[] buffer, int offset, int count, int version)
		{
			// The cursor starts at offset, so a fresh segment has count bytes left. For example,
			// offset 10 and count 6 make bytes 10 through 15 readable, and IsEOF turns true once
			// _position reaches 16.
			_package = package;
			_buffer = buffer;
			_position = _startIndex = offset;
			_length = count;
			_startIndex = _position;
			_version = version;
		}

		/// <summary>
		/// 是否到Segment尾部。
		/// </summary>
		public bool IsEOF()
		{
			// Remaining bytes are the window length less what has been consumed. Peek's failure
			// path sets _position to the window end, which makes this true from then on.
			return ((_length - (_position - _startIndex)) <= 0);
		}
		
		/// <summary>
		/// Checks that at least the given number of bytes remain, without moving the cursor. On
		/// failure it moves the cursor to the window end, so a value that does not fit is never
		/// partly read and every later read fails as well. Example: in a 6-byte window with 4 bytes
		/// consumed, Peek(4) sees 2 remaining, returns false and sets _position to _startIndex + 6.
		/// </summary>
		internal bool Peek(int bytes)
		{
			if ((_length - (_position - _startIndex)) >= bytes)
			{
				return true;
			}
			
			_position = _startIndex + _length;
			
			return false;
		}

		/// <summary>
		/// 读取 枚举[ACERoleType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ACERoleType enumValue)
		{
			// Each enum reader passes the enum's current value down as the integer default,
			// because Read(ref int) leaves its argument untouched when fewer than four bytes
			// remain; the enum therefore keeps what it held before. The read result is not
			// returned, so a caller can only notice a short read through IsEOF.
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ACERoleType) value;
		}

		/// <summary>
		/// 读取对象 [AspxBlock] 实例到 Segment。
		/// </summary>
		/// <param name="aspxBlock">AspxBlock对象实例</param>
		public virtual bool Read (ref AspxBlock aspxBlock)
		{
			// A failed string read returns false at once and leaves aspxBlock as the caller passed
			// it, which may be null.
			string code = default (string);
			int len = default (int);
			int start = default (int);
			
			code = string.Empty;
			
			if (! Read (ref code))
			{
				return false;
			}
			
			// A null string (length prefix -1 or -2) still yields a fresh empty block but reports
			// false.
			if (code == null)
			{
				aspxBlock = new AspxBlock ();
				return false;
			}
			
			if (aspxBlock == null)
			{
				aspxBlock = new AspxBlock ();
			}
			
			// Text without the AspxBlock.CODE prefix is taken whole as the block text with an
			// empty GUID. StartsWith with ignoreCase false and a null culture compares
			// case-sensitively under the current culture.
			if (! code.StartsWith (AspxBlock.CODE, false, null))
			{
				aspxBlock.AspxTextInner = code;
				aspxBlock.GUID = System.Guid.Empty;
				
				return true;
			}
			
			// With the prefix present, the next 36 characters are parsed as a GUID in its
			// hyphenated text form and the rest becomes the text. Example: for a 4-character
			// prefix and a 45-character string, start is 40, the GUID comes from characters 4 to
			// 39 and the text is the last 5 characters. If those 36 characters do not parse, the
			// Guid constructor throws FormatException.
			len = AspxBlock.CODE.Length;
			start = len + 36;
			
			if (start <= code.Length)
			{
				aspxBlock.AspxTextInner = code.Substring (start);
				aspxBlock.GUID = new System.Guid (code.Substring (len, 36));
			}
			else
			{
				// A string that carries the prefix but is too short to hold the 36-character GUID
				// is kept unchanged, prefix included, as the text.
				aspxBlock.AspxTextInner = code;
				aspxBlock.GUID = System.Guid.Empty;
			}
			
			return true;
		}

		/// <summary>
		/// 读取 枚举[AttachFileTypeControl] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref AttachFileTypeControl enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (AttachFileTypeControl) value;
		}

		/// <summary>
		/// 读取 枚举[AttachPermisionType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref AttachPermisionType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (AttachPermisionType) value;
		}

		/// <summary>
		/// 读取 枚举[AttachPromptType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref AttachPromptType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (AttachPromptType) value;
		}

		/// <summary>
		/// 读取 枚举[BPMCommandType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref BPMCommandType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (BPMCommandType) value;
		}

		/// <summary>
		/// 读取集合 [BPMDateCollection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual void Read (ref BPMDateCollection values)
		{
			int length = default (int);
			System.DateTime value = default (System.DateTime);
			
			int i = 0;
			
			// A null collection is created first, and items are then appended to whatever the
			// collection already holds; nothing is cleared.
			if (values == null)
			{
				values = new BPMDateCollection ();
			}
			
			length = 0;
			Read (ref length);
			
			// A count of -1 marks a null collection and replaces values with null, discarding the
			// instance that was created or passed in. If the count cannot be read, it stays 0 and
			// the collection comes back unchanged.
			if (length == -1)
			{
				values = null;
				return;
			}
			
			for (i = 0; i < length; i++)
			{
				// Each date is eight bytes of ticks. After a short read, each further date comes
				// back as DateTime.MinValue and is still added, so the loop adds one item per
				// counted entry.
				value = System.DateTime.MinValue;
				Read (ref value);
				values.Add (value);
			}
		}

		/// <summary>
		/// 读取 枚举[BPMEncodeType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref BPMEncodeType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (BPMEncodeType) value;
		}

		/// <summary>
		/// 读取 枚举[BPMLicenceType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref BPMLicenceType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (BPMLicenceType) value;
		}

		/// <summary>
		/// 读取集合 [BPMObjectNameCollection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual void Read (ref BPMObjectNameCollection values)
		{
			int length = default (int);
			string value = default (string);
			
			int i = 0;
			
			// Uses the same null handling and -1 convention as the date collection reader.
			if (values == null)
			{
				values = new BPMObjectNameCollection ();
			}
			
			length = 0;
			Read (ref length);
			
			if (length == -1)
			{
				values = null;
				return;
			}
			
			for (i = 0; i < length; i++)
			{
				// A string that fails to read keeps the string.Empty set here, so a truncated
				// stream pads the collection with empty names.
				value = string.Empty;
				Read (ref value);
				values.Add (value);
			}
		}

		/// <summary>
		/// 读取 枚举[BPMPermision] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref BPMPermision enumValue)
		{
			// Unlike most enum readers, this one reads an eight-byte long, so the writer must emit
			// this enum as 64 bits to keep later fields aligned.
			long value = default (long);
			
			value = (long) enumValue;
			Read (ref value);
			
			enumValue = (BPMPermision) value;
		}

		/// <summary>
		/// 读取对象 [CodeBlock] 实例到 Segment。
		/// </summary>
		/// <param name="codeBlock">CodeBlock对象实例</param>
		public virtual bool Read (ref CodeBlock codeBlock)
		{
			string code = default (string);
			int len = default (int);
			int start = default (int);
			bool success = default (bool);
			
			code = string.Empty;
			
			// The success flag is kept for the end rather than returned early. On a failed read,
			// code stays string.Empty rather than null, so the block is still filled and false
			// comes back at the end.
			success = Read (ref code);
			
			// As with AspxBlock, a null string gives a new empty block and false. The
			// prefix-and-GUID split below follows the same layout, using CodeBlock.CODE.
			if (code == null)
			{
				codeBlock = new CodeBlock ();
				return false;
			}
			
			if (codeBlock == null)
			{
				codeBlock = new CodeBlock ();
			}
			
			if (! code.StartsWith (CodeBlock.CODE, false, null))
			{
				codeBlock.CodeTextInner = code;
				codeBlock.GUID = System.Guid.Empty;
				
				return success;
			}
			
			len = CodeBlock.CODE.Length;
			start = len + 36;
			
			if (start <= code.Length)
			{
				codeBlock.CodeTextInner = code.Substring (start);
				codeBlock.GUID = new System.Guid (code.Substring (len, 36));
			}
			else
			{
				codeBlock.CodeTextInner = code;
				codeBlock.GUID = System.Guid.Empty;
			}
			
			return success;
		}

		/// <summary>
		/// 读取集合 [Int32Collection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual void Read (ref BPMIntCollection values)
		{
			int length = default (int);
			int value = default (int);
			
			int i = 0;
			
			// This reader has no null check and no -1 convention: values must be non-null, and a
			// negative count reads nothing. Elements are appended at four bytes each, and a short
			// read adds zeros.
			length = 0;
			Read (ref length);
			
			for (i = 0; i < length; i++)
			{
				value = 0;
				Read (ref value);
				values.Add (value);
			}
		}

		/// <summary>
		/// 读取集合 [PointCollection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual void Read (ref BPMPointCollection values)
		{
			int length = default (int);
			int x = default (int);
			int y = default (int);
			
			int i = 0;
			
			// Each point is two four-byte ints, x then y, so a count of 3 consumes 4 + 24 bytes.
			// The caller must pass a non-null collection, since Add is called on it directly.
			length = 0;
			Read (ref length);
			
			for (i = 0; i < length; i++)
			{
				x = 0;
				y = 0;
				Read (ref x);
				Read (ref y);
				
				values.Add (new System.Drawing.Point (x, y));
			}
		}

		/// <summary>
		/// 读取 枚举[DailyFrequencyType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref DailyFrequencyType enumValue)
		{
			// Reads four bytes like the other int-based enum readers, keeping the prior value on a
			// short read.
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (DailyFrequencyType) value;
		}

		/// <summary>
		/// 读取 枚举[DataSourceCapability] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref DataSourceCapability enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (DataSourceCapability) value;
		}

		/// <summary>
		/// 读取 枚举[ParameterCompareType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ParameterCompareType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ParameterCompareType) value;
		}

		/// <summary>
		/// 读取 枚举[ParameterUIBindType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ParameterUIBindType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ParameterUIBindType) value;
		}

		/// <summary>
		/// 读取 枚举[DBADUpdateType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref DBADUpdateType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (DBADUpdateType) value;
		}

		/// <summary>
		/// 读取 枚举[EventType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref EventType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (EventType) value;
		}

		/// <summary>
		/// 读取 枚举[FlowElementType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref FlowElementType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (FlowElementType) value;
		}

		/// <summary>
		/// 读取 枚举[FrequencyType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref FrequencyType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (FrequencyType) value;
		}

		/// <summary>
		/// 读取字节数组。
		/// </summary>
		/// <param name="buffer">字节数组</param>
		public virtual bool Read (out byte[] buffer)
		{
			// A length prefix of -2 is the null marker here, and it returns true even though no
			// payload follows. A prefix that fails to read stays 0, which yields an empty array
			// together with false.
			int length = default (int);
			bool success = default (bool);
			bool returnValue = default (bool);
			
			length = 0;
			success = Read (ref length);
			
			if (length == -2)
			{
				buffer = null;
				returnValue = true;
			}
			else
			{
				// Peek checks the whole payload at once, so a truncated block gives an empty array
				// and false, with the cursor at the window end, rather than a partial copy.
				// Example: a prefix of 10 with only 6 bytes left fails here.
				if (Peek (length))
				{
					buffer = new byte[length];
					
					// The payload is copied out, so the returned array does not share storage with
					// _buffer, unlike the Stream reader's result.
					Buffer.BlockCopy (_buffer, _position, buffer, 0, length);
					
					_position += length;
					
					returnValue = success;
				}
				else
				{
					buffer = new byte[0];
					
					returnValue = false;
				}
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取集合 [Int32Collection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual bool Read (out int[] values)
		{
			int length = default (int);
			int i = default (int);
			bool success = default (bool);
			bool valid = default (bool);
			
			length = 0;
			success = Read (ref length);
			
			// The shift turns the element count into a byte count at four per int, so all elements
			// are checked before any is read; a count of 3 needs 12 bytes. If they do not fit, the
			// result is an empty array and false, with the cursor at the window end.
			valid = Peek (length << 2);
			
			if (! valid)
			{
				values = new int[0];
				return false;
			}
			
			values = new int[length];
			
			for (i = 0; i < length; i++)
			{
				Read (ref values[i]);
			}
			
			return success;
		}

		/// <summary>
		/// 读取集合 [Int64Collection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual bool Read (out long[] values)
		{
			int length = default (int);
			int i = default (int);
			bool success = default (bool);
			bool valid = default (bool);
			
			length = 0;
			success = Read (ref length);
			
			// Eight bytes per long here, so a count of 3 needs 24 bytes.
			valid = Peek (length << 3);
			
			if (! valid)
			{
				values = new long[0];
				return false;
			}
			
			values = new long[length];
			
			for (i = 0; i < length; i++)
			{
				Read (ref values[i]);
			}
			
			return success;
		}

		/// <summary>
		/// 读取集合 [BooleanCollection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual bool Read (out bool[] values)
		{
			int length = default (int);
			int i = default (int);
			bool success = default (bool);
			bool valid = default (bool);
			
			length = 0;
			success = Read (ref length);
			
			// One byte per bool, so the element count is also the byte count; each byte reads as
			// true when it is nonzero.
			valid = Peek (length);
			
			if (! valid)
			{
				values = new bool[0];
				return false;
			}
			
			values = new bool[length];
			
			for (i = 0; i < length; i++)
			{
				Read (ref values[i]);
			}
			
			return success;
		}

		/// <summary>
		/// 读取集合 [StringCollection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual void Read (out string[] values)
		{
			int length = default (int);
			int i = default (int);
			
			length = 0;
			// There is no up-front size check here, because each string's size is only known from
			// its own prefix. If the count cannot be read the array is empty, and strings that
			// fail to read keep their default null.
			Read (ref length);
			values = new string[length];
			
			for (i = 0; i < length; i++)
			{
				Read (ref values[i]);
			}
		}

		/// <summary>
		/// 读取 枚举[DeadlineType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref DeadlineType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (DeadlineType) value;
		}

		/// <summary>
		/// 读取 枚举[FileTriggerType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref FileTriggerType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (FileTriggerType) value;
		}

		/// <summary>
		/// 读取 枚举[FormDataRelationshipType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref FormDataRelationshipType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (FormDataRelationshipType) value;
		}

		/// <summary>
		/// 读取 枚举[GetRootOUsType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref GetRootOUsType enumValue)
		{
			// This enum travels as a four-byte unsigned value through Read(ref uint). It takes the
			// same number of bytes as the int-based enums; only the cast differs.
			uint value = default (uint);
			
			value = (uint) enumValue;
			Read (ref value);
			
			enumValue = (GetRootOUsType) value;
		}

		/// <summary>
		/// 读取 枚举[HistoryTaskType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref HistoryTaskType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (HistoryTaskType) value;
		}

		/// <summary>
		/// 读取 枚举[JoinType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref JoinType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (JoinType) value;
		}

		/// <summary>
		/// 读取 枚举[LineType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref LineType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (LineType) value;
		}

		/// <summary>
		/// 读取 枚举[MessageCat] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref MessageCat enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (MessageCat) value;
		}

		/// <summary>
		/// 读取 枚举[MonthlyFrequencyType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref MonthlyFrequencyType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (MonthlyFrequencyType) value;
		}

		/// <summary>
		/// 读取 枚举[NodePermision] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref NodePermision enumValue)
		{
			// Read as an eight-byte long, like BPMPermision.
			long value = default (long);
			
			value = (long) enumValue;
			Read (ref value);
			
			enumValue = (NodePermision) value;
		}

		/// <summary>
		/// 读取 枚举[NotifyContentType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref NotifyContentType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (NotifyContentType) value;
		}

		/// <summary>
		/// 读取 枚举[NotifyType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref NotifyType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (NotifyType) value;
		}

		/// <summary>
		/// 读取 枚举[OutOfOfficeState] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref OutOfOfficeState enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (OutOfOfficeState) value;
		}

		/// <summary>
		/// 读取 枚举[OutServerElementType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref OutServerElementType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (OutServerElementType) value;
		}

		/// <summary>
		/// 读取 枚举[ParticipantPolicyType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ParticipantPolicyType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ParticipantPolicyType) value;
		}

		/// <summary>
		/// 读取 枚举[ParticipantType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ParticipantType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ParticipantType) value;
		}

		/// <summary>
		/// 读取 枚举[PathSplitType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref PathSplitType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (PathSplitType) value;
		}

		/// <summary>
		/// 读取 枚举[PostResultType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref PostResultType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (PostResultType) value;
		}

		/// <summary>
		/// 读取 枚举[ProcessConfirmType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ProcessConfirmType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ProcessConfirmType) value;
		}

		/// <summary>
		/// 读取 枚举[ProcessEndType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ProcessEndType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ProcessEndType) value;
		}

		/// <summary>
		/// 读取 枚举[ReportLinkType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ReportLinkType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ReportLinkType) value;
		}

		/// <summary>
		/// 读取 枚举[ReportViewType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ReportViewType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ReportViewType) value;
		}

		/// <summary>
		/// 读取 枚举[RuleType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref RuleType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (RuleType) value;
		}

		/// <summary>
		/// 读取 枚举[SecurityResType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref SecurityResType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (SecurityResType) value;
		}

		/// <summary>
		/// 读取 枚举[ServerAbility] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ServerAbility enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ServerAbility) value;
		}

		/// <summary>
		/// 读取 枚举[ServerType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref ServerType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (ServerType) value;
		}

		/// <summary>
		/// 读取 枚举[Sex] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref Sex enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (Sex) value;
		}

		/// <summary>
		/// 读取 枚举[StepProcessPermision] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref StepProcessPermision enumValue)
		{
			// Read through the unsigned four-byte reader, like GetRootOUsType.
			uint value = default (uint);
			
			value = (uint) enumValue;
			Read (ref value);
			
			enumValue = (StepProcessPermision) value;
		}

		/// <summary>
		/// 读取 枚举[StoreZoneType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref StoreZoneType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (StoreZoneType) value;
		}

		/// <summary>
		/// 读取 枚举[SystemLinkType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref SystemLinkType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (SystemLinkType) value;
		}

		/// <summary>
		/// 读取 枚举[TaskRuleProcessDefineType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref TaskRuleProcessDefineType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (TaskRuleProcessDefineType) value;
		}

		/// <summary>
		/// 读取 枚举[TaskState] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref TaskState enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (TaskState) value;
		}

		/// <summary>
		/// 读取 枚举[TimeoutActivityType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref TimeoutActivityType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (TimeoutActivityType) value;
		}

		/// <summary>
		/// 读取 枚举[TimeoutCalendarType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref TimeoutCalendarType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (TimeoutCalendarType) value;
		}

		/// <summary>
		/// Read timesheet day.
		/// </summary>
		public virtual bool Read (ref TimeSheetDay dayInfo)
		{
			// A null dayInfo is created first. The date is eight bytes of ticks followed by the
			// eight-byte _data value, and only the date read decides the result. Because the date
			// reader ignores its input, a short read resets Date to DateTime.MinValue while _data
			// keeps its old value.
			System.DateTime date = default (System.DateTime);
			ulong data = default (ulong);
			
			bool success = default (bool);
			
			if (dayInfo == null)
			{
				dayInfo = new TimeSheetDay ();
			}
			
			date = dayInfo.Date;
			data = dayInfo._data;
			
			success = Read (ref date);
			Read (ref data);
			
			dayInfo.Date = date;
			dayInfo._data = data;
			
			return success;
		}

		/// <summary>
		/// 读取 枚举[TransConditionType] 到 Segment。
		/// </summary>
		/// <param name="enumValue">枚举类型值</param>
		public virtual void Read (ref TransConditionType enumValue)
		{
			int value = default (int);
			
			value = (int) enumValue;
			Read (ref value);
			
			enumValue = (TransConditionType) value;
		}

		/// <summary>
		/// 读取对象 [Boolean] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref bool value)
		{
			bool returnValue = default (bool);
			
			// Any nonzero byte reads as true, so only 0 means false.
			if (Peek (1))
			{
				if (_buffer[_position++] == 0)
				{
					value = false;
				}
				else
				{
					value = true;
				}
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [Byte] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref byte value)
		{
			bool returnValue = default (bool);
			bool enough = default (bool);
			
			enough = Peek (1);
			
			if (enough)
			{
				value = _buffer[_position++];
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取集合 [StringCollection] 实例到 Segment。
		/// </summary>
		/// <param name="values">集合实例</param>
		public virtual void Read (ref StringCollection values)
		{
			string value = default (string);
			
			int length = default (int);
			
			int i = 0;
			
			// Follows the same conventions as the other collection readers: items are appended, -1
			// means null, and each element that fails to read is added as string.Empty.
			if (values == null)
			{
				values = new StringCollection ();
			}
			
			length = 0;
			Read (ref length);
			
			if (length == -1)
			{
				values = null;
				return;
			}
			
			for (i = 0; i < length; i++)
			{
				value = string.Empty;
				Read (ref value);
				values.Add (value);
			}
		}

		/// <summary>
		/// 读取对象 [DataTable] 实例到 Segment。
		/// </summary>
		/// <param name="table">数据表</param>
		public virtual bool Read (out DataTable table)
		{
			BinaryFormatter formatter = default (BinaryFormatter);
			System.IO.Stream stream = default (System.IO.Stream);
			System.IO.MemoryStream memoryStream = default (System.IO.MemoryStream);
			
			stream = memoryStream = new System.IO.MemoryStream ();
			
			try
			{
				// The table arrives as a length-prefixed BinaryFormatter payload, and the stream
				// wraps that slice of _buffer. When the block is short the stream is empty, and
				// Deserialize throws SerializationException instead of the method returning false.
				bool returnValue = Read (out stream);
				
				formatter = new BinaryFormatter ();
				// With this binder set, deserialization fails with SerializationException for any
				// type name outside DataTableBinder's allowlist.
				formatter.Binder = new DataTableBinder ();
				
				table = (DataTable) formatter.Deserialize (stream);
				
				return returnValue;
			}
			finally
			{
				if (memoryStream != null) memoryStream.Dispose ();
			}
		}

		/// <summary>
		/// 读取对象 [DateTime] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref System.DateTime value)
		{
			long num = default (long);
			
			bool success = default (bool);
			
			// The incoming value is not used as a default, so a short read gives
			// DateTime.MinValue. The eight bytes are raw ticks, so the result has
			// DateTimeKind.Unspecified, and ticks outside the DateTime range make the constructor
			// throw ArgumentOutOfRangeException.
			num = System.DateTime.MinValue.Ticks;
			
			success = Read (ref num);
			
			value = new System.DateTime (num);
			
			return success;
		}

		/// <summary>
		/// 读取对象 [Decimal] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref decimal value)
		{
			System.IO.MemoryStream stream = default (System.IO.MemoryStream);
			bool returnValue = default (bool);
			bool enough = default (bool);
			
			// A decimal takes a fixed 16 bytes in the layout that BinaryReader.ReadDecimal
			// expects. The reader runs over a non-writable view of exactly those bytes, and the
			// cursor is then advanced by hand.
			enough = Peek (16);
			
			if (enough)
			{
				stream = new System.IO.MemoryStream (_buffer, _position, 16, false);
				
				try
				{
					System.IO.BinaryReader reader = new System.IO.BinaryReader (stream);
					
					value = reader.ReadDecimal ();
					
					reader.Close ();
				}
				finally
				{
					if (stream != null) stream.Dispose ();
				}
				
				_position += 16;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [Double] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual unsafe bool Read (ref double value)
		{
			ulong num1 = default (ulong);
			ulong num2 = default (ulong);
			ulong ori = default (ulong);
			
			bool returnValue = default (bool);
			bool enough = default (bool);
			
			enough = Peek (8);
			
			if (enough)
			{
				// The low word goes through uint before widening so that a set top bit in byte 3
				// is not sign-extended into the upper 32 bits. Example: a byte 3 of 0x80 makes the
				// int negative, and a direct cast would turn the high half into all ones. The high
				// word needs no such cast, because its extension bits are shifted out by << 32.
				num1 = (ulong) (uint) (_buffer[_position] | (_buffer[_position + 1] << 8) | (_buffer[_position + 2] << 16) | (_buffer[_position + 3] << 24));
				num2 = (ulong) (_buffer[_position + 4] | (_buffer[_position + 5] << 8) | (_buffer[_position + 6] << 16) | (_buffer[_position + 7] << 24));
				
				ori = (num2 << 32) | num1;
				
				// The assembled 64 bits are reinterpreted as an IEEE 754 double without numeric
				// conversion, which is why the method needs the unsafe context.
				value = *((double *) &ori);
				
				_position += 8;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [Color] 实例到 Segment。
		/// </summary>
		/// <param name="color">对象实例</param>
		public virtual bool Read (ref System.Drawing.Color color)
		{
			int value = default (int);
			bool returnValue = default (bool);
			
			value = 0;
			
			returnValue = Read (ref value);
			
			// The int holds a packed ARGB value. A short read leaves 0, which FromArgb turns into
			// fully transparent black.
			color = System.Drawing.Color.FromArgb (value);
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [Font] 实例到 Segment。
		/// </summary>
		/// <param name="font">对象实例</param>
		public virtual bool Read (ref System.Drawing.Font font)
		{
			string familyName = default (string);
			float size = default (float);
			int style = default (int);
			int unit = default (int);
			byte charSet = default (byte);
			bool isVasial = default (bool);
			
			bool success = default (bool);
			
			familyName = string.Empty;
			// These defaults apply to each field whose read fails. Fields come in the order family
			// name, size, style, unit, character set and vertical flag, and only the family name
			// read decides the result.
			size = 8.25f;
			style = (int) System.Drawing.FontStyle.Regular;
			unit = (int) System.Drawing.GraphicsUnit.Point;
			charSet = 0;
			isVasial = false;
			
			success = Read (ref familyName);
			Read (ref size);
			Read (ref style);
			Read (ref unit);
			Read (ref charSet);
			Read (ref isVasial);
			
			// The style and unit ints are cast to their enums without validation, so the writer
			// must have stored them from FontStyle and GraphicsUnit values.
			font = new System.Drawing.Font (familyName, size, (System.Drawing.FontStyle) style, (System.Drawing.GraphicsUnit) unit, charSet, isVasial);
			
			return success;
		}

		/// <summary>
		/// 读取对象 [Point] 实例到 Segment。
		/// </summary>
		/// <param name="point">对象实例</param>
		public virtual  bool Read (ref System.Drawing.Point point)
		{
			int x = default (int);
			int y = default (int);
			bool success = default (bool);
			
			x = 0;
			y = 0;
			
			// A point is eight bytes, x then y, and only the read of x decides the result.
			success = Read (ref x);
			Read (ref y);
			
			point = new System.Drawing.Point (x, y);
			
			return success;
		}

		/// <summary>
		/// 读取对象 [Guid] 实例到 Segment。
		/// </summary>
		/// <param name="guid">对象实例</param>
		public virtual bool Read (ref System.Guid guid)
		{
			string value = default (string);
			bool returnValue = default (bool);
			
			// A Guid travels as a string here, not as 16 raw bytes. The default text parses to
			// Guid.Empty when the read fails. A -1 or -2 prefix yields null, which the Guid
			// constructor rejects with ArgumentNullException.
			value = Guid.Empty.ToString ();
			
			returnValue = Read (ref value);
			
			guid = new System.Guid (value);
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [Int16] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref short value)
		{
			bool success = default (bool);
			bool enough = default (bool);
			
			enough = Peek (2);
			
			if (enough)
			{
				// Reads two little-endian bytes, and the cast wraps: FF FF gives -1 and FF 7F
				// gives 32767.
				value = (short) (_buffer[_position] | (_buffer[_position + 1] << 8));
				
				_position += 2;
				
				success = true;
			}
			else
			{
				success = false;
			}
			
			return success;
		}

		/// <summary>
		/// 读取对象 [Int32] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref int value)
		{
			bool success = default (bool);
			bool enough = default (bool);
			
			enough = Peek (4);
			
			if (enough)
			{
				// Little-endian, with byte 0 the least significant. Bytes 01 02 00 00 give 0x0201
				// = 513, and a top byte of 0xFF sets the sign bit, so FF FF FF FF gives -1.
				value = _buffer[_position] | (_buffer[_position + 1] << 8) | (_buffer[_position + 2] << 16) | (_buffer[_position + 3] << 24);
				
				_position += 4;
				
				success = true;
			}
			else
			{
				success = false;
			}
			
			return success;
		}

		/// <summary>
		/// 读取对象 [Int64] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref long value)
		{
			long buffer1 = default (long);
			long buffer2 = default (long);
			bool returnValue = default (bool);
			bool enough = default (bool);
			
			enough = Peek (8);
			
			if (enough)
			{
				// Bytes 1 to 3 are widened to long before shifting, so byte 3 shifted by 24 stays
				// positive and the low word never sign-extends; byte 0 needs no cast. The high
				// word is shifted into bits 32 to 63 and ORed in.
				buffer1 = _buffer[_position] | ((long) _buffer[_position + 1]) << 8 | ((long) _buffer[_position + 2]) << 16 | ((long) _buffer[_position + 3]) << 24;
				buffer2 = _buffer[_position + 4] | ((long) _buffer[_position + 5]) << 8 | ((long) _buffer[_position + 6]) << 16 | ((long) _buffer[_position + 7]) << 24;
				
				value = (buffer2 << 32) | buffer1;
				
				_position += 8;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取长度前缀的数据块，作为只读内存流返回。
		/// </summary>
		/// <param name="stream">数据流</param>
		public virtual bool Read (out System.IO.Stream stream)
		{
			int length = default (int);
			bool enough = default (bool);
			bool success = default (bool);
			bool returnValue = default (bool);
			
			length = 0;
			success = Read (ref length);
			// A length that cannot be read stays 0, so a zero-length stream still comes back,
			// together with false. When the payload fits, the stream is a read-only view over
			// _buffer at the cursor. The cursor moves past the payload at once, and the stream
			// keeps its own position, so reading it later does not move the segment.
			enough = Peek (length);
			
			if (enough)
			{
				stream = new System.IO.MemoryStream (_buffer, _position, length, false);
				
				// Seek to the End
				_position += length;
				
				returnValue = success;
			}
			else
			{
				// A short payload gives an empty MemoryStream and false, with the cursor already
				// at the window end from Peek.
				stream = new System.IO.MemoryStream ();
				
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [Single] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual unsafe bool Read (ref float value)
		{
			uint _value = default (uint);
			bool returnValue = default (bool);
			bool enough = default (bool);
			
			enough = Peek (4);
			
			if (enough)
			{
				// Four little-endian bytes are reinterpreted as the bits of an IEEE 754 single.
				// The uint casts keep the shifts unsigned.
				_value = _buffer[_position] | ((uint) _buffer[_position + 1]) << 8 | ((uint) _buffer[_position + 2]) << 16 | ((uint) _buffer[_position + 3]) << 24;
				
				value = *((float *) &_value);
				
				_position += 4;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [String] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref string value)
		{
			int num = default (int);
			bool enough = default (bool);
			
			// The prefix is checked up front so that a missing prefix returns false with value
			// untouched.
			enough = Peek (4);
			
			if (! enough)
			{
				return false;
			}
			
			num = -2;
			Read (ref num);
			
			// A prefix of 0 means the empty string, and -1 and -2 both mean null. Any other value
			// is a byte count, not a character count, decoded with the package's encoding.
			// Example: if that encoding were UTF-8, a prefix of 6 over two three-byte characters
			// would give a 2-character string.
			switch (num)
			{
			case 0:
				value = string.Empty;
				break;
			case -2:
			case -1:
				value = null;
				break;
			default:
				// A byte count larger than what remains returns false with value untouched. The
				// cursor is left at the window end, and the four prefix bytes have already been
				// consumed.
				if (! Peek (num))
				{
					return false;
				}
				
				value = _package._encoding.GetString (_buffer, _position, num);
				
				// Seek to the End
				_position += num;
				
				break;
			}
			
			return true;
		}

		/// <summary>
		/// 读取 枚举[TypeCode] 到 Segment。
		/// </summary>
		/// <param name="value">枚举类型值</param>
		public virtual void Read (ref TypeCode value)
		{
			// A TypeCode is stored in one byte, unlike the four-byte enums, so a short read gives
			// TypeCode.Empty.
			byte code = default (byte);
			
			code = 0;
			Read (ref code);
			
			value = (TypeCode) code;
		}

		/// <summary>
		/// 读取对象 [UInt16] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref ushort value)
		{
			bool returnValue = default (bool);
			
			if (Peek (2))
			{
				// Two little-endian bytes with no sign, so FF FF gives 65535.
				value = (ushort) (_buffer[_position] | (_buffer[_position + 1] << 8));
				
				_position += 2;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [UInt32] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref uint value)
		{
			bool returnValue = default (bool);
			bool enough = default (bool);
			
			enough = Peek (4);
			
			if (enough)
			{
				// Same layout as the int reader but unsigned, so FF FF FF FF gives 4294967295.
				value = _buffer[_position] | ((uint) _buffer[_position + 1]) << 8 | ((uint) _buffer[_position + 2]) << 16 | ((uint) _buffer[_position + 3]) << 24;
				
				_position += 4;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取对象 [UInt64] 实例到 Segment。
		/// </summary>
		/// <param name="value">对象实例</param>
		public virtual bool Read (ref ulong value)
		{
			ulong num1 = default (ulong);
			ulong num2 = default (ulong);
			
			bool returnValue = default (bool);
			
			if (Peek (8))
			{
				// Uses the same two-word assembly as the double reader, with the same uint cast on
				// the low word, but keeps the bits as an integer.
				num1 = (ulong) (uint) (_buffer[_position] | (_buffer[_position + 1] << 8) | (_buffer[_position + 2] << 16) | (_buffer[_position + 3] << 24));
				num2 = (ulong) (_buffer[_position + 4] | (_buffer[_position + 5] << 8) | (_buffer[_position + 6] << 16) | (_buffer[_position + 7] << 24));
				
				value = (num2 << 32) | num1;
				
				// Seek to the End
				_position += 8;
				
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		/// <summary>
		/// 读取泛型变量。
		/// </summary>
		/// <param name="value">泛型变量</param>
		public virtual  void ReadObject (ref object value)
		{
			byte code = default (byte);
			byte etc = default (byte);
			byte[] buffer = default (byte[]);
			CodeBlock codeBlock = default (CodeBlock);
			AspxBlock aspxBlock = default (AspxBlock);
			System.Guid guid = default (System.Guid);
			bool boolValue = default (bool);
			byte byteValue = default (byte);
			short shortValue = default (short);
			ushort ushortValue = default (ushort);
			int intValue = default (int);
			uint uintValue = default (uint);
			long longValue = default (long);
			ulong ulongValue = default (ulong);
			float floatValue = default (float);
			double doubleValue = default (double);
			decimal decimalValue = default (decimal);
			System.DateTime dateTimeValue = default (System.DateTime);
			string stringValue = default (string);
			System.TypeCode typeCode = default (System.TypeCode);

			// A one-byte TypeCode tag selects the payload reader, so values read here must start
			// with that tag. A tag that cannot be read stays 0, which is TypeCode.Empty, and value
			// becomes null.
			code = 0;
			Read (ref code);
			typeCode = (System.TypeCode) code;
			
			switch (typeCode)
			{
			// Empty and DBNull carry no payload bytes after the tag.
			case System.TypeCode.Empty:
				value = null;
				
				break;
			case System.TypeCode.DBNull:
				value = DBNull.Value;
				
				break;
			case System.TypeCode.Boolean:
				boolValue = false;
				Read (ref boolValue);
				
				value = boolValue;
				
				break;
			case System.TypeCode.Byte:
				byteValue = 0;
				Read (ref byteValue);
				
				value = byteValue;
				
				break;
			case System.TypeCode.Int16:
				shortValue = 0;
				Read (ref shortValue);
				
				value = shortValue;
				
				break;
			case System.TypeCode.UInt16:
				ushortValue = 0;
				Read (ref ushortValue);
				
				value = ushortValue;
				
				break;
			case System.TypeCode.Int32:
				intValue = 0;
				Read (ref intValue);
				
				value = intValue;
				
				break;
			case System.TypeCode.UInt32:
				uintValue = 0;
				Read (ref uintValue);
				
				value = uintValue;
				
				break;
			case System.TypeCode.Int64:
				longValue = 0;
				Read (ref longValue);
				
				value = longValue;
				
				break;
			case System.TypeCode.UInt64:
				ulongValue = 0;
				Read (ref ulongValue);
				
				value = ulongValue;
				
				break;
			case System.TypeCode.Single:
				floatValue = 0;
				Read (ref floatValue);
				
				value = floatValue;
				
				break;
			case System.TypeCode.Double:
				doubleValue = 0;
				Read (ref doubleValue);
				
				value = doubleValue;
				
				break;
			case System.TypeCode.Decimal:
				decimalValue = new decimal (0);
				Read (ref decimalValue);
				
				value = decimalValue;
				
				break;
			case System.TypeCode.DateTime:
				// The DateTime.Now default is always overwritten by the date reader; a short read
				// yields DateTime.MinValue.
				dateTimeValue = DateTime.Now;
				Read (ref dateTimeValue);
				
				value = dateTimeValue;
				
				break;
			case System.TypeCode.String:
				stringValue = null;
				Read (ref stringValue);
				
				value = stringValue;
				
				break;
			// An Object tag is followed by a second byte that picks one of the four forms below:
			// 240 a Guid string, 128 a CodeBlock, 129 an AspxBlock, 241 a length-prefixed byte
			// array. Any other second byte leaves value as passed in.
			case System.TypeCode.Object:
				etc = 0;
				Read (ref etc);
				
				if (etc == 240)
				{
					guid = System.Guid.Empty;
					Read (ref guid);
					
					value = guid;
				}
				else if (etc == 128)
				{
					codeBlock = new CodeBlock ();
					// The CodeBlock and AspxBlock readers apply their prefix-and-GUID split here
					// as well.
					Read (ref codeBlock);
					
					value = codeBlock;
				}
				else if (etc == 129)
				{
					aspxBlock = new AspxBlock ();
					Read (ref aspxBlock);
					
					value = aspxBlock;
				}
				else if (etc == 241)
				{
					// The byte-array branch follows the -2 null convention of Read(out byte[]), so
					// value can become null here too.
					Read (out buffer);
					
					value = buffer;
				}
				
				break;
			// TypeCodes without a case, such as Char or SByte, consume only the tag byte, leave
			// value as passed in and read no payload bytes.
			default:
				break;
			}
		}

		public int Version
		{
			get
			{
				return _version;
			}
		}

		/// <summary>
		/// Resolves each type named in the payload and lets BinaryFormatter bind only allowlisted
		/// types. A name that does not resolve, or that resolves to any other type, throws
		/// SerializationException and stops deserialization.
		/// </summary>
		private sealed class DataTableBinder : SerializationBinder
		{
			public override Type BindToType (string assemblyName, string typeName)
			{
				// Passing false for throwOnError makes an unknown name yield null, which then
				// falls through to the SerializationException below.
				Type type = Type.GetType (typeName + ", " + assemblyName, false);
				
				if (type != null && IsAllowed (type))
				{
					return type;
				}
				
				throw new SerializationException ("Type is not allowed: " + typeName);
			}

			private static bool IsAllowed (Type type)
			{
				// Arrays, including nested ones, are judged by their innermost element type, so
				// DataTable[] is allowed whenever DataTable is.
				while (type.IsArray)
				{
					type = type.GetElementType ();
				}
				
				// From the assembly that defines DataTable, only DataTable itself,
				// PropertyCollection, enums and types in the System.Data.SqlTypes namespace are
				// allowed.
				if (type.Assembly == typeof (DataTable).Assembly)
				{
					return type == typeof (DataTable) || type == typeof (PropertyCollection) || type.IsEnum || type.Namespace == "System.Data.SqlTypes";
				}
				
				// Outside that assembly, only types from the core library that defines object are
				// considered at all.
				if (type.Assembly != typeof (object).Assembly)
				{
					return false;
				}
				
				// Among core types, primitives, enums and the listed value-like types are allowed;
				// the rest are allowed only when they sit in the System.Collections or
				// System.Globalization namespace.
				if (type.IsPrimitive || type.IsEnum || type == typeof (string) || type == typeof (decimal) || type == typeof (DateTime) || type == typeof (DateTimeOffset) || type == typeof (TimeSpan) || type == typeof (Guid) || type == typeof (DBNull))
				{
					return true;
				}
				
				return type.Namespace == "System.Collections" || type.Namespace == "System.Globalization";
			}
		}
	}
}
