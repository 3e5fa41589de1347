/*
 * Holds the data of one workflow step and moves it to and from a Package as a single segment. Read
 * and Write visit the same fields in the same order and with the same types, so a step written on
 * one side reads back field by field on the other. A field added to one method must go into the
 * other at the same position. Most properties only get and set a field, while Finished,
 * IsHumanProcessed, IsConsignStep and the two Recipient properties work out their answers from the
 * stored fields. Write packs five values through virtual properties, but Read always fills the
 * fields directly.
 */
using System;

namespace BPM
{
    public class _BPMProcStep : BPMObject
    {
        protected string _agentAccount;
        protected string _agentFullName;
        protected bool _autoProcess;
        protected bool _batchApprove;
        /// <summary>
        /// IsConsignStep treats -1 as "not a consign step"; any other value counts as belonging to
        /// one, including 0, which is what a new object holds until Read or a setter changes it.
        /// </summary>
        protected int _belongConsignID;
        protected string _comments;
        protected string _consignOwnerAccount;
        /// <summary>
        /// DateTime.MinValue, the default for a new object, means the step is not finished;
        /// Finished checks nothing else.
        /// </summary>
        protected DateTime _finishAt;
        protected bool _formsaved;
        protected string _handlerAccount;
        protected string _handlerFullName;
        protected bool _isHumanStep;
        protected string _memo;
        protected string _nodeName;
        protected string _ownerAccount;
        protected string _ownerFullName;
        protected string _ownerPosition;
        protected bool _posted;
        protected string _processName;
        protected int _recedeFromStep;
        protected DateTime _receiveAt;
        protected int _risedConsignID;
        /// <summary>
        /// Exposed through SelAction; IsHumanProcessed reads this text to tell a human choice from
        /// one that starts with "@#".
        /// </summary>
        protected string _setAction;
        protected bool _share;
        protected IPackableCollection _shareMembers;
        protected int _standardMinutesWork;
        protected int _stepID;
        protected string _subNodeName;
        protected int _taskID;
        protected DateTime _timeoutDeadline;
        protected DateTime _timeoutFirstNotifyDate;
        protected int _timeoutNotifyCount;
        protected int _usedMinutes;
        protected int _usedMinutesWork;

        #region IPackable 成员

        /// <summary>
        /// Fills every field from one segment, in the exact order Write emits them. Reading a field
        /// out of order or as another type would shift every value after it. Values go straight
        /// into the fields, so virtual setters in a subclass are not called here.
        /// </summary>
        public override void Read(Package pkg)
        {
            // Takes the segment that Write framed with BeginSegment and EndSegment, so one step's
            // values stay together inside the package.
            Segment s = pkg.ReadSegment();
            s.Read(ref _stepID);
            s.Read(ref _taskID);
            s.Read(ref _processName);
            s.Read(ref _nodeName);
            s.Read(ref _ownerAccount);
            s.Read(ref _ownerPosition);
            s.Read(ref _ownerFullName);
            s.Read(ref _agentAccount);
            s.Read(ref _agentFullName);
            s.Read(ref _receiveAt);
            s.Read(ref _finishAt);
            s.Read(ref _setAction);
            s.Read(ref _share);
            s.Read(ref _memo);
            s.Read(ref _isHumanStep);
            s.Read(ref _handlerAccount);
            s.Read(ref _handlerFullName);
            s.Read(ref _subNodeName);
            s.Read(ref _autoProcess);
            s.Read(ref _comments);
            s.Read(ref _usedMinutes);
            s.Read(ref _usedMinutesWork);
            s.Read(ref _recedeFromStep);
            s.Read(ref _timeoutNotifyCount);
            s.Read(ref _risedConsignID);
            s.Read(ref _belongConsignID);
            s.Read(ref _consignOwnerAccount);
            s.Read(ref _timeoutFirstNotifyDate);
            s.Read(ref _timeoutDeadline);
            s.Read(ref _standardMinutesWork);
            s.Read(ref _batchApprove);
            s.Read(ref _posted);
            s.Read(ref _formsaved);
        }

