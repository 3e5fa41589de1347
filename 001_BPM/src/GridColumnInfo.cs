/*
 * Describes one grid column by its name, width, alignment and visibility, and stores it in a
 * Package segment. Write always emits version 1 with four fields. Read also accepts version 0
 * segments, which carry two extra strings after the column name; Read reads those strings and
 * discards them.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BPM;

namespace BPM
{
    /// <summary>
	/// Summary description for GridColumnInfo.
	/// </summary>
    public class GridColumnInfo : BPMObject
    {
        #region Variables

        private string _align;
        private string _columnName;
        private bool _visible;
        private string _width;

        #endregion // Variables

        #region serialización

        /// <summary>
        /// Inicio método Read
        /// </summary>		
        public override void Read(Package pkg)
        {
            Segment s = pkg.ReadSegment();

            {
                s.Read(ref _columnName);
            }

            // A version 0 segment holds the column name, then two strings that are no longer kept,
            // then width, align and visible. Reading the two strings moves past them, so the later
            // fields line up.
            if (s.Version == 0)
            {
                string oldValue1 = null;
                string oldValue2 = null;
                s.Read(ref oldValue1);
                s.Read(ref oldValue2);
            }

            {
                s.Read(ref _width);
            }

            {
                s.Read(ref _align);
            }

            {
                s.Read(ref _visible);
            }
        }

        /// <summary>
        /// Inicio método Write
        /// </summary>
        public override void Write(Package pkg)
        {
            // Version 1 marks the four-field layout, and Read treats any version other than 0 as
            // this layout.
            pkg.BeginSegment(1); //versión

            {
                // The field order here must match Read: name, width, align, visible.
                pkg.Write(_columnName);
            }

            {
                pkg.Write(_width);
            }

            {
                pkg.Write(_align);
            }

            {
                pkg.Write(_visible);
            }

            pkg.EndSegment();
        }

        #endregion

        #region propiedades

        public string Align
        {
            get
            {
                return _align;
            }

            set
            {
                _align = value;
            }
        }
    

        public string ColumnName
        {
            get
            {
                return _columnName;
            }

            set
            {
                _columnName = value;
            }
        }
    

        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                _visible = value;
            }
        }
    

        public string Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
            }
        }
    
        #endregion // Properties
    }
}
