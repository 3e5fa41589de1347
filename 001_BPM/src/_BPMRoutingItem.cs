/*
 * Holds a routing entry that ties a task ID to a move from one step ID to another, stored as one
 * segment of a Package. Read and Write both use the order task, from-step, to-step.
 */
namespace BPM {
  public class _BPMRoutingItem : BPMObject 
  {
    /// <summary>
    /// Fields are declared in a different order from the one they are stored in, so declaration
    /// order says nothing about the stored layout.
    /// </summary>
    protected int _fromStepID;
    protected int _taskID;
    protected int _toStepID;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Read(Package pkg) {
      // Reads one segment and fills the three IDs in the same order Write emits them; changing the
      // order in one method but not the other would swap the IDs when an item is read back.
      Segment segment  = pkg.ReadSegment();
      segment.Read(ref _taskID);
      segment.Read(ref _fromStepID);
      segment.Read(ref _toStepID);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Write(Package pkg) {
      // The three integers are wrapped in a single segment, matching the single ReadSegment call
      // in Read.
      pkg.BeginSegment();
      pkg.Write(_taskID);
      pkg.Write(_fromStepID);
      pkg.Write(_toStepID);
      pkg.EndSegment();
    }

    public int FromStepID {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {return _fromStepID;}
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {_fromStepID = value;}
    }

    public int TaskID {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {return _taskID;}
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {_taskID = value;}
    }

    public int ToStepID {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {return _toStepID;}
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {_toStepID = value;}
    }
  }
}
