/*
 * Shows one user's time sheet items for a date range in a grid and lets the user add, edit or
 * delete one item at a time in the details panel below it. Display calls InitForm, which fills the
 * combos, sets the default Monday-to-now range, builds the grid columns, fetches timeCol from the
 * time tracking service wrapper and binds it through a BindingSource to the grid and the detail
 * controls. The shared field currentMode (View, New or Edit) decides what setFormState locks and
 * which buttons SetButtonState enables, and saveData sends the current item back through
 * SaveTimeSheetItem, also for deletes. Private helpers rethrow errors as TortaraException with
 * this class on the call stack, while event handlers show them with Common.Error.Show instead.
 */
#region

using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using System;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;

#endregion

namespace Tortara.Framework.Forms
{
    public partial class TimeTracker : CenteredSdiChildDoc
    {
        /// <summary>
        /// Read by setFormState, SetButtonState, SetEditButton, SetDeleteButton, saveData and
        /// CancelAddorEdit, so it must be set before those are called; NewRow, EditRow and the save
        /// and cancel paths all assign it first.
        /// </summary>
        private FormModes currentMode; //formModes of the current record selected in the grid
        /// <summary>
        /// Replaced by a fresh BindingSource on every BindControls call, so anything hooked to the
        /// old one is left behind after a refresh.
        /// </summary>
        private System.Windows.Forms.BindingSource bs; // the binding source that holds out collection
        /// <summary>
        /// Set to true only for the duration of the bs.AddNew call in NewRow.
        /// </summary>
        private bool bBindingOnNew; //are we currently adding a new line?
        /// <summary>
        /// True only while BSCurrentChanged copies the work date and updates the Edit and Delete
        /// buttons for the newly current item.
        /// </summary>
        private bool bsChanging; //  is the binding source moving
        private bool isDirty; // is the screen dirty? (do it need s saving)
        /// <summary>
        /// Replaced by each RetrieveData call and used as the BindingSource's data source;
        /// CalcualteTotalHours sums over it.
        /// </summary>
        private WebAPI.Shared.TimeSheetItemCollection timeCol; // our list of information
        /// <summary>
        /// Starts true and Display sets it true again before InitForm, which clears it only at the
        /// end; while true, BSCurrentChanged does nothing and RefreshScreen skips its reload, so
        /// the binding events raised during setup do not run the per-row logic.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Pushed onto the TortaraException call stack, or passed to its constructor, in every
        /// catch block of this class.
        /// </summary>
        private string CLASS_NAME = "TimeTracker";

        /// <summary>
        /// Only builds the controls; no data is loaded until Display runs InitForm.
        /// </summary>
        public TimeTracker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// display with an argument
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // The finally block runs base.Display even when InitForm throws, so the base display
            // step happens before the wrapped exception reaches the caller.
            string sMethodName = "Display()";
            try
            {
                isLoading = true;
                InitForm();
            }
            catch (ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
            finally
            {
                base.Display(arguments);
            }
        }

