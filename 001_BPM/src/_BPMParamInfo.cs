/*
 * Describes a parameter by type name, full type name, parameter name and a value expression, and
 * stores these four fields as one package segment. Read and Write must keep the same field order.
 */
using System;
using System.Reflection.Emit;
using BPM.Collections;


namespace BPM
{
    [Serializable]
	public class _BPMParamInfo : BPMObject 
	{
        public override void Read(Package pkg)
		{
            Segment segment = (Segment)pkg.ReadSegment();
			// The order here matches Write: type name, full type name, parameter name, then the
			// value object; changing one side alone breaks round-tripping.
			segment.Read(ref _dataTypeName);
            segment.Read(ref _dataTypeFullName);
			segment.Read(ref _paramName);
			segment.ReadObject(ref _valueExpress);
		}

        public override void Write(Package pkg)
		{
            // The segment brackets the four fields so Read can take them back with one ReadSegment
            // call.
            pkg.BeginSegment();
            pkg.Write(_dataTypeName);
            pkg.Write(_dataTypeFullName);
            pkg.Write(_paramName);
            pkg.WriteObject(_valueExpress);
            pkg.EndSegment();
		}


        
        protected string _dataTypeFullName;

        public string DataTypeFullName
        {
            get { return _dataTypeFullName; }
            set { _dataTypeFullName = value; }
        }

        protected string _dataTypeName;

		public string DataTypeName
		{
			get { return _dataTypeName; }
			set { _dataTypeName = value; }
		}

        protected string _paramName;

		public string ParamName
		{
			get { return _paramName; }
			set { _paramName = value; }
		}

        /// <summary>
        /// Typed as object and written with WriteObject, so it can hold any value the package can
        /// write.
        /// </summary>
        protected object _valueExpress;

        public object ValueExpress
        {
            get { return _valueExpress; }
            set { _valueExpress = value; }
        }
	}
}