        /// <summary>
        /// Emits the fields inside one segment, in the order Read expects them.
        /// </summary>
        public override void Write(Package pkg)
        {
            // Must pair with the EndSegment call at the end of this method; the reader consumes
            // the whole frame as one segment.
            pkg.BeginSegment();
            pkg.Write(_stepID);
            pkg.Write(_taskID);
            pkg.Write(_processName);
            pkg.Write(_nodeName);
            pkg.Write(_ownerAccount);
            pkg.Write(_ownerPosition);
            // Written through the virtual property rather than the field, so a subclass override
            // decides the value that gets packed. AgentFullName, HandlerFullName, RisedConsignID
            // and BelongConsignID are written the same way.
            pkg.Write(OwnerFullName);
            pkg.Write(_agentAccount);
            pkg.Write(AgentFullName);
            pkg.Write(_receiveAt);
            pkg.Write(_finishAt);
            pkg.Write(_setAction);
            pkg.Write(_share);
            pkg.Write(_memo);
            pkg.Write(_isHumanStep);
            pkg.Write(_handlerAccount);
            pkg.Write(HandlerFullName);
            pkg.Write(_subNodeName);
            pkg.Write(_autoProcess);
            pkg.Write(_comments);
            pkg.Write(_usedMinutes);
            pkg.Write(_usedMinutesWork);
            pkg.Write(_recedeFromStep);
            pkg.Write(_timeoutNotifyCount);
            pkg.Write(RisedConsignID);
            pkg.Write(BelongConsignID);
            pkg.Write(_consignOwnerAccount);
            pkg.Write(_timeoutFirstNotifyDate);
            pkg.Write(_timeoutDeadline);
            pkg.Write(_standardMinutesWork);
            pkg.Write(_batchApprove);
            pkg.Write(_posted);
            pkg.Write(_formsaved);
            // Closes the frame opened by BeginSegment; nothing written after this belongs to the
            // step.
            pkg.EndSegment();
        }
        #endregion


