/*
 * A buffer descriptor with sequential layout so it can be marshaled to native code. Constructors
 * allocate unmanaged HGlobal memory, and Dispose releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace BPM
{
	namespace Security
	{
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct SecBuffer : IDisposable 
		{
			public int cbBuffer; // Size of the buffer, in bytes    
			public int BufferType; // Type of the buffer
			public IntPtr pvBuffer; // Pointer to the buffer    
        
			/// <summary>
			/// Allocates bufferSize uninitialized bytes typed as a token, to be filled later.
			/// </summary>
			public SecBuffer(int bufferSize)
			{
				cbBuffer = bufferSize;
				BufferType = (int) SecBufferType.SECBUFFER_TOKEN;
				pvBuffer = Marshal.AllocHGlobal(bufferSize);
			}
        
			public SecBuffer(byte[] secBufferBytes) 
			{
				cbBuffer = secBufferBytes.Length;
				BufferType = (int) SecBufferType.SECBUFFER_TOKEN;
				pvBuffer = Marshal.AllocHGlobal(cbBuffer);
				// Copies the managed bytes into the new block; a 16-byte array gives cbBuffer 16.
				Marshal.Copy(secBufferBytes, 0, pvBuffer, cbBuffer);
			}
        
			public SecBuffer(byte[] secBufferBytes, SecBufferType bufferType) 
			{
				cbBuffer = secBufferBytes.Length;
				BufferType = (int) bufferType;
				pvBuffer = Marshal.AllocHGlobal(cbBuffer);
				Marshal.Copy(secBufferBytes, 0, pvBuffer, cbBuffer);
			}
        
			public void Dispose() 
			{
				// The pointer is zeroed after freeing, so a repeated Dispose on this same copy
				// does nothing. Copies of the struct still hold the old pointer.
				if (pvBuffer != IntPtr.Zero) 
				{
					Marshal.FreeHGlobal(pvBuffer);
					pvBuffer = IntPtr.Zero;
				}
			}    
        
		}
	}
}
