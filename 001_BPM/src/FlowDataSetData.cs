/*
 * Reads and writes a protected packable collection by handing it whole to the package, which does
 * all the serialization; subclasses are expected to supply the collection.
 */
namespace BPM
{
    public class FlowDataSetData : BPMObject
    {
        public override void Read(Package pkg)
        {
            pkg.Read(_tables);
        }

        public override void Write(Package pkg)
        {
            pkg.Write(_tables);
        }

        /// <summary>
        /// 存放table数据的时候将使用此变量存放数据.
        /// </summary>
        protected IPackableCollection _tables;
    }
}
