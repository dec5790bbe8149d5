/*
 * Exercises the framework's list, text, date and panel controls by driving them the way the UI
 * does: binding a three-row code table, raising protected event methods through reflection,
 * rendering shown controls into bitmaps, and reading the values back. Codes and Bound give every
 * list control the same id/description data, so values 1, 2 and 3 sit at indices 0, 1 and 2.
 * Screen builds a nested panel of required and optional fields for the ResetLabel tests, and Type
 * replays keystrokes for the text box tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The rules of the framework's controls (Tortara.Framework.Controls) the screens rest on: the delimited selection
    /// lists, the required-field marking of the panels, the combo's security map, the date
    /// combo's bindable value, and a property panel's cascade combo (Solsalio.Controls, the control types from the stand-in).
    /// </summary>
    public class Part045ControlsTests
    {
        /// <summary>
        /// Ids 1, 2 and 3 at indices 0, 1 and 2; the tests rely on each value being one more than
        /// its index.
        /// </summary>
        private static DataTable Codes()
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("description", typeof(string));
            table.Rows.Add(1, "One");
            table.Rows.Add(2, "Two");
            table.Rows.Add(3, "Three");
            return table;
        }

        private static T Bound<T>(T list) where T : ListControl
        {
            // A fresh BindingContext lets the DataSource bind without the control being on a form;
            // DataSource is set after the member names so the items are built with them.
            list.BindingContext = new BindingContext();
            list.DisplayMember = "description";
            list.ValueMember = "id";
            list.DataSource = Codes();
            return list;
        }

        /// <summary>
        /// The setter reads the string as delimited values, skips empty parts and values not in the
        /// list such as 4, and the getter lists checked values in item order, each followed by the
        /// delimiter; null and empty clear every check.
        /// </summary>
        [Theory]
        [InlineData("1,3", "1,3,")]
        [InlineData("3,1,", "1,3,")]
        [InlineData(",,2,,", "2,")]
        [InlineData("4", "")]
        [InlineData("", "")]
        [InlineData(null, "")]
        public void CheckedListSelectedIndicesListChecksTheItemsByValue(string set, string expected)
        {
            var list = Bound(new NCheckedListBox());
            // Value 2 is checked first, so each case also shows that the setter replaces the
            // existing checks rather than adding to them.
            list.SetItemChecked(1, true);

            list.SelectedIndicesList = set;

            Assert.Equal(expected, list.SelectedIndicesList);
        }

        [Fact]
        public void CheckedListChangeEventSeesTheNewCheckAndUsesTheDelimiter()
        {
            var list = Bound(new NCheckedListBox());
            list.Delimiter = ";";
            var seen = new List<string>();
            // The handler reads the property inside the event, so the recorded strings prove the
            // new check state is already applied when the event fires.
            list.SelectedIndicesListChanged += (s, e) => seen.Add(list.SelectedIndicesList);

            list.SetItemChecked(2, true);
            list.SetItemChecked(0, true);
            list.SetItemChecked(2, false);

            // Checking index 2, then 0, then unchecking 2 yields values 3, then 1 and 3, then 1,
            // each ended by the ';' delimiter instead of the default.
            Assert.Equal(new[] { "3;", "1;3;", "1;" }, seen);
            Assert.Equal("1;", list.SelectedIndicesList);
        }

        [Fact]
        public void ACheckedListKeepsItsDesignedHeightOfTwoRows()
        {
            // The height is read after Show, once the handle exists and layout has run; the 34
            // pixels set before showing must survive that.
            using (var form = new Form())
            {
                // Flag Patient's flag types: two rows of .NET's check list rows (the font's line and 2)
                var list = new NCheckedListBox { MultiColumn = true, Size = new Size(325, 34) };
                form.Controls.Add(list);
                form.Show();
                Assert.Equal(34, list.Height);
            }
        }

        [Fact]
        public void ListBoxSelectedIndicesListSelectsTheItemsByValue()
        {
            var list = Bound(new NListBox());
            // MultiSimple is needed for more than one item to be selected at once.
            list.SelectionMode = SelectionMode.MultiSimple;

            list.SelectedIndicesList = "2,3";

            // Values 2 and 3 map to indices 1 and 2, and the getter again ends with the delimiter.
            Assert.Equal(new[] { 1, 2 }, new List<int>(System.Linq.Enumerable.Cast<int>(list.SelectedIndices)));
            Assert.Equal("2,3,", list.SelectedIndicesList);
        }

        [Fact]
        public void ComboPutsBackAUserChoiceTheSecurityMapForbids()
        {
            var combo = Bound(new NStandardCombo());
            // Keys are item indices and the flag says whether a user may pick that item; index 1
            // (value 2) is forbidden.
            combo.SecurityIndexMapping = new List<DictionaryEntry>
            {
                new DictionaryEntry(0, true),
                new DictionaryEntry(1, false),
                new DictionaryEntry(2, true),
            };
            // OnSelectionChangeCommitted is protected on ComboBox, so reflection raises it as a
            // user's pick would; setting SelectedIndex in code does not raise
            // SelectionChangeCommitted by itself.
            var commit = typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            int committed = 0;
            combo.SelectionChangeCommitted += (s, e) => committed++;

            // Index 2 is allowed and committed first, then index 1 is picked and committed, which
            // the map forbids.
            combo.SelectedIndex = 2;
            commit.Invoke(combo, new object[] { EventArgs.Empty });
            combo.SelectedIndex = 1;
            commit.Invoke(combo, new object[] { EventArgs.Empty });

            // The forbidden pick is put back to index 2 (value 3) and its commit is not passed on,
            // so the handler ran once, for the allowed pick only.
            Assert.Equal(2, combo.SelectedIndex);
            Assert.Equal(3, combo.SelectedValue);
            Assert.Equal(1, committed);

            // The code may still show the item, e.g. a saved record's inactive value.
            combo.SelectedValue = 2;
            Assert.Equal(1, combo.SelectedIndex);
            // Index 5 has no entry in the map and is treated as allowed.
            Assert.True(combo.IsIndexAllowed(5));
        }

        [Fact]
        public void OwnerDrawnComboDrawsItsChosenItemsText()
        {
            using (var form = new Form())
            {
                // OwnerDrawFixed makes the control's own drawing code paint the item text, which
                // the pixel scan below looks for.
                var combo = new NStandardCombo { DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
                form.Controls.Add(combo);
                form.Show();
                Bound(combo).SelectedValue = 3;
                var shot = new Bitmap(combo.Width, combo.Height);
                combo.DrawToBitmap(shot, new Rectangle(Point.Empty, combo.Size));

                // the text ("Three") stands apart from the item's background, as the middle of the box shows it
                Color back = shot.GetPixel(combo.Width / 2, combo.Height / 2);
                int ink = 0;
                // The scan starts 3 pixels in to leave out the border and stops at mid-width,
                // where the short left-aligned text lies; more than 10 differing pixels counts as
                // text.
                for (int x = 3; x < combo.Width / 2; x++)
                    for (int y = 3; y < combo.Height - 3; y++)
                        if (shot.GetPixel(x, y) != back) ink++;
                Assert.True(ink > 10, "the chosen item's text is not drawn");
            }
        }

        [Fact]
        public void ACaptionShorterThanItsFontsLineStillShowsItsText()
        {
            using (var form = new Form())
            {
                // a 12-pixel caption of the forms' 8.25-point font (Waiting List's "Phone:")
                var label = new NLabel { Text = "Phone:", Size = new Size(47, 12), BackColor = Color.White };
                form.Controls.Add(label);
                form.Show();
                var shot = new Bitmap(label.Width, label.Height);
                label.DrawToBitmap(shot, new Rectangle(Point.Empty, label.Size));

                // Any pixel that is not white counts, since the label's background is white; the
                // text must still show although the label is shorter than the font's line.
                int ink = 0;
                for (int x = 0; x < label.Width; x++)
                    for (int y = 0; y < label.Height; y++)
                        if (shot.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) ink++;
                Assert.True(ink > 10, "the caption's text is not drawn");
            }
        }

        [Fact]
        public void AToolBarOfNToolStripButtonsTakesTheMenuFont()
        {
            var bar = new ToolStrip();
            bar.Items.AddRange(new ToolStripItem[] { new NToolStripButton { Text = "Save" }, new ToolStripSplitButton("Payments") });
            // Items[1] is a plain ToolStripSplitButton, so the NToolStripButton at Items[0] is
            // expected to give the menu font to the whole bar, not only to itself.
            Assert.Equal(SystemInformation.MenuFont.Size, bar.Items[1].Font.Size);
        }

        [Fact]
        public void ABoxInAGroupBoxStaysBesideItsCaptionThroughLayouts()
        {
            using (var form = new Form())
            {
                // Patient Profile's Monthly Requirements: a box with the Left|Right anchor TextBoxBase gives it
                var group = new NGroupBox { Size = new Size(217, 95) };
                var box = new NSimpleTextBox();
                form.Controls.Add(group);
                group.Controls.Add(box);
                // The box is placed after it joins the group, so its position is relative to the
                // group's client area.
                box.Location = new Point(125, 18);
                form.Show();
                // A suspended and resumed layout followed by an explicit PerformLayout runs a full
                // layout pass after showing; the box's top must stay at 18 through it.
                group.SuspendLayout();
                group.ResumeLayout(false);
                group.PerformLayout();
                Assert.Equal(18, box.Top);
            }
        }

        /// <summary>
        /// A panel holding required and optional fields, one group box of radio buttons and a
        /// nested panel, each required field with its own label.
        /// </summary>
        private sealed class Screen
        {
            /// <summary>
            /// The controls are readonly fields so a test can reach each one after the constructor
            /// has nested them.
            /// </summary>
            public readonly NPanel Panel = new NPanel();
            public readonly NStandardCombo Combo = Bound(new NStandardCombo());
            public readonly NLabel ComboLabel = new NLabel();
            public readonly NCheckedListBox Checks = Bound(new NCheckedListBox());
            public readonly NLabel ChecksLabel = new NLabel();
            /// <summary>
            /// Nullable lets the calendar hold no date, which the constructor sets so the required
            /// field starts empty.
            /// </summary>
            public readonly NJanusCalendar Date = new NJanusCalendar { Nullable = true };
            public readonly NLabel DateLabel = new NLabel();
            /// <summary>
            /// ShowCheckBox with Checked false leaves the picker unchecked, which counts as empty
            /// until FillAll checks it.
            /// </summary>
            public readonly NXceedDatePicker Picker = new NXceedDatePicker { ShowCheckBox = true, Checked = false };
            public readonly NLabel PickerLabel = new NLabel();
            public readonly NGroupBox Group = new NGroupBox();
            public readonly NRadioButton Radio = new NRadioButton();
            public readonly NStandardCombo Optional = Bound(new NStandardCombo());
            public readonly NLabel OptionalLabel = new NLabel();

            /// <summary>
            /// Five things are marked required: the combo, the checked list, the calendar, the
            /// picker and the group box; Optional gets a label but no Required flag, which the test
            /// that expects no mark on its label relies on.
            /// </summary>
            public Screen()
            {
                this.Combo.Required = true;
                this.Combo.AssociatedLabel = this.ComboLabel;
                this.Checks.Required = true;
                this.Checks.AssociatedLabel = this.ChecksLabel;
                this.Date.Required = true;
                this.Date.AssociatedLabel = this.DateLabel;
                this.Picker.Required = true;
                this.Picker.AssociatedLabel = this.PickerLabel;
                // The group box has no AssociatedLabel, so the tests expect its own ForeColor to
                // carry the mark.
                this.Group.Required = true;
                this.Group.Controls.Add(this.Radio);
                this.Optional.AssociatedLabel = this.OptionalLabel;
                // Binding can leave the first row selected, so both combos are cleared to start
                // empty.
                this.Combo.SelectedIndex = -1;
                this.Optional.SelectedIndex = -1;
                this.Date.IsNullDate = true;

                // The checked list and group box sit in a nested NResizePanel, so ResetLabel has
                // to search below the top level to reach them.
                var inner = new NResizePanel();
                inner.Controls.Add(this.Checks);
                inner.Controls.Add(this.Group);
                this.Panel.Controls.Add(this.Combo);
                this.Panel.Controls.Add(this.Date);
                this.Panel.Controls.Add(this.Picker);
                this.Panel.Controls.Add(this.Optional);
                this.Panel.Controls.Add(inner);
            }

            /// <summary>
            /// Gives each of the five required fields a value; Optional stays empty.
            /// </summary>
            public void FillAll()
            {
                this.Combo.SelectedIndex = 0;
                this.Checks.SetItemChecked(0, true);
                this.Date.Value = new DateTime(2024, 5, 1);
                // Checking the group's only radio button is what fills the required group box.
                this.Radio.Checked = true;
                this.Picker.Checked = true;
            }
        }

        [Fact]
        public void ResetLabelMarksEveryEmptyRequiredFieldAtAnyDepth()
        {
            var screen = new Screen();

            // ResetLabel returns true here because at least one required field is empty.
            Assert.True(screen.Panel.ResetLabel(Color.Firebrick));

            Assert.Equal(Color.Firebrick, screen.ComboLabel.ForeColor);
            Assert.Equal(Color.Firebrick, screen.ChecksLabel.ForeColor);
            Assert.Equal(Color.Firebrick, screen.DateLabel.ForeColor);
            Assert.Equal(Color.Firebrick, screen.PickerLabel.ForeColor);
            Assert.Equal(Color.Firebrick, screen.Group.ForeColor);
            Assert.NotEqual(Color.Firebrick, screen.OptionalLabel.ForeColor);
        }

        [Fact]
        public void ResetLabelPassesFilledFieldsAndRestoreLabelsGivesTheColourBack()
        {
            var screen = new Screen();
            screen.Panel.ResetLabel(Color.Firebrick);

            // RestoreLabels runs before the fields are filled, so the NotEqual checks show both
            // that the colour was undone and that filled fields are not marked again.
            screen.Panel.RestoreLabels(Color.Empty);
            screen.FillAll();

            // With every required field filled, ResetLabel reports false.
            Assert.False(screen.Panel.ResetLabel(Color.Firebrick));
            Assert.NotEqual(Color.Firebrick, screen.ComboLabel.ForeColor);
            Assert.NotEqual(Color.Firebrick, screen.ChecksLabel.ForeColor);
            Assert.NotEqual(Color.Firebrick, screen.DateLabel.ForeColor);
            Assert.NotEqual(Color.Firebrick, screen.PickerLabel.ForeColor);
            Assert.NotEqual(Color.Firebrick, screen.Group.ForeColor);
        }

        [Fact]
        public void CalendarBindableValueIsDBNullWhileEmptyAndTheDateOtherwise()
        {
            var calendar = new NJanusCalendar { Nullable = true };
            int changes = 0;
            calendar.BindableValueChanged += (s, e) => changes++;

            // DBNull.Value and null both empty the calendar and read back as DBNull.Value, while a
            // date string is parsed into a DateTime.
            calendar.BindableValue = DBNull.Value;
            Assert.True(calendar.IsNullDate);
            Assert.Equal(DBNull.Value, calendar.BindableValue);

            calendar.BindableValue = "2024-05-01";
            Assert.Equal(new DateTime(2024, 5, 1), calendar.BindableValue);

            calendar.BindableValue = null;
            Assert.Equal(DBNull.Value, calendar.BindableValue);
            // Each of the three assignments raised BindableValueChanged once.
            Assert.Equal(3, changes);
        }

        [Fact]
        public void TimeControlReadsAndWritesTheTimeAsText()
        {
            var time = new NTimeControl { Nullable = true };
            time.Value = new DateTime(2024, 5, 1, 8, 0, 0);

            // Setting Time replaces only the time of day; the date part of Value set before is
            // kept.
            time.Time = "12:30 PM";
            Assert.Equal(new DateTime(2024, 5, 1, 12, 30, 0), time.Value);
            // Only a non-empty read-back is required here, not a particular text format.
            Assert.NotEqual("", time.Time);

            // An empty string clears the value, which works because Nullable is true.
            time.Time = "";
            Assert.True(time.IsNullDate);
            Assert.Equal("", time.Time);
        }
        /// <summary>
        /// Types into a box the way the keyboard does: KeyPress first, then the character
        /// goes in at the caret unless a handler took it.
        /// </summary>
        internal static void Type(TextBox box, string keys)
        {
            // OnKeyPress is protected on Control, so reflection raises it and lets the box's
            // handlers set Handled or change KeyChar.
            var raise = typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (char key in keys)
            {
                var e = new KeyPressEventArgs(key);
                raise.Invoke(box, new object[] { e });
                // The KeyChar read back after the event is what goes in, so a handler that
                // rewrites a key is honoured; control characters such as backspace are not
                // inserted.
                if (!e.Handled && !char.IsControl(e.KeyChar))
                {
                    // Assigning SelectedText inserts at the caret and replaces any selection, as
                    // typing does.
                    box.SelectedText = e.KeyChar.ToString();
                }
            }
        }

        /// <summary>
        /// Integer and GenericNumericText drop letters, signs and the decimal point; AlphaNumeric
        /// and Text let apostrophes, hyphens, tildes and digits through unchanged.
        /// </summary>
        [Theory]
        [InlineData(NSimpleTextBox.Type.Integer, "12a-3", "123")]
        [InlineData(NSimpleTextBox.Type.GenericNumericText, "4.5", "45")]
        [InlineData(NSimpleTextBox.Type.AlphaNumeric, "O'Brien-2", "O'Brien-2")]
        [InlineData(NSimpleTextBox.Type.Text, "a~1", "a~1")]
        public void SimpleTextBoxNumericKindsTakeDigitsOnly(NSimpleTextBox.Type kind, string keys, string expected)
        {
            var box = new NSimpleTextBox { TextBoxType = kind };

            Type(box, keys);

            Assert.Equal(expected, box.Text);
        }

        [Fact]
        public void SimpleTextBoxKindsSetCasingAndPasswordHiding()
        {
            // Password_Text turns on the system password character; switching to another kind
            // turns it off, and RequiresCapitalization sets upper casing, which Normal puts back.
            var box = new NSimpleTextBox { TextBoxType = NSimpleTextBox.Type.Password_Text };
            Assert.True(box.UseSystemPasswordChar);

            box.TextBoxType = NSimpleTextBox.Type.RequiresCapitalization;
            Assert.False(box.UseSystemPasswordChar);
            Assert.Equal(CharacterCasing.Upper, box.CharacterCasing);

            box.TextBoxType = NSimpleTextBox.Type.Normal;
            Assert.Equal(CharacterCasing.Normal, box.CharacterCasing);
        }

        [Fact]
        public void NumericBoxKeepsItsSelectedValueWhenALetterIsTyped()
        {
            // With the whole text selected, a rejected letter must leave the selection untouched,
            // while an accepted digit replaces it.
            var box = new NNumericTextBox { Text = "12.5" };
            box.SelectAll();

            Type(box, "a");
            Assert.Equal("12.5", box.Text);

            Type(box, "7");
            Assert.Equal("7", box.Text);
        }

        [Fact]
        public void MaskEditBoxPutsTheMaskLiteralsBetweenTheTypedDigits()
        {
            // Each '9' takes one digit, so the 'x' is dropped and the hyphen literal is placed
            // between the fifth and sixth digits.
            var box = new NMaskEditBox { Mask = "99999-9999" };

            Type(box, "123x456789");

            Assert.Equal("12345-6789", box.Text);
        }

        [Fact]
        public void TextBoxAttributesTypeTildeAsApostropheAndTrimOnLeaving()
        {
            var box = new NSimpleTextBox();
            // The tilde becomes an apostrophe as it is typed, the trailing space goes when the box
            // is left, and ToUpper shows up as the box's CharacterCasing.
            box.Attributes.TildeIsApostrophe = true;
            box.Attributes.AutoTrim = true;
            box.Attributes.ToUpper = true;

            Type(box, "o~k ");
            // OnLeave is raised through reflection because the box never has focus in this test.
            typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });

            Assert.Equal("O'K", box.Text);
            Assert.Equal(CharacterCasing.Upper, box.CharacterCasing);
        }
        [Fact]
        public void IconTileIsSelectedByAClickAndTellsItButNotWhenSetInCode()
        {
            var tile = new IconSelection { ImageResourceName = "Queue.png" };
            var told = new List<string>();
            // Each notice records the event's description and status, which the test expects to be
            // the image name and enuSelected.
            tile.IconSelectionChanged += (s, e) => told.Add(e.Description + ":" + e.IconSelectionSelectedStatus);

            // Raising the protected OnClick through reflection acts as a user's click on the tile.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tile, new object[] { EventArgs.Empty });
            Assert.True(tile.Selected);

            tile.Selected = false;
            // Only the click was reported; clearing Selected in code raised no
            // IconSelectionChanged.
            Assert.Equal(new[] { "Queue.png:enuSelected" }, told);
        }

        [Fact]
        public void ACascadeComboWhoseProcedureTakesTheDriversValueSecondIsReloadedWhenTheDriverChanges()
        {
            // The main window is built against the server object's Url, and the property panel
            // below is built on that window's form.
            using (var server = new Part041ServerStandIn())
            using (var window = new Part041MainWindow(server.Url))
            using (var form = new Form())
            {
                // a document type lists its subtypes (property id, then the type picked)
                var tree = new Tortara.Framework.WebAPI.Shared.GenericPropertyTree();
                tree.AddToTree(new Tortara.Framework.WebAPI.Shared.GenericProperty { PropertyId = 1, Name = "Document" });
                // Property 2 is the driving combo, listing rows from document_types_retrieve_p
                // with id as value and description as text.
                tree.AddToTree(new Tortara.Framework.WebAPI.Shared.GenericProperty { PropertyId = 2, ParentPropertyId = 1, Name = "DocumentType", Label = "Type", ControlTypeId = 1,
                    IsDrivingControl = true, BoundSourceTypeId = 3, BoundSource = "document_types_retrieve_p", ValueColumn = "id", DisplayColumn = "description" });
                // Property 3 cascades from property 2 through CascadeDrivingControlId; its
                // ParameterTypeIds list two parameter kinds, and the test expects the second to
                // carry the driver's value.
                tree.AddToTree(new Tortara.Framework.WebAPI.Shared.GenericProperty { PropertyId = 3, ParentPropertyId = 1, Name = "DocumentSubtype", Label = "Subtype", Row = 1, ControlTypeId = 1,
                    CascadeDrivingControlId = 2, IsCascadedSelect = true,
                    BoundSourceTypeId = 3, BoundSource = "document_subtypes_retrieve_p", ValueColumn = "id", DisplayColumn = "description", ParameterTypeIds = "1,4" });
                var panel = new Solsalio.Controls.GenericPropertyPanel(window.Form) { PropertyTree = tree };
                // The panel's control collection is fetched by member name and indexed by property
                // id as a string.
                var controls = Part041BillingWindow.Get<Solsalio.Controls.GenericControlCollection>(panel, "controls");
                var subtypes = (ComboBox)controls["3"].Control;
                object listed = null;
                // The action runs inside Dialogs, and whatever it returns must be empty for
                // loading and cascading to pass.
                var shown = Part041BillingWindow.Dialogs(() =>
                {
                    form.Controls.Add(panel);
                    form.Show();
                    panel.SelectedPropertyId = 1;
                    panel.CurrentMode = Solsalio.Controls.GenericPropertyPanel.Modes.Edit;
                    // The subtype list is captured after Edit mode loads it and before the driver
                    // changes, so NotSame below shows a reload rather than the same source kept.
                    listed = subtypes.DataSource;
                    var type = (ComboBox)controls["2"].Control;
                    // Picking by exact text relies on the type procedure returning a row described
                    // as Consent.
                    type.SelectedIndex = type.FindStringExact("Consent");
                });

                Assert.Empty(shown);
                Assert.NotSame(listed, subtypes.DataSource);
            }
        }
    }
}
