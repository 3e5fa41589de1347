using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace BPM
{
	/// <summary>
	/// Package method calculate buffer length 
	/// </summary>
	public class PackageCalc : Package
	{
		/// <summary>
		/// Running byte total. Nothing in this class resets it, so Length covers every call made on
		/// this instance.
		/// </summary>
		protected int _length;

        /// <summary>
        /// Calculator for a package with the given flag; Length starts with the package head.
        /// </summary>
        /// <param name="flag">flag</param>
        public PackageCalc(PackageFlag flag)
            : base(flag, true)
        {
            _length = PackageHeadLength;
        }

        /// <summary>
        /// BeginSegment
        /// </summary>
        /// <param name="ver">version</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeginSegment(ushort ver)
		{
			// Each segment adds a fixed 6-byte header, whatever the version.
			_length += 6;
        }

        /// <summary>
        /// End package
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EndPackage()
		{
        }

        /// <summary>
        /// End segment
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EndSegment()
		{
        }

        /// <summary>
        /// Write collection
        /// </summary>
        /// <param name="collection">collection</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(IPackableCollection collection)
		{
			// Measures a collection as one segment holding its count (4 bytes), followed by each
			// item's own bytes.
			BeginSegment();

			Write(collection.Count);

			EndSegment();

			// Items are measured one after another and are not wrapped in this segment. An empty
			// collection costs only the segment and its count.
			foreach (IPackableItem item in collection)
				Write(item);
        }
        
        /// <summary>
        /// Write item
        /// </summary>
        /// <param name="item">item</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(IPackableItem item)
		{
			// The item replays its own Write calls against this calculator. Its size therefore
			// stays correct only while the item writes the same sequence here as it does to a real
			// package.
			item.Write(this);
        }

        /// <summary>
        /// Write boolean
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(bool value)
		{
			_length += 1;
        }

        /// <summary>
        /// Write byte
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(byte value)
		{
			_length += 1;
        }

        /// <summary>
        /// Write decimal
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(decimal value)
		{
			// A decimal always takes 16 bytes.
			_length += 16;
        }

        /// <summary>
        /// Write double
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(double value)
		{
			_length += 8;
        }

        /// <summary>
        /// Write short
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(short value)
		{
			_length += 2;
        }

        /// <summary>
        /// Write int
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(int value)
		{
			_length += 4;
        }

        /// <summary>
        /// Write long
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(long value)
		{
			_length += 8;
        }

        /// <summary>
        /// Write stream
        /// </summary>
        /// <param name="stream">stream</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(Stream stream)
		{
			// 4-byte length prefix plus the stream's full length, whatever its current position.
			_length += 4 + (int)stream.Length;
        }

        /// <summary>
        /// Write float
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(float value)
		{
			_length += 4;
        }

        /// <summary>
        /// Write string
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(string value)
		{
            // Write(1) resolves to the int overload, so this adds the 4-byte length prefix.
            Write(1);

			// A null string costs only the 4-byte prefix.
			if (value == null)
				return;

			// Counts encoded bytes, not characters. For example, "abc" in a one-byte-per-character
			// encoding costs 4 + 3 = 7 bytes.
			_length += _encoding.GetByteCount(value);
        }

        /// <summary>
        /// Write type code
        /// </summary>
        /// <param name="typeCode">type code</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(TypeCode typeCode)
		{
			_length += 1;
        }

        /// <summary>
        /// Write ushort
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(ushort value)
		{
			_length += 2;
        }

        /// <summary>
        /// Write uint
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(uint value)
		{
			_length += 4;
        }

        /// <summary>
        /// Write ulong
        /// </summary>
        /// <param name="value">value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(ulong value)
		{
			_length += 8;
        }

        /// <summary>
        /// Write byte[]
        /// </summary>
        /// <param name="buffer">byte[]</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(byte[] buffer)
		{
			// 4-byte length prefix plus one byte per element. An empty array costs 4.
			_length += 4 + buffer.Length;
        }

        /// <summary>
        /// Write int[]
        /// </summary>
        /// <param name="values">int[]</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(int[] values)
		{
			// 4-byte count plus 4 bytes per int (shift by 2 multiplies by 4). For example, 3
			// values cost 4 + 12 = 16.
			_length += 4 + (values.Length << 2);
        }

        /// <summary>
        /// Write enum
        /// </summary>
        /// <param name="enumValue">enum value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteIEnum(Enum enumValue)
		{
			// An enum written this way always takes 4 bytes, whatever its underlying type.
			_length += 4;
        }

        /// <summary>
        /// Write 64-bit enum
        /// </summary>
        /// <param name="enumValue">enum value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteLEnum(Enum enumValue)
		{
			// The 64-bit enum form always takes 8 bytes.
			_length += 8;
        }

        /// <summary>
        /// Package length
        /// </summary>
        public override int Length
		{ 
			[MethodImpl(MethodImplOptions.NoInlining)]
            get 
			{
				return _length;
			}
		}
    }
}
