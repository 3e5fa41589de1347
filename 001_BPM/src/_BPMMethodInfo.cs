/*
 * Packs a method's name and definition text into one segment, followed by its parameter collection
 * as a separate packed object; Read and Write use the same order, name before definition and then
 * parameters.
 */
using System;

namespace BPM
{
    //
    //	_BPMMethodInfo
    //
    //	Description: store information about a method
    [Serializable]
    public class _BPMMethodInfo : BPMObject
    {
        public string MethodDefine;
        public string MethodName;
        protected IPackableCollection _params;

        public _BPMMethodInfo()
        {
        }

        public override void Read(Package pkg)
        {
            Segment s = pkg.ReadSegment();
            s.Read(ref MethodName);
            s.Read(ref MethodDefine);
            pkg.Read(_params);
        }

        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.Write(MethodName);
            pkg.Write(MethodDefine);
            pkg.EndSegment();
            pkg.Write(_params);
        }
    }
};
