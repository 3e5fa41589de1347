/*
 * Three data classes derive from BPMObject and serialize to a binary Package: a type descriptor
 * (namespace and type name), a workflow task record, and a report series (name, data column and
 * color). Each Read takes one Segment from the package and pulls its fields from it with by-ref
 * reads. Each Write frames the same fields between BeginSegment and EndSegment in the same order.
 * A round trip therefore depends on Read and Write keeping an identical field sequence. The task's
 * display properties fall back from full name to account when the full name is null or empty.
 */
using System;
using System.Drawing;
using BPM;
namespace BPM
{
    /// <summary>
    /// Holds a namespace and type name pair that round-trips through a Package and can be joined
    /// into one qualified name.
    /// </summary>
    public class _BPMTypeInfo : BPMObject
    {
        /// <summary>
        /// 命名空间
        /// </summary>
        protected string _nameSpace;
        /// <summary>
        /// 类型名
        /// </summary>
        protected string _typeName;
        /// <summary>
        /// 从二进制数据初始化
        /// </summary>
        /// <param name="pkg">二进制包</param>
        public override void Read(Package pkg)
        {
            // Reads the namespace first and then the type name, mirroring Write; swapping either
            // side would exchange the two values after a round trip.
            Segment block = (Segment)(pkg.ReadSegment());
            block.Read(ref _nameSpace);
            block.Read(ref _typeName);
        }
        /// <summary>
        /// 将类型数据写入二进制数据
        /// </summary>
        /// <param name="pkg"></param>
        public override void Write(Package pkg)
        {
            // The begin/end pair wraps the fields as one segment, which is the unit Read later
            // takes with ReadSegment.
            pkg.BeginSegment();
            pkg.Write(_nameSpace);
            pkg.Write(_typeName);
            pkg.EndSegment();
        }
        /// <summary>
        /// 含命名空间的全名
        /// </summary>
        public string FullName
        {
            get
            {
                // Joins the two parts with "::", so namespace "A" and type "B" give "A::B". A null
                // part concatenates as empty text, so a null namespace yields "::B".
                return _nameSpace + "::" + _typeName;
            }

        }
        /// <summary>
        /// 命名空间
        /// </summary>
        public string Namespace
        {
            get
            {
                return _nameSpace;
            }

            set
            {
                _nameSpace = value;
            }

        }
        /// <summary>
        /// 类型名
        /// </summary>
        public string TypeName
        {
            get
            {
                return _typeName;
            }

            set
            {
                _typeName = value;
            }

        }
        /// <summary>
        /// 初始化
        /// </summary>
        public _BPMTypeInfo()
        {
        }
    }
} // BPM