        public string AgentAccount
        {
            get { return _agentAccount; }
            set { _agentAccount = value; }
        }
        public virtual string AgentFullName
        {
            get { return _agentFullName; }
            set { _agentFullName = value; }
        }
        public bool AutoProcess
        {
            get { return _autoProcess; }
            set { _autoProcess = value; }
        }
        public bool BatchApprove
        {
            get { return _batchApprove; }
            set { _batchApprove = value; }
        }
        public virtual int BelongConsignID
        {
            get { return _belongConsignID; }
            set { _belongConsignID = value; }
        }
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }
        public string ConsignOwnerAccount
        {
            get { return _consignOwnerAccount; }
            set { _consignOwnerAccount = value; }
        }
        public DateTime FinishAt
        {
            get { return _finishAt; }
            set { _finishAt = value; }
        }
        /// <summary> 是否完成
        /// </summary>
        public bool Finished
        {
            // For example, a step that has been received but not finished keeps FinishAt at
            // MinValue and returns false. Any other date, even one in the future, returns true.
            get
            {
                //状态的判断关键是看该环节的完成时间是否为空。
                if( FinishAt == DateTime.MinValue )
                    return false;
                else
                    return true;
            }
        }
        public bool FormSaved
        {
            get { return _formsaved; }
            set { _formsaved = value; }
        }
        public string HandlerAccount
        {
            get { return _handlerAccount; }
            set { _handlerAccount = value; }
        }
        public virtual string HandlerFullName
        {
            get { return _handlerFullName; }
            set { _handlerFullName = value; }
        }
        public virtual bool IsConsignStep
        {
            // Virtual, so a subclass may decide consign membership by another rule; here it is a
            // plain comparison against -1.
            get { return (_belongConsignID != -1 ); }
        }
        /// <summary> 该环节是否是人工处理过了
        /// 　true表明该环节已被人工处理过了。
        /// </summary>
        public bool IsHumanProcessed
        {
            // The checks run in order, and the first one that fails returns false. For example, a
            // finished human step that is not auto-processed returns true when SelAction is
            // "Approve" or empty. It returns false when SelAction is "@#x".
            get
            {
                if( !IsHumanStep )					//非人工环节(自动环节)
                    return false;
                if( AutoProcess ) //如果该环节是设置为自动处理的
                    return false;
                if( !Finished )
                    return false;
                // An empty or null action still counts as human-processed, because only the "@#"
                // prefix marks a step as not handled by a person.
                if( String.IsNullOrEmpty( SelAction ) )
                    return true;
                else
                    return !SelAction.StartsWith( "@#" );
            }
        }
        public bool IsHumanStep
        {
            get { return _isHumanStep; }
            set { _isHumanStep = value; }
        }
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public string NodeName
        {
            get { return _nodeName; }
            set { _nodeName = value; }
        }
        public string OwnerAccount
        {
            get { return _ownerAccount; }
            set { _ownerAccount = value; }
        }
        public virtual string OwnerFullName
        {
            get { return _ownerFullName; }
            set { _ownerFullName = value; }
        }
        public string OwnerPosition
        {
            get { return _ownerPosition; }
            set { _ownerPosition = value; }
        }
        public bool Posted
        {
            get { return _posted; }
            set { _posted = value; }
        }
        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }
        public int RecedeFromStep
        {
            get { return _recedeFromStep; }
            set { _recedeFromStep = value; }
        }
        public DateTime ReceiveAt
        {
            get { return _receiveAt; }
            set { _receiveAt = value; }
        }
        /// <summary>  接受者的账号。代理账号优先，没有代理账户才会考虑主办账户。
        /// </summary>
        public string RecipientAccount
        {
            get
            {
                string sRecipientAccount;
                // The agent wins only when its account is non-empty, and an empty string is
                // treated like null. For example, agent "" with owner "a" yields "a", while agent
                // "b" with owner "a" yields "b".
                bool fHasAgent = ( (!String.IsNullOrEmpty( _agentAccount )) );
                if( fHasAgent )
                    sRecipientAccount = _agentAccount;
                else
                    sRecipientAccount = _ownerAccount;
                return sRecipientAccount;
            }
        }
        public string RecipientFullName
        {
            get
            {
                string sRecipientFullName;
                // The choice rests on _agentAccount, not on _agentFullName, so it always matches
                // RecipientAccount. A step with an agent account but no agent name returns that
                // empty name. It reads the fields directly, so overrides of AgentFullName or
                // OwnerFullName do not affect the result.
                bool fHasAgent = ( (!String.IsNullOrEmpty( _agentAccount )) );
                if( fHasAgent )
                    sRecipientFullName = _agentFullName;
                else
                    sRecipientFullName = _ownerFullName;
                return sRecipientFullName;
            }
        }
        public virtual int RisedConsignID
        {
            get { return _risedConsignID; }
            set { _risedConsignID = value; }
        }
        /// <summary>
        /// Backed by _setAction; the property name and the field name differ, and both refer to the
        /// same value.
        /// </summary>
        public string SelAction
        {
            get { return _setAction; }
            set { _setAction = value; }
        }
        public bool Share
        {
            get { return _share; }
            set { _share = value; }
        }
        public int StandardMinutesWork
        {
            get { return _standardMinutesWork; }
            set { _standardMinutesWork = value; }
        }
        public int StepID
        {
            get { return _stepID; }
            set { _stepID = value; }
        }
        public string SubNodeName
        {
            get { return _subNodeName; }
            set { _subNodeName = value; }
        }
        public int TaskID
        {
            get { return _taskID; }
            set { _taskID = value; }
        }
        /// <summary>
        /// Stored and packed as given; nothing in this class compares it with the current time or
        /// updates TimeoutNotifyCount.
        /// </summary>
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
        public int TimeoutNotifyCount
        {
            get { return _timeoutNotifyCount; }
            set { _timeoutNotifyCount = value; }
        }
        /// <summary>
        /// Read fills this value and Write packs it unchanged; no member here works it out from
        /// ReceiveAt and FinishAt.
        /// </summary>
        public int UsedMinutes
        {
            get { return _usedMinutes; }
            set { _usedMinutes = value; }
        }
        /// <summary>
        /// Kept apart from UsedMinutes and packed right after it; Read relies on that order to tell
        /// the two values apart.
        /// </summary>
        public int UsedMinutesWork
        {
            get { return _usedMinutesWork; }
            set { _usedMinutesWork = value; }
        }
    }

}
