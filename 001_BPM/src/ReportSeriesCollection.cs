/*
 * Keeps ReportSeries items keyed by their Name and lets a packing routine create blank items
 * through GetNewItem and add them back with InterAdd.
 */
using System.Xml.Serialization;

namespace BPM
{
    public class ReportSeriesCollection:BPMList<ReportSeries>,IPackableCollection
    {
        protected override string GetKey(ReportSeries value)
        {
            string key = string.Empty;
            if (value != null)
            {
                key = value.Name;
            }
            return key;
        }

        #region IPackableCollection 成员

        public virtual IPackableItem GetNewItem()
        {
            return new ReportSeries();
        }

        public void InterAdd(IPackableItem value)
        {
            // A value that is not a ReportSeries reaches Add as null.
            Add(value as ReportSeries);
        }

        #endregion
    }
}
