/*
 * Holds the server, user, password, port and trusted-connection settings of a database connection.
 * Parse fills them from a semicolon-separated connection string, and Read fills them from a
 * Package segment. Parse creates a new instance and assigns each recognised key through the
 * properties. Write and Read store the same five fields in one fixed order inside a single
 * segment, so the two methods must keep that order in step.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BPM;

namespace BPM
{
    /// <summary>
	/// Summary description for CnnData.
	/// </summary>
    public class CnnData : BPMObject 
    {
        #region Variables

        private string _password;
        private int    _port;
        private string _server;
        private bool   _trustedConnection;
        private string _uid;       

        #endregion //Variables		

        /// <summary>
        /// Builds a new instance from the connection string. Fields with no recognised key keep
        /// their defaults: null strings, port 0 and false. A repeated key overwrites the earlier
        /// value, so "Server=a;Server=b" gives Server "b". A whitespace-only string passes the
        /// empty check and yields an instance with all defaults.
        /// </summary>
        public static CnnData Parse(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new BPMException(BPMExceptionType.ConnectionStringEmpty);

            CnnData cnn = new CnnData();
      
            string[] pairs = connectionString.Split(';');
            foreach (string pair in pairs)
            {
                if (string.IsNullOrEmpty(pair))
                    continue;

                // A pair must split into exactly two parts. A value that itself contains '=', such
                // as "Pwd=a=b", splits into three parts, and the whole pair is dropped.
                string[] extract = pair.Split('=');
                if (extract.Length != 2)
                    continue;

                if (string.IsNullOrEmpty(extract[0]))
                    continue;

                // Keys are trimmed and lowercased, so " User ID " and "USER ID" both match "user
                // id". Values keep their case and lose only their outer spaces.
                string key  =  extract[0].Trim().ToLower();
                string val  =  extract[1].Trim();
                
                if (key == "server" || key == "data source" || key == "dsn")
                {
                    cnn.Server = val;
                } else if (key == "user id")
                {
                    cnn.UID = val;
                } else if (key == "password" || key == "pwd")
                {
                    cnn.Password = val;
                }
                else if (key == "port")
                {
                    int port;
                    // A non-numeric port such as "Port=abc" is skipped, which leaves any earlier
                    // port or 0.
                    if (!int.TryParse(val, out port))
                        continue;

                    cnn.Port = port;
                }
                else if (key == "integrated security")
                {
                    // "true" and "SSPI", matched under NameCompare.EquName, set a trusted
                    // connection; any other value sets a non-trusted one.
                    if (NameCompare.EquName(val, "true") || NameCompare.EquName(val, "sspi"))
                        cnn.TrustedConnection = true;
                    else
                        cnn.TrustedConnection = false;
                }
                else
                {
                    //No me interesan mas parametros de la connection
                }
            }

            return cnn;
        }

        #region serialización

        /// <summary>
        /// Inicio método Read
        /// </summary>		
        public override void Read(Package pkg)
        {
            // Fields are read in the order Write stores them: server, uid, password, port, then
            // the trusted flag. A change to the order in one method needs the same change in the
            // other.
            Segment segment1 = pkg.ReadSegment();           
            {
                segment1.Read(ref _server);
            }
            {
                segment1.Read(ref _uid);
            }
            {
                segment1.Read(ref _password);
            }

            {
                segment1.Read(ref _port);
            }

            {
                segment1.Read(ref _trustedConnection);
            }          
        }

        /// <summary>
        /// Inicio método Write
        /// </summary>
        public override void Write(Package pkg)
        {
            // The segment is begun without a version number, and Read does not check one.
            pkg.BeginSegment();     
            {
                pkg.Write(_server);
            }
            {
                pkg.Write(_uid);
            }

            {
                pkg.Write(_password);
            }

            {
                pkg.Write(_port);
            }

            {
                pkg.Write(_trustedConnection);
            }
            
            pkg.EndSegment();
        }

        #endregion //Serialización		

        #region Properties
	
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }//set
        }

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }//set
        }
	
        public string Server
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;
            }//set
        }

        public bool TrustedConnection
        {
            get
            {
               return _trustedConnection;
            }
            set
            {
                _trustedConnection = value;
            }//set
        }

        public string UID
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }//set
        }



        #endregion //Properties
    }
}
