using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data.Common;
namespace BPM{
	/// <summary>
	/// this class used to represent the process property, include the read form, and sn settings.
	/// </summary>
    [Serializable]
	public class ProcessProperty : BPMObject , ISNContainer
	{
        #region fields
        /// <summary>
        /// Defaults below apply to a new instance; Read overwrites every one of them from the
        /// package.
        /// </summary>
        private string _bizType = string.Empty;
        private string _sntableName = string.Empty;
        /// <summary>
        /// Numbering starts at 1 and steps by 1 unless the package or a caller sets otherwise.
        /// </summary>
        private int _snFrom = 1;
        private int _snIncrement = 1;
        /// <summary>
        /// Default width of the generated number is 6, matching the documented maximum length of
        /// the number column.
        /// </summary>
        private int _snColumns = 6;
        private string _sncolumnName = "BPM_SN";
        private string _sndesc = string.Empty;
        private AspxBlock _snPrefix = null;
        private int _orderIndex = 0;

        private string _readForm = string.Empty;
        private string _description = string.Empty;

        private BPMObjectNameCollection _referencedAssemblies = new BPMObjectNameCollection();
        private BPMObjectNameCollection _header = new BPMObjectNameCollection();

        private AspxBlock _taskDescTemplate = null;

        private FormDataRelationshipType _formDataRelationshipType = FormDataRelationshipType.TaskID;
         
        #endregion

        /// <summary>
        /// Gets or sets the read form.
        /// </summary>
        /// <value>The read form.</value>
        public string ReadForm
        {
            get { return _readForm; }
            set { _readForm = value; }
        }
        #region references

        /// <summary>
        /// Gets the referenced assemblies.
        /// </summary>
        /// <value>The referenced assemblies.</value>
        public BPMObjectNameCollection ReferencedAssemblies
        {
            get { return _referencedAssemblies; }
            set { _referencedAssemblies = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public BPMObjectNameCollection Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// Gets or sets the task desc template.
        /// </summary>
        /// <value>The task desc template.</value>
        public AspxBlock TaskDescTemplate
        {
            get { return _taskDescTemplate; }
            set { _taskDescTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the biz type.
        /// </summary>
        /// <value>The biz type.</value>
        public string BizType
        {
            get { return _bizType; }
            set { _bizType = value; }
        }

        #region ISNContainer
        /// <summary>
        /// the source table name to generate task sn.
        /// </summary>
        public string SNTableName
        {
            get { return _sntableName; }
            set { _sntableName = value; }
        }
        /// <summary>
        /// start from value.
        /// </summary>
        public int SNFrom
        {
            get { return _snFrom; }
            set { _snFrom = value; }
        }

        /// <summary>
        /// increment value.
        /// </summary>
        public int SNIncrement
        {
            get { return _snIncrement; }
            set { _snIncrement = value; }
        }

        /// <summary>
        /// the max length of BPM_SN
        /// </summary>
        public int SNColumns
        {
            get { return _snColumns; }
            set { _snColumns = value; }
        }

        /// <summary>
        /// the field name in the form for Process Instance Sn.
        /// </summary>
        public string SNColumnName
        {
            get { return _sncolumnName; }
            set { _sncolumnName = value; }
        }

        /// <summary>
        /// the description of the sn.
        /// </summary>
        public string SNDesc
        {
            get { return _sndesc; }
            set { _sndesc = value; }
        }

        /// <summary>
        /// prefix of the sn.
        /// </summary>
        public AspxBlock SNPrefix
        {
            get { return _snPrefix; }
            set { _snPrefix = value; }
        }

        #endregion

        #region description
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the index of the order.
        /// </summary>
        /// <value>The index of the order.</value>
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        /// <summary>
        /// Gets or sets the type of the form data relationship.
        /// </summary>
        /// <value>The type of the form data relationship.</value>
        public FormDataRelationshipType FormDataRelationshipType
        {
            get { return _formDataRelationshipType; }
            set { _formDataRelationshipType = value; }
        }

        #region IPackableItem Members

        public override void Read(Package pkg)
        {
            ReferencedAssemblies.Clear();
            Header.Clear();
            // Reset before reading so a segment that stops early leaves the default relationship
            // rather than the previous instance's value.
            _formDataRelationshipType = FormDataRelationshipType.TaskID;

            // Fields are read in exactly the order Write emits them; adding, removing or
            // reordering a field here must be mirrored in Write or every later value shifts.
            Segment segment = pkg.ReadSegment();
            segment.Read(ref _bizType);
            segment.Read(ref _description);
            segment.Read(ref _taskDescTemplate);
            segment.Read(ref _sntableName);
            segment.Read(ref _sncolumnName);
            segment.Read(ref _snPrefix);
            segment.Read(ref _snColumns);
            segment.Read(ref _snFrom);
            segment.Read(ref _snIncrement);
            segment.Read(ref _sndesc);
            segment.Read(ref _readForm);
            // Written by WriteIEnum, so the enum must be read back through the matching overload.
            segment.Read(ref _formDataRelationshipType);
            segment.Read(ref _orderIndex);

            // The two collections sit outside the segment and follow it, so they must be read
            // after the segment is consumed and in this order.
            pkg.Read(_referencedAssemblies);
            pkg.Read(_header);
        }

        /// <summary>
        /// Layout is one segment of scalar settings, then the referenced assemblies, then the
        /// header; Read depends on this exact sequence.
        /// </summary>
        public override void Write(Package pkg)
        {
            // BeginSegment and EndSegment bracket only the scalar fields, so Read can take them
            // with a single ReadSegment call.
            pkg.BeginSegment();
            pkg.Write(_bizType);
            pkg.Write(_description);
            pkg.Write(_taskDescTemplate);
            pkg.Write(_sntableName);
            pkg.Write(_sncolumnName);
            pkg.Write(_snPrefix);
            pkg.Write(_snColumns);
            pkg.Write(_snFrom);
            pkg.Write(_snIncrement);
            pkg.Write(_sndesc);
            pkg.Write(_readForm);
            pkg.WriteIEnum(_formDataRelationshipType);
            pkg.Write(_orderIndex);
            pkg.EndSegment();

            // Collections are written after EndSegment, matching the pkg.Read calls that follow
            // the segment in Read.
            pkg.Write((IPackableItem)_referencedAssemblies);
            pkg.Write((IPackableItem)_header);
        }
        #endregion
    }
}
