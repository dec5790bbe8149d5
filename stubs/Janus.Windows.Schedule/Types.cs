// Stand-in for the Janus Schedule library (no registry serves it), written from the project's
// callers (Solsalio.Client Scheduler.cs and SchedulerDateNavigator.cs): the enums, appointment, event argument
// and delegate types they name. Enum values are the ones the code names; where the code needs an
// unnamed default (no border, no italic) it is the value 0.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Janus.Windows.Schedule
{
    public enum ScheduleView
    {
        Day,
        OneDay,
        WorkWeek,
        Week,
        OneWeek,
        Month,
        Timeline,
    }

    public enum BorderStyle
    {
        FixedSingle = 1,
    }

    /// <summary>How a new appointment is being added.</summary>
    public enum AddAction
    {
        DoubleClickInSplit = 1,
    }

    /// <summary>How the text of a new appointment is typed.</summary>
    public enum AddNewMode
    {
        TextBox = 1,
    }

    public enum CalendarSelectionStyle
    {
        MonthAndDay = 1,
    }

    /// <summary>When the selection is hidden: InActiveControl hides it while the schedule has no focus.</summary>
    public enum HideSelection
    {
        InActiveControl = 1,
    }

    /// <summary>The length of one row of the day views, the value being minutes.</summary>
    public enum Interval
    {
        HalfHour = 30,
    }

    public enum TriState
    {
        True = 1,
    }

    public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);

    public delegate void AppointmentCancelEventHandler(object sender, AppointmentCancelEventArgs e);

    public delegate void AddAppointmentEventHandler(object sender, AddAppointmentEventArgs e);

    public delegate void AppointmentChangeEventHandler(object sender, AppointmentChangeEventArgs e);

    /// <summary>A span of dates or times (a selection, the days a calendar shows).</summary>
    public class DateRange
    {
        internal DateRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }

        public DateTime End { get; }
    }

    /// <summary>How an appointment is drawn.</summary>
    public class AppointmentFormatStyle
    {
        public Color BackColor { get; set; }

        public TriState FontItalic { get; set; }
    }

    /// <summary>An appointment read from one item of the schedule's DataSource.</summary>
    public class Appointment
    {
        internal Appointment(object dataRow, DateTime start, DateTime end, string text)
        {
            DataRow = dataRow;
            StartTime = start;
            EndTime = end;
            Text = text;
            ImageIndex2 = -1;
            ImageIndex3 = -1;
        }

        /// <summary>The DataSource item the appointment was read from.</summary>
        public object DataRow { get; }

        public string Text { get; set; }

        public AppointmentFormatStyle FormatStyle { get; } = new AppointmentFormatStyle();

        public Color BorderColor { get; set; }

        /// <summary>Indexes into the schedule's ImageList of pictures drawn at the appointment's top
        /// right; -1 draws none.</summary>
        public int ImageIndex2 { get; set; }

        public int ImageIndex3 { get; set; }

        internal DateTime StartTime { get; set; }

        internal DateTime EndTime { get; set; }

        /// <summary>True when the appointment covers whole days (shown in the all-day rows).</summary>
        internal bool IsAllDay
        {
            get { return EndTime - StartTime >= TimeSpan.FromDays(1); }
        }
    }

    /// <summary>A read-only list of appointments.</summary>
    public class AppointmentCollection
    {
        internal readonly List<Appointment> Items = new List<Appointment>();

        public int Count
        {
            get { return Items.Count; }
        }

        public Appointment this[int index]
        {
            get { return Items[index]; }
        }
    }

    /// <summary>The dates a schedule shows in its day views.</summary>
    public class DateCollection
    {
        private readonly Action changed;

        internal readonly List<DateTime> Items = new List<DateTime>();

        internal DateCollection(Action changed)
        {
            this.changed = changed;
        }

        public void Add(DateTime date)
        {
            if (!Items.Contains(date.Date))
            {
                Items.Add(date.Date);
                Items.Sort();
                changed();
            }
        }
    }

    /// <summary>The background of the hour rows; Blend mixes the base colour with white (0 keeps it,
    /// 1 gives white).</summary>
    public class BackgroundStyle
    {
        private readonly Action changed;
        private float blend;

        internal BackgroundStyle(Color baseColor, Action changed)
        {
            BaseColor = baseColor;
            this.changed = changed;
        }

        public float Blend
        {
            get { return blend; }
            set
            {
                blend = value;
                changed();
            }
        }

        internal Color BaseColor { get; }

        internal Color Color
        {
            get
            {
                float b = Math.Max(0f, Math.Min(1f, blend));
                return Color.FromArgb(
                    (int)(BaseColor.R + (255 - BaseColor.R) * b),
                    (int)(BaseColor.G + (255 - BaseColor.G) * b),
                    (int)(BaseColor.B + (255 - BaseColor.B) * b));
            }
        }
    }

    public class AppointmentEventArgs : EventArgs
    {
        internal AppointmentEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }
    }

    public class AppointmentCancelEventArgs : EventArgs
    {
        internal AppointmentCancelEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }

        public bool Cancel { get; set; }
    }

    public class AddAppointmentEventArgs : EventArgs
    {
        internal AddAppointmentEventArgs(AddAction addAction)
        {
            AddAction = addAction;
        }

        public AddAction AddAction { get; }

        public bool Cancel { get; set; }
    }

    /// <summary>Raised after the user moved an appointment; the moved one is the selected one.</summary>
    public class AppointmentChangeEventArgs : EventArgs
    {
    }
}

namespace Janus.Windows.SchedulerCommon
{
    // Only imported by the project (src/Solsalio/Client/Orders.DoseChangeValidation.cs); no type of it is used.
    internal static class NamespaceImportedByCallers
    {
    }
}
