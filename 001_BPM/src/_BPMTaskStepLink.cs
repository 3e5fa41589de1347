/*
 * Links a task to a step by their IDs and packs the pair into one segment, task ID first and then
 * step ID, in both Read and Write.
 */
namespace BPM
{
	public class _BPMTaskStepLink : BPMObject
	{
		protected int _stepID;
		protected int _taskID;

		#region IPackable Members

		public override void Read(Package pkg)
		{
			Segment s = pkg.ReadSegment();

			s.Read(ref _taskID);
			s.Read(ref _stepID);
		}

		public override void Write(Package pkg)
		{
			pkg.BeginSegment();
			pkg.Write(_taskID); 
			pkg.Write(_stepID);
			pkg.EndSegment();
		}

		#endregion

		public int StepID
		{
			set { _stepID = value; }
			get { return _stepID; }
		}

		public int TaskID
		{
			set { _taskID = value; }
			get { return _taskID; }
		}

	}
}
