using System;
using System.Security.Permissions;
using System.Runtime.Remoting.Lifetime;

namespace BPM
{
    /// <summary>
    /// Holds the schedule settings of a job (daily, weekly or monthly) and carries them in one
    /// package segment through Read and Write.
    /// </summary>
    public class _Frequency : BPMObject
    {
       
        protected int _dailyDays = 0;
        protected DailyFrequencyType _dailyFrequencyType = DailyFrequencyType.Days;
        protected string _dailyTimeSheetName=String.Empty;
        protected FrequencyType _frequencyType = FrequencyType.Daily;
        protected int _monthlyDay;
        protected MonthlyFrequencyType _monthlyFrequencyType = MonthlyFrequencyType.Day;
        /// <summary>
        /// Twelve flags, one per month; the arrays keep their length because the properties expose
        /// no setter.
        /// </summary>
        protected bool[] _monthlymonths = new bool[] { false, false, false, false, false, false, false, false, false, false, false ,false};
        protected int _monthlyWeekDay;
        protected int _monthlyWeekNo;        
        /// <summary>
        /// New instances start today at the current time of day until Read or a setter replaces
        /// these values.
        /// </summary>
        protected DateTime _startdate = System.DateTime.Today;
        protected DateTime _time = System.DateTime.Now;        
        protected bool[] _weeklyWeekDays = new bool[] { false, false, false, false, false, false, false };
        /// <summary>
        /// Defaults to every single week.
        /// </summary>
        protected int _weeklyWeeks = 1;

        /// <summary>
        /// Fields are read in exactly the order Write emits them; adding, removing or reordering a
        /// field in one method without the other misreads every later value.
        /// </summary>
        public override void Read(Package pkg)
        {
            Segment segment = pkg.ReadSegment();

            segment.Read(ref _frequencyType);
            segment.Read(ref _time);
            segment.Read(ref _startdate);

            segment.Read(ref _dailyFrequencyType);
            segment.Read(ref _dailyDays);

            segment.Read(ref _weeklyWeeks);
            // The loop count comes from the existing array, so the package must hold exactly seven
            // weekday flags; a different count shifts all following reads.
            int lenght = _weeklyWeekDays.Length;
            for (int i = 0; i < lenght; )
            {                     
                segment.Read(ref _weeklyWeekDays[i]);
                ++i;                
            }

            segment.Read(ref _monthlyFrequencyType);            
            segment.Read(ref _monthlyDay);
            segment.Read(ref _monthlyWeekNo);
            segment.Read(ref _monthlyWeekDay);                        

            // Exactly twelve month flags are expected, matching the length Write uses.
            lenght = _monthlymonths.Length; 
            for (int i = 0; i < lenght;)
            {
                segment.Read(ref _monthlymonths[i]);
                ++i;
            }            
            // The time sheet name is the last value in the segment, so new fields belong after it
            // in both methods to keep the order aligned.
            segment.Read(ref _dailyTimeSheetName);
        }

        /// <summary>
        /// Everything goes into one segment so Read can take it back with a single ReadSegment
        /// call.
        /// </summary>
        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.WriteIEnum(_frequencyType);
            pkg.Write(_time);
            pkg.Write(_startdate);
            pkg.WriteIEnum(_dailyFrequencyType);
            pkg.Write(_dailyDays);
            pkg.Write(_weeklyWeeks);
            
            for (int i = 0, lenght = _weeklyWeekDays.Length; i < lenght;)
            {
                pkg.Write(_weeklyWeekDays[i]);
                ++i;
            }            
            
            pkg.WriteIEnum(_monthlyFrequencyType);            
            pkg.Write(_monthlyDay);
            pkg.Write(_monthlyWeekNo);
            pkg.Write(_monthlyWeekDay);            

            for (int i = 0, lenght = _monthlymonths.Length; i < lenght;)
            {
                pkg.Write(_monthlymonths[i]);
                ++i;
            }
                             
            // An empty time sheet name is written as is, so Read gets back an empty string and not
            // a null.
            pkg.Write(_dailyTimeSheetName);
            pkg.EndSegment();
        }

        /// <summary>
        /// Gets or sets the daily days.
        /// </summary>
        /// <value>The daily days.</value>
        public int DailyDays
        {
            get
            {
                return _dailyDays;
            }
            set
            {
                _dailyDays = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the daily frequency.
        /// </summary>
        /// <value>The type of the daily frequency.</value>
        public DailyFrequencyType DailyFrequencyType
        {
            get
            {
                return _dailyFrequencyType;
            }
            set
            {
                _dailyFrequencyType = value;
            }
        }

        /// <summary>
        /// Returns/Sets the time sheet name which needs to be used to calculate the schedules
        /// </summary>
        public string DailyTimeSheetName
        {
            get
            {
                return _dailyTimeSheetName;
            }
            set {
                _dailyTimeSheetName = value;
            }
        }
        /// <summary>
        /// Gets or sets the type of the frequency.
        /// </summary>
        /// <value>The type of the frequency.</value>
        public FrequencyType FrequencyType
        {
            get
            {
                return _frequencyType;
            }
            set
            {
                _frequencyType = value;
            }
        }

        public int MonthlyDay
        {
            get
            {
                return _monthlyDay;
            }
            set
            {
                _monthlyDay = value;
            }
        }


        /// <summary>
        /// Gets or sets the type of the monthly frequency.
        /// </summary>
        /// <value>The type of the monthly frequency.</value>
        public MonthlyFrequencyType MonthlyFrequencyType
        {
            get
            {
                return _monthlyFrequencyType;
            }
            set
            {
                _monthlyFrequencyType = value;
            }
        }


        /// <summary>
        /// Gets the monthly months.
        /// </summary>
        /// <value>The monthly months.</value>
        public bool[] MonthlyMonths
        {
            get
            {
                return _monthlymonths;
            }
        }


        public int MonthlyWeekDay
        {
            get { return _monthlyWeekDay; }
            set { _monthlyWeekDay = value; }
        }

        /// <summary>
        /// Gets or sets the monthly week no.
        /// </summary>
        /// <value>The monthly week no.</value>
        public int MonthlyWeekNo
        {
            get
            {
                return _monthlyWeekNo;
            }
            set
            {
                _monthlyWeekNo = value;
            }
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime StartDate
        {
            get
            {
                return _startdate;
            }
            set
            {
                _startdate = value;
            }
        }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>The time.</value>
        public DateTime Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        /// <summary>
        /// Gets the weekly week days.
        /// </summary>
        /// <value>The weekly week days.</value>
        public bool[] WeeklyWeekDays
        {
            get
            {
                return _weeklyWeekDays;
            }
        }

        /// <summary>
        /// Gets or sets the weekly weeks.
        /// </summary>
        /// <value>The weekly weeks.</value>
        public int WeeklyWeeks
        {
            get
            {
                return _weeklyWeeks;
            }
            set
            {
                _weeklyWeeks = value;
            }
        }        
    }
}
