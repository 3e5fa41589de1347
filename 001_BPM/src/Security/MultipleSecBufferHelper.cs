/*
 * Pairs a non-empty byte buffer with its SecBufferType; a null or empty buffer throws
 * ArgumentException.
 */
using System;

namespace BPM.Security
{
	public struct MultipleSecBufferHelper
	{
		public byte[] Buffer;
		public SecBufferType BufferType;

		public MultipleSecBufferHelper(byte[] buffer, SecBufferType bufferType)
		{
			if (buffer == null || buffer.Length == 0) throw new ArgumentException();
			this.Buffer = buffer;
			this.BufferType = bufferType;
		}
	}
}