        /// <summary>
        /// display with an argument
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            // Same steps as the string overload, so a call with object arguments initialises the
            // form the same way.
            string sMethodName = "Display()";
            try
            {
                isLoading = true;
                InitForm();
            }
            catch (ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (SqlException err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
            finally
            {
                base.Display(arguments);
            }
        }

        /// <summary>
        /// Initialize the form and all it's control buttons
        /// </summary>
        private void InitForm()
        {
            // The order matters: the combos and the date range must be set before RetrieveData
            // reads cboUser.SelectedValue and both date pickers, the grid columns must exist
            // before BindControls sets the grid's data source, and the button state comes last
            // because SetEditButton and SetDeleteButton look at the number of grid rows.
            string sMethodName = "InitForm";
            try
            {
                ClearDetails();
                SdiParent.AcceptButton = btnSave;
                // Starting in View mode makes setFormState lock the details panel and enable the
                // grid before any data is shown.
                currentMode = FormModes.View;
                setFormState();
                LoadListAndCombos();
                // Subscribed here rather than in the designer code; each InitForm call adds this
                // handler to the Refresh button's LostFocus event.
                this.btnRefresh.LostFocus += new EventHandler(btnRefresh_LostFocus);
                
                // for some reason the select user right does not work for my class, may be past the 19th item so this workaround
                if (SdiParent.appObject.SecurityAccessCollection.HasAccessPermission(
                    7, 19))
                    cboUser.Enabled = true;
                else
                    cboUser.Enabled = false;

                // Must run before RetrieveData, which casts both dteStart.BindableValue and
                // dteEnd.BindableValue to DateTime.
                SetDefaultDateRange();
                this.InitGrid();
                this.RetrieveData();
                BindControls();
                SetButtonState();
                // SetButtonState in View mode only checks permissions for Delete, so this call
                // adds the rule that Delete and Print need at least one row.
                SetDeleteButton(); //delete button depends on there being records so check manually at the beginning
                // Cleared only after binding so that the CurrentChanged events raised by
                // BindControls are ignored during setup.
                isLoading = false;
            }
            catch (ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
        }

        void btnRefresh_LostFocus(object sender, EventArgs e)
        {
            string sMethodName = "btnRefresh_LostFocus";
            try
            {
                // Whenever the Refresh button loses focus, focus is moved on to the New button.
                btnNew.Focus();
            }
            catch (ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        private void SetDefaultDateRange()
        {
            string sMethodName = "SetDefaultStartDate";
            try
            {
                // The switch gives the day offset back to this week's Monday: on a Thursday days
                // is -3, so a Thursday date minus three days is the Monday; on a Sunday days is
                // -6, which goes back to the Monday six days earlier, so Sunday counts as the last
                // day of the week.
                double days = 0;
                //default the start date to the monday of this week and the end date to now
                switch (DateTime.Today.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        days = 0;
                        break;
                    case DayOfWeek.Tuesday:
                        days = -1;
                        break;
                    case DayOfWeek.Wednesday:
                        days = -2;
                        break;
                    case DayOfWeek.Thursday: 
                        days = -3;
                        break;
                    case DayOfWeek.Friday:
                        days = -4;
                        break;
                    case DayOfWeek.Saturday:
                        days = -5;
                        break;        
                    case DayOfWeek.Sunday:
                        days = -6;
                        break;      
                }
                // The start uses DateTime.Today, which is midnight, while the end uses
                // DateTime.Now and so carries the current time of day.
                DateTime date = DateTime.Today.AddDays(days);
                this.dteStart.BindableValue = date;
                this.dteEnd.BindableValue = DateTime.Now;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// asks for confirmation before closing while a record is being added or edited
        /// </summary>
        /// <returns></returns>
        public override bool CancelClosePrompt()
        {
            string sMethodName = "CancelClosePrompt";
            try
            {
                // Returning true means the close is cancelled: only in Edit or New mode is the
                // user asked, and answering No keeps the form open; in View mode, or after Yes, it
                // returns false and the close goes ahead.
                if (currentMode == FormModes.Edit || currentMode == FormModes.New)
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        "Your are currently adding or editing a record are you sure you wish to close?",
                        "Cancel Changes?",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                    return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }


        private void LoadListAndCombos()
        {
            string sMethodName = "LoadListAndCombos";
            try
            {
                // Fills the user combo from a code table via the application object; the numeric
                // argument is passed through as it stands.
                SdiParent.appObject.CodeTables.BindComboBox(
                    new Common.CodeTableItemCollection(), 
                    cboUser,
                    62
                    );

                // Preselects the signed-in user, which is the value RetrieveData and saveData read
                // when the combo stays disabled.
                cboUser.SelectedValue = SdiParent.appObject.UserID;

                // ValueMember and DisplayMember are set before DataSource so the list shows site
                // names while SelectedValue holds the ID, which is what the SiteID binding in
                // BindControls reads and writes.
                cboSite.ValueMember = "ID";
                cboSite.DisplayMember = "Name";

                cboSite.DataSource = SdiParent.appObject.SiteList.AllHomeSitesAfterSecurity;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }
        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            // Event handler wrapper around BSCurrentChanged: since a binding event has no caller
            // of ours to rethrow to, errors are shown to the user here instead.
            string sMethodName = "bs_CurrentChanged";
            try
            {
                BSCurrentChanged();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        private void BSCurrentChanged()
        {
            string sMethodName = "BSCurrentChanged";
            try
            {
                // Skipped while isLoading is true, so during InitForm the first current-item
                // change from BindControls does not run this logic.
                if (!isLoading)
                {
                    if (bs.Current != null)
                    {
                        bsChanging = true;
                        // The work date picker has no data binding, so its value is copied from
                        // the current item by hand each time the current row changes.
                        dteWorkDate.BindableValue = ((WebAPI.Shared.TimeSheetItem)bs.Current).WorkDate;
                        SetEditButton();
                        SetDeleteButton();

                        bsChanging = false;
                        // The total covers all of timeCol, not just the current row, so it is
                        // recomputed here whenever the current row changes.
                        this.CalcualteTotalHours();
                    }
                    // Also runs when bs.Current is null, so with an empty list the Delete, Print
                    // and Edit buttons are disabled.
                    SetDeleteButton();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
         }

        /// <summary>
        /// Sums the minutes worked of all items and shows the total in hours.
        /// </summary>
        private void CalcualteTotalHours()
        {
            string sMethodName = "CalcualteTotalHours";
            try
            {
                // Sums MinutesWorked over every item and shows the result in hours rounded to one
                // decimal; for example, items of 60 and 40 minutes give 100, and 100 / 60 = 1.666
                // is shown as 1.7. An empty collection gives 0.
                double totalMin = 0; // store as minutes
                foreach (Tortara.Framework.WebAPI.Shared.TimeSheetItem temp in this.timeCol)
                {
                    totalMin = totalMin + temp.MinutesWorked;
                }
                this.lblTotalVal.Text = Math.Round((totalMin / 60), 1).ToString();


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }


        /// <summary>
        /// Bind all controls to our collection.
        /// </summary>
        private void BindControls()
        {
            string sMethodName = "BindControls";
            try
            {
                // A new BindingSource is created on every call; CurrentChanged is hooked before
                // DataSource is set so the change raised by assigning the data is also handled.
                bs = new System.Windows.Forms.BindingSource();
                bs.CurrentChanged += new EventHandler(bs_CurrentChanged);
                bs.DataSource = timeCol;

                //Grid
                grdDetails.DataBindings.Clear();
                // The grid shows the same BindingSource as the detail controls, so selecting a row
                // in the grid moves the current item that the details edit.
                grdDetails.DataSource = bs;

                // The work date is not bound, so the first item's date is copied in here; with an
                // empty collection the picker keeps whatever ClearDetails left.
                if (bs.Current != null)
                {
                    dteWorkDate.BindableValue = ((WebAPI.Shared.TimeSheetItem)bs.Current).WorkDate;
                }

                //Bind the detail controls on the screen
                txtComment.DataBindings.Clear();
                // Each control's bindings are cleared before adding, because this method runs
                // again on every refresh and WinForms will not accept a second binding for the
                // same property of one control.
                txtComment.DataBindings.Add("Text", bs, "Comment");

                cboSite.DataBindings.Clear();
                // Bound through SelectedValue, which holds the site ID set up in
                // LoadListAndCombos; the site name is not bound and is copied in saveData.
                cboSite.DataBindings.Add("SelectedValue", bs, "SiteID");

                ntxtHours.DataBindings.Clear();
                // Hours and Minutes are bound as text; the TextChanged handlers at the end of this
                // class write zero into the item when a box is emptied.
                ntxtHours.DataBindings.Add("Text", bs, "Hours");

                ntxtMinutes.DataBindings.Clear();
                ntxtMinutes.DataBindings.Add("Text", bs, "Minutes");

                // Run after binding so the total label reflects the collection that was just
                // bound.
                CalcualteTotalHours();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Retreive our data from service wrapper
        /// </summary>
        private void RetrieveData()
        {
            string sMethodName = "RetrieveData";
            try
            {
                // Requires the user combo to have a selected value and both date pickers to hold
                // DateTime values; RefreshScreen reaches this only after btnRefresh_Click has
                // checked that both dates have text.
                int user = (int)this.cboUser.SelectedValue;
                DateTime start = (DateTime)dteStart.BindableValue;
                DateTime end = (DateTime)dteEnd.BindableValue;
                
                // The service call runs on a pool thread and .Result blocks the form until it
                // returns; a failure comes back as an AggregateException, which the general catch
                // below wraps in a TortaraException.
                timeCol = Task.Run(() => WebAPI.Client.ServiceWrappers.TimeTracking.TimeSheetItemCollectionServiceWrapper.GetTimeSheetItemCollection(user, start, end)).Result;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Init the grid control to proper colums and settings.
        /// </summary>
        private void InitGrid()
        {
            string sMethodName = "InitGrid";
            try
            {
                // Add our overview columns
                Xceed.Grid.DataBoundColumn idCol = new Xceed.Grid.DataBoundColumn("ID");
                // Each column is bound by field name to a property of the time sheet items; every
                // field gets a column, but only six are made visible.
                Xceed.Grid.DataBoundColumn commentCol = new Xceed.Grid.DataBoundColumn("Comment");
                Xceed.Grid.DataBoundColumn userIDCol = new Xceed.Grid.DataBoundColumn("UserID");
                Xceed.Grid.DataBoundColumn entryDateCol = new Xceed.Grid.DataBoundColumn("EntryDate");
                Xceed.Grid.DataBoundColumn modDateCol = new Xceed.Grid.DataBoundColumn("ModifiedDate");
                Xceed.Grid.DataBoundColumn changeCol = new Xceed.Grid.DataBoundColumn("ChangeCounter");
                Xceed.Grid.DataBoundColumn modByCol = new Xceed.Grid.DataBoundColumn("ModifiedBy");
                Xceed.Grid.DataBoundColumn deletedCol = new Xceed.Grid.DataBoundColumn("Deleted");
                Xceed.Grid.DataBoundColumn hoursCol = new Xceed.Grid.DataBoundColumn("Hours");
                Xceed.Grid.DataBoundColumn minCol = new Xceed.Grid.DataBoundColumn("Minutes");
                Xceed.Grid.DataBoundColumn workDateCol = new Xceed.Grid.DataBoundColumn("WorkDate");
                Xceed.Grid.DataBoundColumn siteCol = new Xceed.Grid.DataBoundColumn("SiteID");
                Xceed.Grid.DataBoundColumn minWorkCol = new Xceed.Grid.DataBoundColumn("MinutesWorked");
                Xceed.Grid.DataBoundColumn siteDescCol = new Xceed.Grid.DataBoundColumn("SiteDescription");

                //get our current cultures date format and apply it to our column
                System.Globalization.DateTimeFormatInfo dateFormat = new System.Globalization.DateTimeFormatInfo();
                // A fresh DateTimeFormatInfo is given only the current culture's short date
                // pattern, and the "d" format specifier on the date columns uses that pattern.
                dateFormat.ShortDatePattern =
                    System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                // Work Date
                workDateCol.Visible = true;
                // The visible columns use VisibleIndex 1 to 6 in the order Work Date, Hours,
                // Minutes, Entry Date, Comment, Site Name; the hidden ones all use 0.
                workDateCol.VisibleIndex = 1;
                workDateCol.Width = 100;
                workDateCol.Title = "Work Date";
                workDateCol.FormatProvider = dateFormat;
                workDateCol.FormatSpecifier = "d";

                // Hours
                hoursCol.Visible = true;
                hoursCol.VisibleIndex = 2;
                hoursCol.Width = 50;
                hoursCol.Title = "Hours";

                // Minutes
                minCol.Visible = true;
                minCol.VisibleIndex = 3;
                minCol.Width = 50;
                minCol.Title = "Minutes";

                // Entry Date
                entryDateCol.Visible = true;
                entryDateCol.VisibleIndex = 4;
                entryDateCol.Width = 100;
                entryDateCol.Title = "Entry Date";
                entryDateCol.FormatProvider = dateFormat;
                entryDateCol.FormatSpecifier = "d";

                // Comment
                commentCol.Visible = true;
                commentCol.VisibleIndex = 5;
                commentCol.Width = 245;
                commentCol.Title = "Comment";

                // ID
                idCol.Visible = false;
                // Hidden columns are still added so their fields stay bound to the grid without
                // being shown.
                idCol.VisibleIndex = 0;
                idCol.Width = 50;
                idCol.Title = "ID";

                // Minutes Worked
                minWorkCol.Visible = false;
                minWorkCol.VisibleIndex = 0;
                minWorkCol.Width = 50;
                minWorkCol.Title = "ID";

                // User ID
                userIDCol.Visible = false;
                userIDCol.VisibleIndex = 0;
                userIDCol.Width = 50;
                userIDCol.Title = "User ID";

                // Modified Date
                modDateCol.Visible = false;
                modDateCol.VisibleIndex = 0;
                modDateCol.Width = 50;
                modDateCol.Title = "Modified Date";
                modDateCol.FormatProvider = dateFormat;
                modDateCol.FormatSpecifier = "d";

                // Change Counter
                changeCol.Visible = false;
                changeCol.VisibleIndex = 0;
                changeCol.Width = 50;
                changeCol.Title = "Change Counter";

                // Modified By
                modByCol.Visible = false;
                modByCol.VisibleIndex = 0;
                modByCol.Width = 50;
                modByCol.Title = "Modified By";

                // Deleted
                deletedCol.Visible = false;
                deletedCol.VisibleIndex = 0;
                deletedCol.Width = 50;
                deletedCol.Title = "Deleted";

                // Site ID
                siteCol.Visible = false;
                siteCol.VisibleIndex = 0;
                siteCol.Width = 50;
                siteCol.Title = "SiteID";

                // Site Name
                siteDescCol.Visible = true;
                siteDescCol.VisibleIndex = 6;
                siteDescCol.Width = 200;
                siteDescCol.Title = "Site Name";

                // Add the columns to the grid
                grdDetails.Columns.Add(workDateCol);
                // Visible columns are added first in display order, followed by the hidden ones.
                grdDetails.Columns.Add(hoursCol);
                grdDetails.Columns.Add(minCol);
                grdDetails.Columns.Add(entryDateCol);
                grdDetails.Columns.Add(commentCol);
                grdDetails.Columns.Add(siteDescCol);
                grdDetails.Columns.Add(idCol);
                grdDetails.Columns.Add(userIDCol);
                grdDetails.Columns.Add(modDateCol);
                grdDetails.Columns.Add(changeCol);
                grdDetails.Columns.Add(modByCol);
                grdDetails.Columns.Add(deletedCol);
                grdDetails.Columns.Add(siteCol);
                grdDetails.Columns.Add(minWorkCol);
                // Must run after the columns are added, because it walks the cells of the data row
                // template.
                CaptureGridEvents();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Sets the form control's locking controls when adding or editing.
        /// </summary>
        private void setFormState()
        {
            string sMethodName = "setFormState";
            try
            {
                // New and Edit disable the grid, so the current row cannot move while the details
                // are being changed, and pass false to LockControls for the details panel; View
                // enables the grid and passes true. Any other mode leaves both as they are.
                switch (currentMode)
                {
                    case FormModes.Edit:
                        {
                            grdDetails.Enabled = false;
                            Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, false);

                            break;
                        }
                    case FormModes.New:
                        {
                            grdDetails.Enabled = false;
                            Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, false);

                            break;
                        }
                    case FormModes.View:
                        {
                            grdDetails.Enabled = true;
                            Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, true);

                            break;
                        }
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        private void ClearDetails()
        {
            string sMethodName = "ClearDetails";
            try
            {
                // Empties the work date, comment, hours and site selection; the picker is given
                // DBNull.Value because its BindableValue takes a nullable date.
                dteWorkDate.BindableValue = DBNull.Value;
                txtComment.Text = "";
                ntxtHours.Text = "";
                cboSite.SelectedIndex = -1;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        public override void RefreshScreen()
        {
            string sMethodName = "RefreshScreen";
            try
            {
                // Runs on every call, so Enter keeps pointing at Save even when the reload below
                // is skipped.
                SdiParent.AcceptButton = btnSave;
                //don't worry about the filters being selected
                if (!IsLocked && !isLoading && NeedsRefreshing)
                {
                    ClearDetails();
                    base.RefreshScreen();
                    // Any add or edit in progress is abandoned by the reload; the mode goes back
                    // to View before setFormState and SetButtonState run.
                    currentMode = Remote.Shared.Enumerators.FormModes.View;
                    setFormState();
                    RetrieveData();
                    BindControls();
                    // Called directly so the work date, buttons and total follow the newly bound
                    // first item whether or not binding raised CurrentChanged.
                    BSCurrentChanged();
                    SetButtonState();
                    NeedsRefreshing = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        #region Button Events

        private void btnNew_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnNew_Click";
            try
            {
                // The add permission is checked again here, so the click does nothing without it
                // even if the button were enabled.
                if (SdiParent.appObject.SecurityAccessCollection.HasAddPermission(
                    (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID))
                    NewRow();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }


        private void NewRow()
        {
            string sMethodName = "NewRow";
            try
            {
                // The mode is set before setFormState and SetButtonState so the details unlock and
                // New, Edit and Delete are disabled before the blank item appears.
                currentMode = FormModes.New;
                setFormState();
                this.SetButtonState();
                bBindingOnNew = true;
                // AddNew appends a new item to the collection and makes it current, so the detail
                // controls switch to the empty item.
                bs.AddNew();
                bBindingOnNew = false;

                // Relies on the grid's data rows being in the same order as the BindingSource, so
                // the new item's position is also its grid row index.
                int position = bs.Position;
                // Select Row is done through the DataGrid
                grdDetails.SelectedRows.Clear();
                grdDetails.SelectedRows.Add(grdDetails.DataRows[position]);
                //Set the default work date

                dteWorkDate.BindableValue = DateTime.Now;
               
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnEdit_Click";
            try
            {
                // A double-click on any grid cell also comes here through CaptureGridEvents.
                EditRow();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnDelete_Click";
            try
            {
                // Only a Yes answer calls saveData(true); saveData still runs ValidateDetails
                // first, so the delete stops with the missing-fields message if a required field
                // of the shown item is empty.
                if (System.Windows.Forms.MessageBox.Show(
                            "Are you sure you want to delete this item?",
                            "Are you sure?",
                            System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    saveData(true);
                }
                // Runs whether or not anything was deleted, so Delete, Print and Edit are disabled
                // once the last row is gone.
                SetDeleteButton();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        /// <summary>
        /// Allow the user to edit the current row.
        /// </summary>
        private void EditRow()
        {
            string sMethodName = "EditRow";
            try
            {
                // Both the edit permission and btnEdit.Enabled are checked, so a grid double-click
                // cannot enter Edit mode when the Edit button itself is disabled, for example in
                // New mode or with no rows.
                if (SdiParent.appObject.SecurityAccessCollection.HasEditPermission(
                    (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID))
                    if (btnEdit.Enabled) //useful from click event
                    {
                        // Unlike NewRow, no new item is added; the details edit the current item
                        // in place, and CancelAddorEdit undoes the changes with bs.CancelEdit.
                        currentMode = FormModes.Edit;
                        setFormState();
                        SetButtonState();

                    }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        protected void CaptureGridEvents()
        {
            string sMethodName = "CaptureGridEvents()";
            try
            {
                // The handlers go on the cells of the data row template, from which the grid's
                // data rows are built, so every row's cells respond to a double-click.
                foreach (Xceed.Grid.DataCell cell in grdDetails.DataRowTemplate.Cells)
                {
                    // Removing before adding keeps one handler per cell if this method runs more
                    // than once; removing a handler that was never added has no effect.
                    cell.DoubleClick -= new EventHandler(btnEdit_Click);
                    cell.DoubleClick += new EventHandler(btnEdit_Click);
                }

            }
            catch (ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (SqlException err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnSave_Click";
            try
            {
                // saveData returns false only when required fields are missing; the form then
                // stays in its current mode so the user can fill them in and save again.
                if (saveData(false))
                {
                    currentMode = FormModes.View;
                    setFormState();
                    SetButtonState();
                    // we shouldn't close this form as it was an edit
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        private bool saveData(bool deleteCurrent)
        {
            string sMethodName = "saveData";
            try
            {
            // Nothing is sent and no field of the item changes unless every required field in the
            // details panel is filled.
            if (ValidateDetails())
            {
                // store the site name since it is not bound
                ((WebAPI.Shared.TimeSheetItem)bs.Current).SiteDescription = cboSite.Text;
                // Edit stamps the modified date and user, New zeroes the ID and sets the entry
                // date, and in View mode (the delete path) neither happens.
                if (currentMode == FormModes.Edit)
                {
                    //modifed date now for isave
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).ModifiedDate = DateTime.Now;
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).ModifiedBy = SdiParent.appObject.UserID;
                }
                else if (currentMode == FormModes.New)
                {
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).ID = 0;
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).EntryDate = DateTime.Now;
                }
                
                ((WebAPI.Shared.TimeSheetItem)bs.Current).UserID = (int) cboUser.SelectedValue;
                ((WebAPI.Shared.TimeSheetItem)bs.Current).WorkDate = dteWorkDate.Value;
                // Replaced by the service result on both branches; the empty instance is only its
                // starting value.
                Tortara.Framework.WebAPI.Shared.TimeSheetItem retVal = new Tortara.Framework.WebAPI.Shared.TimeSheetItem();
                if (deleteCurrent)
                {
                    //deleting a request
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).Deleted = true;
                    // A delete is sent through the same SaveTimeSheetItem call as a save, carrying
                    // the item with Deleted set to true.
                    retVal =
                        Task.Run(() => WebAPI.Client.ServiceWrappers.TimeTracking.TimeSheetItemCollectionServiceWrapper.SaveTimeSheetItem(((WebAPI.Shared.TimeSheetItem)bs.Current))).Result;

                    //need to store the proper information.
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).ID = retVal.ID;

                    //we are ok if we delete, clear details, remove the current item
                    // (firing the item change event after ClearDetials())
                    ClearDetails();
                    // After this, bs.Current is a different item or null, which is why the change
                    // counter below is only copied when nothing was deleted.
                    bs.RemoveCurrent();

                }
                else
                {
                    // For a new item the ID sent is 0, and the ID copied back from the result
                    // replaces it, so later saves of this item go out with that ID.
                    retVal =
                        Task.Run(() => WebAPI.Client.ServiceWrappers.TimeTracking.TimeSheetItemCollectionServiceWrapper.SaveTimeSheetItem(((WebAPI.Shared.TimeSheetItem)bs.Current))).Result;
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).ID = retVal.ID;
                }

                // The change counter from the service is copied back so the next save of this item
                // carries the value the service returned.
                if (!deleteCurrent)
                {
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).ChangeCounter =
                      retVal.ChangeCounter;
                }
                // Recomputed after a delete has removed the item, so the total leaves it out.
                CalcualteTotalHours();
                // Commits the pending edit on the BindingSource, so a later CancelEdit in
                // CancelAddorEdit no longer undoes this save.
                bs.EndEdit();
                return true;
            }
            else
            {
                return false;
            }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// ValidateDetails is responsible for checking all tab values before returning true (or false).
        /// </summary>
        /// <returns></returns>
        private bool ValidateDetails()
        {
            string sMethodName = "";
            // RestoreLabels first clears the highlighting left by an earlier attempt; ResetLabel
            // then returns true when at least one required field in the details panel is empty, so
            // the negated result means the form passed. The Firebrick colour matches the Required
            // Fields label in the designer code.
            try
            {
                // restore the labels by default.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetails, System.Drawing.Color.Empty);
                // loop the panel to see if all the required fields are filled in
                if (!Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.pnlDetails, System.Drawing.Color.Firebrick))
                {
                    // this control passed required fields
                    return true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        "One or more required fields are missing.",
                        "Required Fields"
                        );
                    return false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        private void CancelAddorEdit()
        {
            string sMethodName = "CancelAddorEdit";
            try
            {
                // restore the labels by default.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetails, System.Drawing.Color.Empty);
                // make it moot
                lblRequired.Visible = false;

                // The row index is taken before CancelEdit, because cancelling a new item removes
                // its row and changes which row is current.
                int position = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);

                // On an item added by NewRow this removes it again; on an edited item it undoes
                // the uncommitted changes.
                bs.CancelEdit();

                grdDetails.SelectedRows.Clear();

                //if we are cancelling an edit we want to make sure our BS is on the proper row
                if (grdDetails.DataRows.Count > 0 && currentMode == FormModes.Edit)
                {
                    // For an edit the same row index is selected again, so the grid and the
                    // BindingSource stay on the item that was being edited.
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[position]);
                    grdDetails.CurrentRow = grdDetails.DataRows[position];
                }
                else if (grdDetails.DataRows.Count > 0 && currentMode == FormModes.New)
                {
                    // For a cancelled new item the last remaining row is selected: with five saved
                    // rows plus the new one, cancelling removes the sixth and selects index 4.
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count-1]);
                    grdDetails.CurrentRow = grdDetails.DataRows[grdDetails.DataRows.Count - 1];
                }

                // View mode has to be back in place before setFormState so the grid is enabled
                // again before the bindings are reset.
                currentMode = FormModes.View;
                setFormState();
                //all the Updated bindings ahve trouble cancelling on their own
                bs.ResetBindings(false);
                isDirty = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnCancel_Click";
            try
            {
                // In View mode this button reads Close (see SetButtonState) and closes the form
                // using its Tag, so Tag must be set by then; in New or Edit it cancels the pending
                // change.
                if (currentMode == FormModes.View)
                {
                    Close(this.Tag.ToString());
                }
                else
                {
                    // setFormState runs again after CancelAddorEdit, which already set View mode,
                    // and SetButtonState then restores the View buttons.
                    CancelAddorEdit();
                    setFormState();
                    SetButtonState();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnRefresh_Click";
            try
            {
                // Both date pickers must show text before a refresh; otherwise the user is told
                // and nothing is reloaded.
                if (dteEnd.Text.Length > 0 && dteStart.Text.Length > 0)
                {
                    // Setting NeedsRefreshing is what lets RefreshScreen pass its guard and reload
                    // the list for the chosen user and dates.
                    NeedsRefreshing = true;
                    this.RefreshScreen();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please enter a start and end date", "invalid date range");
                }
                // Runs in both cases, so the Delete, Print and Edit buttons match the rows now in
                // the grid.
                SetDeleteButton();
                SetEditButton();

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }


        #endregion

        private void nNumericTextBox1_TextChanged(object sender, EventArgs e)
        {
            string sMethodName = "nNumericTextBox1_TextChanged";
            try
            {
                // When the minutes box is emptied, zero is written straight into the current item
                // instead of going through the text binding, so an empty box counts as zero
                // minutes for that item.
                if (bs.Current != null && this.ntxtMinutes.Text.Length == 0)
                {
                    //don't set the binding
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).Minutes = 0;

                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }

        private void ntxtHours_TextChanged(object sender, EventArgs e)
        {
            string sMethodName = "ntxtHours_TextChanged";
            try
            {
                // Same as the minutes handler: an emptied hours box writes zero hours into the
                // current item.
                if (bs.Current != null && this.ntxtHours.Text.Length == 0)
                {
                    //don't set the binding
                    ((WebAPI.Shared.TimeSheetItem)bs.Current).Hours = 0;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Common.Error.Show(err);

            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
            catch (Exception err)
            {
                ExceptionManagement.TortaraException newExc =
                    new ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, sMethodName, err);
                Common.Error.Show(newExc);

            }
        }


    }
}
