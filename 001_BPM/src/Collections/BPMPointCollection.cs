/*
 * Holds points as a typed BPMList, adding nothing to the base list.
 */
using System.Drawing;

namespace BPM.Collections
{
    public class BPMPointCollection:BPMList<Point>
    {
        public BPMPointCollection()
            : base()
        {
        }
    }
}
