// Stand-in for the Janus Schedule library (no registry serves it), written from the project's
// callers (Solsalio.Client Scheduler.cs, SchedulerDateNavigator.cs): a schedule that reads its appointments
// from a bound list (start, end and text members), shows them by day, work week, week (and the
// timeline, drawn as the week) in half-hour rows or by month in a grid, selects appointments and
// time spans, moves an appointment by dragging it, and raises the events the screens handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.Schedule
{
    public class Schedule : Control, System.ComponentModel.ISupportInitialize
    {
        // the designer wraps the control's set-up in BeginInit/EndInit; its layout waits until then
        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();

        private const int TimeGutterWidth = 50;
        private const int DayHeaderHeight = 20;
        private const int RowHeight = 20;
        private const int AllDayRowHeight = 18;

        private readonly AppointmentCollection appointments = new AppointmentCollection();
        private readonly AppointmentCollection selectedAppointments = new AppointmentCollection();
        private readonly DateCollection dates;
        private readonly VScrollBar scrollBar = new VScrollBar();
        private readonly TextBox editBox = new TextBox { Visible = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };

        private ScheduleView view = ScheduleView.Day;
        private DateTime date = DateTime.Today;
        private DateTime minDate = DateTime.MinValue;
        private object dataSource;
        private IBindingList boundList;
        private string startTimeMember, endTimeMember, textMember;
        private BorderStyle borderStyle;
        private Interval interval = Interval.HalfHour;
        private int maxAllDayRows = 3;
        private TimeSpan workStartTime = TimeSpan.FromHours(8);
        private TimeSpan workEndTime = TimeSpan.FromHours(17);
        private DateRange selectedDays;

        private Point dragStart;
        private Appointment dragAppointment;
        private bool selectingSpan;
        private DateTime spanAnchor;
        private Appointment editedAppointment;

        public event AppointmentEventHandler AppointmentRead;
        public event AppointmentChangeEventHandler AppointmentChanged;
        public event AddAppointmentEventHandler AddingAppointment;
        public event AppointmentEventHandler AppointmentDoubleClick;
        public event AppointmentCancelEventHandler EditingAppointment;
        public event AppointmentCancelEventHandler RemovingAppointment;
        public event EventHandler SelectedAppointmentsChanged;

        internal event EventHandler DateChanged;

        public Schedule()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            dates = new DateCollection(Invalidate);
            HourBackgroundStyle = new BackgroundStyle(Color.FromArgb(255, 244, 188), Invalidate);
            WorkingHourBackgroundStyle = new BackgroundStyle(Color.FromArgb(255, 255, 213), Invalidate);
            AllowEdit = true;
            MultiSelect = true;
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Scroll += (s, e) => Invalidate();
            editBox.KeyDown += EditBox_KeyDown;
            editBox.LostFocus += (s, e) => EndEdit(true);
            Controls.Add(scrollBar);
            Controls.Add(editBox);
            selectedDays = new DateRange(date, date.AddMinutes((int)interval));
            UpdateScrollBar();
            scrollBar.Value = Math.Min(scrollBar.Maximum, (int)(workStartTime.TotalMinutes / (int)interval));
        }

        public ScheduleView View
        {
            get { return view; }
            set
            {
                view = value;
                UpdateScrollBar();
                Invalidate();
            }
        }

        /// <summary>The date the views are built around; setting it makes it the only date of Dates.</summary>
        public DateTime Date
        {
            get { return date; }
            set
            {
                date = (value < minDate ? minDate : value).Date;
                dates.Items.Clear();
                dates.Items.Add(date);
                Invalidate();
                DateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The dates the Day view shows side by side.</summary>
        public DateCollection Dates
        {
            get { return dates; }
        }

        public DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }

        public AppointmentCollection Appointments
        {
            get { return appointments; }
        }

        public AppointmentCollection SelectedAppointments
        {
            get { return selectedAppointments; }
        }

        /// <summary>The time span last selected with the mouse (start and end of the rows or days).</summary>
        public DateRange SelectedDays
        {
            get { return selectedDays; }
        }

        /// <summary>The list the appointments are read from (a list, or a list source).</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null)
                {
                    boundList.ListChanged -= BoundList_ListChanged;
                }
                dataSource = value;
                boundList = ResolveList() as IBindingList;
                if (boundList != null)
                {
                    boundList.ListChanged += BoundList_ListChanged;
                }
                ReadAppointments();
            }
        }

        public string StartTimeMember
        {
            get { return startTimeMember; }
            set
            {
                startTimeMember = value;
                ReadAppointments();
            }
        }

        public string EndTimeMember
        {
            get { return endTimeMember; }
            set
            {
                endTimeMember = value;
                ReadAppointments();
            }
        }

        public string TextMember
        {
            get { return textMember; }
            set
            {
                textMember = value;
                ReadAppointments();
            }
        }

        /// <summary>Whether an appointment's text may be edited in place (F2).</summary>
        public bool AllowEdit { get; set; }

        /// <summary>Whether more than one appointment may be selected (Ctrl+click).</summary>
        public bool MultiSelect { get; set; }

        public AddNewMode AddNewMode { get; set; }

        public HideSelection HideSelection { get; set; }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        /// <summary>The pictures the appointments' ImageIndex2 / ImageIndex3 point into.</summary>
        public ImageList ImageList { get; set; }

        public Interval Interval
        {
            get { return interval; }
            set
            {
                interval = value;
                UpdateScrollBar();
                Invalidate();
            }
        }

        /// <summary>How many rows of whole-day appointments the day views show at most.</summary>
        public int MaxAllDayRows
        {
            get { return maxAllDayRows; }
            set
            {
                maxAllDayRows = Math.Max(0, value);
                Invalidate();
            }
        }

        public TimeSpan WorkStartTime
        {
            get { return workStartTime; }
            set
            {
                workStartTime = value;
                Invalidate();
            }
        }

        public TimeSpan WorkEndTime
        {
            get { return workEndTime; }
            set
            {
                workEndTime = value;
                Invalidate();
            }
        }

        /// <summary>The background of the rows outside the working hours.</summary>
        public BackgroundStyle HourBackgroundStyle { get; }

        /// <summary>The background of the rows within the working hours (Monday to Friday).</summary>
        public BackgroundStyle WorkingHourBackgroundStyle { get; }

        /// <summary>Moves the views one step (a day, a week or a month) forward.</summary>
        public void MoveNext()
        {
            Step(1);
        }

        /// <summary>Moves the views one step (a day, a week or a month) back.</summary>
        public void MovePrevious()
        {
            Step(-1);
        }

        /// <summary>The date under the mouse pointer.</summary>
        public DateTime GetDateAt()
        {
            return HitTime(PointToClient(MousePosition)).Date;
        }

        /// <summary>The date and time of the row under the mouse pointer.</summary>
        public DateTime GetTimeAt()
        {
            return HitTime(PointToClient(MousePosition));
        }

        internal void ShowDates(DateTime start, DateTime end)
        {
            date = start.Date;
            dates.Items.Clear();
            for (DateTime day = start.Date; day <= end.Date; day = day.AddDays(1))
            {
                dates.Items.Add(day);
            }
            Invalidate();
        }

        private bool IsMonthView
        {
            get { return view == ScheduleView.Month; }
        }

        private List<DateTime> VisibleDays()
        {
            List<DateTime> days = new List<DateTime>();
            DayOfWeek firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            switch (view)
            {
                case ScheduleView.WorkWeek:
                    DateTime monday = date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
                    for (int i = 0; i < 5; i++) days.Add(monday.AddDays(i));
                    break;
                case ScheduleView.Week:
                case ScheduleView.OneWeek:
                // Timeline is laid out here exactly as the week is, as seven day columns with time
                // running down in rows of the current Interval, while the Janus Schedule's
                // timeline view runs time along a horizontal axis.
                case ScheduleView.Timeline:
                    DateTime weekStart = date.AddDays(-(((int)date.DayOfWeek - (int)firstDay + 7) % 7));
                    for (int i = 0; i < 7; i++) days.Add(weekStart.AddDays(i));
                    break;
                case ScheduleView.Month:
                    DateTime first = new DateTime(date.Year, date.Month, 1);
                    DateTime gridStart = first.AddDays(-(((int)first.DayOfWeek - (int)firstDay + 7) % 7));
                    for (int i = 0; i < 42; i++) days.Add(gridStart.AddDays(i));
                    break;
                default:
                    days.AddRange(dates.Items.Count > 0 ? dates.Items : new List<DateTime> { date });
                    break;
            }
            return days;
        }

        private void Step(int direction)
        {
            switch (view)
            {
                case ScheduleView.Month:
                    Date = date.AddMonths(direction);
                    break;
                case ScheduleView.Day:
                case ScheduleView.OneDay:
                    Date = date.AddDays(direction * Math.Max(1, dates.Items.Count));
                    break;
                default:
                    Date = date.AddDays(7 * direction);
                    break;
            }
        }

        private IEnumerable ResolveList()
        {
            IListSource source = dataSource as IListSource;
            return source != null ? source.GetList() : dataSource as IEnumerable;
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            ReadAppointments();
        }

        /// <summary>Builds the appointments from the bound list, raising AppointmentRead for each, and
        /// keeps selected those whose item is still in the list.</summary>
        private void ReadAppointments()
        {
            List<object> selectedItems = selectedAppointments.Items.Select(a => a.DataRow).ToList();
            appointments.Items.Clear();
            selectedAppointments.Items.Clear();
            IEnumerable list = ResolveList();
            if (list != null && !string.IsNullOrEmpty(startTimeMember) && !string.IsNullOrEmpty(endTimeMember))
            {
                foreach (object item in list)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    object start = properties[startTimeMember]?.GetValue(item);
                    object end = properties[endTimeMember]?.GetValue(item);
                    if (start == null || start == DBNull.Value || end == null || end == DBNull.Value)
                    {
                        continue;
                    }
                    object text = string.IsNullOrEmpty(textMember) ? null : properties[textMember]?.GetValue(item);
                    Appointment appointment = new Appointment(item, Convert.ToDateTime(start), Convert.ToDateTime(end), text == null ? string.Empty : text.ToString());
                    appointments.Items.Add(appointment);
                    AppointmentRead?.Invoke(this, new AppointmentEventArgs(appointment));
                    if (item != null && selectedItems.Contains(item))
                    {
                        selectedAppointments.Items.Add(appointment);
                    }
                }
            }
            if (selectedItems.Count != selectedAppointments.Count)
            {
                SelectedAppointmentsChanged?.Invoke(this, EventArgs.Empty);
            }
            Invalidate();
        }

        private void UpdateScrollBar()
        {
            int rows = 24 * 60 / (int)interval;
            scrollBar.Minimum = 0;
            scrollBar.Maximum = rows - 1;
            scrollBar.LargeChange = Math.Max(1, VisibleRows);
            scrollBar.Visible = !IsMonthView;
        }

        private int AllDayHeight
        {
            get
            {
                List<DateTime> days = VisibleDays();
                int rows = appointments.Items.Count(a => a.IsAllDay && days.Any(d => Overlaps(a, d)));
                return Math.Min(rows, maxAllDayRows) * AllDayRowHeight;
            }
        }

        private int GridTop
        {
            get { return DayHeaderHeight + AllDayHeight; }
        }

        private int VisibleRows
        {
            get { return Math.Max(1, (Height - DayHeaderHeight) / RowHeight); }
        }

        private int GridWidth
        {
            get { return Width - (scrollBar.Visible ? scrollBar.Width : 0); }
        }

        private static bool Overlaps(Appointment a, DateTime day)
        {
            return a.StartTime < day.AddDays(1) && a.EndTime > day || a.StartTime.Date == day && a.EndTime == a.StartTime;
        }

        private Rectangle DayColumn(int index, int count)
        {
            int width = Math.Max(1, (GridWidth - TimeGutterWidth) / Math.Max(1, count));
            return new Rectangle(TimeGutterWidth + index * width, 0, width, Height);
        }

        private Rectangle MonthCell(int index)
        {
            int cellWidth = Math.Max(1, Width / 7);
            int cellHeight = Math.Max(1, (Height - DayHeaderHeight) / 6);
            return new Rectangle((index % 7) * cellWidth, DayHeaderHeight + (index / 7) * cellHeight, cellWidth, cellHeight);
        }

        private int RowY(TimeSpan time)
        {
            return GridTop + (int)((time.TotalMinutes / (int)interval - scrollBar.Value) * RowHeight);
        }

        /// <summary>The date and time shown at a point of the control.</summary>
        private DateTime HitTime(Point p)
        {
            List<DateTime> days = VisibleDays();
            if (IsMonthView)
            {
                for (int i = 0; i < days.Count; i++)
                {
                    if (MonthCell(i).Contains(p)) return days[i];
                }
                return date;
            }
            int column = Math.Max(0, Math.Min(days.Count - 1, (p.X - TimeGutterWidth) / Math.Max(1, DayColumn(0, days.Count).Width)));
            int row = scrollBar.Value + (p.Y - GridTop) / RowHeight;
            if (p.Y < GridTop)
            {
                row = scrollBar.Value;
            }
            row = Math.Max(0, Math.Min(24 * 60 / (int)interval - 1, row));
            return days[column].AddMinutes(row * (int)interval);
        }

        /// <summary>Where each appointment is drawn; overlapping ones share their day's width.</summary>
        private List<KeyValuePair<Appointment, Rectangle>> Layout()
        {
            List<KeyValuePair<Appointment, Rectangle>> result = new List<KeyValuePair<Appointment, Rectangle>>();
            List<DateTime> days = VisibleDays();
            if (IsMonthView)
            {
                for (int i = 0; i < days.Count; i++)
                {
                    Rectangle cell = MonthCell(i);
                    int y = cell.Top + 16;
                    foreach (Appointment a in appointments.Items.Where(a => Overlaps(a, days[i])).OrderBy(a => a.StartTime))
                    {
                        if (y + AllDayRowHeight > cell.Bottom) break;
                        result.Add(new KeyValuePair<Appointment, Rectangle>(a, new Rectangle(cell.Left + 2, y, cell.Width - 4, AllDayRowHeight - 2)));
                        y += AllDayRowHeight;
                    }
                }
                return result;
            }
            int allDayRow = 0;
            foreach (Appointment a in appointments.Items.Where(a => a.IsAllDay).OrderBy(a => a.StartTime))
            {
                int first = days.FindIndex(d => Overlaps(a, d));
                int last = days.FindLastIndex(d => Overlaps(a, d));
                if (first < 0) continue;
                if (allDayRow >= maxAllDayRows) break;
                Rectangle left = DayColumn(first, days.Count), right = DayColumn(last, days.Count);
                result.Add(new KeyValuePair<Appointment, Rectangle>(a, new Rectangle(left.Left + 1, DayHeaderHeight + allDayRow * AllDayRowHeight + 1, right.Right - left.Left - 2, AllDayRowHeight - 2)));
                allDayRow++;
            }
            for (int i = 0; i < days.Count; i++)
            {
                Rectangle column = DayColumn(i, days.Count);
                List<Appointment> dayItems = appointments.Items.Where(a => !a.IsAllDay && Overlaps(a, days[i])).OrderBy(a => a.StartTime).ToList();
                // Each appointment takes the first lane free at its start; lanes share the column.
                List<DateTime> laneEnds = new List<DateTime>();
                List<int> lanes = new List<int>();
                foreach (Appointment a in dayItems)
                {
                    int lane = laneEnds.FindIndex(end => end <= a.StartTime);
                    if (lane < 0)
                    {
                        lane = laneEnds.Count;
                        laneEnds.Add(a.EndTime);
                    }
                    else
                    {
                        laneEnds[lane] = a.EndTime;
                    }
                    lanes.Add(lane);
                }
                int laneWidth = Math.Max(1, (column.Width - 6) / Math.Max(1, laneEnds.Count));
                for (int k = 0; k < dayItems.Count; k++)
                {
                    Appointment a = dayItems[k];
                    TimeSpan start = a.StartTime < days[i] ? TimeSpan.Zero : a.StartTime - days[i];
                    TimeSpan end = a.EndTime > days[i].AddDays(1) ? TimeSpan.FromDays(1) : a.EndTime - days[i];
                    int top = RowY(start), bottom = Math.Max(RowY(end), top + RowHeight / 2);
                    result.Add(new KeyValuePair<Appointment, Rectangle>(a, new Rectangle(column.Left + 1 + lanes[k] * laneWidth, top, laneWidth - 1, bottom - top)));
                }
            }
            return result;
        }

        private Appointment HitAppointment(Point p)
        {
            foreach (KeyValuePair<Appointment, Rectangle> entry in Layout().AsEnumerable().Reverse())
            {
                if (entry.Value.Contains(p) && (IsMonthView || entry.Value.Top >= GridTop || entry.Key.IsAllDay))
                {
                    return entry.Key;
                }
            }
            return null;
        }

        private void Select(Appointment appointment, bool add)
        {
            List<Appointment> before = selectedAppointments.Items.ToList();
            if (!add || !MultiSelect)
            {
                selectedAppointments.Items.Clear();
            }
            if (appointment != null && !selectedAppointments.Items.Contains(appointment))
            {
                selectedAppointments.Items.Add(appointment);
            }
            if (!before.SequenceEqual(selectedAppointments.Items))
            {
                Invalidate();
                SelectedAppointmentsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            EndEdit(true);
            dragStart = e.Location;
            Appointment hit = HitAppointment(e.Location);
            if (hit != null)
            {
                Select(hit, (ModifierKeys & Keys.Control) != 0);
                dragAppointment = e.Button == MouseButtons.Left && !hit.IsAllDay && !IsMonthView ? hit : null;
            }
            else
            {
                Select(null, false);
                DateTime time = HitTime(e.Location);
                spanAnchor = time;
                selectingSpan = e.Button == MouseButtons.Left;
                selectedDays = IsMonthView || e.Y < GridTop
                    ? new DateRange(time.Date, time.Date.AddDays(1))
                    : new DateRange(time, time.AddMinutes((int)interval));
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (selectingSpan && e.Button == MouseButtons.Left)
            {
                DateTime time = HitTime(e.Location);
                DateTime start = time < spanAnchor ? time : spanAnchor;
                DateTime end = (time < spanAnchor ? spanAnchor : time);
                selectedDays = IsMonthView ? new DateRange(start.Date, end.Date.AddDays(1)) : new DateRange(start, end.AddMinutes((int)interval));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            selectingSpan = false;
            Appointment moved = dragAppointment;
            dragAppointment = null;
            if (moved == null || Math.Abs(e.X - dragStart.X) + Math.Abs(e.Y - dragStart.Y) < 4)
            {
                return;
            }
            TimeSpan delta = HitTime(e.Location) - HitTime(dragStart);
            if (delta == TimeSpan.Zero)
            {
                return;
            }
            moved.StartTime += delta;
            moved.EndTime += delta;
            WriteTimes(moved);
            Invalidate();
            AppointmentChanged?.Invoke(this, new AppointmentChangeEventArgs());
        }

        /// <summary>Writes a moved appointment's times back to its item where the members can be set.</summary>
        private void WriteTimes(Appointment appointment)
        {
            if (appointment.DataRow == null)
            {
                return;
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(appointment.DataRow);
            PropertyDescriptor start = properties[startTimeMember], end = properties[endTimeMember];
            if (start != null && !start.IsReadOnly)
            {
                start.SetValue(appointment.DataRow, appointment.StartTime);
            }
            if (end != null && !end.IsReadOnly)
            {
                end.SetValue(appointment.DataRow, appointment.EndTime);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            Appointment hit = HitAppointment(PointToClient(MousePosition));
            if (hit != null)
            {
                AppointmentDoubleClick?.Invoke(this, new AppointmentEventArgs(hit));
            }
            else
            {
                AddAppointmentEventArgs adding = new AddAppointmentEventArgs(AddAction.DoubleClickInSplit);
                AddingAppointment?.Invoke(this, adding);
                if (!adding.Cancel && AddNewMode == AddNewMode.TextBox)
                {
                    // The new appointment covers the selected span; its text is typed in place.
                    Appointment added = new Appointment(null, selectedDays.Start, selectedDays.End, string.Empty);
                    appointments.Items.Add(added);
                    Select(added, false);
                    BeginEdit(added);
                }
            }
            base.OnDoubleClick(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && selectedAppointments.Count > 0)
            {
                Appointment removing = selectedAppointments[0];
                AppointmentCancelEventArgs args = new AppointmentCancelEventArgs(removing);
                RemovingAppointment?.Invoke(this, args);
                if (!args.Cancel)
                {
                    appointments.Items.Remove(removing);
                    Select(null, false);
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2 && selectedAppointments.Count == 1 && AllowEdit)
            {
                AppointmentCancelEventArgs args = new AppointmentCancelEventArgs(selectedAppointments[0]);
                EditingAppointment?.Invoke(this, args);
                if (!args.Cancel)
                {
                    BeginEdit(selectedAppointments[0]);
                }
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                int value = scrollBar.Value + (e.KeyCode == Keys.Up ? -1 : 1);
                scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, value));
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!IsMonthView)
            {
                int value = scrollBar.Value - Math.Sign(e.Delta) * 2;
                scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(Math.Max(0, scrollBar.Maximum - scrollBar.LargeChange + 1), value));
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (scrollBar != null)
            {
                UpdateScrollBar();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        private void BeginEdit(Appointment appointment)
        {
            foreach (KeyValuePair<Appointment, Rectangle> entry in Layout())
            {
                if (entry.Key == appointment)
                {
                    editedAppointment = appointment;
                    editBox.Bounds = new Rectangle(entry.Value.Left, entry.Value.Top, entry.Value.Width, editBox.PreferredHeight);
                    editBox.Text = appointment.Text;
                    editBox.Visible = true;
                    editBox.Focus();
                    editBox.SelectAll();
                    return;
                }
            }
        }

        private void EndEdit(bool keep)
        {
            if (editedAppointment == null)
            {
                return;
            }
            if (keep)
            {
                editedAppointment.Text = editBox.Text;
            }
            editedAppointment = null;
            editBox.Visible = false;
            Invalidate();
        }

        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndEdit(e.KeyCode == Keys.Enter);
                Focus();
                e.Handled = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            List<DateTime> days = VisibleDays();
            bool showSelection = HideSelection != HideSelection.InActiveControl || Focused || editBox.Focused;
            if (IsMonthView)
            {
                PaintMonth(g, days, showSelection);
            }
            else
            {
                PaintDays(g, days, showSelection);
            }
            foreach (KeyValuePair<Appointment, Rectangle> entry in Layout())
            {
                if (IsMonthView || entry.Key.IsAllDay || entry.Value.Bottom > GridTop)
                {
                    PaintAppointment(g, entry.Key, entry.Value, showSelection && selectedAppointments.Items.Contains(entry.Key));
                }
            }
            if (borderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        private void PaintDays(Graphics g, List<DateTime> days, bool showSelection)
        {
            int rows = 24 * 60 / (int)interval;
            using (Pen line = new Pen(SystemColors.ControlLight))
            using (SolidBrush hours = new SolidBrush(HourBackgroundStyle.Color))
            using (SolidBrush work = new SolidBrush(WorkingHourBackgroundStyle.Color))
            using (SolidBrush selection = new SolidBrush(SystemColors.Highlight))
            {
                for (int i = 0; i < days.Count; i++)
                {
                    Rectangle column = DayColumn(i, days.Count);
                    bool workDay = days[i].DayOfWeek != DayOfWeek.Saturday && days[i].DayOfWeek != DayOfWeek.Sunday;
                    for (int r = scrollBar.Value; r < rows; r++)
                    {
                        TimeSpan time = TimeSpan.FromMinutes(r * (int)interval);
                        int y = RowY(time);
                        if (y > Height) break;
                        Rectangle cell = new Rectangle(column.Left, y, column.Width, RowHeight);
                        DateTime cellTime = days[i] + time;
                        bool selected = showSelection && selectedAppointments.Count == 0 && cellTime >= selectedDays.Start && cellTime < selectedDays.End;
                        bool inWork = workDay && time >= workStartTime && time < workEndTime;
                        g.FillRectangle(selected ? selection : (inWork ? work : hours), cell);
                        g.DrawLine(line, cell.Left, cell.Top, cell.Right, cell.Top);
                    }
                    g.DrawLine(Pens.Gray, column.Left, 0, column.Left, Height);
                    Rectangle header = new Rectangle(column.Left, 0, column.Width, DayHeaderHeight);
                    g.FillRectangle(days[i] == DateTime.Today ? Brushes.LightSteelBlue : SystemBrushes.Control, header);
                    g.DrawRectangle(SystemPens.ControlDark, header);
                    TextRenderer.DrawText(g, days[i].ToString(days.Count > 3 ? "ddd d" : "dddd, MMMM d", CultureInfo.CurrentCulture), Font, header, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                // The time gutter.
                g.FillRectangle(SystemBrushes.Control, 0, GridTop, TimeGutterWidth, Height - GridTop);
                for (int r = scrollBar.Value; r < rows; r++)
                {
                    TimeSpan time = TimeSpan.FromMinutes(r * (int)interval);
                    int y = RowY(time);
                    if (y > Height) break;
                    if (time.Minutes == 0)
                    {
                        TextRenderer.DrawText(g, DateTime.Today.Add(time).ToString("t", CultureInfo.CurrentCulture), Font,
                            new Rectangle(0, y, TimeGutterWidth - 4, RowHeight), ForeColor, TextFormatFlags.Right | TextFormatFlags.Top);
                        g.DrawLine(SystemPens.ControlDark, 4, y, TimeGutterWidth, y);
                    }
                }
                g.FillRectangle(SystemBrushes.Control, 0, 0, TimeGutterWidth, GridTop);
            }
        }

        private void PaintMonth(Graphics g, List<DateTime> days, bool showSelection)
        {
            for (int i = 0; i < 7; i++)
            {
                Rectangle header = new Rectangle(MonthCell(i).Left, 0, MonthCell(i).Width, DayHeaderHeight);
                g.FillRectangle(SystemBrushes.Control, header);
                g.DrawRectangle(SystemPens.ControlDark, header);
                TextRenderer.DrawText(g, CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(days[i].DayOfWeek), Font, header, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            for (int i = 0; i < days.Count; i++)
            {
                Rectangle cell = MonthCell(i);
                bool selected = showSelection && selectedAppointments.Count == 0 && days[i] >= selectedDays.Start.Date && days[i] < selectedDays.End;
                Color back = selected ? SystemColors.Highlight : (days[i].Month == date.Month ? WorkingHourBackgroundStyle.Color : HourBackgroundStyle.Color);
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, cell);
                }
                g.DrawRectangle(SystemPens.ControlDark, cell);
                TextRenderer.DrawText(g, days[i].Day == 1 ? days[i].ToString("MMM d", CultureInfo.CurrentCulture) : days[i].Day.ToString(CultureInfo.CurrentCulture),
                    Font, new Rectangle(cell.Left + 2, cell.Top + 1, cell.Width - 4, 14), days[i] == DateTime.Today ? Color.Red : ForeColor, TextFormatFlags.Right);
            }
        }

        private void PaintAppointment(Graphics g, Appointment a, Rectangle bounds, bool selected)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            Color back = a.FormatStyle.BackColor.IsEmpty ? SystemColors.Window : a.FormatStyle.BackColor;
            Color border = a.BorderColor.IsEmpty ? SystemColors.ControlDarkDark : a.BorderColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, bounds);
            }
            using (Pen pen = new Pen(selected ? SystemColors.Highlight : border, selected ? 2f : 1f))
            {
                g.DrawRectangle(pen, bounds);
            }
            int right = bounds.Right - 2;
            if (ImageList != null)
            {
                foreach (int index in new[] { a.ImageIndex2, a.ImageIndex3 })
                {
                    if (index >= 0 && index < ImageList.Images.Count)
                    {
                        right -= ImageList.ImageSize.Width;
                        ImageList.Draw(g, right, bounds.Top + 1, index);
                    }
                }
            }
            string text = IsMonthView || a.IsAllDay ? a.Text : a.StartTime.ToString("t", CultureInfo.CurrentCulture) + " " + a.Text;
            using (Font font = a.FormatStyle.FontItalic == TriState.True ? new Font(Font, FontStyle.Italic) : (Font)Font.Clone())
            {
                TextRenderer.DrawText(g, text, font, new Rectangle(bounds.Left + 3, bounds.Top + 1, Math.Max(0, right - bounds.Left - 3), bounds.Height - 2),
                    ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
