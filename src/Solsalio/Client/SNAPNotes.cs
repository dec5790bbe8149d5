/*
 * Manages a patient's SNAP entries: a grid of rows, each holding an entry date and four free-text
 * fields (strengths, needs, abilities, preferences), with the selected row shown in detail
 * controls below it. InitForm names the retrieve, save and delete stored procedures and fills
 * columnInfo with one entry per grid column: its database name, bound control, SQL parameter and
 * save order. After that it hands off to the inherited InitForm. Display runs InitForm, loads rows
 * for PatientID, builds the grid and shows the form, and RefreshScreen reloads when the current
 * patient changes. ValidateDetails requires all five fields and rejects a date already used by
 * another row. The "..." buttons append pick-list choices to a text field, and printing passes the
 * current row's id to the report printer.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Grid;
using App = Tortara.Framework.Common.Forms.App;

#endregion

namespace Solsalio.Client;

/// <summary>
/// Relies on members inherited from BaseNewEditForm, such as grdDetails, cm, commandObjects,
/// columnInfo, RetrieveData and InitGrid. It overrides the setup, display, refresh, print and
/// validation steps and adds the pick-list buttons.
/// </summary>
public class SNAPNotes : BaseNewEditForm, ISolsalioForm
{
    /// <summary>
    /// Pushed with each method name onto the call stack of every TortaraException that this form
    /// raises or passes on.
    /// </summary>
    private string CLASS_NAME = "SNAPNotes";

    private DataSet _reportDefinition;
    private readonly object[] reportDataSetParams;

    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private IContainer components;

    private readonly DataSet reportDefinition;
    protected DataSet reportDataSet;
    /// <summary>
    /// Report number used for both the global report parameters and the PrintReportSelector in
    /// PrintSNAPNote. Display also assigns the same value to the inherited base.reportID, which is
    /// a separate member from this field.
    /// </summary>
    private readonly int reportID = 206;
    private readonly DataSet _dsReportSignatureParams;
    private NGroupBox grpSNAPNotes;
    /// <summary>
    /// Holds the SNAP date. It is bound to the entry_date column and compared against the other
    /// rows' dates in ValidateDetails.
    /// </summary>
    private NJanusCalendar dteNoteDate;
    private NLabel lblNoteDate;
    private NLabel lblNeeds;
    private NLabel lblStrengths;
    /// <summary>
    /// The four multiline text boxes are bound through columnInfo to the strengths, needs,
    /// abilities and preferences columns by their Text property.
    /// </summary>
    private NSimpleTextBox txtPreferences;
    private NLabel lblPreferences;
    private NSimpleTextBox txtAbilities;
    private NLabel lblAbilities;
    private NSimpleTextBox txtNeeds;
    private NSimpleTextBox txtStrengths;
    /// <summary>
    /// Each "..." button opens a pick list and appends the chosen items to the text box beside it.
    /// </summary>
    private NButton btnPreferencesMore;
    private NButton btnNeedsMore;
    private NButton btnAbilitiesMore;
    private NButton btnStrengthsMore;

    /// <summary>
    /// Only builds the controls. Columns and data are set up later, when Display calls InitForm.
    /// </summary>
    public SNAPNotes()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

    /// <summary>
    ///     Sets the state of the main interface
    /// </summary>
    protected override void InitForm()
    {
        // Set the location to return to in case of an exception.
        string METHOD_NAME = "InitForm";
        try
        {
            // Hide the group by row
            groupByRow1.Visible = false;

            IsPatientAware = true;

            // Insert and update both name the same save procedure. The row's id parameter, sent as
            // InputOutput, is the same for both.
            commandObjects.cmdSelectProc = "snap_notes_retrieve_p";
            commandObjects.cmdInsertProc = "snap_notes_save_p";
            commandObjects.cmdUpdateProc = "snap_notes_save_p";
            commandObjects.cmdDeleteProc = "snap_notes_delete_p";

            // Must match the number of gridColumns members, because each columnInfo entry is
            // addressed by casting a gridColumns value to int. colModifiedByDisplayID is 11, so an
            // array shorter than 12 would throw IndexOutOfRangeException on the last entries.
            gridColumnCount = 12;
            columnInfo = new ColumnInfo[gridColumnCount];

            // colID = 0
            columnInfo[(int)gridColumns.colID].columnDBName = "id";
            // id is the hidden, auto-increment primary key and has no bound control. Its parameter
            // is InputOutput with default "0", so a new row is sent as 0 and ADO.NET can carry a
            // value back from the procedure.
            columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
            columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
            columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colID].columnLabel = "ID";
            columnInfo[(int)gridColumns.colID].columnVisible = false;
            columnInfo[(int)gridColumns.colID].bindableControl = null;
            columnInfo[(int)gridColumns.colID].bindableProperty = "";
            columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
            columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
            columnInfo[(int)gridColumns.colID].parameterSize = 0;
            columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
            // Save and delete indexes run from 1 to 9 over the saved columns in gridColumns order.
            // The display-id columns use index 0 and are not saved.
            columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
            columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
            columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";

            // colPatientID = 1
            columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
            columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
            columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
            // patient_id is taken from the inherited txtBasePatientID box, not from a control in
            // grpSNAPNotes.
            columnInfo[(int)gridColumns.colPatientID].bindableControl = txtBasePatientID;
            columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
            columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colPatientID].parameterSize = 4;
            columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
            columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;
            columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 2;

            // colPatientDisplayID = 2
            columnInfo[(int)gridColumns.colPatientDisplayID].columnDBName = "display_id";
            columnInfo[(int)gridColumns.colPatientDisplayID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colPatientDisplayID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colPatientDisplayID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colPatientDisplayID].columnLabel = "Patient ID";
            columnInfo[(int)gridColumns.colPatientDisplayID].columnVisible = false;
            columnInfo[(int)gridColumns.colPatientDisplayID].bindableControl = null;
            columnInfo[(int)gridColumns.colPatientDisplayID].bindableProperty = "";
            columnInfo[(int)gridColumns.colPatientDisplayID].bindableDBParameter = null; // not saved
            columnInfo[(int)gridColumns.colPatientDisplayID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colPatientDisplayID].parameterSize = 25;
            columnInfo[(int)gridColumns.colPatientDisplayID].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colPatientDisplayID].columnSaveIndex = 0; // not saved
            columnInfo[(int)gridColumns.colPatientDisplayID].columnDeleteIndex = 0; // not deleted
            columnInfo[(int)gridColumns.colPatientDisplayID].columnSpecialType = 1;
            // Looked up from the server for the current PatientID each time InitForm runs, which
            // Display does before retrieving rows.
            columnInfo[(int)gridColumns.colPatientDisplayID].columnDefaultValue = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID);

            // colEntryDate = 3
            columnInfo[(int)gridColumns.colEntryDate].columnDBName = "entry_date";
            columnInfo[(int)gridColumns.colEntryDate].columnPrimaryKey = false;
            // The visible columns are the entry date first (display index 1), then strengths,
            // needs, abilities and preferences (2 to 5). Each of the four text columns takes 25
            // percent of the width.
            columnInfo[(int)gridColumns.colEntryDate].columnDisplayIndex = 1;
            columnInfo[(int)gridColumns.colEntryDate].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colEntryDate].columnLabel = "SNAP Date";
            columnInfo[(int)gridColumns.colEntryDate].columnVisible = true;
            columnInfo[(int)gridColumns.colEntryDate].bindableControl = dteNoteDate;
            // Bound through BindableValue, which is the same property ValidateDetails compares
            // with DBNull.Value to detect a missing date.
            columnInfo[(int)gridColumns.colEntryDate].bindableProperty = "BindableValue";
            columnInfo[(int)gridColumns.colEntryDate].bindableDBParameter = "@entry_date";
            columnInfo[(int)gridColumns.colEntryDate].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colEntryDate].parameterSize = 15;
            columnInfo[(int)gridColumns.colEntryDate].parameterType = SqlDbType.DateTime;
            columnInfo[(int)gridColumns.colEntryDate].columnSaveIndex = 3;
            columnInfo[(int)gridColumns.colEntryDate].columnDeleteIndex = 3;

            // colEnteredByID = 4
            columnInfo[(int)gridColumns.colEnteredByID].columnDBName = "entered_by_id";
            columnInfo[(int)gridColumns.colEnteredByID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colEnteredByID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colEnteredByID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colEnteredByID].columnLabel = "Entered By";
            columnInfo[(int)gridColumns.colEnteredByID].columnVisible = false;
            // entered_by_id comes from the inherited txtBaseUserID box, in the same way that
            // patient_id comes from txtBasePatientID.
            columnInfo[(int)gridColumns.colEnteredByID].bindableControl = txtBaseUserID;
            columnInfo[(int)gridColumns.colEnteredByID].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colEnteredByID].bindableDBParameter = "@entered_by_id";
            columnInfo[(int)gridColumns.colEnteredByID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colEnteredByID].parameterSize = 25;
            columnInfo[(int)gridColumns.colEnteredByID].parameterType = SqlDbType.Int;
            columnInfo[(int)gridColumns.colEnteredByID].columnSaveIndex = 4;
            columnInfo[(int)gridColumns.colEnteredByID].columnDeleteIndex = 4;

            // colEnteredByDisplayID = 5
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDBName = "entered_by_display_id";
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnLabel = "Entered By";
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnVisible = false;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].bindableControl = null;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].bindableProperty = "";
            columnInfo[(int)gridColumns.colEnteredByDisplayID].bindableDBParameter = null; // not saved
            columnInfo[(int)gridColumns.colEnteredByDisplayID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].parameterSize = 50;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnSaveIndex = 0; // not saved
            columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDeleteIndex = 0; // not deleted

            // colStrengths = 6
            columnInfo[(int)gridColumns.colStrengths].columnDBName = "strengths";
            columnInfo[(int)gridColumns.colStrengths].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colStrengths].columnDisplayIndex = 2;
            columnInfo[(int)gridColumns.colStrengths].columnDisplayWidthPercent = 25;
            columnInfo[(int)gridColumns.colStrengths].columnLabel = "Strengths";
            columnInfo[(int)gridColumns.colStrengths].columnVisible = true;
            columnInfo[(int)gridColumns.colStrengths].bindableControl = txtStrengths;
            columnInfo[(int)gridColumns.colStrengths].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colStrengths].bindableDBParameter = "@strengths";
            columnInfo[(int)gridColumns.colStrengths].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colStrengths].parameterSize = 10000;
            columnInfo[(int)gridColumns.colStrengths].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colStrengths].columnSaveIndex = 5;
            columnInfo[(int)gridColumns.colStrengths].columnDeleteIndex = 5;

            // colNeeds = 7
            columnInfo[(int)gridColumns.colNeeds].columnDBName = "needs";
            columnInfo[(int)gridColumns.colNeeds].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colNeeds].columnDisplayIndex = 3;
            columnInfo[(int)gridColumns.colNeeds].columnDisplayWidthPercent = 25;
            columnInfo[(int)gridColumns.colNeeds].columnLabel = "Needs";
            columnInfo[(int)gridColumns.colNeeds].columnVisible = true;
            columnInfo[(int)gridColumns.colNeeds].bindableControl = txtNeeds;
            columnInfo[(int)gridColumns.colNeeds].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colNeeds].bindableDBParameter = "@needs";
            columnInfo[(int)gridColumns.colNeeds].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colNeeds].parameterSize = 10000;
            columnInfo[(int)gridColumns.colNeeds].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colNeeds].columnSaveIndex = 6;
            columnInfo[(int)gridColumns.colNeeds].columnDeleteIndex = 6;

            // colAbilities = 8
            columnInfo[(int)gridColumns.colAbilities].columnDBName = "abilities";
            columnInfo[(int)gridColumns.colAbilities].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colAbilities].columnDisplayIndex = 4;
            columnInfo[(int)gridColumns.colAbilities].columnDisplayWidthPercent = 25;
            columnInfo[(int)gridColumns.colAbilities].columnLabel = "Abilities";
            columnInfo[(int)gridColumns.colAbilities].columnVisible = true;
            columnInfo[(int)gridColumns.colAbilities].bindableControl = txtAbilities;
            columnInfo[(int)gridColumns.colAbilities].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colAbilities].bindableDBParameter = "@abilities";
            columnInfo[(int)gridColumns.colAbilities].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colAbilities].parameterSize = 10000;
            columnInfo[(int)gridColumns.colAbilities].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colAbilities].columnSaveIndex = 7;
            columnInfo[(int)gridColumns.colAbilities].columnDeleteIndex = 7;

            // colPreferences = 9
            columnInfo[(int)gridColumns.colPreferences].columnDBName = "preferences";
            columnInfo[(int)gridColumns.colPreferences].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colPreferences].columnDisplayIndex = 5;
            columnInfo[(int)gridColumns.colPreferences].columnDisplayWidthPercent = 25;
            columnInfo[(int)gridColumns.colPreferences].columnLabel = "Preferences";
            columnInfo[(int)gridColumns.colPreferences].columnVisible = true;
            columnInfo[(int)gridColumns.colPreferences].bindableControl = txtPreferences;
            columnInfo[(int)gridColumns.colPreferences].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colPreferences].bindableDBParameter = "@preferences";
            columnInfo[(int)gridColumns.colPreferences].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colPreferences].parameterSize = 10000;
            columnInfo[(int)gridColumns.colPreferences].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colPreferences].columnSaveIndex = 8;
            columnInfo[(int)gridColumns.colPreferences].columnDeleteIndex = 8;

            // colModifiedByID = 10
            columnInfo[(int)gridColumns.colModifiedByID].columnDBName = "modified_by";
            columnInfo[(int)gridColumns.colModifiedByID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colModifiedByID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colModifiedByID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colModifiedByID].columnLabel = "Modified By";
            columnInfo[(int)gridColumns.colModifiedByID].columnVisible = false;
            columnInfo[(int)gridColumns.colModifiedByID].bindableControl = null;
            columnInfo[(int)gridColumns.colModifiedByID].bindableProperty = "";
            // modified_by has no bound control. Its default, set just below, is the logged-in
            // user's id, read from the App object when InitForm runs and stored as text.
            columnInfo[(int)gridColumns.colModifiedByID].bindableDBParameter = "@modified_by";
            columnInfo[(int)gridColumns.colModifiedByID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colModifiedByID].parameterSize = 5;
            columnInfo[(int)gridColumns.colModifiedByID].parameterType = SqlDbType.Int;
            columnInfo[(int)gridColumns.colModifiedByID].columnSaveIndex = 9;
            columnInfo[(int)gridColumns.colModifiedByID].columnDeleteIndex = 9;
            columnInfo[(int)gridColumns.colModifiedByID].columnSpecialType = 1;
            columnInfo[(int)gridColumns.colModifiedByID].columnDefaultValue = ((App)MainSDIForm.appObject).UserID.ToString();

            // colModifiedByDisplayID = 11
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDBName = "modified_by_display_id";
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnLabel = "Modified By Display ID";
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnVisible = false;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].bindableControl = null;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].bindableProperty = "";
            columnInfo[(int)gridColumns.colModifiedByDisplayID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].parameterSize = 50;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnSaveIndex = 0; // not saved
            columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDeleteIndex = 0; // not deleted

            // Called last, after commandObjects and all twelve columnInfo entries are set, so the
            // inherited setup sees the complete column map.
            base.InitForm();
        }
        catch (TortaraException ne)
        {
            // Every method in this class follows the same pattern. A TortaraException gets this
            // class and method pushed onto its call stack and is rethrown.
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            // SQL errors and any other exception are wrapped in a new TortaraException naming this
            // class and method. As a result, whatever leaves InitForm is a TortaraException.
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
    }


    /// <summary>
    /// Sets up the columns, loads the rows for PatientID, builds the grid and shows the form.
    /// pnlMain stays hidden during these steps.
    /// </summary>
    public override void Display(params object[] arguments)
    {
        string METHOD_NAME = "Display";
        try
        {
            pnlMain.Visible = false;

            // Assigns the inherited reportID, not the readonly field of the same name declared in
            // this class.
            base.reportID = 206;

            // Set up this screen (ex. column properties)

            InitForm();

            // Search the database.
            RetrieveData(PatientID);

            // Display data after data has been retrieved.
            InitGrid();
            // With no rows there is no record to show in the detail controls, so they are blanked.
            if (grdDetails.DataRows.Count == 0)
            {
                ClearDetails();
            }

            Show();
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
        finally
        {
            // Runs whether or not a step above threw, so pnlMain is shown again in every case.
            pnlMain.Visible = true;
        }
    }


    /// <summary>
    /// Runs the same steps in the same order as the object[] overload, except that reportID is set
    /// before pnlMain is hidden.
    /// </summary>
    public override void Display(params string[] arguments)
    {
        string METHOD_NAME = "Display()";
        try
        {
            base.reportID = 206;
            pnlMain.Visible = false;
            // Set up this screen (ex. column properties)
            InitForm();

            // Search the database.
            RetrieveData(PatientID);

            // Display data after data has been retrieved.
            InitGrid();
            if (grdDetails.DataRows.Count == 0)
            {
                ClearDetails();
            }

            Show();
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
        finally
        {
            pnlMain.Visible = true;
        }
    }

    /// <summary>
    /// Reloads only when NeedsPatientRefresh is set. Afterwards, reloaded or not, it blanks the
    /// detail controls if the grid has no rows.
    /// </summary>
    public override void RefreshScreen()
    {
        string METHOD_NAME = "RefreshScreen()";
        try
        {
            if (NeedsPatientRefresh)
            {
                // A negative CurrentPatientID skips the reload and leaves PatientID unchanged, but
                // base.RefreshScreen still runs.
                if (MainSDIForm.CurrentPatientID >= 0)
                {
                    // Rows are fetched before PatientID is updated, so the new id is passed to
                    // RetrieveData directly instead of being read from PatientID.
                    RetrieveData(MainSDIForm.CurrentPatientID);
                    PatientID = MainSDIForm.CurrentPatientID;
                }

                base.RefreshScreen();
            }

            // Checked after any reload, so an empty grid always leaves empty detail controls.
            if (grdDetails.DataRows.Count == 0)
            {
                ClearDetails();
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
    }

    /// <summary>
    /// Empties the date and the four text boxes. The emptied text boxes then fail the Length checks
    /// in ValidateDetails until the user fills them again.
    /// </summary>
    private void ClearDetails()
    {
        string METHOD_NAME = "ClearDetails()";
        try
        {
            dteNoteDate.BindableValue = null;
            txtNeeds.Text = "";
            txtStrengths.Text = "";
            txtAbilities.Text = "";
            txtPreferences.Text = "";
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
    }

    private void txtStrengths_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Errors here are shown with Error.Show instead of rethrown, because this is a click handler
    /// and has no caller to pass them to.
    /// </summary>
    protected override void btnPrint_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnPrint_Click";
        try
        {
            // Loads the report definition first. If that throws, PrintSNAPNote is not reached and
            // the error is shown.
            getReportDefinition();
            PrintSNAPNote();
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// Prints report reportID for the grid's current row. The finally block restores the default
    /// cursor however the method ends.
    /// </summary>
    public void PrintSNAPNote()
    {
        string METHOD_NAME = "PrintSNAPNote()";
        try
        {
            Cursor = Cursors.WaitCursor;

            // Starts from the site's global parameters for this report, then appends five
            // dynamicParam entries. Each new entry takes Count + 1 as its position at the moment
            // it is added. For example, with 3 global entries the new ones are numbered 4, 5, 6, 7
            // and 8.
            List<ReportParameterInfo> globalParameterList = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID, "", null);
            // The interpolation {1} inserts a constant, so the name is dynamicParam1, and likewise
            // up to dynamicParam5.
            globalParameterList.Add(new ReportParameterInfo($"dynamicParam{1}", null, globalParameterList.Count + 1));
            globalParameterList.Add(new ReportParameterInfo($"dynamicParam{2}", null, globalParameterList.Count + 1));
            globalParameterList.Add(new ReportParameterInfo($"dynamicParam{3}", null, globalParameterList.Count + 1));
            globalParameterList.Add(new ReportParameterInfo($"dynamicParam{4}", null, globalParameterList.Count + 1));
            // Only dynamicParam5 carries a value: the id cell of the grid's current row, converted
            // to int. The first four are null. If CurrentRow is null, reading Cells throws, and
            // the error is wrapped like any other.
            globalParameterList.Add(new ReportParameterInfo($"dynamicParam{5}", Convert.ToInt32(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["id"].Value), globalParameterList.Count + 1));

            // The user's UsePDFPrintForReports preference is passed as the selector's second
            // argument. The using declaration disposes the selector when the try block is left.
            using var newReport = new PrintReportSelector(MainSDIForm, ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3, globalParameterList);
            newReport.Print();
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Fetches the report definition for report 206 through the remote data service and stores it
    /// in _reportDefinition.
    /// </summary>
    private void getReportDefinition()
    {
        string METHOD_NAME = "getReportDefinition";
        try
        {
            Cursor = Cursors.WaitCursor;

            _reportDefinition = new DataSet();
            // Task.Run moves the call off the UI thread, but .Result blocks until it finishes, so
            // the form waits. A failure arrives as an AggregateException and is wrapped by the
            // general catch below.
            _reportDefinition = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, 206, false)).Result;
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    #region Validation

    /// <summary>
    /// Returns false when a required field is empty or when another row has the same date. It
    /// returns true, and clears requiredFieldIsNull, only when both checks pass.
    /// </summary>
    protected override bool ValidateDetails()
    {
        string METHOD_NAME = "ValidateDetails()";
        try
        {
            var valid = true;

            // All five checks run before any return, so every empty field is marked, not just the
            // first.
            if (dteNoteDate.BindableValue == DBNull.Value)
            {
                // Marks the control as required and colours its associated label Firebrick.
                dteNoteDate.Required = true;
                dteNoteDate.AssociatedLabel.ForeColor = Color.Firebrick;
                valid = false;
            }

            // Only an empty string fails here. Text made up of spaces alone has a Length above
            // zero and passes.
            if (txtStrengths.Text.Length <= 0)
            {
                txtStrengths.Required = true;
                txtStrengths.AssociatedLabel.ForeColor = Color.Firebrick;
                valid = false;
            }

            if (txtNeeds.Text.Length <= 0)
            {
                txtNeeds.Required = true;
                txtNeeds.AssociatedLabel.ForeColor = Color.Firebrick;
                valid = false;
            }

            if (txtAbilities.Text.Length <= 0)
            {
                txtAbilities.Required = true;
                txtAbilities.AssociatedLabel.ForeColor = Color.Firebrick;
                valid = false;
            }

            if (txtPreferences.Text.Length <= 0)
            {
                txtPreferences.Required = true;
                txtPreferences.AssociatedLabel.ForeColor = Color.Firebrick;
                valid = false;
            }

            // Missing fields stop validation before the duplicate-date check, with one message
            // covering all of them. requiredFieldIsNull is set to true only on this path.
            if (!valid)
            {
                MessageBox.Show("There are one or more fields that are required.", "Invalid Validation", MessageBoxButtons.OK);
                requiredFieldIsNull = true;
                return valid;
            }

            // Walks the grid from the last row to the first, comparing the entered date with each
            // other row's entry_date. Rows whose entry_date is DBNull are passed over.
            for (var indx = grdDetails.DataRows.Count - 1; indx > -1; indx--)
            {
                // The currency manager's current row is the one bound to the detail controls, so
                // skipping it lets an edit keep its own date, whatever order the grid shows.
                if (((DataRowView)grdDetails.DataRows[indx].SourceObject).Row == ((DataRowView)cm.Current).Row)
                {
                    continue;
                }

                if (grdDetails.DataRows[indx].Cells["entry_date"].Value != DBNull.Value)
                {
                    if (dteNoteDate.BindableValue != DBNull.Value)
                    {
                        // Compares complete DateTime values, time included. For example, rows at
                        // 09:00 and 00:00 on the same day do not count as duplicates.
                        if (Convert.ToDateTime(dteNoteDate.BindableValue) == (DateTime)grdDetails.DataRows[indx].Cells["entry_date"].Value)
                        {
                            MessageBox.Show("This patient already has a SNAP for the date selected.  You may edit the existing row or delete the existing row and add a new entry.", "SNAP Already Exists!", MessageBoxButtons.OK);
                            valid = false;
                        }
                    }

                    // The first duplicate ends the loop, so the message appears once even if
                    // several rows share the date.
                    if (!valid)
                    {
                        break;
                    }
                }
            }

            // valid is false here only after a duplicate date, and in that case
            // requiredFieldIsNull keeps its earlier value.
            if (valid)
            {
                requiredFieldIsNull = false;
                return true;
            }

            return false;
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
    }

    #endregion

    /// <summary>
    /// Opens the Strengths pick list, with 151 as its second argument, and on OK appends the
    /// returned items to whatever txtStrengths already holds. Cancel leaves the text unchanged.
    /// </summary>
    private void btnStrengthsMore_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnStrengthsMore_Click";
        try
        {
            BaseMultiSelectCheckListBox treatments = new("Strengths", 151, null, ((App)MainSDIForm.appObject));
            if (treatments.ShowDialog() == DialogResult.OK)
            {
                // Only the values of returnHash are used, each converted with ToString. A null
                // value would throw NullReferenceException here.
                Hashtable ht = treatments.returnHash;
                var valueToAdd = txtStrengths.Text;

                List<string> tempList = new();
                foreach (DictionaryEntry item in ht)
                {
                    tempList.Add(item.Value.ToString());
                }

                // Hashtable promises no enumeration order, so the items are added in that order
                // reversed, which need not be alphabetical.
                tempList.Reverse();
                foreach (var item in tempList)
                {
                    // Each item is appended after ", ", so the text already in the box comes first
                    // and is kept.
                    valueToAdd += ", " + item;
                }

                // The trims tidy the joins. For example, with an empty box and items A and B the
                // string is ", A, B": TrimEnd finds no trailing comma, TrimStart drops the leading
                // comma, and the last TrimStart drops the space, giving "A, B". With existing text
                // X the result is "X, A, B".
                valueToAdd = valueToAdd.TrimEnd([',']);
                valueToAdd = valueToAdd.TrimStart([',']);

                txtStrengths.Text = valueToAdd.TrimStart([' ']);
            }
        }
        catch (TortaraException ex)
        {
            // Shown with Error.Show instead of rethrown, because this runs as a click handler.
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ex);
        }
        catch (SqlException ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// Same steps as btnStrengthsMore_Click, using the Abilities list with 153 as its argument and
    /// writing into txtAbilities.
    /// </summary>
    private void btnAbilitiesMore_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnAbilitiesMore_Click";
        try
        {
            BaseMultiSelectCheckListBox treatments = new("Abilities", 153, null, ((App)MainSDIForm.appObject));
            if (treatments.ShowDialog() == DialogResult.OK)
            {
                Hashtable ht = treatments.returnHash;
                var valueToAdd = txtAbilities.Text;

                List<string> tempList = new();
                foreach (DictionaryEntry item in ht)
                {
                    tempList.Add(item.Value.ToString());
                }

                tempList.Reverse();
                foreach (var item in tempList)
                {
                    valueToAdd += ", " + item;
                }

                valueToAdd = valueToAdd.TrimEnd([',']);
                valueToAdd = valueToAdd.TrimStart([',']);

                txtAbilities.Text = valueToAdd.TrimStart([' ']);
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ex);
        }
        catch (SqlException ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// Same steps as btnStrengthsMore_Click, using the Needs list with 152 as its argument and
    /// writing into txtNeeds.
    /// </summary>
    private void btnNeedsMore_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnNeedsMore_Click";
        try
        {
            BaseMultiSelectCheckListBox treatments = new("Needs", 152, null, ((App)MainSDIForm.appObject));
            if (treatments.ShowDialog() == DialogResult.OK)
            {
                Hashtable ht = treatments.returnHash;
                var valueToAdd = txtNeeds.Text;

                List<string> tempList = new();
                foreach (DictionaryEntry item in ht)
                {
                    tempList.Add(item.Value.ToString());
                }

                tempList.Reverse();
                foreach (var item in tempList)
                {
                    valueToAdd += ", " + item;
                }

                valueToAdd = valueToAdd.TrimEnd([',']);
                valueToAdd = valueToAdd.TrimStart([',']);

                txtNeeds.Text = valueToAdd.TrimStart([' ']);
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ex);
        }
        catch (SqlException ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// Same steps as btnStrengthsMore_Click, using the Preferences list with 154 as its argument
    /// and writing into txtPreferences.
    /// </summary>
    private void btnPreferencesMore_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnPreferencesMore_Click";
        try
        {
            BaseMultiSelectCheckListBox treatments = new("Preferences", 154, null, ((App)MainSDIForm.appObject));
            if (treatments.ShowDialog() == DialogResult.OK)
            {
                Hashtable ht = treatments.returnHash;
                var valueToAdd = txtPreferences.Text;

                List<string> tempList = new();
                foreach (DictionaryEntry item in ht)
                {
                    tempList.Add(item.Value.ToString());
                }

                tempList.Reverse();
                foreach (var item in tempList)
                {
                    valueToAdd += ", " + item;
                }

                valueToAdd = valueToAdd.TrimEnd([',']);
                valueToAdd = valueToAdd.TrimStart([',']);

                txtPreferences.Text = valueToAdd.TrimStart([' ']);
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ex);
        }
        catch (SqlException ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The component container is disposed only when called with disposing true. The base
        // form's Dispose runs in both cases.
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
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.txtStrengths = new Tortara.Framework.Controls.NSimpleTextBox();
        this.lblStrengths = new Tortara.Framework.Controls.NLabel();
        this.grpSNAPNotes = new Tortara.Framework.Controls.NGroupBox();
        this.btnPreferencesMore = new Tortara.Framework.Controls.NButton();
        this.btnNeedsMore = new Tortara.Framework.Controls.NButton();
        this.btnAbilitiesMore = new Tortara.Framework.Controls.NButton();
        this.btnStrengthsMore = new Tortara.Framework.Controls.NButton();
        this.txtPreferences = new Tortara.Framework.Controls.NSimpleTextBox();
        this.lblPreferences = new Tortara.Framework.Controls.NLabel();
        this.txtAbilities = new Tortara.Framework.Controls.NSimpleTextBox();
        this.lblAbilities = new Tortara.Framework.Controls.NLabel();
        this.txtNeeds = new Tortara.Framework.Controls.NSimpleTextBox();
        this.lblNeeds = new Tortara.Framework.Controls.NLabel();
        this.lblNoteDate = new Tortara.Framework.Controls.NLabel();
        this.dteNoteDate = new Tortara.Framework.Controls.NJanusCalendar();
        this.pnlEnterCancel.SuspendLayout();
        this.pnlNewEditDelete.SuspendLayout();
        this.pnlGrid.SuspendLayout();
        this.pnlTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
        this.pnlDetails.SuspendLayout();
        this.pnlMain.SuspendLayout();
        this.grpSNAPNotes.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlNewEditDelete
        // 
        this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 176);
        this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 43);
        // 
        // pnlGrid
        // 
        this.pnlGrid.Size = new System.Drawing.Size(768, 168);
        // 
        // btnDelete
        // 
        this.btnDelete.Location = new System.Drawing.Point(161, 8);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
        // 
        // grdDetails
        // 
        this.grdDetails.FixedColumnSplitter.Visible = false;
        this.grdDetails.RowSelectorPane.Visible = false;
        this.grdDetails.Size = new System.Drawing.Size(768, 144);
        // 
        // pnlDetails
        // 
        this.pnlDetails.Controls.Add(this.grpSNAPNotes);
        this.pnlDetails.Location = new System.Drawing.Point(8, 219);
        this.pnlDetails.Size = new System.Drawing.Size(768, 231);
        // 
        // txtStrengths
        // 
        this.txtStrengths.AcceptsReturn = true;
        this.txtStrengths.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.txtStrengths.AssociatedLabel = this.lblStrengths;
        this.txtStrengths.HiddenText = "";
        this.txtStrengths.IsDirty = false;
        this.txtStrengths.Location = new System.Drawing.Point(76, 60);
        this.txtStrengths.Multiline = true;
        this.txtStrengths.Name = "txtStrengths";
        this.txtStrengths.Required = true;
        this.txtStrengths.ShowCutCopyPasteContextMenu = false;
        this.txtStrengths.Size = new System.Drawing.Size(266, 70);
        this.txtStrengths.TabIndex = 2;
        this.txtStrengths.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SpellCheck;
        this.txtStrengths.UnderlineYOffset = 0;
        this.txtStrengths.TextChanged += new EventHandler(this.txtStrengths_TextChanged);
        // 
        // lblStrengths
        // 
        this.lblStrengths.AssociatedLabel = null;
        this.lblStrengths.AutoSize = true;
        this.lblStrengths.IsDataLabel = false;
        this.lblStrengths.Location = new System.Drawing.Point(12, 60);
        this.lblStrengths.Name = "lblStrengths";
        this.lblStrengths.Required = false;
        this.lblStrengths.Size = new System.Drawing.Size(55, 13);
        this.lblStrengths.TabIndex = 3;
        this.lblStrengths.Text = "Strengths:";
        // 
        // grpSNAPNotes
        // 
        this.grpSNAPNotes.AssociatedLabel = null;
        this.grpSNAPNotes.CanGrowHorizontally = false;
        this.grpSNAPNotes.CanGrowVertically = false;
        this.grpSNAPNotes.Controls.Add(this.btnPreferencesMore);
        this.grpSNAPNotes.Controls.Add(this.btnNeedsMore);
        this.grpSNAPNotes.Controls.Add(this.btnAbilitiesMore);
        this.grpSNAPNotes.Controls.Add(this.btnStrengthsMore);
        this.grpSNAPNotes.Controls.Add(this.txtPreferences);
        this.grpSNAPNotes.Controls.Add(this.lblPreferences);
        this.grpSNAPNotes.Controls.Add(this.txtAbilities);
        this.grpSNAPNotes.Controls.Add(this.lblAbilities);
        this.grpSNAPNotes.Controls.Add(this.txtNeeds);
        this.grpSNAPNotes.Controls.Add(this.lblNeeds);
        this.grpSNAPNotes.Controls.Add(this.lblStrengths);
        this.grpSNAPNotes.Controls.Add(this.txtStrengths);
        this.grpSNAPNotes.Controls.Add(this.lblNoteDate);
        this.grpSNAPNotes.Controls.Add(this.dteNoteDate);
        this.grpSNAPNotes.FixedHeight = 0D;
        this.grpSNAPNotes.FixedWidth = 0D;
        this.grpSNAPNotes.HeightFactor = 1D;
        this.grpSNAPNotes.Location = new System.Drawing.Point(4, 7);
        this.grpSNAPNotes.Name = "grpSNAPNotes";
        this.grpSNAPNotes.Required = false;
        this.grpSNAPNotes.Size = new System.Drawing.Size(761, 218);
        this.grpSNAPNotes.TabIndex = 0;
        this.grpSNAPNotes.TabStop = false;
        this.grpSNAPNotes.Text = "SNAP";
        this.grpSNAPNotes.WidthFactor = 1D;
        // 
        // btnPreferencesMore
        // 
        this.btnPreferencesMore.AssociatedLabel = null;
        this.btnPreferencesMore.AssociatedMenuName = null;
        this.btnPreferencesMore.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
        this.btnPreferencesMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnPreferencesMore.Location = new System.Drawing.Point(733, 136);
        this.btnPreferencesMore.Name = "btnPreferencesMore";
        this.btnPreferencesMore.Required = false;
        this.btnPreferencesMore.Size = new System.Drawing.Size(23, 23);
        this.btnPreferencesMore.TabIndex = 13;
        this.btnPreferencesMore.Text = "...";
        this.btnPreferencesMore.UseVisualStyleBackColor = true;
        this.btnPreferencesMore.Click += new EventHandler(this.btnPreferencesMore_Click);
        // 
        // btnNeedsMore
        // 
        this.btnNeedsMore.AssociatedLabel = null;
        this.btnNeedsMore.AssociatedMenuName = null;
        this.btnNeedsMore.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
        this.btnNeedsMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnNeedsMore.Location = new System.Drawing.Point(733, 57);
        this.btnNeedsMore.Name = "btnNeedsMore";
        this.btnNeedsMore.Required = false;
        this.btnNeedsMore.Size = new System.Drawing.Size(23, 23);
        this.btnNeedsMore.TabIndex = 12;
        this.btnNeedsMore.Text = "...";
        this.btnNeedsMore.UseVisualStyleBackColor = true;
        this.btnNeedsMore.Click += new EventHandler(this.btnNeedsMore_Click);
        // 
        // btnAbilitiesMore
        // 
        this.btnAbilitiesMore.AssociatedLabel = null;
        this.btnAbilitiesMore.AssociatedMenuName = null;
        this.btnAbilitiesMore.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
        this.btnAbilitiesMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnAbilitiesMore.Location = new System.Drawing.Point(345, 136);
        this.btnAbilitiesMore.Name = "btnAbilitiesMore";
        this.btnAbilitiesMore.Required = false;
        this.btnAbilitiesMore.Size = new System.Drawing.Size(23, 23);
        this.btnAbilitiesMore.TabIndex = 11;
        this.btnAbilitiesMore.Text = "...";
        this.btnAbilitiesMore.UseVisualStyleBackColor = true;
        this.btnAbilitiesMore.Click += new EventHandler(this.btnAbilitiesMore_Click);
        // 
        // btnStrengthsMore
        // 
        this.btnStrengthsMore.AssociatedLabel = null;
        this.btnStrengthsMore.AssociatedMenuName = null;
        this.btnStrengthsMore.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
        this.btnStrengthsMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnStrengthsMore.Location = new System.Drawing.Point(345, 60);
        this.btnStrengthsMore.Name = "btnStrengthsMore";
        this.btnStrengthsMore.Required = false;
        this.btnStrengthsMore.Size = new System.Drawing.Size(23, 23);
        this.btnStrengthsMore.TabIndex = 10;
        this.btnStrengthsMore.Text = "...";
        this.btnStrengthsMore.UseVisualStyleBackColor = true;
        this.btnStrengthsMore.Click += new EventHandler(this.btnStrengthsMore_Click);
        // 
        // txtPreferences
        // 
        this.txtPreferences.AcceptsReturn = true;
        this.txtPreferences.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.txtPreferences.AssociatedLabel = this.lblPreferences;
        this.txtPreferences.HiddenText = "";
        this.txtPreferences.IsDirty = false;
        this.txtPreferences.Location = new System.Drawing.Point(464, 136);
        this.txtPreferences.Multiline = true;
        this.txtPreferences.Name = "txtPreferences";
        this.txtPreferences.Required = true;
        this.txtPreferences.ShowCutCopyPasteContextMenu = false;
        this.txtPreferences.Size = new System.Drawing.Size(266, 70);
        this.txtPreferences.TabIndex = 9;
        this.txtPreferences.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SpellCheck;
        this.txtPreferences.UnderlineYOffset = 0;
        // 
        // lblPreferences
        // 
        this.lblPreferences.AssociatedLabel = null;
        this.lblPreferences.AutoSize = true;
        this.lblPreferences.IsDataLabel = false;
        this.lblPreferences.Location = new System.Drawing.Point(373, 136);
        this.lblPreferences.Name = "lblPreferences";
        this.lblPreferences.Required = false;
        this.lblPreferences.Size = new System.Drawing.Size(67, 13);
        this.lblPreferences.TabIndex = 8;
        this.lblPreferences.Text = "Preferences:";
        // 
        // txtAbilities
        // 
        this.txtAbilities.AcceptsReturn = true;
        this.txtAbilities.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.txtAbilities.AssociatedLabel = this.lblAbilities;
        this.txtAbilities.HiddenText = "";
        this.txtAbilities.IsDirty = false;
        this.txtAbilities.Location = new System.Drawing.Point(76, 136);
        this.txtAbilities.Multiline = true;
        this.txtAbilities.Name = "txtAbilities";
        this.txtAbilities.Required = true;
        this.txtAbilities.ShowCutCopyPasteContextMenu = false;
        this.txtAbilities.Size = new System.Drawing.Size(266, 70);
        this.txtAbilities.TabIndex = 7;
        this.txtAbilities.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SpellCheck;
        this.txtAbilities.UnderlineYOffset = 0;
        // 
        // lblAbilities
        // 
        this.lblAbilities.AssociatedLabel = null;
        this.lblAbilities.AutoSize = true;
        this.lblAbilities.IsDataLabel = false;
        this.lblAbilities.Location = new System.Drawing.Point(12, 139);
        this.lblAbilities.Name = "lblAbilities";
        this.lblAbilities.Required = false;
        this.lblAbilities.Size = new System.Drawing.Size(45, 13);
        this.lblAbilities.TabIndex = 6;
        this.lblAbilities.Text = "Abilities:";
        // 
        // txtNeeds
        // 
        this.txtNeeds.AcceptsReturn = true;
        this.txtNeeds.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.txtNeeds.AssociatedLabel = this.lblNeeds;
        this.txtNeeds.HiddenText = "";
        this.txtNeeds.IsDirty = false;
        this.txtNeeds.Location = new System.Drawing.Point(464, 57);
        this.txtNeeds.Multiline = true;
        this.txtNeeds.Name = "txtNeeds";
        this.txtNeeds.Required = true;
        this.txtNeeds.ShowCutCopyPasteContextMenu = false;
        this.txtNeeds.Size = new System.Drawing.Size(266, 70);
        this.txtNeeds.TabIndex = 5;
        this.txtNeeds.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SpellCheck;
        this.txtNeeds.UnderlineYOffset = 0;
        // 
        // lblNeeds
        // 
        this.lblNeeds.AssociatedLabel = null;
        this.lblNeeds.AutoSize = true;
        this.lblNeeds.IsDataLabel = false;
        this.lblNeeds.Location = new System.Drawing.Point(373, 60);
        this.lblNeeds.Name = "lblNeeds";
        this.lblNeeds.Required = false;
        this.lblNeeds.Size = new System.Drawing.Size(41, 13);
        this.lblNeeds.TabIndex = 4;
        this.lblNeeds.Text = "Needs:";
        // 
        // lblNoteDate
        // 
        this.lblNoteDate.AssociatedLabel = null;
        this.lblNoteDate.AutoSize = true;
        this.lblNoteDate.IsDataLabel = false;
        this.lblNoteDate.Location = new System.Drawing.Point(12, 26);
        this.lblNoteDate.Name = "lblNoteDate";
        this.lblNoteDate.Required = false;
        this.lblNoteDate.Size = new System.Drawing.Size(65, 13);
        this.lblNoteDate.TabIndex = 1;
        this.lblNoteDate.Text = "SNAP Date:";
        // 
        // dteNoteDate
        // 
        this.dteNoteDate.AssociatedLabel = this.lblNoteDate;
        this.dteNoteDate.BindableValue = new System.DateTime(2007, 4, 4, 0, 0, 0, 0);
        this.dteNoteDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
        this.dteNoteDate.DropDownCalendar.Name = "";
        this.dteNoteDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
        this.dteNoteDate.DropDownCalendar.TabIndex = 0;
        this.dteNoteDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
        this.dteNoteDate.IsDirty = false;
        this.dteNoteDate.Location = new System.Drawing.Point(76, 26);
        this.dteNoteDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
        this.dteNoteDate.Name = "dteNoteDate";
        this.dteNoteDate.Nullable = true;
        this.dteNoteDate.Required = true;
        this.dteNoteDate.Size = new System.Drawing.Size(84, 20);
        this.dteNoteDate.TabIndex = 0;
        this.dteNoteDate.Value = new System.DateTime(2007, 4, 4, 0, 0, 0, 0);
        // 
        // SNAPNotes
        // 
        this.Name = "SNAPNotes";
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
        this.grpSNAPNotes.ResumeLayout(false);
        this.grpSNAPNotes.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Each member's value is the index of its entry in columnInfo, from colID = 0 to
    /// colModifiedByDisplayID = 11. Adding a column means adding a member here, raising
    /// gridColumnCount in InitForm and filling the new entry there.
    /// </summary>
    private enum gridColumns
    {
        colID = 0,
        colPatientID,
        colPatientDisplayID,
        colEntryDate,
        colEnteredByID,
        colEnteredByDisplayID,
        colStrengths,
        colNeeds,
        colAbilities,
        colPreferences,
        colModifiedByID,
        colModifiedByDisplayID
    }
}
