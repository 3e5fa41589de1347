/*
 * Holds a participant policy type and three parameters, each kept as an object that the S and B
 * properties read back as a string or a bool. Write packs the policy and the parameters inside one
 * segment, and Read restores them in that same order.
 */
namespace BPM
{
	public class _ParticipantPolicy : BPMObject
	{
		protected object _param1; //bool or  string
		protected object _param2; //bool or string
		protected object _param3; //bool or string;
		protected ParticipantPolicyType _policy;

		public string SParam1
		{
			// The cast throws if the field holds a bool, and a null field gives null.
			get { return (string)_param1; }
			set { _param1 = value; }
		}
		public string SParam2
		{
			get { return (string)_param2; }
			set { _param2 = value; }
		}
		public string SParam3
		{
			get { return (string)_param3; }
			set { _param3 = value; }
		}
		public bool BParam1
		{
			// Unboxing throws if the field is null or holds a string.
			get { return (bool)_param1; }
			set { _param1 = value; }
		}

		public bool BParam2
		{
			get { return (bool)_param2; }
			set { _param2 = value; }
		}

		public bool BParam3
		{
			get { return (bool)_param3; }
			set { _param3 = value; }
		}

		public ParticipantPolicyType PolicyType
		{
			get { return _policy; }
			set { _policy = value; }
		}
		#region IPackable


		public override void Read(Package pkg)
		{
			Segment seg = (Segment)pkg.ReadSegment();
			seg.Read(ref _policy);
			seg.ReadObject(ref _param1);
			seg.ReadObject(ref _param2);
			seg.ReadObject(ref _param3);
		}

		public override void Write(Package pkg)
		{

			pkg.BeginSegment();
			
			pkg.WriteIEnum(_policy);
			pkg.WriteObject(_param1);
			pkg.WriteObject(_param2);
			pkg.WriteObject(_param3);
			
			pkg.EndSegment();
		}
		#endregion
	}
}
