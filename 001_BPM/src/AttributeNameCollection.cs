/*
 * A plain StringCollection subclass with no added members or behaviour.
 */
using System.Collections.Specialized;

namespace BPM
{
    public class AttributeNameCollection : StringCollection
    {
        public AttributeNameCollection() : base()
        {
        }
    }
}
