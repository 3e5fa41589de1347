/*
 * Stores a date plus 48 on/off flags packed into one 64-bit field, two slots for each of 24 hours,
 * read and written through an indexer keyed by hour and slot. A day with no flags set counts as a
 * holiday, and Empty returns such a day with a default date. Clone copies both flags and date into
 * a new object.
 */
using System;

namespace BPM
{
    public class TimeSheetDay : System.MarshalByRefObject, ICloneable
    {
        public static TimeSheetDay Empty
        {
            get
            {
                TimeSheetDay obj;
                obj = new TimeSheetDay();
                obj._data = 0ul;
                return obj;
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        public bool IsHoliday
        {
            get
            {
                // True only when no slot bit is set, so clearing every slot makes the day report
                // as a holiday.
                return _data == 0;
            }
        }

        public bool this[int hour, int index]
        {
            get
            {
                ulong num;
                // An out-of-range hour or slot reads as false, and the setter ignores it instead
                // of throwing.
                if (hour < 0 || hour >= 24 || (index != 0 && index != 1))
                {
                    return false;
                }
                num = 1ul;
                // Bit position is hour*2+index: hour 13, index 1 gives bit 27; bits 48 to 63 are
                // never touched.
                num <<= hour * 2 + index;
                return (_data & num) != 0ul;
            }
            set
            {
                ulong num;
                if (hour < 0 || hour >= 24 || (index != 0 && index != 1))
                {
                    return;
                }
                num = 1ul;
                num <<= hour * 2 + index;
                if (value)
                {
                    _data |= num;
                }
                else
                {
                    _data &= ~num;
                }
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public TimeSheetDay()
        {
        }

        internal ulong _data;

        private DateTime _date;
    }
}
