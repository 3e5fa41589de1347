/*
 * Abstract base for a role that carries a short name and a full name. It copies both names from
 * another role and stores them in a Package segment, with the full name first and the name second.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using BPM;

namespace BPM
{
    /// <summary>
    /// Summary description for _Role.
    /// </summary>
    public abstract class _Role : BPMObject
    {
        #region Variables

        private string _name;
        private string _fullName;

        #endregion // Variables

        protected _Role()
        {

        }

        /// <summary>
        /// Copies only FullName and Name. A null role throws NullReferenceException on the first
        /// property access.
        /// </summary>
        public void CopyFrom(_Role role)
        {
            this.FullName = role.FullName;
            this.Name = role.Name;
        }

        #region Serialization

        public override void Read(Package pkg)
        {
            Segment s = pkg.ReadSegment();
            {
                s.Read(ref _fullName);
            }
            {
                s.Read(ref _name);
            }
        }

        /// <summary>
        /// Returns Name, so the text is null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            {
                pkg.Write(_fullName);
            }
            {
                pkg.Write(_name);
            }
            pkg.EndSegment();
        }

        #endregion // Serialization

        #region Properties

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value;}
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Computed on each read from FullName through Namespace.NamespaceFromFullPath and never
        /// stored, so it follows any change to FullName.
        /// </summary>
        public string NameSpace
        {
            get
            {
                return Namespace.NamespaceFromFullPath(this.FullName);
            }
        }

        #endregion // Properties
    }
}
