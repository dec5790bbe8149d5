// Stand-in for the Janus CalendarCombo library (no registry serves it), written from the project's
// callers (the framework's NJanusCalendar / NTimeControl wrappers, Tortara.Framework.Forms SearchCriteria, Solsalio.Client screens):
// a text box that shows the date in the chosen format, a drop-down button that opens a MonthCalendar,
// an optional null ("empty") value with its button, and the ValueChanged event.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
    public class CalendarCombo : Control
    {
        private const int ButtonWidth = 17;

        private readonly TextBox textBox;
        private readonly Button dropButton;
        private readonly MonthCalendar calendar;
        private readonly Button nullButton;
        private readonly ToolStripDropDown dropDown;

        private DateTime value = DateTime.Today;
        private bool isNullDate;
        private bool nullable;
        private bool showNullButton;
        private bool showDropDown = true;
        private bool readOnly;
        private DateTime minDate = DateTime.MinValue;
        private DateTime maxDate = DateTime.MaxValue;
        private DateFormat dateFormat = DateFormat.MMDDYY;
        private string customFormat = string.Empty;
        private string nullButtonText = "None";
        private Color flatBorderColor = SystemColors.ControlDark;
        private EditStyle editStyle = EditStyle.DropDown;

        public event EventHandler ValueChanged;

        public CalendarCombo()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;

            textBox = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None };
            textBox.KeyDown += TextBox_KeyDown;
            textBox.KeyPress += (s, e) => OnKeyPress(e);
            textBox.KeyUp += (s, e) => OnKeyUp(e);
            textBox.Click += (s, e) => OnClick(e);
            textBox.TextChanged += (s, e) => OnTextChanged(e);
            textBox.GotFocus += (s, e) => base.OnGotFocus(e);
            textBox.LostFocus += TextBox_LostFocus;

            dropButton = new Button { TabStop = false, FlatStyle = FlatStyle.Flat, Text = "\u25BC", Font = new Font(FontFamily.GenericSansSerif, 6f) };
            dropButton.FlatAppearance.BorderSize = 0;
            dropButton.Click += (s, e) => ShowCalendar();

            calendar = new MonthCalendar { MaxSelectionCount = 1 };
            calendar.DateSelected += Calendar_DateSelected;

            nullButton = new Button { Text = nullButtonText, Dock = DockStyle.Bottom, Height = 23 };
            nullButton.Click += NullButton_Click;

            Panel dropPanel = new Panel();
            dropPanel.Controls.Add(calendar);
            dropPanel.Controls.Add(nullButton);

            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(dropPanel) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });

            Controls.Add(textBox);
            Controls.Add(dropButton);
            ShowText();
            LayoutParts();
        }

        /// <summary>The MonthCalendar shown in the drop-down (the designer files set its size and name).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MonthCalendar DropDownCalendar
        {
            get { return calendar; }
        }

        /// <summary>The date; setting it clears the null state and raises ValueChanged when it differs.</summary>
        public DateTime Value
        {
            get { return value; }
            set { SetValue(value, false); }
        }

        /// <summary>True while the combo holds no date (its text is empty).</summary>
        public bool IsNullDate
        {
            get { return isNullDate; }
            set { SetValue(this.value, value); }
        }

        /// <summary>Whether the date may be emptied (by clearing the text or the null button).</summary>
        public bool Nullable
        {
            get { return nullable; }
            set { nullable = value; }
        }

        public bool ShowNullButton
        {
            get { return showNullButton; }
            set { showNullButton = value; }
        }

        public string NullButtonText
        {
            get { return nullButtonText; }
            set
            {
                nullButtonText = value;
                nullButton.Text = value;
            }
        }

        /// <summary>Whether the drop-down button is shown.</summary>
        public bool ShowDropDown
        {
            get { return showDropDown; }
            set
            {
                showDropDown = value;
                LayoutParts();
            }
        }

        public EditStyle EditStyle
        {
            get { return editStyle; }
            set { editStyle = value; }
        }

        public DateFormat DateFormat
        {
            get { return dateFormat; }
            set
            {
                dateFormat = value;
                ShowText();
            }
        }

        /// <summary>The format string used when DateFormat is Custom.</summary>
        public string CustomFormat
        {
            get { return customFormat; }
            set
            {
                customFormat = value ?? string.Empty;
                ShowText();
            }
        }

        public DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }

        public DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                textBox.ReadOnly = value;
                dropButton.Enabled = !value;
            }
        }

        /// <summary>The colour of the one-pixel border.</summary>
        public Color FlatBorderColor
        {
            get { return flatBorderColor; }
            set
            {
                flatBorderColor = value;
                Invalidate();
            }
        }

        /// <summary>The text shown; setting it parses the text into the value.</summary>
        public override string Text
        {
            get { return textBox != null ? textBox.Text : string.Empty; }
            set
            {
                if (textBox == null)
                {
                    return;
                }
                textBox.Text = value;
                CommitText();
            }
        }

        /// <summary>Empties the combo when it is nullable, otherwise sets today's date.</summary>
        public void ResetValue()
        {
            if (nullable)
            {
                IsNullDate = true;
            }
            else
            {
                Value = DateTime.Today;
            }
        }

        /// <summary>A one-line date combo's size, a ComboBox's: 121 wide, its font's line and borders high (the
        /// size a tool strip host or a form that sets none gives it).</summary>
        protected override Size DefaultSize
        {
            get { return new Size(121, Font.Height + 8); }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus belongs to the text box; its GotFocus raises this control's event.
            textBox.Focus();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Raised from the text box instead (see TextBox_LostFocus).
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (textBox != null)
            {
                textBox.Font = Font;
                LayoutParts();
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (textBox != null)
            {
                textBox.BackColor = BackColor;
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            if (textBox != null)
            {
                textBox.ForeColor = ForeColor;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush back = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            if (flatBorderColor.A != 0)
            {
                using (Pen pen = new Pen(flatBorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        private void LayoutParts()
        {
            if (textBox == null)
            {
                return;
            }
            int buttonWidth = showDropDown ? ButtonWidth : 0;
            dropButton.Visible = showDropDown;
            dropButton.SetBounds(Width - buttonWidth - 1, 1, buttonWidth, Math.Max(0, Height - 2));
            int textHeight = textBox.PreferredHeight;
            textBox.SetBounds(3, Math.Max(1, (Height - textHeight) / 2), Math.Max(0, Width - buttonWidth - 5), textHeight);
        }

        private void SetValue(DateTime newValue, bool newIsNull)
        {
            bool changed = newValue != value || newIsNull != isNullDate;
            value = newValue;
            isNullDate = newIsNull;
            ShowText();
            if (changed)
            {
                OnValueChanged(EventArgs.Empty);
            }
        }

        private void ShowText()
        {
            if (textBox != null)
            {
                textBox.Text = isNullDate ? string.Empty : FormatValue(value);
            }
        }

        private string FormatValue(DateTime date)
        {
            switch (dateFormat)
            {
                case DateFormat.Long:
                    return date.ToString("D", CultureInfo.CurrentCulture);
                case DateFormat.Time:
                case DateFormat.ShortTime:
                    return date.ToString("t", CultureInfo.CurrentCulture);
                case DateFormat.LongTime:
                    return date.ToString("T", CultureInfo.CurrentCulture);
                case DateFormat.Custom:
                    return customFormat.Length > 0 ? date.ToString(customFormat, CultureInfo.CurrentCulture) : date.ToString("d", CultureInfo.CurrentCulture);
                default:
                    return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
        }

        private bool IsTimeFormat
        {
            get
            {
                return dateFormat == DateFormat.Time || dateFormat == DateFormat.ShortTime || dateFormat == DateFormat.LongTime;
            }
        }

        /// <summary>Parses the typed text: empty text empties a nullable combo, text that is no date is
        /// put back to the current value, a date outside MinDate..MaxDate is held to the nearest end.</summary>
        private void CommitText()
        {
            string text = textBox.Text.Trim();
            if (isNullDate ? text.Length == 0 : text == FormatValue(value))
            {
                // Unchanged text keeps the value as it is (with the parts the format does not show).
                return;
            }
            if (text.Length == 0)
            {
                if (nullable)
                {
                    SetValue(value, true);
                }
                else
                {
                    ShowText();
                }
                return;
            }

            DateTime parsed;
            bool ok = false;
            if (dateFormat == DateFormat.Custom && customFormat.Length > 0)
            {
                ok = DateTime.TryParseExact(text, customFormat, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsed);
            }
            else if (dateFormat == DateFormat.MMDDYY)
            {
                ok = DateTime.TryParseExact(text, new[] { "MM/dd/yyyy", "M/d/yyyy", "M/d/yy", "MMddyyyy", "MMddyy", "M-d-yyyy", "M-d-yy" },
                    CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out parsed);
            }
            else
            {
                parsed = DateTime.MinValue;
            }
            if (!ok)
            {
                ok = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsed);
            }
            if (!ok)
            {
                ShowText();
                return;
            }
            if (IsTimeFormat || (dateFormat == DateFormat.Custom && !customFormat.Contains("d") && !customFormat.Contains("y") && customFormat.Length > 0))
            {
                // A time-only format keeps the date part of the current value.
                parsed = value.Date + parsed.TimeOfDay;
            }
            SetValue(Clamp(parsed), false);
        }

        private DateTime Clamp(DateTime date)
        {
            if (date < minDate)
            {
                return minDate;
            }
            return date > maxDate ? maxDate : date;
        }

        private void ShowCalendar()
        {
            if (readOnly || !Enabled)
            {
                return;
            }
            DateTime low = new DateTime(1753, 1, 1), high = new DateTime(9998, 12, 31);
            calendar.MinDate = minDate < low ? low : (minDate > high ? high : minDate.Date);
            calendar.MaxDate = maxDate > high ? high : (maxDate < calendar.MinDate ? calendar.MinDate : maxDate.Date);
            DateTime shown = Clamp(isNullDate ? DateTime.Today : value).Date;
            if (shown < calendar.MinDate) shown = calendar.MinDate;
            if (shown > calendar.MaxDate) shown = calendar.MaxDate;
            calendar.SetDate(shown);

            nullButton.Visible = showNullButton && nullable;
            Size calendarSize = calendar.Size;
            calendar.Location = Point.Empty;
            Control panel = calendar.Parent;
            panel.Size = new Size(calendarSize.Width, calendarSize.Height + (nullButton.Visible ? nullButton.Height : 0));
            ToolStripControlHost host = (ToolStripControlHost)dropDown.Items[0];
            host.Size = panel.Size;
            dropDown.Show(this, new Point(0, Height));
        }

        private void Calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Picking a day keeps the time of day already held.
            DateTime picked = e.Start.Date + (isNullDate ? TimeSpan.Zero : value.TimeOfDay);
            dropDown.Close();
            SetValue(Clamp(picked), false);
            textBox.Focus();
        }

        private void NullButton_Click(object sender, EventArgs e)
        {
            dropDown.Close();
            SetValue(value, true);
            textBox.Focus();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CommitText();
            }
            else if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4)
            {
                ShowCalendar();
                e.Handled = true;
            }
            OnKeyDown(e);
        }

        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            if (!textBox.ReadOnly)
            {
                CommitText();
            }
            base.OnLostFocus(e);
        }
    }
}
