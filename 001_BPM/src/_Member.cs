/*
 * Holds a member's full path name, account, display name, leader title, department, two enable
 * flags and a level, and serialises them to and from a Package as one segment. Write and Read must
 * handle the values in the same order: full name, account, display name, leader title, department,
 * the two flags, then level. Derived values are worked out on each read: leadership from a
 * non-empty leader title, the namespace from the full name, and a friendly label from the account
 * and display name. CopyFrom copies the same eight values from another member.
 */
namespace BPM
{
    public abstract class _Member : BPMObject
    {
        public string Department
        {
            get
            {
                return _department;
            }
            set
            {
                _department = value;
            }
        }

        public bool FGOUEnabled
        {
            get
            {
                return _fgOUEnabled;
            }
            set
            {
                _fgOUEnabled = value;
            }
        }

        public bool FGYWEnabled
        {
            get
            {
                return _fgYWEnabled;
            }
            set
            {
                _fgYWEnabled = value;
            }
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                _fullName = value;
            }
        }

        public virtual bool IsLeader
        {
            get
            {
                // A null or empty title means not a leader; any other text, even whitespace, makes
                // the member a leader.
                if ((!string.IsNullOrEmpty(LeaderTitle)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public string LeaderTitle
        {
            get
            {
                return _leaderTitle;
            }
            set
            {
                _leaderTitle = value;
            }
        }

        public uint Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public virtual string NameSpace
        {
            get
            {
                // Recomputed from FullName on every read, so changing FullName changes the
                // namespace; how the path is split is left to Namespace.NamespaceFromFullPath.
                return Namespace.NamespaceFromFullPath(FullName);
            }
        }

        public virtual string UserAccount
        {
            get
            {
                return _userAccount;
            }
            set
            {
                _userAccount = value;
            }
        }

        public virtual string UserDisplayName
        {
            get
            {
                return _userDisplayName;
            }
            set
            {
                _userDisplayName = value;
            }
        }

        public virtual string UserFriendlyName
        {
            get
            {
                string text1;
                text1 = UserDisplayName;
                // Example: account "user1" with display name "Alpha" gives "user1 (Alpha)"; with a
                // null or empty display name only the account is returned, which may itself be
                // null.
                if ((!string.IsNullOrEmpty(text1)))
                {
                    return (UserAccount + " (" + text1 + ")");
                }
                else
                {
                    return UserAccount;
                }
            }
        }

        /// <summary>
        /// Throws NullReferenceException if member is null. The display name is written straight to
        /// its field, skipping the virtual setter that a derived class may override, while the
        /// account goes through its virtual setter.
        /// </summary>
        public void CopyFrom(_Member member)
        {
            FullName = member.FullName;
            UserAccount = member.UserAccount;
            _userDisplayName = member.UserDisplayName;
            LeaderTitle = member.LeaderTitle;
            Department = member.Department;
            FGOUEnabled = member.FGOUEnabled;
            FGYWEnabled = member.FGYWEnabled;
            Level = member.Level;
        }

        public override void Read(Package pkg)
        {
            Segment segment;
            // Fills the fields by reference from a single segment in exactly the order Write emits
            // them; any change in order or count would put values into the wrong fields.
            segment = pkg.ReadSegment();
            segment.Read(ref _fullName);
            segment.Read(ref _userAccount);
            segment.Read(ref _userDisplayName);
            segment.Read(ref _leaderTitle);
            segment.Read(ref _department);
            segment.Read(ref _fgOUEnabled);
            segment.Read(ref _fgYWEnabled);
            segment.Read(ref _level);
        }

        public override string ToString()
        {
            // Shows only the account, not the friendly label that also includes the display name.
            return UserAccount;
        }

        public override void Write(Package pkg)
        {
            // Bracketing the values in one segment lets Read take them back with a single
            // ReadSegment call; account and display name are read through virtual getters, so
            // overrides change what is written.
            pkg.BeginSegment();
            pkg.Write(FullName);
            pkg.Write(UserAccount);
            pkg.Write(UserDisplayName);
            pkg.Write(LeaderTitle);
            pkg.Write(Department);
            pkg.Write(FGOUEnabled);
            pkg.Write(FGYWEnabled);
            pkg.Write(_level);
            pkg.EndSegment();
        }

        protected _Member()
        {
        }

        /// <summary>
        /// Protected so derived classes can set these values without going through the property
        /// setters.
        /// </summary>
        protected string _department;

        protected bool _fgOUEnabled;

        protected bool _fgYWEnabled;

        private string _fullName;

        protected string _leaderTitle;

        private uint _level;

        protected string _userAccount;

        protected string _userDisplayName;
    }
}
