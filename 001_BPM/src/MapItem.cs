/*
 * Pairs a name with the name it maps to and stores the pair as one segment of a Package. Read and
 * Write must keep the same field order, name then target, so that a written item reads back
 * unchanged.
 */
namespace BPM {
  public class MapItem : BPMObject {
    private string _mapto;
    private string _name;

    /// <summary>
    /// Leaves both strings null until they are set or read from a package.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public MapItem() {

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public MapItem(string name, string mapTo) {
      _name = name;
      _mapto = mapTo;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Read(Package pkg) {
      // Consumes exactly one segment and takes the two strings from it in the order Write emitted
      // them.
      Segment segment = pkg.ReadSegment();
      segment.Read(ref _name);
      segment.Read(ref _mapto);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Write(Package pkg) {
      // BeginSegment and EndSegment bracket both strings, so Read gets them back as a single
      // segment.
      pkg.BeginSegment();
      pkg.Write(_name);
      pkg.Write(_mapto);
      pkg.EndSegment();
    }

    public string MapTo {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {return _mapto;}
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {_mapto = value;}
    }

    public string Name {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {return _name;}
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {_name = value;}
    }
  }
}
