/*
 * Builds, sends, receives, saves and loads binary packages held in one growable byte array with a
 * single cursor that both reads and writes move. To build a package, WritePackageHead writes the
 * header with a zero length placeholder. Write calls, grouped by BeginSegment/EndSegment pairs,
 * then fill the body, and EndPackage patches the real length into the header from the cursor. The
 * params constructor does all of this in two passes: it first measures with a PackageCalc, then
 * writes into a buffer sized to that measure. On the receiving side, InnerReceive, the byte[]
 * constructor and Load fill the buffer, take the flag from byte 8 and leave the cursor at the body
 * for ReadSegment and the Read methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Specialized;

using BPM.Collections;

namespace BPM
{
	/// <summary>
	/// 	BPM 服务器与 Web 服务器之间通讯的数据包。包头：[前缀 2 bytes][包长度 int(4 bytes)][类型 2 bytes][标志 1 byte]，其后为各数据段。
	/// </summary>
	public class Package
	{
        /// <summary>
        /// Empty marker type: when an instance appears in the constructor's value list, the current
        /// segment is closed and a new one is opened, even if no value follows.
        /// </summary>
        public class SegmentSeprator
        {

        }
        /// <summary>
        /// Shared marker instance that callers place in the constructor's value list; the
        /// constructor only tests the type, so any instance works the same.
        /// </summary>
        public static SegmentSeprator Seprator = new SegmentSeprator();
        /// <summary>
        /// Encoding used by Write(string); every constructor sets it to a default UnicodeEncoding,
        /// which writes UTF-16 in little-endian order.
        /// </summary>
        internal Encoding _encoding;
        /// <summary>
        /// Backing array for the whole package, header included; it can be longer than Length, so
        /// only the first Length bytes are package data.
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// Current size of _buffer; the Capacity setter only ever raises it.
        /// </summary>
        private int _capacity;
        /// <summary>
        /// Flag that WritePackageHead and Send copy into header byte 8, and that is refreshed from
        /// byte 8 after receiving or loading.
        /// </summary>
        protected PackageFlag _flag;
        /// <summary>
        /// Single cursor shared by every Read and Write method, so interleaving reads and writes
        /// moves the same offset.
        /// </summary>
        private int _position;
        /// <summary>
        /// Offset of the open segment's 4-byte size field, or -1 before any segment starts; it is a
        /// single field, so each EndSegment must follow its BeginSegment before the next segment
        /// begins.
        /// </summary>
        private int _curSegmentStartIndex;
        /// <summary>
        /// Bytes in the header: 2 prefix + 4 length + 2 type + 1 flag.
        /// </summary>
        public const ushort PackageHeadLength = 9;
        /// <summary>
        /// Smallest capacity that InnerReceive grows to when the incoming package is larger than
        /// the buffer.
        /// </summary>
        public const ushort RecvPieceSize = 2048;

        #region 构造
        /// <summary>
        /// Starts with 2048 bytes, which is enough for the 9-byte header; InnerReceive grows the
        /// buffer once the header gives a larger length.
        /// </summary>
        public Package()
            : this(0x800)
        {
        }

        /// <summary>
        /// Wraps received bytes; the array is copied, so later changes to the argument don't affect
        /// this package.
        /// </summary>
        public Package(byte[] buffer)
        {
            this._curSegmentStartIndex = -1;
            this._encoding = new UnicodeEncoding();
            this._flag = PackageFlag.InfoDefine;
            int bufferLen = buffer.Length;
            // Capacity is set while the cursor is 0, so the setter copies nothing, and the loop
            // below copies every byte.
            this.Capacity = bufferLen;
            for (int i = 0; i < bufferLen; i++)
            {
                this._buffer[i] = buffer[i];
            }
            // The flag is read back from byte 8 and the cursor is left at the first body byte,
            // ready for ReadSegment.
            this._flag = this.PackageFlagInBuffer;
            this.SeekBody();
        }

        /// <summary>
        /// Creates an empty package with the given buffer size and no header written; the caller
        /// must call WritePackageHead before writing the body.
        /// </summary>
        public Package(int capacity)
        {
            this.Capacity = capacity;
            this._flag = PackageFlag.InfoDefine;
            this._curSegmentStartIndex = -1;
            this._encoding = new UnicodeEncoding();
            this._flag = PackageFlag.InfoDefine;
        }

        /// <summary>
        /// Reads the whole file into the buffer through Load; any failure surfaces as a
        /// BPMException of type ReadFileErr.
        /// </summary>
        public Package(string fileName)
        {
            this._curSegmentStartIndex = -1;
            this._encoding = new UnicodeEncoding();
            this._flag = PackageFlag.InfoDefine;
            this.Load(fileName);
        }

        /// <summary>
        /// Sets the flag and the encoding but allocates no buffer, so Capacity stays 0 until
        /// something sets it.
        /// </summary>
        internal Package(PackageFlag flag, bool noinit)
        {
            this._encoding = new UnicodeEncoding();
            this._flag = PackageFlag.InfoDefine;
            this._curSegmentStartIndex = -1;
            this._flag = flag;
        }

        /// <summary>
        /// Same as the three-argument constructor with the PackOneSegment flag.
        /// </summary>
        public Package(PackageType type, params object[] list)
            : this(PackageFlag.PackOneSegment, type, list)
        {
        }

        /// <summary>
        /// Serialises the values into one finished package. Consecutive plain values share a
        /// segment, packable items and collections write their own layout outside any open segment,
        /// and a Seprator forces a segment break. For example, (type, "a", 5, Seprator, true) gives
        /// segment 1 = ["a", 5] and segment 2 = [true]. A value of any type not tested below writes
        /// nothing.
        /// </summary>
        public Package(PackageFlag flag, PackageType type, params object[] list)
        {
            this._encoding = new UnicodeEncoding();
            this._flag = PackageFlag.InfoDefine;
            this._curSegmentStartIndex = -1;
            this._flag = flag;
            // With no values the package is just the 9-byte header, with a length of 9.
            if (list == null || list.Length == 0)
            {
                this.Capacity = PackageHeadLength;
                WritePackageHead(type);
                this.EndPackage();
                return;
            }
            Package recipient = null;
            // Pass 0 runs the exact same writes against a PackageCalc, and pass 1 sizes this
            // buffer to its Length and repeats them here. Both passes therefore must write
            // identical bytes, so the order of the tests below must not depend on the pass.
            for (int pass = 0; pass < 2; pass++)
            {
                if (pass == 0)
                {
                    recipient = new PackageCalc(flag);
                }
                else
                {
                    // The header is written only in pass 1, after the buffer exists; the value 9
                    // is not added to the measured length.
                    this.Capacity = recipient.Length;
                    WritePackageHead(type);
                    recipient = this;
                }
                // Tracks whether a segment opened by OpenSegment is still waiting for its
                // EndSegment.
                bool inSegment = false;
                foreach (object value in list)
                {
                    // Packable items come before every type test, so an object that is both an
                    // item and, say, a Stream is written through its own Write method.
                    IPackableItem item = value as IPackableItem;
                    if (item != null)
                    {
                        CloseSegment(recipient, ref inSegment);
                        item.Write(recipient);
                        continue;
                    }
                    // A collection writes its count in a segment of its own and then its items, so
                    // any open segment is closed first.
                    IPackableCollection items = value as IPackableCollection;
                    if (items != null)
                    {
                        CloseSegment(recipient, ref inSegment);
                        recipient.Write(items);
                        continue;
                    }
                    // Plain values join the open segment or start one; each is written by the
                    // matching typed Write overload.
                    if (value is string)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((string)value);
                        continue;
                    }
                    if (value is int)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((int)value);
                        continue;
                    }
                    if (value is long)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((long)value);
                        continue;
                    }
                    if (value is bool)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((bool)value);
                        continue;
                    }
                    if (value is DateTime)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((DateTime)value);
                        continue;
                    }
                    if (value is Stream)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((Stream)value);
                        continue;
                    }
                    if (value is DataTable)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((DataTable)value);
                        continue;
                    }
                    if (value is byte[])
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((byte[])value);
                        continue;
                    }
                    if (value is int[])
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((int[])value);
                        continue;
                    }
                    if (value is long[])
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((long[])value);
                        continue;
                    }
                    if (value is bool[])
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((bool[])value);
                        continue;
                    }
                    if (value is string[])
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((string[])value);
                        continue;
                    }
                    if (value is StringCollection)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((StringCollection)value);
                        continue;
                    }
                    if (value is BPMDateCollection)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((BPMDateCollection)value);
                        continue;
                    }
                    // Enums backed by int take 4 bytes; every other underlying type, including
                    // byte or short, is widened and written as an 8-byte long.
                    if (value is Enum)
                    {
                        OpenSegment(recipient, ref inSegment);
                        Type underlyingType = Enum.GetUnderlyingType(value.GetType());
                        if (underlyingType == typeof(int))
                        {
                            recipient.WriteIEnum((Enum)value);
                            continue;
                        }
                        recipient.WriteLEnum((Enum)value);
                        continue;
                    }
                    if (value is Guid)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((Guid)value);
                        continue;
                    }
                    // Closes the current segment and opens a new one at once, so two separators in
                    // a row produce an empty segment of 6 bytes.
                    if (value is SegmentSeprator)
                    {
                        CloseSegment(recipient, ref inSegment);
                        recipient.BeginSegment();
                        inSegment = true;
                        continue;
                    }
                    // A null value is written as a null string, the length marker -2 with no
                    // characters.
                    if (value == null)
                    {
                        OpenSegment(recipient, ref inSegment);
                        recipient.Write((string)null);
                    }
                }
                // Closes the last open segment so that its size field gets patched.
                CloseSegment(recipient, ref inSegment);
            }
            // Patches the total length into header bytes 2..5; this runs only once, after pass 1
            // has written into this buffer.
            this.EndPackage();
        }
        #endregion

        /// <summary>
        /// Begins a segment only when none is open, so that runs of plain values share one segment.
        /// </summary>
        private static void OpenSegment(Package recipient, ref bool inSegment)
        {
            if (!inSegment)
            {
                recipient.BeginSegment();
                inSegment = true;
            }
        }

        /// <summary>
        /// Ends the open segment, if there is one, and clears the flag so the next plain value
        /// starts a fresh segment.
        /// </summary>
        private static void CloseSegment(Package recipient, ref bool inSegment)
        {
            if (inSegment)
            {
                recipient.EndSegment();
                inSegment = false;
            }
        }

        /// <summary>
        /// Begins a segment with version 0.
        /// </summary>
        public virtual void BeginSegment()
        {
            this.BeginSegment(0);
        }

        /// <summary>
        /// Writes a size placeholder of -1 and then the version shifted left by 4 into a ushort, so
        /// the low 4 bits are 0 and versions above 4095 lose their top bits. For example, ver 1
        /// gives 0x0010.
        /// </summary>
        public virtual void BeginSegment(ushort ver)
        {
            this._curSegmentStartIndex = this._position;
            this.Write(-1);
            this.Write((ushort)(ver << 4));
        }

        /// <summary>
        /// Saves the cursor, writes it as the total length at offset 2, and restores it. The cursor
        /// must be at the end of the data, because everything before it counts toward Length.
        /// </summary>
        public virtual void EndPackage()
        {
            int position = this._position;
            this.Seek(2);
            this.Write(position);
            this.Seek(position);
        }

        /// <summary>
        /// Overwrites the placeholder with the segment's full size, counting the 6 header bytes.
        /// For example, a segment starting at 9 that holds one int ends at 19, so 19 - 9 = 10 is
        /// written at offset 9. The subtraction reads the cursor after the Seek and before the
        /// Write, while it still equals the start offset.
        /// </summary>
        public virtual void EndSegment()
        {
            int position = this._position;
            this.Seek(this._curSegmentStartIndex);
            this.Write((int)(position - this._position));
            this.Seek(position);
        }

        /// <summary>
        /// Returns a copy of exactly Length bytes taken from the header, so it is only meaningful
        /// after EndPackage or after a complete receive.
        /// </summary>
        public byte[] GetBuffer()
        {
            int length = this.Length;
            byte[] buffer = new byte[length];
            for (int i = 0; i < length; i++)
            {
                buffer[i] = this._buffer[i];
            }
            return buffer;
        }

        /// <summary>
        /// Reads from the socket until the byte count reaches the length in the header. The length
        /// is unknown until 9 bytes have arrived, so the first reads simply fill the buffer. On a
        /// closed connection or a socket error it throws, and the error message includes the
        /// milliseconds spent waiting.
        /// </summary>
        public virtual void InnerReceive(_BPMConnection cn)
        {
            int count = 0;
            int length = 0;
            int size = 0;
            this.SeekHead();
            int startTick = Environment.TickCount;
            while (true)
            {
                // Only once the full header is present can Length be trusted; before that, bytes
                // 2..5 may still be zero or partial.
                if (this._position >= PackageHeadLength)
                {
                    length = this.Length;
                    if (this._position >= length)
                    {
                        break;
                    }
                    // The buffer grows only when it is full and the package needs more. The new
                    // size is min(length, max(2 × capacity, 2048)). For a length of 10000 starting
                    // at 2048, it grows to 4096, then 8192, then 10000.
                    if (length > this._capacity && this._position >= this._capacity)
                    {
                        this.Capacity = (int)Math.Min((long)length, Math.Max((long)this._capacity * 2, (long)RecvPieceSize));
                    }
                }
                // Asks for at most 2048 bytes, and never more than the space left in the buffer.
                size = 0x800 > (this._capacity - this._position) ? (this._capacity - this._position) : 0x800;
                try
                {
                    count = cn.Socket.Receive(this._buffer, this._position, size, SocketFlags.None);
                }
                catch (Exception exception)
                {
                    string message = string.Format(BPM.TextMessage.exInnerReceive, exception.Message, Environment.TickCount - startTick);
                    throw new BPMException(BPMExceptionType.RecvDataFromServerFailed, cn.Server, cn.Port, message);
                }
                this._position += count;
                // Receive returning 0 means the peer closed the connection before the whole
                // package arrived, which is treated as a receive failure.
                if (count == 0)
                {
                    throw new BPMException(BPMExceptionType.RecvDataFromServerFailed, cn.Server, cn.Port, "");
                }
            }
            // Takes the flag from header byte 8 and puts the cursor at the body, as the byte[]
            // constructor does.
            this._flag = this.PackageFlagInBuffer;
            this.SeekBody();
        }

        /// <summary>
        /// Reads the whole file into the buffer, with the file size as capacity, and positions for
        /// reading the body. Errors are wrapped in a BPMException of type ReadFileErr that carries
        /// the file name and the original message; the reader and the stream are closed on every
        /// path.
        /// </summary>
        public void Load(string fileName)
        {
            FileStream input = null;
            BinaryReader reader = null;
            try
            {
                input = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(input);
                int length = (int)input.Length;
                this.Capacity = length;
                reader.Read(this._buffer, 0, length);
                this._flag = this.PackageFlagInBuffer;
                this.SeekBody();
            }
            catch (Exception exception)
            {
                throw new BPMException(BPMExceptionType.ReadFileErr, new object[] { fileName, exception.Message });
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (input != null)
                {
                    input.Close();
                }
            }
        }

        /// <summary>
        /// Checks the space left against Capacity, not against Length, so bytes past the package's
        /// end but inside the buffer still count.
        /// </summary>
        internal bool Peek(int bytes)
        {
            return ((this._capacity - this._position) >= bytes);
        }

        /// <summary>
        /// Mirrors Write(IPackableCollection): first a segment holding the item count, then that
        /// many items. Each one is created by the collection, read through its own Read method, and
        /// added with InterAdd.
        /// </summary>
        public virtual void Read(IPackableCollection collection)
        {
            Segment segment = this.ReadSegment();
            int count = 0;
            segment.Read(ref count);
            int index = 0;
            while (index < count)
            {
                IPackableItem newItem = (IPackableItem)collection.GetNewItem();
                this.Read(newItem);
                collection.InterAdd(newItem);
                index++;
            }
        }

        /// <summary>
        /// Delegates to the item, which reads its own fields from this package's cursor.
        /// </summary>
        public virtual void Read(IPackableItem item)
        {
            item.Read(this);
        }

        /// <summary>
        /// Reads a little-endian int. When fewer than 4 bytes remain in the buffer, it returns 0
        /// without moving the cursor.
        /// </summary>
        internal int ReadInt()
        {
            int num = 0;
            if (this.Peek(4))
            {
                this._position += 4;
                num = (this._buffer[this._position - 4] | (this._buffer[this._position - 3] << 8)) | (this._buffer[this._position - 2] << 16) | (this._buffer[this._position - 1] << 24);
            }
            return num;
        }

        /// <summary>
        /// Reads a segment header (4-byte total size, 2-byte word with the version in bits 4 and
        /// up) and returns a Segment over the body, skipping the cursor past it.
        /// </summary>
        public Segment ReadSegment()
        {
            int headSize = this.ReadInt();
            int entireSegmentSize = this.ReadUInt16();
            int size = entireSegmentSize & 15;
            int ver = entireSegmentSize >> 4;
            // When the low nibble is 2, the 6 bytes just read are dropped and the next header is
            // read from the bytes that follow.
            if (size == 2)
            {
                return this.ReadSegment();
            }
            // The size field counts its own 6 header bytes, so the body is the size minus 6. A
            // result below 0, such as the -1 placeholder of a segment that was never ended, is
            // clamped to an empty body.
            int bodySize = headSize - 6;
            if (bodySize < 0)
            {
                bodySize = 0;
            }
            Segment segment = new Segment(this, this._buffer, this._position, bodySize, ver);
            this._position += bodySize;
            return segment;
        }

        /// <summary>
        /// Reads 2 bytes in little-endian order and advances the cursor by 2, with no bounds check
        /// of its own.
        /// </summary>
        public ushort ReadUInt16()
        {
            this._position += 2;
            return (ushort)(this._buffer[this._position - 2] | (this._buffer[this._position - 1] << 8));
        }

        /// <summary>
        /// Receives one package on the connection. A package whose header type is Exception is
        /// turned into a thrown BPMException instead of being returned.
        /// </summary>
        public static Package Receive(_BPMConnection cn)
        {
            Package item = new Package();
            item.InnerReceive(cn);
            if (item.Type == PackageType.Exception)
            {
                throw new BPMException(item);
            }
            return item;
        }

        /// <summary>
        /// Writes the first Length bytes to the file. With overwrite false, FileMode.CreateNew
        /// makes the call fail if the file exists, and that failure is wrapped as WriteFileErr.
        /// </summary>
        public void Save(string fileName, bool overwrite)
        {
            FileStream output = null;
            BinaryWriter writer = null;
            try
            {
                if (overwrite)
                {
                    output = new FileStream(fileName, FileMode.Create);
                }
                else
                {
                    output = new FileStream(fileName, FileMode.CreateNew);
                }
                writer = new BinaryWriter(output);
                writer.Write(this._buffer, 0, this.Length);
            }
            catch (Exception exception)
            {
                throw new BPMException(BPMExceptionType.WriteFileErr, new object[] { fileName, exception.Message });
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (output != null)
                {
                    output.Close();
                }
            }
        }

        /// <summary>
        /// Moves the shared cursor with no range check; later reads or writes at that offset rely
        /// on the caller.
        /// </summary>
        public void Seek(int position)
        {
            this._position = position;
        }

        public void SeekBody()
        {
            this._position = PackageHeadLength;
        }

        public void SeekHead()
        {
            this._position = 0;
        }

        /// <summary>
        /// Sends the first Length bytes in chunks of up to 2048, leaving the cursor at Length. Any
        /// socket error is wrapped as SendDataToServerFailed with the server and port.
        /// </summary>
        public virtual void Send(_BPMConnection cn)
        {
            int length = 0;
            try
            {
                // Copies the current flag into header byte 8 first, so a change made through Flag
                // after the header was written is still sent.
                this.PackageFlagInBuffer = this._flag;
                length = this.Length;
                this.SeekHead();
                while (this._position < length)
                {
                    int size =  2048 > (length - this._position) ? (length - this._position) : 2048;
                    // Socket.Send may accept fewer bytes than asked, so the cursor advances by the
                    // count actually sent and the loop resends the rest.
                    this._position += cn.Socket.Send(this._buffer, this._position, size, SocketFlags.None);
                }
            }
            catch (Exception exception)
            {
                throw new BPMException(BPMExceptionType.SendDataToServerFailed, new object[] { cn.Server, cn.Port, exception.Message });
            }
        }

        /// <summary>
        /// Writes one string. A block with a non-empty GUID is written as CODE, then the GUID in
        /// its 36-character form, then the text; otherwise only the text is written, and a null
        /// block is written as a null string (-2).
        /// </summary>
        public virtual void Write(AspxBlock aspxBlock)
        {
            if (aspxBlock == null)
            {
                this.Write((string)null);
            }
            else if (aspxBlock.GUID != Guid.Empty)
            {
                this.Write(string.Concat(AspxBlock.CODE, aspxBlock.GUID.ToString(), aspxBlock.AspxText));
            }
            else
            {
                this.Write(aspxBlock.AspxText);
            }
        }

        /// <summary>
        /// Writes a count and then each date as ticks. A null collection writes a count of -1,
        /// which sets it apart from an empty one with a count of 0.
        /// </summary>
        public virtual void Write(BPMDateCollection values)
        {
            if (values != null)
            {
                this.Write(values.Count);
                foreach (DateTime time in values)
                {
                    this.Write(time);
                }
            }
            else
            {
                this.Write(-1);
            }
        }

        /// <summary>
        /// Same layout as Write(AspxBlock): CODE, then the GUID, then the text as one string when
        /// the GUID is set, and the plain text otherwise.
        /// </summary>
        public virtual void Write(CodeBlock codeBlock)
        {
            if (codeBlock == null)
            {
                this.Write((string)null);
            }
            else if (codeBlock.GUID != Guid.Empty)
            {
                this.Write(string.Concat(CodeBlock.CODE, codeBlock.GUID.ToString(), codeBlock.CodeText));
            }
            else
            {
                this.Write(codeBlock.CodeText);
            }
        }

        public virtual void Write(BPMIntCollection values)
        {
            this.Write(values.Count);
            foreach (int num in values)
            {
                this.Write(num);
            }
        }

        /// <summary>
        /// Writes a count and then X and Y as two ints per point, 8 bytes each.
        /// </summary>
        public virtual void Write(BPMPointCollection values)
        {
            this.Write(values.Count);
            foreach (Point point in values)
            {
                this.Write(point.X);
                this.Write(point.Y);
            }
        }

        /// <summary>
        /// The count goes in a segment of its own, which is closed before the items are written,
        /// because each item may open its own segments and only one can be open at a time.
        /// </summary>
        public virtual void Write(IPackableCollection collection)
        {
            this.BeginSegment();
            this.Write(collection.Count);
            this.EndSegment();
            foreach (IPackableItem item in collection)
            {
                this.Write(item);
            }
        }

        public virtual void Write(IPackableItem item)
        {
            item.Write(this);
        }

        /// <summary>
        /// A null day is replaced by a new default TimeSheetDay, so a reader always finds a date
        /// followed by the data.
        /// </summary>
        public virtual void Write(TimeSheetDay dayInfo)
        {
            if (dayInfo == null)
            {
                dayInfo = new TimeSheetDay();
            }
            this.Write(dayInfo.Date);
            this.Write(dayInfo._data);
        }

        /// <summary>
        /// Writes one byte: 1 for true, 0 for false.
        /// </summary>
        public virtual void Write(bool value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = value ? ((byte)1) : ((byte)0);
        }

        public virtual void Write(byte value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = value;
        }

        /// <summary>
        /// Writes a count and then each string; a null collection is written as a count of -1.
        /// </summary>
        public virtual void Write(StringCollection values)
        {
            if (values != null)
            {
                this.Write(values.Count);
                foreach (string str in values)
                {
                    this.Write(str);
                }
            }
            else
            {
                this.Write(-1);
            }
        }

        /// <summary>
        /// Serialises the table with BinaryFormatter into a memory stream, then writes it as a
        /// length-prefixed block through Write(Stream), which rewinds the stream first.
        /// </summary>
        public virtual void Write(DataTable table)
        {
            MemoryStream serializationStream = new MemoryStream();
            try
            {
                new BinaryFormatter().Serialize(serializationStream, table);
                this.Write(serializationStream);
            }
            finally
            {
                if (serializationStream != null)
                {
                    serializationStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes the colour as its 32-bit ARGB value.
        /// </summary>
        public virtual void Write(Color color)
        {
            int argb = color.ToArgb();
            this.Write(argb);
        }

        /// <summary>
        /// Writes six fields in a fixed order that a reader must follow: family name (string), size
        /// (float), style (int), unit (int), GDI charset (byte), vertical flag (bool).
        /// </summary>
        public virtual void Write(Font font)
        {
            this.Write(font.FontFamily.Name);
            this.Write((float)font.Size);
            this.Write((int)font.Style);
            this.Write((int)font.Unit);
            this.Write(font.GdiCharSet);
            this.Write(font.GdiVerticalFont);
        }

        public virtual void Write(Point point)
        {
            this.Write(point.X);
            this.Write(point.Y);
        }

        /// <summary>
        /// Writes 8 bytes with the least significant byte first; the ulong overload below uses the
        /// same layout.
        /// </summary>
        public virtual void Write(long value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)value;
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 8);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x10);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x18);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x20);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 40);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x30);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x38);
        }

        public virtual void Write(ulong value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)value;
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 8);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x10);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x18);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x20);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 40);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x30);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x38);
        }

        /// <summary>
        /// Writes a 4-byte length and then the raw bytes, so an empty array takes only the 4 bytes
        /// of a zero length.
        /// </summary>
        public virtual void Write(byte[] buffer)
        {
            int count = buffer.Length;
            this.Write(count);
            System.Buffer.BlockCopy(buffer, 0, this._buffer, this._position, count);
            this._position += count;
        }

        public virtual void Write(TypeCode typeCode)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)typeCode;
        }

        /// <summary>
        /// Writes the GUID as its 36-character string, which takes 4 + 72 = 76 bytes.
        /// </summary>
        public virtual void Write(Guid guid)
        {
            this.Write(guid.ToString());
        }

        /// <summary>
        /// Writes a 4-byte length and then the stream's content.
        /// </summary>
        public virtual void Write(Stream stream)
        {
            int count = (int)stream.Length;
            this.Write(count);
            // A stream that was just written, such as the one in Write(DataTable), sits at its
            // end. Rewinding is what lets the Read below copy its bytes rather than read nothing.
            if (stream.CanSeek)
            {
                stream.Seek((long)0, SeekOrigin.Begin);
            }
            stream.Read(this._buffer, this._position, count);
            this._position += count;
        }

        /// <summary>
        /// Each of the array overloads here writes a 4-byte count and then each element through the
        /// matching scalar overload.
        /// </summary>
        public virtual void Write(int[] values)
        {
            int count = values.Length;
            this.Write(count);
            for (int i = 0; i < count; i++)
            {
                this.Write(values[i]);
            }
        }

        public virtual void Write(long[] values)
        {
            int length = values.Length;
            this.Write(length);
            for (int i = 0; i < length; i++)
            {
                this.Write(values[i]);
            }
        }

        public virtual void Write(bool[] values)
        {
            int count = values.Length;
            this.Write(count);
            for (int i = 0; i < count; i++)
            {
                this.Write(values[i]);
            }
        }

        /// <summary>
        /// Each element goes through Write(string), so a null element is written as -2 and the
        /// other elements keep their places.
        /// </summary>
        public virtual void Write(string[] values)
        {
            int length = values.Length;
            this.Write(length);
            for (int i = 0; i < length; i++)
            {
                this.Write(values[i]);
            }
        }

        /// <summary>
        /// Writes only Ticks as 8 bytes; DateTimeKind is not part of Ticks, so it is not carried.
        /// </summary>
        public virtual void Write(DateTime value)
        {
            this.Write(value.Ticks);
        }

        /// <summary>
        /// Lets BinaryWriter encode the decimal's 16 bytes straight into the buffer at the cursor
        /// through a MemoryStream opened over that range.
        /// </summary>
        public virtual void Write(decimal value)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream(this._buffer, this._position, 0x10);
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(value);
                writer.Close();
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
            // The MemoryStream keeps its own position, so the package cursor is moved past the 16
            // bytes by hand.
            this._position += 0x10;
        }

        /// <summary>
        /// Writes the IEEE 754 bit pattern of the double, least significant byte first.
        /// </summary>
        public virtual void Write(double value)
        {
            ulong num;
            byte[] buffer;
            int pos;
            num = (ulong)BitConverter.DoubleToInt64Bits(value);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 8);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0x10);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0x18);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0x20);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 40);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0x30);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0x38);
        }

        public virtual void Write(short value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)value;
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 8);
        }

        /// <summary>
        /// Writes little-endian: 10 becomes 0A 00 00 00, and -1 becomes FF FF FF FF.
        /// </summary>
        public virtual void Write(int value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)value;
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 8);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x10);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x18);
        }

        /// <summary>
        /// Turns the float into its 32-bit pattern through a GetBytes/ToInt32 round trip, which
        /// uses the machine's byte order both ways, and then writes that pattern least significant
        /// byte first.
        /// </summary>
        public virtual void Write(float value)
        {
            uint num;
            byte[] buffer;
            int pos;
            num = (uint)BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 0);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >> 8);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >>  16);
            (buffer = this._buffer)[pos = this._position++] = (byte)(num >>  24);
        }

        /// <summary>
        /// Writes a byte count and then the UTF-16 code units. Null is written as -2 with no bytes,
        /// while an empty string is written as 0, so the two stay apart.
        /// </summary>
        public virtual void Write(string value)
        {
            if (value == null)
            {
                this.Write(-2);
                return;
            }
            int charCount = value.Length;
            // Each UTF-16 code unit is 2 bytes, so "ab" gives a count of 4 followed by 61 00 62
            // 00, 8 bytes in all.
            int byteCount = charCount << 1;
            this.Write(byteCount);
            this._encoding.GetBytes(value, 0, charCount, this._buffer, this._position);
            this._position += byteCount;
        }

        public virtual void Write(ushort value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)value;
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 8);
        }

        public virtual void Write(uint value)
        {
            byte[] buffer;
            int pos;
            (buffer = this._buffer)[pos = this._position++] = (byte)value;
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 8);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x10);
            (buffer = this._buffer)[pos = this._position++] = (byte)(value >> 0x18);
        }

        /// <summary>
        /// Writes the enum as a 4-byte int; the constructor uses this only for int-backed enums.
        /// </summary>
        public virtual void WriteIEnum(Enum enumValue)
        {
            int value = (int)Convert.ChangeType(enumValue, typeof(int));
            this.Write(value);
        }

        /// <summary>
        /// Writes the enum widened to an 8-byte long. A ulong-backed value above long.MaxValue
        /// makes Convert throw an OverflowException.
        /// </summary>
        public virtual void WriteLEnum(Enum enumValue)
        {
            long value = (long)Convert.ChangeType(enumValue, typeof(long));
            this.Write(value);
        }

        /// <summary>
        /// Writes a one-byte TypeCode tag and then the value in that type's layout. For example,
        /// int 5 becomes the Int32 tag followed by 05 00 00 00, 5 bytes in all. A null value writes
        /// only Empty, and DBNull writes only DBNull.
        /// </summary>
        public virtual void WriteObject(object value)
        {
            if (value == null)
            {
                this.Write(TypeCode.Empty);
                return;
            }
            if (Convert.IsDBNull(value))
            {
                this.Write(TypeCode.DBNull);
                return;
            }
            // Type codes that have no case below, such as Char or SByte, write only the tag byte.
            TypeCode code = System.Type.GetTypeCode(value.GetType());
            this.Write(code);
            switch (code)
            {
                case TypeCode.Boolean:
                    this.Write((bool)value);
                    return;

                case TypeCode.Double:
                    this.Write((double)value);
                    return;

                case TypeCode.Int32:
                    this.Write((int)value);
                    return;

                case TypeCode.UInt32:
                    this.Write((uint)value);
                    return;

                case TypeCode.Int64:
                    this.Write((long)value);
                    return;

                case TypeCode.UInt64:
                    this.Write((ulong)value);
                    return;

                case TypeCode.Single:
                    this.Write((float)value);
                    return;

                case TypeCode.Int16:
                    this.Write((short)value);
                    return;

                case TypeCode.UInt16:
                    this.Write((ushort)value);
                    return;

                case TypeCode.Decimal:
                    this.Write((decimal)value);
                    return;

                case TypeCode.String:
                    this.Write(value as string);
                    return;

                case TypeCode.DateTime:
                    this.Write((DateTime)value);
                    return;

                case TypeCode.Byte:
                    this.Write((byte)value);
                    return;

                // Object-typed values get a second marker byte after the Object tag (240, 241, 128
                // or 129) that tells which layout follows. Any other object writes only the Object
                // tag.
                case TypeCode.Object:
                    if (value is Guid)
                    {
                        this.Write((byte)240);
                        this.Write((System.Guid)value);
                        return;
                    }
                    if (value is byte[])
                    {
                        this.Write((byte)241);
                        this.Write((byte[])value);
                        return;
                    }
                    if (value is CodeBlock)
                    {
                        this.Write((byte)128);
                        this.Write(value as CodeBlock);
                        return;
                    }
                    if (value is AspxBlock)
                    {
                        this.Write((byte)129);
                        this.Write(value as AspxBlock);
                    }
                    return;
            }
        }

        /// <summary>
        /// Writes the header from offset 0 and leaves the cursor at 9. The length field is written
        /// as 0 here and must later be filled in by EndPackage.
        /// </summary>
        public void WritePackageHead(PackageType type)
        {
            this.SeekHead();
            this.Write((ushort)13634);
            this.Write(0);
            this.Write((ushort)type);
            this.Write((byte)this._flag);
        }

        #region 属性 Buffer, Capacity, Flag, Length, PackageSuccess, Position, Prefix, Type
        /// <summary>
        /// Returns the internal array itself, not a copy, and it may be longer than Length.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return this._buffer;
            }
        }

        /// <summary>
        /// Setting a value at or below the current capacity does nothing.
        /// </summary>
        public int Capacity
        {
            get
            {
                return this._capacity;
            }
            set
            {
                byte[] buffer;
                if (value > this._capacity)
                {
                    buffer = new byte[value];
                    // Only the bytes before the cursor survive the move to the larger array.
                    // Growing the buffer is therefore done with the cursor at the end of the data,
                    // as InnerReceive does when the buffer is full.
                    if (!(this._position <= 0))
                    {
                        System.Buffer.BlockCopy(this._buffer, 0, buffer, 0, this._position);
                    }
                    this._buffer = buffer;
                    this._capacity = value;
                }
            }
        }

        public PackageFlag Flag
        {
            get
            {
                return this._flag;
            }
            set
            {
                this._flag = value;
            }
        }

        /// <summary>
        /// Reads the little-endian total length from bytes 2..5. Before EndPackage these bytes
        /// still hold the 0 written by WritePackageHead.
        /// </summary>
        public virtual int Length
        {
            get
            {
                return ((this._buffer[2] | (this._buffer[3] << 8)) | (this._buffer[4] << 0x10)) | (this._buffer[5] << 0x18);
            }
        }

        /// <summary>
        /// Returns a new header-only package of type Fail, 9 bytes long, on each call.
        /// </summary>
        public static Package PackageFail
        {
            get
            {
                return new Package(PackageType.Fail, new object[0]);
            }
        }

        /// <summary>
        /// Reads or writes header byte 8; Send uses the setter and the receiving paths use the
        /// getter.
        /// </summary>
        protected virtual PackageFlag PackageFlagInBuffer
        {
            get
            {
                return (PackageFlag)this._buffer[8];
            }
            set
            {
                this._buffer[8] = (byte)value;
            }
        }

        /// <summary>
        /// Returns a new header-only package of type Success, 9 bytes long, on each call.
        /// </summary>
        public static Package PackageSuccess
        {
            get
            {
                return new Package(PackageType.Success, new object[0]);
            }
        }

        public int Position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        /// <summary>
        /// Reads the 2-byte value at offset 0 that WritePackageHead writes.
        /// </summary>
        public ushort Prefix
        {
            get
            {
                return (ushort)(this._buffer[0] | (this._buffer[1] << 8));
            }
        }

        /// <summary>
        /// Reads the package type from bytes 6..7, little-endian.
        /// </summary>
        public PackageType Type
        {
            get
            {
                return (PackageType)(this._buffer[6] | (this._buffer[7] << 8));
            }
        }
        #endregion
    }
}
