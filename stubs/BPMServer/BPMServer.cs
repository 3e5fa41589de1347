// Stand-in for the BPM server, which cannot be had here. It listens on 127.0.0.1 and answers
// each request package on the same connection: a Success package carrying the request's body
// back unchanged, or, for a request of type UnKnow or with a wrong prefix, an Exception package
// holding a BPMException of type PackageFormatError.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BPM;

namespace BPMServer
{
	public static class BPMServerStub
	{
		/// <summary>
		/// The server side of one accepted connection.
		/// </summary>
		private class ClientConnection : _BPMConnection
		{
			public ClientConnection(Socket socket)
			{
				_socket = socket;
			}
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : _BPMConnection.DefaultPort;
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("BPM server stand-in listening on 127.0.0.1:" + port);
			Serve(listener);
		}

		/// <summary>
		/// Accepts connections until the listener is stopped, each served on its own thread.
		/// </summary>
		public static void Serve(TcpListener listener)
		{
			try
			{
				while (true)
				{
					ClientConnection cn = new ClientConnection(listener.AcceptSocket());
					new Thread(() => Answer(cn)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private static void Answer(ClientConnection cn)
		{
			try
			{
				while (true)
				{
					Package request = new Package();
					request.InnerReceive(cn);
					Package reply;
					if (request.Prefix != 13634 || request.Type == PackageType.UnKnow)
					{
						reply = new Package(PackageType.Exception, new BPMException(BPMExceptionType.PackageFormatError));
					}
					else
					{
						byte[] bytes = request.GetBuffer();
						bytes[6] = (byte)PackageType.Success;
						bytes[7] = 0;
						reply = new Package(bytes);
					}
					reply.Send(cn);
				}
			}
			catch (BPMException)
			{
				// The client closed the connection.
			}
			finally
			{
				cn.Close();
			}
		}
	}
}
