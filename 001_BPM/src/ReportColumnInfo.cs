/*
 * Holds one report column's name, data type, display name and link settings, and serializes them
 * through a package. Write puts the scalar values in one segment, storing the type as a numeric
 * code from BPMConvert, and then writes the parameter map collection after the segment closes.
 * Read takes them back in the same order.
 */
using System;

namespace BPM
{
    public class ReportColumnInfo : BPMObject
    {
        private string _columnName;
        private System.Type _dataType;
        private string _displayName;
        private string _linkTo;
        private ReportLinkType _linkType;
        private MapItemCollection _parameterMaps;

        /// <summary>
        /// The fields are read in exactly the order Write emits them, so changing either sequence
        /// breaks round-tripping of stored data.
        /// </summary>
        public override void Read(Package pkg)
        {
            Segment seg = (Segment)pkg.ReadSegment();
            int typeCode = 0;

            seg.Read(ref _columnName);
            seg.Read(ref typeCode);
            // The type is stored as an integer code, so a Type survives only if BPMConvert maps it
            // both ways.
            _dataType = BPMConvert.GetType(typeCode);
            seg.Read(ref _displayName);
            seg.Read(ref _linkType);
            seg.Read(ref _linkTo);
            // Reading through ParameterMaps rather than the field guarantees there is a collection
            // to fill.
            pkg.Read(ParameterMaps);
        }

        public override void Write(Package pkg)
        {
            pkg.BeginSegment(1);
            pkg.Write(_columnName);
            pkg.Write(BPMConvert.GetTypeCode(_dataType));
            pkg.Write(_displayName);
            pkg.WriteIEnum(_linkType);
            pkg.Write(_linkTo);
            pkg.EndSegment();
            // The map collection is written outside the segment, matching Read, which reads it
            // from the package and not the segment.
            pkg.Write(ParameterMaps);
        }

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public System.Type DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string LinkTo
        {
            get { return _linkTo; }
            set { _linkTo = value; }
        }

        public ReportLinkType LinkType
        {
            get { return _linkType; }
            set { _linkType = value; }
        }

        public MapItemCollection ParameterMaps
        {
            get
            {
                // Created on first access, so Read and Write always have a collection even if none
                // was assigned; assigning null only defers creation to the next get.
                if (_parameterMaps == null)
                {
                    _parameterMaps = new MapItemCollection();
                }
                return _parameterMaps;
            }

            set { _parameterMaps = value; }
        }
    }
}