namespace BPM
{
    /// <summary>
    /// Task record with owner, agent, timing, state, operation and form data set fields, serialized
    /// as one segment of sixteen values.
    /// </summary>
    public class _BPMTask : BPMObject
    {
        protected string _agentAccount;
        protected string _agentFullName;
        protected DateTime _createAt;
        protected string _description;
        protected DateTime _finishAt;
        protected int _formdatasetID;
        protected DateTime _optAt;
        protected string _optMemo;
        protected string _optUser;
        protected string _ownerAccount;
        protected string _ownerFullName;
        protected string _ownerPosition;
        protected string _processName;
        protected string _serialNum;
        protected int _taskID;
        protected TaskState _taskState;
        /// <summary>
        /// 从二进制数据初始化
        /// </summary>
        /// <param name="pkg">二进制包</param>
        public override void Read(Package pkg)
        {
            // The sixteen reads follow exactly the order of Write below, with the task ID first
            // and the form data set ID last. Adding, removing or reordering a field must be done
            // on both sides.
            Segment block = (Segment)(pkg.ReadSegment());
            block.Read(ref _taskID);
            block.Read(ref _processName);
            block.Read(ref _ownerPosition);
            block.Read(ref _ownerAccount);
            block.Read(ref _ownerFullName);
            block.Read(ref _agentAccount);
            block.Read(ref _agentFullName);
            block.Read(ref _createAt);
            block.Read(ref _description);
            block.Read(ref _finishAt);
            // The state sits at the eleventh position, matching the WriteIEnum call in Write.
            block.Read(ref _taskState);
            block.Read(ref _serialNum);
            block.Read(ref _optUser);
            block.Read(ref _optAt);
            block.Read(ref _optMemo);
            block.Read(ref _formdatasetID);
        }
        /// <summary>
        /// 将类型数据写入二进制数据
        /// </summary>
        /// <param name="pkg"></param>
        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.Write(_taskID);
            pkg.Write(_processName);
            pkg.Write(_ownerPosition);
            pkg.Write(_ownerAccount);
            // Writes through the virtual property rather than the field, so an override of
            // OwnerFullName decides what is stored. Read then puts that value straight into the
            // field.
            pkg.Write(this.OwnerFullName);
            pkg.Write(_agentAccount);
            // Like the owner name, the agent name is written through its virtual property, so an
            // override's value is what gets serialized.
            pkg.Write(this.AgentFullName);
            pkg.Write(_createAt);
            pkg.Write(_description);
            pkg.Write(_finishAt);
            // The enum goes through WriteIEnum, while Read restores it with the generic by-ref
            // read at the same position.
            pkg.WriteIEnum(_taskState);
            pkg.Write(_serialNum);
            pkg.Write(_optUser);
            pkg.Write(_optAt);
            pkg.Write(_optMemo);
            pkg.Write(_formdatasetID);
            pkg.EndSegment();
        }
        public string AgentAccount
        {
            get
            {
                return _agentAccount;
            }

            set
            {
                _agentAccount = value;
            }

        }
        /// <summary>
        /// 即时的代理显示名
        /// </summary>
        public string AgentDisplayName
        {
            get
            {
                // Uses the virtual AgentFullName and falls back to the account when the name is
                // null or empty. For example, full name "" with account "a1" gives "a1".
                if (string.IsNullOrEmpty(this.AgentFullName))
                {
                    return this.AgentAccount;
                }

                return this.AgentFullName;
            }

        }
        /// <summary>
        /// Virtual, so an override affects AgentDisplayName and the value Write serializes.
        /// </summary>
        public virtual string AgentFullName
        {
            get
            {
                return _agentFullName;
            }

            set
            {
                _agentFullName = value;
            }

        }
        public string ApplicantAccount
        {
            get
            {
                // Returns the agent account when one is set and otherwise the owner's. For
                // example, agent null with owner "o1" gives "o1", and agent "a1" gives "a1". It
                // reads the fields directly, not the properties.
                if (string.IsNullOrEmpty(_agentAccount))
                {
                    return _ownerAccount;
                }

                return _agentAccount;
            }

        }
        public DateTime CreateAt
        {
            get
            {
                return _createAt;
            }

            set
            {
                _createAt = value;
            }

        }
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }

        }
        public DateTime FinishAt
        {
            get
            {
                return _finishAt;
            }

            set
            {
                _finishAt = value;
            }

        }
        /// <summary>
        /// 表单数据集ID
        /// </summary>
        public int FormDataSetID
        {
            get
            {
                return _formdatasetID;
            }

            set
            {
                _formdatasetID = value;
            }

        }
        public DateTime OptAt
        {
            get
            {
                return _optAt;
            }

            set
            {
                _optAt = value;
            }

        }
        public string OptMemo
        {
            get
            {
                return _optMemo;
            }

            set
            {
                _optMemo = value;
            }

        }
        public string OptUser
        {
            get
            {
                return _optUser;
            }

            set
            {
                _optUser = value;
            }

        }
        public string OwnerAccount
        {
            get
            {
                return _ownerAccount;
            }

            set
            {
                _ownerAccount = value;
            }

        }
        /// <summary>
        /// 即时获取或设定的处理人显示名
        /// </summary>
        public string OwnerDisplayName
        {
            get
            {
                // Same fallback as AgentDisplayName: the virtual OwnerFullName is shown when it is
                // non-empty, and the owner account otherwise.
                if (string.IsNullOrEmpty(this.OwnerFullName))
                {
                    return this.OwnerAccount;
                }

                return this.OwnerFullName;
            }

        }
        /// <summary>
        /// Virtual, so an override changes both OwnerDisplayName and the name Write puts into the
        /// package.
        /// </summary>
        public virtual string OwnerFullName
        {
            get
            {
                return _ownerFullName;
            }

            set
            {
                _ownerFullName = value;
            }

        }
        public string OwnerPosition
        {
            get
            {
                return _ownerPosition;
            }

            set
            {
                _ownerPosition = value;
            }

        }
        public string ProcessName
        {
            get
            {
                return _processName;
            }

            set
            {
                _processName = value;
            }

        }
        public string SerialNum
        {
            get
            {
                return _serialNum;
            }

            set
            {
                _serialNum = value;
            }

        }
        public int TaskID
        {
            get
            {
                return _taskID;
            }

            set
            {
                _taskID = value;
            }

        }
        public TaskState TaskState
        {
            get
            {
                return _taskState;
            }

            set
            {
                _taskState = value;
            }

        }
    }
} // BPM

namespace BPM
{
    /// <summary>
    /// One chart series: a display name, the data column it takes values from, and its drawing
    /// color.
    /// </summary>
    public class ReportSeries : BPMObject
    {
        private Color _color;
        private string _dataColumnName;
        private string _name;
        /// <summary>
        /// 从二进制数据初始化
        /// </summary>
        /// <param name="pkg">二进制包</param>
        public override void Read(Package pkg)
        {
            // Reads the name, data column and color in that order, matching Write, so each value
            // lands back in its own field.
            Segment block = (Segment)(pkg.ReadSegment());
            block.Read(ref _name);
            block.Read(ref _dataColumnName);
            block.Read(ref _color);
        }
        /// <summary>
        /// 将类型数据写入二进制数据
        /// </summary>
        /// <param name="pkg"></param>
        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.Write(_name);
            pkg.Write(_dataColumnName);
            // The System.Drawing Color is written through the package's own Write overload for
            // that type, the counterpart of the by-ref color read in Read.
            pkg.Write(_color);
            pkg.EndSegment();
        }
        public Color Color
        {
            get
            {
                return _color;
            }

            set
            {
                _color = value;
            }

        }
        public string DataColumnName
        {
            get
            {
                return _dataColumnName;
            }

            set
            {
                _dataColumnName = value;
            }

        }
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }

        }
        public ReportSeries()
        {
        }
    }

}
