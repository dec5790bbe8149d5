// Stand-in for the Janus Schedule library (no registry serves it), written from the project's
// callers (src/Solsalio/Client/Scheduler.cs): the month calendar beside the schedule. It shows months in a
// MonthCalendar, tells the range of dates it shows (DatesRange) and raises DatesChanged when that
// range moves, raises SelectionChanged when the picked days change, and makes its Schedule show the
// picked days (following the schedule's date in turn).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.Schedule
{
    public class Calendar : Control, System.ComponentModel.ISupportInitialize
    {
        // the designer wraps the control's set-up in BeginInit/EndInit; its layout waits until then
        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();

        private static readonly DateTime LowestDate = new DateTime(1753, 1, 1);

        private readonly MonthCalendar monthCalendar;
        private Schedule schedule;
        private BorderStyle borderStyle;
        private DateTime minDate = LowestDate;
        private DateTime firstMonth;
        private SelectionRange lastSelection;
        private SelectionRange lastDisplayRange;
        private bool followingSchedule;

        public event EventHandler DatesChanged;
        public event EventHandler SelectionChanged;

        public Calendar()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            monthCalendar = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 42 };
            monthCalendar.DateChanged += MonthCalendar_DateChanged;
            Controls.Add(monthCalendar);
            lastSelection = monthCalendar.SelectionRange;
            lastDisplayRange = monthCalendar.GetDisplayRange(false);
        }

        /// <summary>The day the calendar is on; setting it picks that day and brings its month into view.</summary>
        public DateTime CurrentDate
        {
            get { return monthCalendar.SelectionStart; }
            set { monthCalendar.SetDate(Clamp(value)); }
        }

        /// <summary>The first month to show; setting it brings that month into view.</summary>
        public DateTime FirstMonth
        {
            get { return firstMonth; }
            set
            {
                firstMonth = value;
                SelectionRange shown = monthCalendar.GetDisplayRange(false);
                if (value < shown.Start || value > shown.End)
                {
                    monthCalendar.SetDate(Clamp(value));
                }
            }
        }

        public DateTime MinDate
        {
            get { return minDate; }
            set
            {
                minDate = value < LowestDate ? LowestDate : value;
                monthCalendar.MinDate = minDate;
            }
        }

        /// <summary>Picks the days given (from the first to the last).</summary>
        public DateTime[] SelectedDates
        {
            get
            {
                SelectionRange range = monthCalendar.SelectionRange;
                int count = (range.End.Date - range.Start.Date).Days + 1;
                DateTime[] result = new DateTime[count];
                for (int i = 0; i < count; i++)
                {
                    result[i] = range.Start.Date.AddDays(i);
                }
                return result;
            }
            set
            {
                if (value == null || value.Length == 0)
                {
                    return;
                }
                DateTime first = value[0], last = value[0];
                foreach (DateTime d in value)
                {
                    if (d < first) first = d;
                    if (d > last) last = d;
                }
                monthCalendar.SelectionRange = new SelectionRange(Clamp(first), Clamp(last));
            }
        }

        public CalendarSelectionStyle SelectionStyle { get; set; }

        /// <summary>The dates the calendar shows, from the first day of its first month to the last of its last.</summary>
        public DateRange DatesRange
        {
            get
            {
                SelectionRange shown = monthCalendar.GetDisplayRange(true);
                return new DateRange(shown.Start.Date, shown.End.Date);
            }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Padding = value == BorderStyle.FixedSingle ? new Padding(1) : Padding.Empty;
                Invalidate();
            }
        }

        /// <summary>The schedule that shows the days picked here.</summary>
        public Schedule Schedule
        {
            get { return schedule; }
            set
            {
                if (schedule != null)
                {
                    schedule.DateChanged -= Schedule_DateChanged;
                }
                schedule = value;
                if (schedule != null)
                {
                    schedule.DateChanged += Schedule_DateChanged;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        private DateTime Clamp(DateTime value)
        {
            DateTime d = value.Date;
            if (d < monthCalendar.MinDate) return monthCalendar.MinDate;
            return d > monthCalendar.MaxDate ? monthCalendar.MaxDate : d;
        }

        private void MonthCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            SelectionRange selection = monthCalendar.SelectionRange;
            SelectionRange shown = monthCalendar.GetDisplayRange(false);
            bool selectionChanged = selection.Start != lastSelection.Start || selection.End != lastSelection.End;
            bool shownChanged = shown.Start != lastDisplayRange.Start || shown.End != lastDisplayRange.End;
            lastSelection = selection;
            lastDisplayRange = shown;
            if (selectionChanged)
            {
                if (schedule != null && !followingSchedule)
                {
                    schedule.ShowDates(selection.Start, selection.End);
                }
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
            if (shownChanged)
            {
                DatesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Schedule_DateChanged(object sender, EventArgs e)
        {
            followingSchedule = true;
            try
            {
                monthCalendar.SetDate(Clamp(schedule.Date));
            }
            finally
            {
                followingSchedule = false;
            }
        }
    }
}
