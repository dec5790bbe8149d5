/*
 * Lists and edits the flags recorded against one patient, each with a severity, notes, a next flag
 * date, an optional expiry date, a repeat interval in days and a set of checked flag types.
 * InitForm fills a sixteen-entry column table that ties each database column to a grid column, an
 * optional detail control and a stored procedure parameter. It hands that table to the base form
 * and then loads the combos and the checked list from code tables. Display and RefreshScreen
 * reload the rows for PatientID and can move to one flag id. The shared LoadingData field keeps
 * cboFlag's change handler from overwriting the notes while code is moving the combo, and
 * ChangeFlag picks the combo item that matches the notes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Xceed.Grid;
using Solsalio.Integration;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Solsalio.Client
{
    /// <summary>
    /// Builds on BaseNewEditForm and implements ISolsalioForm. The grid, dataSet, commandObjects,
    /// currentMode, chkViewDeleted and the New/Edit/Delete/Save buttons used below are inherited
    /// rather than declared here; this class supplies the column table and the screen-specific
    /// reactions to those buttons and to row changes.
    /// </summary>
    public class FlagPatient : BaseNewEditForm, ISolsalioForm
    {

        #region Form Fields

        NLabel lblSeverity;
        NLabel lblExpires;
        NPanel pnlRight;
        NLabel lblFlag;
        NLabel lblFlagNotes;
        NSimpleTextBox txtFlagNotes;
        NLabel lblStartDate;
        System.ComponentModel.IContainer components;
        NLabel lblInterval;
        /// <summary>
        /// Bound to flag_interval through its Text. The designer limits it to whole numbers from 0
        /// to 32767 and starts it at "1", and ValidateDetails additionally rejects 0.
        /// </summary>
        NNumericTextBox txtInterval;
        NLabel lblDays;
        NPanel pnlDetailLeft;
        /// <summary>
        /// Bound to expiration_date. It is nullable, and while it holds no date ValidateDetails
        /// skips the check of expiry against the start date.
        /// </summary>
        NJanusCalendar dteExpires;
        /// <summary>
        /// Despite its name, this picker is bound to the flag_due_date column, shown as "Next Flag
        /// Date". The flag_start_date column has no detail control.
        /// </summary>
        NJanusCalendar dteStartDate;
        /// <summary>
        /// Has no entry in columnInfo, so nothing saves or loads it directly. ChangeFlag chooses
        /// its item from the text in txtFlagNotes, and choosing an item copies that item's text
        /// into txtFlagNotes.
        /// </summary>
        NStandardCombo cboFlag;
        NStandardCombo cboSeverity;
        /// <summary>
        /// Assigned in InitForm by casting ParentForm. The cast throws when the parent is some
        /// other form type, and that exception is wrapped by InitForm's handlers.
        /// </summary>
        MainForm main;
        NLabel lblDisplayFlagOnScreen;
        NCheckedListBox clstFlagTypes;
        NButton btnSelectAll;

        #endregion

        #region Constants

        /// <summary>
        /// Passed with each method's own CURRENT_METHOD text into TortaraException call stacks, so
        /// a logged error names both this class and the failing method.
        /// </summary>
        private string CLASS_NAME = "FlagPatient";

        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Only creates and lays out the controls. The column table, stored procedures and code
        /// tables are set up later by InitForm, which each Display overload calls first.
        /// </summary>
        public FlagPatient()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Initialization Methods

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag separates a Dispose call from finalization; components is
            // disposed only in the first case and only when it was assigned.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs at the start of each Display call, so the column table, the procedure names and the
        /// combo lists are rebuilt every time. The procedure names and columnInfo are filled in
        /// before base.InitForm runs, and the code-table lists are loaded only after that call
        /// returns.
        /// </summary>
        protected override void InitForm()
        {
            string CURRENT_METHOD = "InitForm()";

            try
            {
                // Hides the grid's group-by row.
                groupByRow1.Visible = false;

                this.HasSoftDeletes = false;
                this.IsPatientAware = true;
                IsDeleteAuditAware = true;

                // A missing parent gives null here, not an exception, because casting null to a
                // class type succeeds.
                main = (MainForm)this.ParentForm;

                #region Set up stored procedures
                //Fill the commandObject array with the CommandObject class used by the BaseForm for
                //updates to the database.
                //This class has stored procedures initialized, input parameters initialized, initial input values for changes to
                //those input parameters, input parameter collections, and base object properties that are always the same across
                //all screens. all you have to do to use these is to set your bindable properties for the fields that are of interest.
                commandObjects.cmdSelectProc = "flag_patients_retrieve_p";
                // Insert and update use the same save procedure, so new and edited flags take the
                // same path; only delete has its own procedure.
                commandObjects.cmdInsertProc = "flag_patients_save_p";
                commandObjects.cmdUpdateProc = "flag_patients_save_p";
                commandObjects.cmdDeleteProc = "flag_patients_delete_from_screen_p";
                #endregion


                // Sixteen entries, matching the sixteen members of gridColumns. Each entry's
                // position in this array is also the index that SetDeleteButtonCaption uses to
                // read a value from currentDataRow.
                gridColumnCount = 16;
                columnInfo = new ColumnInfo[gridColumnCount];

                #region Set up grid columns
                //In this method you will define each one of the columns of information to be retrieved and placed in the detail grid
                //and into the controls on the detail panel.
               
                columnInfo[0].columnDBName = "id";                                  //database column name
                columnInfo[0].columnPrimaryKey = true;                              //whether it is the primary key for the row
                columnInfo[0].columnAutoIncrement = true;                           //whether it is set by the database
                // (int)gridColumns.colID is 0, because colID is the first member of the enum.
                columnInfo[0].columnDisplayIndex = (int)gridColumns.colID;         //the display index on the detail grid
                columnInfo[0].columnDisplayWidth = 0;                               //the grid column display width
                columnInfo[0].columnDisplayWidthPercent = 0;                        //the grid column percent of column width
                columnInfo[0].columnLabel = "ID";                                   //the label for the display grid column
                columnInfo[0].columnVisible = false;                                //whether the grid column will be visibl
                columnInfo[0].bindableControl = null;     				//the detail control that will automatically change when a record is selected
                columnInfo[0].bindableProperty = "";                                //the property in the detail control that will change
                columnInfo[0].bindableDBParameter = "@id";                          //the input parameter used by stored procedures to udpate this field in the database
                columnInfo[0].parameterDirection = ParameterDirection.InputOutput; //the input parameter direction (input, input/output, or output)
                columnInfo[0].parameterSize = 0;                                 //the size of the parameter in memory
                columnInfo[0].parameterType = SqlDbType.Int;                   //the type of data stored in the parameter
                columnInfo[0].columnSaveIndex = 1;                                  //the order is a collection of parameters that will be passed to the database for udpdates
                columnInfo[0].columnDeleteIndex = 1;   			//ordering for delete; should be primary key only
                columnInfo[0].columnDefaultValue = "0";                             //the default value that will be pupulated by the cannot add method. should be the primary key default value
                
                columnInfo[1].columnDBName = "patient_id";	
                columnInfo[1].columnPrimaryKey = false;
                columnInfo[1].columnDisplayIndex = 0;
                columnInfo[1].columnDisplayWidth = 0;
                columnInfo[1].columnDisplayWidthPercent = 0;
                columnInfo[1].columnLabel = "Patient ID";
                columnInfo[1].columnVisible = false;
                // Tied to the inherited txtBasePatientID box, so every save passes the patient id
                // shown by the base form rather than a value the user types here.
                columnInfo[1].bindableControl = txtBasePatientID;
                columnInfo[1].bindableProperty = "Text";
                columnInfo[1].bindableDBParameter = "@patient_id";
                columnInfo[1].parameterDirection = ParameterDirection.Input;
                columnInfo[1].parameterSize = 0;
                columnInfo[1].parameterType = SqlDbType.Int;
                columnInfo[1].columnSaveIndex = 2;
                columnInfo[1].columnDeleteIndex = 0;

				// Like most entries, this one hides its grid column and sets no width. It still
				// carries a bound control and a parameter, so the value moves between the row and
				// the detail panel without being shown in the grid.
				columnInfo[2].columnDBName = "severity_id";	
                columnInfo[2].columnPrimaryKey = false;
                columnInfo[2].columnDisplayIndex = 0;
                columnInfo[2].columnDisplayWidth = 0;
                columnInfo[2].columnDisplayWidthPercent = 0;
                columnInfo[2].columnLabel = "SeverityID";
                columnInfo[2].columnVisible = false;
                columnInfo[2].bindableControl = cboSeverity; 
                columnInfo[2].bindableProperty = "SelectedValue"; 
                columnInfo[2].bindableDBParameter = "@severity_id";
                columnInfo[2].parameterDirection = ParameterDirection.Input;
                columnInfo[2].parameterSize = 2;
                columnInfo[2].parameterType = SqlDbType.Int;
                columnInfo[2].columnSaveIndex = 11;
                columnInfo[2].columnDeleteIndex = 0;

                columnInfo[3].columnDBName = "severity_description";	
                columnInfo[3].columnPrimaryKey = false;
                columnInfo[3].columnDisplayIndex = 1;
                columnInfo[3].columnDisplayWidth = 80;
                columnInfo[3].columnDisplayWidthPercent = 0;
                columnInfo[3].columnLabel = "Severity";
                columnInfo[3].columnVisible = true;
                columnInfo[3].bindableControl = cboSeverity;
                columnInfo[3].bindableProperty = "Text";
                // Having no parameter and a save index of 0, the description is for display only;
                // the severity is saved through columnInfo[2]'s @severity_id.
                columnInfo[3].bindableDBParameter = null;
                columnInfo[3].parameterDirection = ParameterDirection.Input;
                columnInfo[3].parameterSize = 0;
                columnInfo[3].parameterType = SqlDbType.VarChar;
                columnInfo[3].columnSaveIndex = 0;
                columnInfo[3].columnDeleteIndex = 0;

                columnInfo[4].columnDBName = "modified_by";	
                columnInfo[4].columnPrimaryKey = false;
                columnInfo[4].columnDisplayIndex = 0;
                columnInfo[4].columnDisplayWidth = 0;
                columnInfo[4].columnDisplayWidthPercent = 0;
                columnInfo[4].columnLabel = "Modified By";
                columnInfo[4].columnVisible = false;
                // Bound to the inherited txtBaseUserID box, so the modifying user is supplied by
                // the base form rather than entered on this screen.
                columnInfo[4].bindableControl = txtBaseUserID;
                columnInfo[4].bindableProperty = "Text";
                columnInfo[4].bindableDBParameter = "@modified_by";
                columnInfo[4].parameterDirection = ParameterDirection.Input;
                columnInfo[4].parameterSize = 4;
                columnInfo[4].parameterType = SqlDbType.Int;
                columnInfo[4].columnSaveIndex = 5;
                columnInfo[4].columnDeleteIndex = 0;

				columnInfo[5].columnDBName = "modified_date";	
                columnInfo[5].columnPrimaryKey = false;
                columnInfo[5].columnDisplayIndex = 0;
                columnInfo[5].columnDisplayWidth = 0;
                columnInfo[5].columnDisplayWidthPercent = 0;
                columnInfo[5].columnLabel = "Modified Date";
                columnInfo[5].columnVisible = false;
                columnInfo[5].bindableControl = null;
                columnInfo[5].bindableProperty = "";
                columnInfo[5].bindableDBParameter = "@modified_date";
                // InputOutput with no bound control: the value is sent with the save and can be
                // read back from the same parameter afterwards.
                columnInfo[5].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[5].parameterSize = 5;
                columnInfo[5].parameterType = SqlDbType.DateTime;
                columnInfo[5].columnSaveIndex = 6;
                columnInfo[5].columnDeleteIndex = 0;

                columnInfo[6].columnDBName = "flag_due_date";	
                columnInfo[6].columnPrimaryKey = false;
                columnInfo[6].columnDisplayIndex = 0;
                columnInfo[6].columnDisplayWidth = 70;
                columnInfo[6].columnDisplayWidthPercent = 00;
                columnInfo[6].columnLabel = "Next Flag Date";
                columnInfo[6].columnVisible = true;
				// The "Next Flag Date" grid column and the dteStartDate picker share
				// flag_due_date. ValidateDetails compares the expiry against this value.
				columnInfo[6].bindableControl = dteStartDate; 
                columnInfo[6].bindableProperty = "BindableValue";
                columnInfo[6].bindableDBParameter = "@flag_due_date";
                columnInfo[6].parameterDirection = ParameterDirection.Input;
                columnInfo[6].parameterSize = 5;
                columnInfo[6].parameterType = SqlDbType.DateTime;
                columnInfo[6].columnSaveIndex = 7;
                columnInfo[6].columnDeleteIndex = 0;
                
                columnInfo[7].columnDBName = "expiration_date";	
                columnInfo[7].columnPrimaryKey = false;
                columnInfo[7].columnDisplayIndex = 0;
                columnInfo[7].columnDisplayWidth = 70;
                columnInfo[7].columnDisplayWidthPercent = 00;
                columnInfo[7].columnLabel = "Expiration";
                columnInfo[7].columnVisible = false;
				// Hidden in the grid but bound, so the expiry still appears in the detail panel
				// when a row is selected.
				columnInfo[7].bindableControl = dteExpires;
                columnInfo[7].bindableProperty = "BindableValue";
                columnInfo[7].bindableDBParameter = "@expiration_date";
                columnInfo[7].parameterDirection = ParameterDirection.Input;
                columnInfo[7].parameterSize = 4;
                columnInfo[7].parameterType = SqlDbType.DateTime;
                columnInfo[7].columnSaveIndex = 9;
                columnInfo[7].columnDeleteIndex = 0;

				columnInfo[8].columnDBName = "flag_interval";	
                columnInfo[8].columnPrimaryKey = false;
                columnInfo[8].columnDisplayIndex = 0;
                columnInfo[8].columnDisplayWidth = 0;
                columnInfo[8].columnDisplayWidthPercent = 0;
                columnInfo[8].columnLabel = "Interval";
                columnInfo[8].columnVisible = false;
                columnInfo[8].bindableControl = txtInterval;
                // The text of a numeric box is sent as an Int parameter, so the box's INTEGER type
                // keeps decimals out of @flag_interval.
                columnInfo[8].bindableProperty = "Text";
                columnInfo[8].bindableDBParameter = "@flag_interval";
                columnInfo[8].parameterDirection = ParameterDirection.Input;
                columnInfo[8].parameterSize = 4;
                columnInfo[8].parameterType = SqlDbType.Int;
                columnInfo[8].columnSaveIndex = 8;
                columnInfo[8].columnDeleteIndex = 0;

                columnInfo[9].columnDBName = "notes";	
                columnInfo[9].columnPrimaryKey = false;
                columnInfo[9].columnDisplayIndex = 4;
                columnInfo[9].columnDisplayWidth = 50;
                // With a width percent of 100, this is the only column given the grid's full
                // percentage share.
                columnInfo[9].columnDisplayWidthPercent = 100;
                columnInfo[9].columnLabel = "Flag Notes";
                columnInfo[9].columnVisible = true;
				columnInfo[9].bindableControl = txtFlagNotes;
                columnInfo[9].bindableProperty = "Text";
                columnInfo[9].bindableDBParameter = "@notes";
                columnInfo[9].parameterDirection = ParameterDirection.Input;
                columnInfo[9].parameterSize = 10000;
                columnInfo[9].parameterType = SqlDbType.VarChar;
                columnInfo[9].columnSaveIndex = 3;
				columnInfo[9].columnDeleteIndex = 0;

                columnInfo[10].columnDBName = "deleted";	
                columnInfo[10].columnPrimaryKey = false;
                columnInfo[10].columnDisplayIndex = 6;
                columnInfo[10].columnDisplayWidth = 0;
                columnInfo[10].columnDisplayWidthPercent = 0;
                columnInfo[10].columnLabel = "Deleted";
                columnInfo[10].columnVisible = true;
                columnInfo[10].bindableControl = null;
                columnInfo[10].bindableProperty = "";
                columnInfo[10].bindableDBParameter = "@deleted";
                columnInfo[10].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[10].parameterSize = 2;
                columnInfo[10].parameterType = SqlDbType.Bit;
                columnInfo[10].columnSaveIndex = 12;
                columnInfo[10].columnDeleteIndex = 0;
                columnInfo[10].columnSpecialType = 1;
                // The default is the string "False", and SetDeleteButtonCaption compares the row
                // value with that same text to decide between "&Delete" and "&Undelete".
                columnInfo[10].columnDefaultValue = "False";

                columnInfo[11].columnDBName = "system";
                columnInfo[11].columnPrimaryKey = false;
                columnInfo[11].columnDisplayIndex = 0;
                columnInfo[11].columnDisplayWidth = 0;
                columnInfo[11].columnDisplayWidthPercent = 0;
                columnInfo[11].columnLabel = "System";
                columnInfo[11].columnVisible = false;
                columnInfo[11].bindableControl = null;
                columnInfo[11].bindableProperty = "";
                columnInfo[11].bindableDBParameter = "@system";
                columnInfo[11].parameterDirection = ParameterDirection.Input;
                columnInfo[11].parameterSize = 2;
                columnInfo[11].parameterType = SqlDbType.Bit;
                columnInfo[11].columnSaveIndex = 10;
                columnInfo[11].columnDeleteIndex = 0;
                columnInfo[11].columnSpecialType = 1;
                columnInfo[11].columnDefaultValue = "False";

                // The "Flagged By" grid column is InputOutput with no detail control, so it is
                // shown in the grid and filled from the parameter rather than typed in.
                columnInfo[12].columnDBName = "display_id";	
                columnInfo[12].columnPrimaryKey = false;
                columnInfo[12].columnDisplayIndex = 2;
                columnInfo[12].columnDisplayWidth = 80;
                columnInfo[12].columnDisplayWidthPercent = 10;
                columnInfo[12].columnLabel = "Flagged By";
                columnInfo[12].columnVisible = true;
                columnInfo[12].bindableControl = null;
                columnInfo[12].bindableProperty = "";
                columnInfo[12].bindableDBParameter = "@display_id";
                columnInfo[12].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[12].parameterSize = 10;
                columnInfo[12].parameterType = SqlDbType.VarChar;
                columnInfo[12].columnSaveIndex = 13;
                columnInfo[12].columnDeleteIndex = 0;

                columnInfo[13].columnDBName = "change_ctr";	
                columnInfo[13].columnPrimaryKey = false;
                columnInfo[13].columnDisplayIndex = 0;
                columnInfo[13].columnDisplayWidth = 0;
                columnInfo[13].columnDisplayWidthPercent = 0;
                columnInfo[13].columnLabel = "Change Ctr";
                columnInfo[13].columnVisible = false;
                columnInfo[13].bindableControl = null;
                columnInfo[13].bindableProperty = "";
                columnInfo[13].bindableDBParameter = "@change_ctr";
                columnInfo[13].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[13].parameterSize = 0;
                columnInfo[13].parameterType = SqlDbType.Int;
                columnInfo[13].columnSaveIndex = 13;
                columnInfo[13].columnDeleteIndex = 0;
                columnInfo[13].columnSpecialType = 1;
                columnInfo[13].columnDefaultValue = "0";

                // Shown in the grid as "Start Date" but has no control and no parameter, so its
                // value comes only from the retrieved rows or from the default below.
                columnInfo[14].columnDBName = "flag_start_date";	
                columnInfo[14].columnPrimaryKey = false;
                columnInfo[14].columnDisplayIndex = 5;
                columnInfo[14].columnDisplayWidth = 70;
                columnInfo[14].columnDisplayWidthPercent = 0;
                columnInfo[14].columnLabel = "Start Date";
                columnInfo[14].columnVisible = true;
                columnInfo[14].bindableControl = null;
                columnInfo[14].bindableProperty = "";
                columnInfo[14].bindableDBParameter = null;
                columnInfo[14].parameterDirection = ParameterDirection.Input;
                columnInfo[14].parameterSize = 5;
                columnInfo[14].parameterType = SqlDbType.DateTime;
                columnInfo[14].columnSpecialType = 1;
                // DateTime.Now is read each time InitForm runs and formatted with the current
                // culture. A new row's default start date is therefore the moment of the last
                // Display call, not the moment the row was added.
                columnInfo[14].columnDefaultValue = DateTime.Now.ToString();
                columnInfo[14].columnSaveIndex = 0;
                columnInfo[14].columnDeleteIndex = 0;

				columnInfo[15].columnDBName = "flag_types_list";	
                columnInfo[15].columnPrimaryKey = false;
                columnInfo[15].columnDisplayIndex = 0;
                columnInfo[15].columnDisplayWidth = 0;
                columnInfo[15].columnDisplayWidthPercent = 0;
                columnInfo[15].columnLabel = "flag_types_list";
                columnInfo[15].columnVisible = false;
                // Uses the checked list's SelectedIndicesList text as the value, limited to a
                // 50-character VarChar parameter.
                columnInfo[15].bindableControl = clstFlagTypes;
                columnInfo[15].bindableProperty = "SelectedIndicesList";
                columnInfo[15].bindableDBParameter = "@flag_types_list";
                columnInfo[15].parameterDirection = ParameterDirection.Input;
                columnInfo[15].parameterSize = 50;
                columnInfo[15].parameterType = SqlDbType.VarChar;
                columnInfo[15].columnSaveIndex = 4;
                columnInfo[15].columnDeleteIndex = 0;
                #endregion

                // Called only after the table is complete, so the base form sees all sixteen
                // entries and the four procedure names.
                base.InitForm();

                // Loads the combos after the base initialization. The binds use fresh empty
                // collections, so running InitForm again refills the lists rather than adding to
                // them.
                LoadListsAndCombos();
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries its context, so only this method is pushed
                // onto its call stack. Other exceptions are wrapped with the class and method
                // names.
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// "Overrides/Overloads the BaseForm default implementation. This is used to get the Current Mode and dataset row and
        /// determine changes to position buttons"
        /// </summary>
        public override void cmPositionChanged()
        {
            // The base handler runs first so that currentMode and currentDataRow refer to the new
            // position before the delete caption is set from them.
            base.cmPositionChanged();
             SetDeleteButtonCaption();
        }
 
         /// <summary>
         /// Sets the Delete button caption from the current row's deleted value, so the same button
         /// deletes live rows and undeletes rows shown by View Deleted. For example, a row whose
         /// deleted value reads "True" gives "&amp;Undelete"; the &amp; gives the button its
         /// Alt-key mnemonic.
         /// </summary>
         private void SetDeleteButtonCaption()
         {
            string CURRENT_METHOD = "SetDeleteButtonCaption";
            // While btnDelete_Click is inside DeleteRow, position changes leave the caption alone;
            // btnDelete_Click refreshes it once the delete has finished.
            if (_deleting)
                return;
            try
            {
                // In new mode there is no saved row yet, so the caption keeps whatever it last
                // had.
                if (currentMode != modes.newMode)
                {
                    //Set Delete/Undelete button caption
                    for (int i = 0; i < gridColumnCount; i++)
                    {
                        // Looks the column up by name instead of using index 10, so reordering
                        // columnInfo keeps this working as long as the data row's columns follow
                        // the same order.
                        if (columnInfo[i].columnDBName == "deleted")
                        {
                            // A null currentDataRow or a null cell makes the left side null, which
                            // is not equal to "False", so the caption becomes "&Undelete" in those
                            // cases as well.
                            if (currentDataRow?[i]?.ToString() == "False")
                            {
                                btnDelete.Text = "&Delete";
                            }
                            else
                            {
                                btnDelete.Text = "&Undelete";
                            }
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
         }
        /// <summary>
        /// Loads all code tables used on this screen.
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Fills the flag and severity combos and the flag-types checked list from code tables;
            // the numbers select which code table feeds each control.
            string CURRENT_METHOD = "LoadListsAndCombos()";

            try
            {
                #region Load/bind controls to code tables
                
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFlag, 33);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSeverity, 48);
                // The list is bound from a new DataView, and "ASC" is passed as the sort argument.
                ctCodeTables.BindListControl(new DataView(), clstFlagTypes, 15, "ASC");
                #endregion

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }
        
        /// <summary>
        /// Opens the screen for the patient given as the first argument and, when a second argument
        /// is given, moves to that flag id. This overload clears LoadingData before moving to that
        /// row, so EditRow and the combo events it triggers run with the guard off.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string CURRENT_METHOD = "Display()";

            try
            {
                // The main panel is hidden while the form is rebuilt and reloaded; the finally
                // block shows it again and calls base.Display even when loading fails.
                this.pnlMain.Visible = false;
                InitForm();
                // From here on, cboFlag changes made by binding or reloading must not copy combo
                // text into txtFlagNotes.
                LoadingData = true;

                if (arguments.Length > 0 && arguments[0] != null)
                {
                    // Int32.Parse throws on text that is not a number, and that is rewrapped below
                    // as a TortaraException.
                    this.PatientID = Int32.Parse(arguments[0]);
                }

                // Loads the patient's flags. The View Deleted box decides whether deleted rows
                // come back as well.
                this.RetrieveData(PatientID,chkViewDeleted.Checked);
                // With no rows, nothing will overwrite the detail controls, so clearForm empties
                // them to avoid showing the previous patient's values.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    clearForm();
                }
                this.InitGrid();
                // LoadingData is still true at this point, so ChangeFlag returns without changing
                // cboFlag.
                ChangeFlag();

                LoadingData = false;

                // Only an argument list of exactly two items selects a row here; the object
                // overload accepts any list longer than one.
                if (arguments.Length == 2 && arguments[1] != null)
                {
                    int id = System.Convert.ToInt32(arguments[1]);

                    // Clears the selection but, unlike the object overload, does not add the
                    // matched row to SelectedRows; only CurrentRow is moved.
                    grdDetails.SelectedRows.Clear();
                    for (int i = 0; i < grdDetails.DataRows.Count; i++)
                    {
                        // The first cell of each grid row is parsed as an integer and compared
                        // with the requested id. A matching row becomes current and is opened for
                        // editing; with no match the grid keeps no selection. A null cell value
                        // fails in ToString and is rewrapped below.
                        if (id == int.Parse(((CellRow)grdDetails.DataRows[i]).Cells[0].Value.ToString()))
                        {
                            grdDetails.CurrentRow = grdDetails.DataRows[i];
                            EditRow();
                        }
                    }
                }
                // The View Deleted box is shown only after a load that did not throw.
                this.chkViewDeleted.Visible = true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
                // base.Display runs in finally, so it receives the same arguments after both
                // successful and failed loads.
                base.Display(arguments);
            }
        }

        /// <summary>
        /// Same flow as the string overload, but each argument is an object. The patient id goes
        /// through ToString before parsing, and the flag id goes through Convert.ToInt32, so a
        /// boxed 42 and the string "42" both give 42.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string CURRENT_METHOD = "Display";

            try
            {
                this.pnlMain.Visible = false;

                InitForm();
                LoadingData = true;

                if (arguments.Length > 0 && arguments[0] != null)
                {
                    this.PatientID = Int32.Parse(arguments[0].ToString());
                }

                this.RetrieveData(PatientID, chkViewDeleted.Checked);

                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    clearForm();
                }
            
                this.InitGrid();
                // As in the string overload, LoadingData is still true here, so ChangeFlag leaves
                // cboFlag as it is.
                ChangeFlag();

                if (arguments.Length > 1 && arguments[1] != null)
                {
                    int id = Convert.ToInt32(arguments[1]);
                    grdDetails.SelectedRows.Clear();

                    for (int i = 0; i < grdDetails.DataRows.Count; i++)
                    {
                        if (id == int.Parse(((CellRow)grdDetails.DataRows[i]).Cells[0].Value.ToString()))
                        {
                            // The matched row is both added to the selection and made current, and
                            // EditRow runs while LoadingData is still true, so cboFlag events
                            // raised by EditRow do not rewrite the notes.
                            grdDetails.SelectedRows.Add(grdDetails.DataRows[i]);
                            grdDetails.CurrentRow = grdDetails.DataRows[i];
                            EditRow();
                        }
                    }
                }
                // The guard is cleared only after the requested row is open, unlike the string
                // overload.
                LoadingData = false;
                this.chkViewDeleted.Visible = true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
                base.Display(arguments);
            }
        }

        /// <summary>
        /// Empties the detail controls when there are no rows to show, and leaves dataSet
        /// unchanged. The start and expiry dates are set to DBNull so the nullable pickers show no
        /// date.
        /// </summary>
        private void clearForm()
        {
            string CURRENT_METHOD = "clearForm";

            try
            {
                dteStartDate.BindableValue = DBNull.Value;
                dteExpires.BindableValue = DBNull.Value;
                cboFlag.SelectedIndex = -1;
                txtFlagNotes.Text = "";
                cboSeverity.SelectedIndex = -1;
                dteExpires.BindableValue = DBNull.Value;
                txtInterval.Text = "";
                // The checked indices and the bound SelectedIndicesList text are both reset, so
                // the control does not keep old checks and the bound value does not keep the old
                // list text.
                clstFlagTypes.SelectedIndices.Clear();
                clstFlagTypes.SelectedIndicesList = "";

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        #region Overrides

        /// <summary>
        /// Reloads the patient's rows whenever View Deleted is toggled, so the grid matches the
        /// checkbox.
        /// </summary>
        protected override void chkViewDeleted_CheckedChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "chkViewDeleted_CheckedChanged";
            try
            {
                base.chkViewDeleted_CheckedChanged(sender, e);
                this.RetrieveData(this.PatientID, chkViewDeleted.Checked);
                ChangeFlag();
                // The caption is refreshed before an empty result is cleared; with no current row,
                // SetDeleteButtonCaption sets "&Undelete", or leaves the caption alone in new
                // mode.
                cmPositionChanged();

                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    clearForm();
                }
            }
            catch (TortaraException exception)
            {
                // Event handlers end the exception chain: nothing in this class calls them, so
                // instead of rethrowing they show the error through Error.Show and the screen
                // stays open.
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }
        #endregion //Overrides
        #region InitializeComponent

        /// <summary>
        /// Builds the detail panel: pnlRight is docked to the right at 237 pixels wide and holds
        /// the date, severity and interval controls, while pnlDetailLeft fills the rest with the
        /// flag-types list, the Select All button, the flag combo and the notes box. It also
        /// repositions inherited base-form panels and buttons and wires the cboSeverity, cboFlag,
        /// btnSelectAll and extra btnNew handlers. Layout is suspended for the whole setup and
        /// resumed at the end, so the controls are arranged once.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSeverity = new Tortara.Framework.Controls.NLabel();
            this.lblExpires = new Tortara.Framework.Controls.NLabel();
            this.pnlRight = new Tortara.Framework.Controls.NPanel();
            this.cboSeverity = new Tortara.Framework.Controls.NStandardCombo();
            this.dteExpires = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblDays = new Tortara.Framework.Controls.NLabel();
            this.txtInterval = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblInterval = new Tortara.Framework.Controls.NLabel();
            this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblStartDate = new Tortara.Framework.Controls.NLabel();
            this.pnlDetailLeft = new Tortara.Framework.Controls.NPanel();
            this.btnSelectAll = new Tortara.Framework.Controls.NButton();
            this.clstFlagTypes = new Tortara.Framework.Controls.NCheckedListBox();
            this.lblDisplayFlagOnScreen = new Tortara.Framework.Controls.NLabel();
            this.cboFlag = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFlag = new Tortara.Framework.Controls.NLabel();
            this.txtFlagNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFlagNotes = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlDetailLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEnterCancel
            // 
            this.btnSave.Location = new System.Drawing.Point(613, 9);
            this.btnSave.TabIndex = 13;
            this.btnCancel.Location = new System.Drawing.Point(693, 9);
            this.btnCancel.TabIndex = 14;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 449);
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 41);
            this.pnlEnterCancel.TabIndex = 0;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 279);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            this.pnlNewEditDelete.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 271);
            this.pnlGrid.TabIndex = 1;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.TabIndex = 0;
            // 
            // fixedColumnSplitter1
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            // 
            // grdDetails
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Size = new System.Drawing.Size(768, 247);
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.TabIndex = 1;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click_1);
            // 
            // btnEdit
            // 
            this.btnEdit.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.TabIndex = 3;
            // 
            // lblRequired
            // 
            this.lblRequired.Location = new System.Drawing.Point(0, 13);
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.TabIndex = 4;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.TabIndex = 6;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.TabIndex = 0;
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.TabIndex = 1;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.pnlDetailLeft);
            this.pnlDetails.Controls.Add(this.pnlRight);
            this.pnlDetails.Location = new System.Drawing.Point(8, 314);
            this.pnlDetails.Size = new System.Drawing.Size(768, 135);
            this.pnlDetails.TabIndex = 4;
            // 
            // lblSeverity
            // 
            this.lblSeverity.AssociatedLabel = null;
            this.lblSeverity.IsDataLabel = false;
            this.lblSeverity.Location = new System.Drawing.Point(25, 43);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Required = false;
            this.lblSeverity.Size = new System.Drawing.Size(75, 15);
            this.lblSeverity.TabIndex = 2;
            this.lblSeverity.Text = "Flag Severity:";
            // 
            // lblExpires
            // 
            this.lblExpires.AssociatedLabel = null;
            this.lblExpires.IsDataLabel = false;
            this.lblExpires.Location = new System.Drawing.Point(12, 73);
            this.lblExpires.Name = "lblExpires";
            this.lblExpires.Required = false;
            this.lblExpires.Size = new System.Drawing.Size(85, 15);
            this.lblExpires.TabIndex = 4;
            this.lblExpires.Text = "Flag Expires On:";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.CanGrowHorizontally = false;
            this.pnlRight.CanGrowVertically = false;
            this.pnlRight.Controls.Add(this.cboSeverity);
            this.pnlRight.Controls.Add(this.dteExpires);
            this.pnlRight.Controls.Add(this.lblDays);
            this.pnlRight.Controls.Add(this.txtInterval);
            this.pnlRight.Controls.Add(this.dteStartDate);
            this.pnlRight.Controls.Add(this.lblInterval);
            this.pnlRight.Controls.Add(this.lblStartDate);
            this.pnlRight.Controls.Add(this.lblSeverity);
            this.pnlRight.Controls.Add(this.lblExpires);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.FixedHeight = 0;
            this.pnlRight.FixedWidth = 0;
            this.pnlRight.HeightFactor = 1;
            this.pnlRight.Location = new System.Drawing.Point(531, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(237, 135);
            this.pnlRight.TabIndex = 1;
            this.pnlRight.WidthFactor = 1;
            // 
            // cboSeverity
            // 
            this.cboSeverity.AssociatedLabel = this.lblSeverity;
            this.cboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeverity.FormattingEnabled = true;
            this.cboSeverity.IsDirty = false;
            this.cboSeverity.Location = new System.Drawing.Point(105, 40);
            this.cboSeverity.Name = "cboSeverity";
            this.cboSeverity.Required = true;
            this.cboSeverity.Size = new System.Drawing.Size(115, 21);
            this.cboSeverity.TabIndex = 10;
            this.cboSeverity.SelectedIndexChanged += new System.EventHandler(this.cboSeverity_SelectedIndexChanged);
            // 
            // dteExpires
            // 
            this.dteExpires.AssociatedLabel = null;
            this.dteExpires.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteExpires.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteExpires.DropDownCalendar.Name = "";
            this.dteExpires.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteExpires.DropDownCalendar.TabIndex = 0;
            this.dteExpires.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteExpires.IsDirty = false;
            this.dteExpires.Location = new System.Drawing.Point(105, 71);
            this.dteExpires.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteExpires.Name = "dteExpires";
            this.dteExpires.Nullable = true;
            this.dteExpires.NullButtonText = "Clear";
            this.dteExpires.Required = false;
            this.dteExpires.ShowNullButton = true;
            this.dteExpires.Size = new System.Drawing.Size(115, 20);
            this.dteExpires.TabIndex = 11;
            this.dteExpires.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            // 
            // lblDays
            // 
            this.lblDays.AssociatedLabel = null;
            this.lblDays.IsDataLabel = false;
            this.lblDays.Location = new System.Drawing.Point(177, 103);
            this.lblDays.Name = "lblDays";
            this.lblDays.Required = false;
            this.lblDays.Size = new System.Drawing.Size(43, 13);
            this.lblDays.TabIndex = 8;
            this.lblDays.Text = "day(s)";
            // 
            // txtInterval
            // 
            this.txtInterval.AllowNegative = false;
            this.txtInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInterval.AssociatedLabel = this.lblInterval;
            this.txtInterval.ForceDecimals = false;
            this.txtInterval.HiddenText = "";
            this.txtInterval.IsDirty = false;
            this.txtInterval.Location = new System.Drawing.Point(105, 100);
            this.txtInterval.MaxLength = 5;
            this.txtInterval.MaxValue = 32767;
            this.txtInterval.MinValue = 0;
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.NumberOfDecimalDigits = 2;
            this.txtInterval.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtInterval.Required = true;
            this.txtInterval.ShowCutCopyPasteContextMenu = false;
            this.txtInterval.Size = new System.Drawing.Size(66, 20);
            this.txtInterval.TabIndex = 12;
            this.txtInterval.Text = "1";
            this.txtInterval.UnderlineYOffset = 0;
            // 
            // lblInterval
            // 
            this.lblInterval.AssociatedLabel = null;
            this.lblInterval.IsDataLabel = false;
            this.lblInterval.Location = new System.Drawing.Point(2, 103);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Required = false;
            this.lblInterval.Size = new System.Drawing.Size(98, 15);
            this.lblInterval.TabIndex = 6;
            this.lblInterval.Text = "Display Flag every";
            // 
            // dteStartDate
            // 
            this.dteStartDate.AssociatedLabel = this.lblStartDate;
            this.dteStartDate.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartDate.DropDownCalendar.Name = "";
            this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartDate.DropDownCalendar.TabIndex = 0;
            this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteStartDate.IsDirty = false;
            this.dteStartDate.Location = new System.Drawing.Point(105, 10);
            this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Nullable = true;
            this.dteStartDate.NullButtonText = "Clear";
            this.dteStartDate.Required = true;
            this.dteStartDate.ShowNullButton = true;
            this.dteStartDate.Size = new System.Drawing.Size(115, 20);
            this.dteStartDate.TabIndex = 9;
            this.dteStartDate.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AssociatedLabel = null;
            this.lblStartDate.IsDataLabel = false;
            this.lblStartDate.Location = new System.Drawing.Point(15, 13);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Required = false;
            this.lblStartDate.Size = new System.Drawing.Size(85, 15);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Next Flag Date:";
            // 
            // pnlDetailLeft
            // 
            this.pnlDetailLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailLeft.CanGrowHorizontally = false;
            this.pnlDetailLeft.CanGrowVertically = false;
            this.pnlDetailLeft.Controls.Add(this.btnSelectAll);
            this.pnlDetailLeft.Controls.Add(this.clstFlagTypes);
            this.pnlDetailLeft.Controls.Add(this.lblDisplayFlagOnScreen);
            this.pnlDetailLeft.Controls.Add(this.cboFlag);
            this.pnlDetailLeft.Controls.Add(this.txtFlagNotes);
            this.pnlDetailLeft.Controls.Add(this.lblFlagNotes);
            this.pnlDetailLeft.Controls.Add(this.lblFlag);
            this.pnlDetailLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailLeft.FixedHeight = 0;
            this.pnlDetailLeft.FixedWidth = 0;
            this.pnlDetailLeft.HeightFactor = 1;
            this.pnlDetailLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlDetailLeft.Name = "pnlDetailLeft";
            this.pnlDetailLeft.Size = new System.Drawing.Size(531, 135);
            this.pnlDetailLeft.TabIndex = 0;
            this.pnlDetailLeft.WidthFactor = 1;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AssociatedLabel = null;
            this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Action;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectAll.Location = new System.Drawing.Point(460, 22);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Required = false;
            this.btnSelectAll.Size = new System.Drawing.Size(65, 22);
            this.btnSelectAll.TabIndex = 6;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // clstFlagTypes
            // 
            this.clstFlagTypes.AssociatedLabel = this.lblDisplayFlagOnScreen;
            this.clstFlagTypes.CheckOnClick = true;
            this.clstFlagTypes.ColumnWidth = 100;
            this.clstFlagTypes.Delimiter = ";";
            this.clstFlagTypes.FormattingEnabled = true;
            this.clstFlagTypes.IsDirty = false;
            this.clstFlagTypes.Location = new System.Drawing.Point(130, 10);
            this.clstFlagTypes.Margin = new System.Windows.Forms.Padding(2);
            this.clstFlagTypes.MultiColumn = true;
            this.clstFlagTypes.Name = "clstFlagTypes";
            this.clstFlagTypes.Required = true;
            this.clstFlagTypes.SelectedIndicesList = "";
            this.clstFlagTypes.Size = new System.Drawing.Size(325, 34);
            this.clstFlagTypes.TabIndex = 5;
            // 
            // lblDisplayFlagOnScreen
            // 
            this.lblDisplayFlagOnScreen.AssociatedLabel = null;
            this.lblDisplayFlagOnScreen.IsDataLabel = false;
            this.lblDisplayFlagOnScreen.Location = new System.Drawing.Point(3, 13);
            this.lblDisplayFlagOnScreen.Name = "lblDisplayFlagOnScreen";
            this.lblDisplayFlagOnScreen.Required = false;
            this.lblDisplayFlagOnScreen.Size = new System.Drawing.Size(125, 15);
            this.lblDisplayFlagOnScreen.TabIndex = 0;
            this.lblDisplayFlagOnScreen.Text = "Display Flag on Screen:";
            // 
            // cboFlag
            // 
            this.cboFlag.AssociatedLabel = this.lblFlag;
            this.cboFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlag.FormattingEnabled = true;
            this.cboFlag.IsDirty = false;
            this.cboFlag.Location = new System.Drawing.Point(130, 48);
            this.cboFlag.Name = "cboFlag";
            this.cboFlag.Required = true;
            this.cboFlag.Size = new System.Drawing.Size(395, 21);
            this.cboFlag.TabIndex = 7;
            this.cboFlag.SelectedValueChanged += new System.EventHandler(this.cboFlag_SelectedValueChanged);
            // 
            // lblFlag
            // 
            this.lblFlag.AssociatedLabel = null;
            this.lblFlag.IsDataLabel = false;
            this.lblFlag.Location = new System.Drawing.Point(70, 50);
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Required = false;
            this.lblFlag.Size = new System.Drawing.Size(55, 16);
            this.lblFlag.TabIndex = 3;
            this.lblFlag.Text = "Pick Flag:";
            // 
            // txtFlagNotes
            // 
            this.txtFlagNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFlagNotes.AssociatedLabel = this.lblFlagNotes;
            this.txtFlagNotes.HiddenText = "";
            this.txtFlagNotes.HideSelection = false;
            this.txtFlagNotes.IsDirty = false;
            this.txtFlagNotes.Location = new System.Drawing.Point(130, 73);
            this.txtFlagNotes.MaxLength = 40000;
            this.txtFlagNotes.Multiline = true;
            this.txtFlagNotes.Name = "txtFlagNotes";
            this.txtFlagNotes.Required = true;
            this.txtFlagNotes.ShowCutCopyPasteContextMenu = false;
            this.txtFlagNotes.Size = new System.Drawing.Size(395, 56);
            this.txtFlagNotes.TabIndex = 8;
            this.txtFlagNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ALPHANUMERICMOD;
            this.txtFlagNotes.UnderlineYOffset = 0;
            // 
            // lblFlagNotes
            // 
            this.lblFlagNotes.AssociatedLabel = null;
            this.lblFlagNotes.IsDataLabel = false;
            this.lblFlagNotes.Location = new System.Drawing.Point(64, 76);
            this.lblFlagNotes.Name = "lblFlagNotes";
            this.lblFlagNotes.Required = false;
            this.lblFlagNotes.Size = new System.Drawing.Size(62, 15);
            this.lblFlagNotes.TabIndex = 5;
            this.lblFlagNotes.Text = "Flag Notes:";
            // 
            // FlagPatient
            // 
            this.Name = "FlagPatient";
            this.Tag = "mnuFlagPatient";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlDetailLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Reloads the screen with arguments, like the Display overloads, but calls
        /// base.RefreshScreen first instead of calling base.Display at the end. It does not rebuild
        /// the column table, and it keeps LoadingData on until the requested row is open.
        /// </summary>
        public override void RefreshScreen(params object[] arguments)
        {
            string CURRENT_METHOD = "RefreshScreen";
            try
            {
                base.RefreshScreen(arguments);

                LoadingData = true;
                if (arguments.Length > 0 && arguments[0] != null)
                {
                    this.PatientID = Int32.Parse(arguments[0].ToString());
                }

                this.RetrieveData(PatientID, chkViewDeleted.Checked);
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    clearForm();
                }
                this.InitGrid();
                // LoadingData is still true here, so this call leaves cboFlag as it is.
                this.ChangeFlag();

                if (arguments.Length > 1 && arguments[1] != null)
                {
                    int id = Convert.ToInt32(arguments[1]);
                    grdDetails.SelectedRows.Clear();

                    for (int i = 0; i < grdDetails.DataRows.Count; i++)
                    {
                        // The same first-cell id match as in Display; the matched row is added to
                        // the selection, made current and opened for editing.
                        if (id == int.Parse(((CellRow)grdDetails.DataRows[i]).Cells[0].Value.ToString()))
                        {
                            grdDetails.SelectedRows.Add(grdDetails.DataRows[i]);
                            grdDetails.CurrentRow = grdDetails.DataRows[i];
                            EditRow();
                        }
                    }
                }
                LoadingData = false;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exception;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (System.Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception);
            }
        }

        /// <summary>
        /// The no-argument refresh reloads only when the screen is not locked and the base form
        /// reports that the patient needs refreshing; otherwise it does nothing.
        /// </summary>
        public override void RefreshScreen()
        {

            string CURRENT_METHOD = "RefreshScreen";
            try
            {
                if (!this.IsLocked && this.NeedsPatientRefresh)
                {
                    //patient has changed, reload screen
                    this.PatientID = MainSDIForm.CurrentPatientID;
                    base.RefreshScreen();
                    LoadingData = true;

                    this.RetrieveData(PatientID, chkViewDeleted.Checked);
                    if (dataSet.Tables[0].Rows.Count == 0)
                    {
                        clearForm();
                    }
                    // Unlike the other reload paths, the guard is cleared before ChangeFlag, so
                    // here the flag combo is actually matched to the notes.
                    LoadingData = false;

                    ChangeFlag();

                    // The details and the delete caption are refreshed only when there is a row;
                    // with no rows, clearForm has already emptied the details.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Refresh Details
                        cmPositionChanged();
                    }
                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exception;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (System.Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception);
            }
        }

        #endregion //Initialization


        #region Properties

        /// <summary>
        /// The getter returns true whatever value InitForm assigns to IsPatientAware.
        /// </summary>
        public override bool IsPatientAware
        {
            get
            {
                return true;
            }
        }
  
        #endregion


        #region Events
        /// <summary>
        /// "Overrides/Overloads the BaseForm default implementation. This is necessary to enable and disable buttons, fields, and/or
        /// panels that are intended to be enabled and disabled by row. In addition, it disables fields that are marked as "AutoIncrement" fields"
        /// </summary>
        protected override void cm_PositionChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "cm_PositionChanged";

            try
            {
                // After the base handler, ChangeFlag matches cboFlag to whatever txtFlagNotes
                // holds for the new position; during a reload the LoadingData guard makes that
                // call do nothing.
                base.cm_PositionChanged(sender, e);

                ChangeFlag();
    
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (System.Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        /// <summary>
        /// Starts a new flag: the base form prepares the new row, then the flag combo is cleared
        /// and the interval reset so that values from the previously shown row do not carry over.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "btnNew_Click";
            try
            {
                base.btnNew_Click(sender, e);

                cboFlag.SelectedIndex = -1;
                // "1" matches the designer's starting value and passes ValidateDetails, which
                // rejects 0.
                txtInterval.Text = "1";
                // Focus goes to the flag-types list, the first detail control the user is expected
                // to fill.
                clstFlagTypes.Focus();
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (System.Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        /// <summary>
        /// Moves focus to the Next Flag Date picker after the base edit logic. This happens only
        /// when MainSDIForm.isInactive is false and a patient is loaded, so with PatientID 0 focus
        /// stays where the base handler left it.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "btnEdit_Click";
            try
            {
                base.btnEdit_Click(sender, e);

                if (!MainSDIForm.isInactive && PatientID != 0)
                {
                    dteStartDate.Focus();
                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (System.Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            string CURRENT_METHOD = "btnSave_Click";

            try
            {
                base.btnSave_Click(sender, e);
                // requiredFieldIsNull is read after the base save. Only when it is false is the
                // flag combo matched to the saved notes; otherwise the form is left as it is for
                // the user to correct.
                if (requiredFieldIsNull == false)
                {
                    ChangeFlag();

                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (System.Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        /// <summary>
        /// Deletes or undeletes the current row through DeleteRow, then empties the details when no
        /// rows remain, or else refreshes them and the button caption.
        /// </summary>
        protected override void btnDelete_Click(object sender, System.EventArgs e)
        {
            string CURRENT_METHOD = "btnDelete_Click";

            try
            {
                // The flag is cleared right after DeleteRow so that the caption can update again
                // during the cmPositionChanged call below.
                _deleting = true;  //this flag prevents SetDeleteButtonCaption from being invoked by cmPositionChanged.
                DeleteRow();
                _deleting = false;

                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    clearForm();
                }
                else
                {
                    cmPositionChanged();
                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (System.Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        /// <summary>
        /// Selects the cboFlag item whose text matches the notes. For example, notes that equal an
        /// item's text select that item; custom notes with no match select the first item when rows
        /// exist, and clear the combo when there are none. LoadingData is raised around each change
        /// so that cboFlag_SelectedValueChanged does not copy text back into the notes.
        /// </summary>
        private void ChangeFlag()
        {
            string CURRENT_METHOD = "ChangeFlag";

            try
            {
                #region Change Flag
                // During any load that has set LoadingData, the whole method does nothing.
                if (!LoadingData)
                {
                    LoadingData = true;
                    // FindStringExact returns -1 when no item matches, which clears the selection.
                    this.cboFlag.SelectedIndex = this.cboFlag.FindStringExact(this.txtFlagNotes.Text);
                    LoadingData = false;

                    // A match is final; the fallback below runs only when the notes match no item.
                    if (this.cboFlag.SelectedIndex > -1)
                        return;

                    LoadingData = true;
                    if (this.dataSet.Tables[0].Rows.Count > 0)
                    {
                        this.cboFlag.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cboFlag.SelectedIndex = -1;
                    }
                    LoadingData = false;
                }
                #endregion
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exception;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (System.Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception);
            }
        }

        private void cboFlag_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string CURRENT_METHOD = "cboFlag_SelectedValueChanged";
            try
            {
                if (!LoadingData)
                {
                    // A SelectedValue of 1 leaves the notes as they are. A null SelectedValue
                    // converts to 0, so it counts as "not 1"; a value that cannot be converted
                    // throws and is shown by the handlers below.
                    if((Convert.ToInt32(cboFlag.SelectedValue)) !=1)
                    txtFlagNotes.Text = this.cboFlag.Text.ToString();

                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (System.Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        private void cboFlagType_SelectedValueChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The base checks run first, and this screen's own rules are checked only when they pass.
        /// Both rules are checked, so one save attempt can show both messages before returning
        /// false.
        /// </summary>
        protected override bool ValidateDetails()
        {
            string CURRENT_METHOD = "ValidateDetails";

            try
            {
                bool valid = base.ValidateDetails();
                if (valid)
                {
                    // The text is parsed as a number: "0" is rejected with a message, "3" passes,
                    // and an empty box throws a FormatException that is rewrapped below rather
                    // than shown as a message.
                    if ( Convert.ToDouble(txtInterval.Text) <= 0 )
                    {
                        MessageBox.Show("Flag interval must be greater than 0", "Invalid flag interval");
                        valid = false;
                    }

                    // Only a set expiry is compared. For example, a start of 10 March with an
                    // expiry of 5 March is rejected, while an expiry on the same day as the start
                    // passes because the comparison is strictly less-than.
                    if (dteExpires.BindableValue != null
                        && dteExpires.BindableValue != System.DBNull.Value
                        && Convert.ToDateTime(dteExpires.BindableValue) < Convert.ToDateTime(dteStartDate.BindableValue))
                    {
                        MessageBox.Show("The flag expiration date must come after the flag start date.", "Invalid experation date");
                        valid = false;
                    }
                }
                return valid;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exception;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (System.Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception);
            }
        }

        /// <summary>
        /// Checks every item that is not already checked and leaves checked ones alone; an empty
        /// list skips the loop.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "btnSelectAll_Click";
            try
            {
                for (int i = 0; i <= this.clstFlagTypes.Items.Count - 1; ++i)
                {
                    if (this.clstFlagTypes.GetItemCheckState(i) != CheckState.Checked)
                    {
                        this.clstFlagTypes.SetItemCheckState(i, CheckState.Checked);
                    }
                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Error.Show(exception);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, exception));
            }
        }

        private void cboSeverity_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion
        #endregion

        #region Private fields
        /// <summary>
        /// Guard shared by the load paths, ChangeFlag and cboFlag_SelectedValueChanged. While it is
        /// true, changes to cboFlag do not overwrite txtFlagNotes and ChangeFlag does nothing.
        /// </summary>
        bool LoadingData;
        /// <summary>
        /// True only while btnDelete_Click runs DeleteRow; SetDeleteButtonCaption returns at once
        /// while it is set.
        /// </summary>
        bool _deleting;
        #endregion

        #region Enumerations
        /// <summary>
        /// Names the grid column positions; InitForm reads colID from it for the id column's
        /// display index.
        /// </summary>
        private enum gridColumns
        {
            colID,
            colPatientID,
            colSeverity,
            colSeverityDescription,
            colModifiedBy,
            colFlagDate,
            colFlagDueDate,
            colExpires,
            colInterval,
            colFlagNotes,
            colDeleted,
            colSystem,
            colDisplayId,
            colChangeCtr,
            colFlagStartDate,
            colFlagTypesList
        }
        #endregion

        private void btnNew_Click_1(object sender, EventArgs e)
        {
        }
    }
}
