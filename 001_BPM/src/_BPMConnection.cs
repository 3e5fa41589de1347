/*
 * Holds one TCP connection to a server, along with the server, port, language and account values
 * that describe it. Open connects with a bounded wait and stores the socket only once the connect
 * succeeds. Close releases the socket, and IsOpen reports only whether a socket is currently
 * stored.
 */
using System;
using System.Net.Sockets;

namespace BPM
{
    public class _BPMConnection
    {
        public const int DefaultPort = 1580;
        
        protected String _language;
        protected int _port;
        protected String _server;
        protected System.Net.Sockets.Socket _socket;
        protected String _uid;
        /// <summary>
        /// Number of seconds Open waits for the connect. The default of 30 gives a wait of 30 *
        /// 1000 = 30000 milliseconds.
        /// </summary>
        public int ConnectionTimeout;

        public bool IsOpen
        {
            get
            {
                bool result;

                // Checks only that a socket is stored, not that the remote side is still
                // connected.
                if (_socket != null)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                return result;
            }
        }

        public String Language
        {
            get { return _language; }
        }

        public int Port
        {
            get { return _port; }
        }

        public String Server
        {
            get { return _server; }
        }

        public System.Net.Sockets.Socket Socket
        {
            get { return _socket; }
        }

        public String UID
        {
            get { return _uid; }
        }
        
        public _BPMConnection()
        {
            _language = "CN";
            _port = DefaultPort;
            this.ConnectionTimeout = 30;
        }

        /// <summary>
        /// Opens the socket to the server and port within ConnectionTimeout seconds.
        /// </summary>
        public void Open(String server, int port)
        {
            // Server and port are recorded before connecting, so they keep the requested values
            // even when Open throws.
            _server = server;
            _port = port;
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult result = socket.BeginConnect(server, port, null, null);
                // On timeout, the BPMException thrown here is caught by the general catch below,
                // which closes the socket and rethrows it unchanged.
                if (!result.AsyncWaitHandle.WaitOne(this.ConnectionTimeout * 1000))
                {
                    throw new BPMException(BPMExceptionType.ConnectServerFailedTimeout, server, port);
                }
                socket.EndConnect(result);
            }
            catch (SocketException)
            {
                socket.Close();
                throw new BPMException(BPMExceptionType.ConnectServerFailed, server, port);
            }
            catch
            {
                socket.Close();
                throw;
            }
            // Reached only after EndConnect succeeds, so a failed attempt leaves the stored socket
            // as it was.
            _socket = socket;
        }

        public void Close()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
        }

    }
}
