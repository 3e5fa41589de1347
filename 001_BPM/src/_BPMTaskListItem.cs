/*
 * Carries one task-list entry: a task and step, its process, owner and agent, timing and timeout
 * data, and its state. Read fills the fields from the next segment of a Package, and Write emits
 * the same fields into a new segment. Both use one fixed order, so the two methods and any peer
 * reading the data must agree on it. The display-name properties use a full name when one is set
 * and fall back to the account otherwise.
 */
using System;

namespace BPM
{
    public class _BPMTaskListItem : BPMObject
    {

        protected String _agentAccount;
        protected String _agentFullName;
        protected DateTime _createAt;
        protected String _description;
        protected String _ownerAccount;
        protected String _ownerFullName;
        protected String _ownerPosition;
        protected String _processName;
        protected DateTime _receiveAt;
        protected String _serialNum;
        protected bool _share;
        protected int _stepid;
        protected String _stepName;
        protected int _taskid;
        protected TaskState _taskState;
        /// <summary>
        /// Deadline, first notice date and notice count are the last three values in both Read and
        /// Write.
        /// </summary>
        protected DateTime _timeoutDeadline;
        protected DateTime _timeoutFirstNotifyDate;
        protected Int32 _timeoutNotifyCount;

        public String AgentAccount
        {
            get { return _agentAccount; }
            set { _agentAccount = value; }
        }

        /// <summary>
        /// Returns AgentFullName when it is neither null nor empty, otherwise AgentAccount. For
        /// example, a blank full name with account "u01" yields "u01", and if both are unset the
        /// result is null.
        /// </summary>
        public String AgentDisplayName
        {
            get
            {
                String result;

                if (!String.IsNullOrEmpty(AgentFullName))
                {
                    result = AgentFullName;
                }
                else
                {
                    result = AgentAccount;
                }

                return result;
            }
        }

        /// <summary>
        /// Virtual, so a derived class can supply a different full name; both AgentDisplayName and
        /// Write read through this property rather than the field.
        /// </summary>
        public virtual String AgentFullName
        {
            get { return _agentFullName; }
            set { _agentFullName = value; }
        }

        public DateTime CreateAt
        {
            get { return _createAt; }
            set { _createAt = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public String OwnerAccount
        {
            get { return _ownerAccount; }
            set { _ownerAccount = value; }
        }

        /// <summary>
        /// Same fallback as AgentDisplayName, applied to OwnerFullName and OwnerAccount.
        /// </summary>
        public String OwnerDisplayName
        {
            get
            {
                String result;

                if (!String.IsNullOrEmpty(OwnerFullName))
                {
                    result = OwnerFullName;
                }
                else
                {
                    result = OwnerAccount;
                }

                return result;
            }
        }

        public virtual String OwnerFullName
        {
            get { return _ownerFullName; }
            set { _ownerFullName = value; }
        }

        public String OwnerPosition
        {
            get { return _ownerPosition; }
            set { _ownerPosition = value; }
        }

        public String ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public DateTime ReceiveAt
        {
            get { return _receiveAt; }
            set { _receiveAt = value; }
        }

        public String SerialNum
        {
            get { return _serialNum; }
            set { _serialNum = value; }
        }

        public bool Share
        {
            get { return _share; }
            set { _share = value; }
        }

        public int StepID
        {
            get { return _stepid; }
            set { _stepid = value; }
        }

        public String StepName
        {
            get { return _stepName; }
            set { _stepName = value; }
        }

        public int TaskID
        {
            get { return _taskid; }
            set { _taskid = value; }
        }

        public TaskState TaskState
        {
            get { return _taskState; }
            set { _taskState = value; }
        }

        public DateTime TimeoutDeadline
        {
            get { return _timeoutDeadline; }
            set { _timeoutDeadline = value; }
        }

        public DateTime TimeoutFirstNotifyDate
        {
            get { return _timeoutFirstNotifyDate; }
            set { _timeoutFirstNotifyDate = value; }
        }

        public Int32 TimeoutNotifyCount
        {
            get { return _timeoutNotifyCount; }
            set { _timeoutNotifyCount = value; }
        }

        /// <summary>
        /// Reads all eighteen fields from one segment straight into the backing fields, bypassing
        /// the setters and the virtual full-name properties.
        /// </summary>
        public override void Read(Package pkg)
        {
            // The read order here must stay identical to the write order in Write; inserting or
            // moving a field shifts every value after it.
            Segment segment = pkg.ReadSegment();
            segment.Read(ref _taskid);
            segment.Read(ref _stepid);
            segment.Read(ref _processName);
            segment.Read(ref _ownerPosition);
            segment.Read(ref _ownerAccount);
            segment.Read(ref _ownerFullName);
            segment.Read(ref _agentAccount);
            segment.Read(ref _agentFullName);
            segment.Read(ref _createAt);
            segment.Read(ref _description);
            segment.Read(ref _stepName);
            segment.Read(ref _receiveAt);
            segment.Read(ref _share);
            segment.Read(ref _taskState);
            segment.Read(ref _serialNum);
            segment.Read(ref _timeoutFirstNotifyDate);
            segment.Read(ref _timeoutDeadline);
            segment.Read(ref _timeoutNotifyCount);
        }

        /// <summary>
        /// Wraps the fields in BeginSegment and EndSegment so that Read can consume them as one
        /// segment through ReadSegment.
        /// </summary>
        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.Write(_taskid);
            pkg.Write(_stepid);
            pkg.Write(_processName);
            pkg.Write(_ownerPosition);
            pkg.Write(_ownerAccount);
            // Uses the virtual OwnerFullName property, not the field, so an override changes what
            // is written while Read still stores into _ownerFullName.
            pkg.Write(OwnerFullName);
            pkg.Write(_agentAccount);
            pkg.Write(AgentFullName);
            pkg.Write(_createAt);
            pkg.Write(_description);
            pkg.Write(_stepName);
            pkg.Write(_receiveAt);
            pkg.Write(_share);
            // The state is written through WriteIEnum, while Read takes it with the general
            // segment.Read overload.
            pkg.WriteIEnum(_taskState);
            pkg.Write(_serialNum);
            pkg.Write(_timeoutFirstNotifyDate);
            pkg.Write(_timeoutDeadline);
            pkg.Write(_timeoutNotifyCount);
            pkg.EndSegment();
        }

    }
}
