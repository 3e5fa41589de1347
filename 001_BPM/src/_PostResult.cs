/*
 * Carries a result type, task id, SN, key and custom message, plus a collection of account names,
 * and serializes them through a package. Write puts the five scalar values in one segment in a
 * fixed order and writes the accounts collection after the segment closes. Read takes them back in
 * the same order, filling the Accounts collection, which is created on demand.
 */
using System;

namespace BPM
{
    public class _PostResult : BPMObject
    {
        private BPMObjectNameCollection _accounts;
        private string _customMessage;
        private string _key;
        private PostResultType _postResultType;
        private string _sn;
        private int _taskid;

        public override void Read(Package pkg)
        {
            // The field order below must match Write exactly; the accounts are then read from the
            // package, not the segment.
            Segment seg = (Segment)pkg.ReadSegment();
            seg.Read(ref _postResultType);
            seg.Read(ref _taskid);
            seg.Read(ref _sn);
            seg.Read(ref _key);
            seg.Read(ref _customMessage);
            pkg.Read(Accounts);
        }

        public override void Write(Package pkg)
        {
            // Unlike ReportColumnInfo, this segment is opened without a number argument.
            pkg.BeginSegment();
            pkg.WriteIEnum(_postResultType);
            pkg.Write(_taskid);
            pkg.Write(_sn);
            pkg.Write(_key);
            pkg.Write(_customMessage);
            pkg.EndSegment();
            // The cast to IPackableItem selects which Write overload the collection is passed to.
            pkg.Write((IPackableItem)Accounts);
        }

        public BPMObjectNameCollection Accounts
        {
            get
            {
                // Created on first access, so Read and Write always have a collection; assigning
                // null only defers creation to the next get.
                if (_accounts == null)
                {
                    _accounts = new BPMObjectNameCollection();
                }
                return _accounts;
            }
            set
            {
                _accounts = value;
            }
        }

        public string CustomMessage
        {
            get
            {
                return _customMessage;
            }
            set
            {
                _customMessage = value;
            }
        }

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public PostResultType PostResultType
        {
            get
            {
                return _postResultType;
            }
            set
            {
                _postResultType = value;
            }
        }

        public String SN
        {
            get
            {
                return _sn;
            }
            set
            {
                _sn = value;
            }
        }

        public int TaskID
        {
            get { return _taskid; }
            set { _taskid = value; }
        }
    }
}
