/*
 * Runs remote stored procedures through RemoteDataAccessServiceWrapper and shows the first
 * returned table in an Xceed grid. Display makes an unfiltered first load, builds the column
 * metadata, binds the grid, fills the drug type combo and sets the button states. After that, the
 * View, Generate and Delete buttons each validate the criteria, call the server, and end by
 * querying again by date range and drug type so the grid is rebound. The dsPrescriptions DataSet
 * and the cm binding manager are shared state: each fetch replaces the DataSet, and BindControls
 * must then rebind the grid and get a fresh manager. Printing reads cells from the bound rows,
 * converts the shown patient id, gets dose information and hands off to the label preparation
 * code, while every remote call blocks the UI thread on Task.Result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
	/// <summary>
	/// Screen that lists, generates and deletes prescription numbers for one drug type over a start
	/// date range, and prints dose labels for the rows shown. Each button handler shows errors in a
	/// dialog, while the helper methods wrap them in TortaraException and rethrow to that handler.
	/// </summary>
	public  class RxGenerator : MethCenteredSDIChildDoc
	{
    #region "Class Level Declarations"
    /// <summary>
    /// Each value equals the position of the matching entry in columnInfo. InitGrid uses the first
    /// three as display indexes and gives the later entries literal display indexes.
    /// </summary>
    private enum gridColumns
    {
      colID					    	= 0,
      colPatientID	    		= 1,
      colPrescriptionNumber	= 2,
      colPrescriptionDrugTypeID  = 3,
      colPrescriptionDrugType  = 4,
      colTotalUnits    	    = 5,
      colStartDate       	= 6,
      colExpirationDate    	= 7,
      colCurrentPrescription	= 8,
    }
    /// <summary>
    /// Column metadata that every InitGrid call rebuilds. BindControls copies its visibility, label
    /// and display index onto grid columns by array position, and the grid resize helper is also
    /// given it.
    /// </summary>
    private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
    /// <summary>
    /// Holds the DataSet from the last remote call. Retrieval, generation and deletion all
    /// overwrite it, and BindControls binds its Tables[0], so after a generate or delete the grid
    /// is right only once ViewExistingPrescriptions has fetched it again.
    /// </summary>
    private DataSet dsPrescriptions =null;
    /// <summary>
    /// Binding manager for the bound table. BindControls replaces it on each call, and its Position
    /// picks the row that btnPrintLabel_Click prints.
    /// </summary>
    private CurrencyManager cm = null;
    /// <summary>
    /// Set from cm.Current in cm_PositionChanged, and only when the position falls inside the
    /// grid's row range.
    /// </summary>
    private DataRowView currentRowView = null;
    /// <summary>
    /// Designer container that Dispose releases when the form is disposed.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Tortara.Framework.Controls.NGroupBox grpRxOptions;
    private Tortara.Framework.Controls.NJanusCalendar dteStartDate;
    private Tortara.Framework.Controls.NLabel lblEndDate;
    private Tortara.Framework.Controls.NLabel lblStartDate;
    private Tortara.Framework.Controls.NJanusCalendar dteEndDate;
    private Tortara.Framework.Controls.NButton btnDeleteAll;
    private Tortara.Framework.Controls.NButton btnGenerateNew;
    private Tortara.Framework.Controls.NButton btnViewExisting;
    private Tortara.Framework.Controls.NRadioButton rbtnAllPatients;
    private Tortara.Framework.Controls.NRadioButton rbtnTOPatientsOnly;
    private Tortara.Framework.Controls.NLabel lblDrugType;
    private Tortara.Framework.Controls.NStandardCombo cboDrugType;
    private Tortara.Framework.Controls.NPanel pnlDetails;
    private Tortara.Framework.Controls.NButton btnClose;
    private Tortara.Framework.Controls.NPanel pnlGrid;
    private Tortara.Framework.Controls.NGrid grdDetails;
    /// <summary>
    /// Template and header rows of the grid. groupByRow1 follows the checkbox and is hidden again
    /// on every refresh.
    /// </summary>
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.GroupByRow groupByRow1;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    /// <summary>
    /// ValidateDetails shows this label when any criterion fails and hides it when all of them
    /// pass.
    /// </summary>
    private Tortara.Framework.Controls.NLabel lblRequired;
    private Tortara.Framework.Controls.NCheckBox chkShowGroupByRow;
    private Tortara.Framework.Controls.NButton btnPrintLabel;
    private Tortara.Framework.Controls.NButton btnPrintAll;
    private Tortara.Framework.Controls.NRadioButton rbtnFixedLength;

    /// <summary>
    /// Pushed onto TortaraException call stacks together with each method's METHOD_NAME, so an
    /// error report names both the class and the method.
    /// </summary>
    private string CLASS_NAME = "RxGenerator";
    #endregion

    /// <summary>
    /// Only builds the controls. Data, bindings, the combo contents and the button states are set
    /// up later by Display.
    /// </summary>
    public RxGenerator()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Rebuilds columnInfo from scratch on each call without touching any grid control.
    /// BindControls and the resize helper apply the entries afterwards.
    /// </summary>
    private void InitGrid()
    {
      string METHOD_NAME = "InitGrid()";
      try
      {
        // Running index into columnInfo, raised after each entry, so the entries fill positions 0
        // to 8 in order.
        int i = 0;
				
        #region "ColumnInfo Initilization"
        // Keep one entry per grid column, in the order of the columns in the retrieved table.
        // BindControls walks columnInfo.Length and indexes grdDetails.Columns by the same
        // position, so the table must have at least nine columns, and adding an entry without a
        // matching column would fail there.
        const int COLUMN_SIZE = 9;
        // COLUMN_SIZE fixes the array length. The last entry is written with i equal to 8, so
        // adding a tenth entry means raising this constant first, or that write goes past the end
        // of the array.
        columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[COLUMN_SIZE];

        // Hidden id column. BindControls hides it because columnVisible is false, and its
        // parameter fields describe @id as InputOutput with a default of "0".
        columnInfo[i].columnDBName					        = "id";
        columnInfo[i].columnPrimaryKey				      = true;
        columnInfo[i].columnAutoIncrement			      = true;
        columnInfo[i].columnDisplayIndex			      = Convert.ToInt32(gridColumns.colID);
        columnInfo[i].columnDisplayWidth			      = 0;
        columnInfo[i].columnDisplayWidthPercent		  = 0;
        columnInfo[i].columnLabel					          = "ID";
        columnInfo[i].columnVisible					        = false;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = "@id";
        columnInfo[i].parameterDirection			      = ParameterDirection.InputOutput;
        columnInfo[i].parameterSize					        = 0;
        columnInfo[i].parameterType					        = SqlDbType.Int;
        columnInfo[i].columnSaveIndex				        = 1;
        columnInfo[i].columnDeleteIndex				      = 1;
        columnInfo[i].columnDefaultValue			      = "0";
        i++;

        // Patient id as shown on screen. Both print handlers read this cell as text, keep it for
        // the label, and also convert it to the internal client id.
        columnInfo[i].columnDBName					        = "patient_id";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = Convert.ToInt32(gridColumns.colPatientID);
        columnInfo[i].columnDisplayWidth			      = 735;
        columnInfo[i].columnDisplayWidthPercent		  = 15;
        columnInfo[i].columnLabel					          = "Patient ID";
        columnInfo[i].columnVisible					        = true;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = "Text"; 
        columnInfo[i].bindableDBParameter			      = "@patient_id";
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 0;
        columnInfo[i].parameterType					        = SqlDbType.VarChar;
        columnInfo[i].columnSaveIndex				        = 1;
        columnInfo[i].columnDeleteIndex				      = 1;
        i++;

        // Prescription number column, shown third after the hidden id and the patient id, with no
        // bound parameter.
        columnInfo[i].columnDBName					        = "rx_number";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = Convert.ToInt32(gridColumns.colPrescriptionNumber);
        columnInfo[i].columnDisplayWidth			      = 735;
        columnInfo[i].columnDisplayWidthPercent		  = 15;
        columnInfo[i].columnLabel					          = "Rx Number";
        columnInfo[i].columnVisible					        = true;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = null;
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 2;
        columnInfo[i].parameterType					        = SqlDbType.Int;
        columnInfo[i].columnSaveIndex				        = 0;
        columnInfo[i].columnDeleteIndex				      = 0;
        i++;

        // Hidden drug type id. The print handlers read it as prescription_drug_type_id and parse
        // its text with Convert.ToInt32, so a non-numeric cell throws there.
        columnInfo[i].columnDBName					        = "prescription_drug_type_id";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = 0;
        columnInfo[i].columnDisplayWidth			      = 0;
        columnInfo[i].columnDisplayWidthPercent		  = 0;
        columnInfo[i].columnLabel					          = "Drug Type ID";
        columnInfo[i].columnVisible					        = false;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = null;
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 10;
        columnInfo[i].parameterType					        = SqlDbType.Int;
        columnInfo[i].columnSaveIndex				        = 0;
        columnInfo[i].columnDeleteIndex				      = 0;
        i++;

        // Drug description column titled Rx Name. Display index 3 places it right after the number
        // column.
        columnInfo[i].columnDBName					        = "prescription_drug_desc";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = 3;
        columnInfo[i].columnDisplayWidth			      = 735;
        columnInfo[i].columnDisplayWidthPercent		  = 20;
        columnInfo[i].columnLabel					          = "Rx Name";
        columnInfo[i].columnVisible					        = true;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = null;
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 4;
        columnInfo[i].parameterType					        = SqlDbType.Int;
        columnInfo[i].columnSaveIndex				        = 0;
        columnInfo[i].columnDeleteIndex				      = 0;
        i++;

        // Units for the row. The print handlers pass it to PrintLabels as the unit count, and
        // Convert.ToInt32 throws InvalidCastException on a DBNull cell.
        columnInfo[i].columnDBName					        = "total_units";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = 4;
        columnInfo[i].columnDisplayWidth			      = 735;
        columnInfo[i].columnDisplayWidthPercent		  = 20;
        columnInfo[i].columnLabel					          = "Total Units";
        columnInfo[i].columnVisible					        = true;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = null;
        columnInfo[i].parameterDirection			      = ParameterDirection.InputOutput;
        columnInfo[i].parameterSize					        = 5;
        columnInfo[i].parameterType					        = SqlDbType.Int;
        columnInfo[i].columnSaveIndex				        = 0;
        columnInfo[i].columnDeleteIndex				      = 0;
        i++;

        // Start date, bound through BindableValue. The print handlers send its text as both the
        // dispense date and the take-on date.
        columnInfo[i].columnDBName					        = "start_date";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = 5;
        columnInfo[i].columnDisplayWidth			      = 735;
        columnInfo[i].columnDisplayWidthPercent		  = 15;
        columnInfo[i].columnLabel					          = "Start Date";
        columnInfo[i].columnVisible					        = true;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = "BindableValue"; 
        columnInfo[i].bindableDBParameter			      = "@start_date";
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 15;
        columnInfo[i].parameterType					        = SqlDbType.DateTime;
        columnInfo[i].columnSaveIndex				        = 1;
        columnInfo[i].columnDeleteIndex				      = 0;
        i++;

        // End date column, shown last among the visible columns at display index 6.
        columnInfo[i].columnDBName					        = "expiration_date";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = 6;
        columnInfo[i].columnDisplayWidth			      = 735;
        columnInfo[i].columnDisplayWidthPercent		  = 15;
        columnInfo[i].columnLabel					          = "End Date";
        columnInfo[i].columnVisible					        = true;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = null;
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 4;
        columnInfo[i].parameterType					        = SqlDbType.DateTime;
        columnInfo[i].columnSaveIndex				        = 2;
        columnInfo[i].columnDeleteIndex				      = 0;
        i++;

        // Hidden entry that fills position 8, so the nine entries line up with the nine columns
        // that BindControls indexes.
        columnInfo[i].columnDBName					        = "current_prescription";
        columnInfo[i].columnPrimaryKey				      = false;
        columnInfo[i].columnDisplayIndex			      = 0;
        columnInfo[i].columnDisplayWidth			      = 0;
        columnInfo[i].columnDisplayWidthPercent		  = 0;
        columnInfo[i].columnLabel					          = "Current Rx";
        columnInfo[i].columnVisible					        = false;
        columnInfo[i].bindableControl				        = null;
        columnInfo[i].bindableProperty				      = ""; 
        columnInfo[i].bindableDBParameter			      = null;
        columnInfo[i].parameterDirection			      = ParameterDirection.Input;
        columnInfo[i].parameterSize					        = 4;
        columnInfo[i].parameterType					        = SqlDbType.Int;
        columnInfo[i].columnSaveIndex				        = 0;
        columnInfo[i].columnDeleteIndex				      = 0;
        #endregion                          
      }
      catch (TortaraException e)
      {
        // The method name is added to the exception's own call stack before it is rethrown, so the
        // handler that shows the error can report the path through this class.
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        // SqlException and every other exception are wrapped with the class and method names, so
        // callers get only TortaraException out of this method.
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }

    /// <summary>
    /// Sets the criteria controls to their starting state. Display calls it after binding, so it
    /// also decides whether the group-by row is visible at first.
    /// </summary>
    private void SetDetails()
    {
      string METHOD_NAME = "SetDetails";
      try
      {
        // Hidden at the start to match chkShowGroupByRow, which the designer leaves unchecked.
        groupByRow1.Visible = false;
        // Takeout patients is the default choice. Fixed length runs and all patients must be
        // chosen by the user.
        rbtnTOPatientsOnly.Checked = true;
        // The designer leaves this label visible, so it is hidden here until validation fails.
        lblRequired.Visible = false;
        // Both dates start at the application's current date, so the first View or Generate covers
        // a single day.
        dteStartDate.BindableValue = MainSDIForm.CurrentDate;
        dteEndDate.BindableValue = MainSDIForm.CurrentDate;
      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }

    #region "Class Support Methods"

    /// <summary>
    /// Entry point that shows the screen. The arguments are not read, and failures are wrapped and
    /// rethrown to the caller instead of shown in a dialog here.
    /// </summary>
    public override void Display(params string[] arguments)
    {
      string METHOD_NAME = "Display(params string[])";
      try
      {
        // The first load calls rx_retrieve_p with no parameters, so the grid starts with whatever
        // that procedure returns and not with the date and drug type filter.
        RetrieveData();
        // The order matters here. RetrieveData must fill dsPrescriptions before BindControls reads
        // Tables[0], and InitGrid must build columnInfo before BindControls loops over it.
        // CheckRowCount runs last so it counts the rows that are already bound.
        InitGrid();
        BindControls();
        SetDetails();
        // The combo is filled after the grid is bound. Until then ValidateDetails could not pass,
        // because it needs a SelectedIndex of at least 1.
        LoadCombos();
        CheckRowCount();
        // Reached only when every step above succeeds. If any step throws, the exception goes to
        // the caller and the screen is never shown.
        base.Show();
      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }

    /// <summary>
    /// Fills cboDrugType through the framework helper from the id and description columns of
    /// drug_types_t. ValidateDetails rejects SelectedIndex 0, so the first item of the filled list
    /// can't be used as a drug type.
    /// </summary>
    private void LoadCombos()
    {   
      string METHOD_NAME = "LoadCombos()";
      try
      {
        Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server,"id", "description", "drug_types_t", 
          cboDrugType, (string)null, false, true, "description");

      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }

    /// <summary>
    /// Prints the labels for one row. CheckRowCount enables this button only while the grid has
    /// rows.
    /// </summary>
    private void btnPrintLabel_Click(object sender, EventArgs e)
    {
      string METHOD_NAME = "btnPrintLabel_Click";

      try
      {
        // Position is read once, so every cell below comes from the same grid row.
        int iRowPosition = cm.Position;

        // The row is found by the current position of the binding manager, so this button prints
        // the label for the row that position points to.
        Int32 iNumberofUnits = Convert.ToInt32(grdDetails.DataRows[iRowPosition].Cells["total_units"].Value);
        // Unit amount and dose type start at zero. PrintLabels replaces both with the values from
        // the dose information service before they are used.
        double dblUnitAmount  = 0;
        // Dose number 1 is passed for every label printed from this screen.
        Int32  iDoseNumber    = 1;
        // The patient_id cell holds the value shown on screen. It is turned into the internal
        // client id for the dose lookup and the label, while sPatientId keeps the shown value.
        Int32  iPatientId     = Convert.ToInt32(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server,grdDetails.DataRows[iRowPosition].Cells["patient_id"].Value.ToString()));
        string sPatientId     = grdDetails.DataRows[iRowPosition].Cells["patient_id"].Value.ToString();
        Int32  iDrugTypeId    = Convert.ToInt32(grdDetails.DataRows[iRowPosition].Cells["prescription_drug_type_id"].Value.ToString());
        Int32  iDoseTypeId    = 0; //doseinfo retrieve
        // Both date strings are the ToString text of the start date cell. If the cell holds a
        // DateTime, that text follows the current culture's date and time format.
        string sDispenseDate  = grdDetails.DataRows[iRowPosition].Cells["start_date"].Value.ToString();
        string sTakeOnDate    = grdDetails.DataRows[iRowPosition].Cells["start_date"].Value.ToString();
        MethEnumerators.LabelOptions peLabelOptions = MethEnumerators.LabelOptions.enuRXLabels;
        // Site, user and workstation come from the application object. PrintLabels uses iSiteId
        // only in its dialog branch and looks up the user's site itself for direct printing.
        Int32 iSiteId       = MainSDIForm.appObject.SiteID;
        Int32 iUserId       = MainSDIForm.appObject.UserID;
        string sWorkStationdId = MainSDIForm.appObject.MachineName;
        // Program area passed through to the label code. Generation uses RX_GENERATION instead.
        string sProgramArea = "RX_GENERATE_LABEL";
        // Passed unchanged as pbDeleteAllLabels to the label preparation print call.
        bool  bDeleteAllLabels = true;
        string sRxNumber      = grdDetails.DataRows[iRowPosition].Cells["prescription_number"].Value.ToString(); 
        // The empty dose id list is passed straight through to the print call.
        string sDoseIdList =  ""; 
        // Errors from PrintLabels come back as TortaraException and are shown by the catch blocks
        // below, which leaves the screen open.
        PrintLabels(iNumberofUnits, dblUnitAmount, iDoseNumber, iPatientId, sPatientId, iDrugTypeId, iDoseTypeId,
                sDispenseDate, sTakeOnDate, peLabelOptions,
                iSiteId, iUserId, sWorkStationdId, sProgramArea, bDeleteAllLabels,
                sRxNumber,sDoseIdList);
      }
      catch (TortaraException ex)
      {
        // The handler name is added to the call stack before the dialog shows it, so the report
        // traces from this click down to the failing helper.
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {                   
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }
    } 

    /// <summary>
    /// Prints labels for every grid row in order, building the same arguments as
    /// btnPrintLabel_Click for each row index.
    /// </summary>
    private void btnPrintAll_Click(object sender, EventArgs e)
    {
      string METHOD_NAME = "btnPrintAll_Click";
      try
      {
        // Each row is printed by its own PrintLabels call with bDeleteAllLabels set to true. If
        // one row fails, the loop stops and the rows after it are not printed.
        for (int i = 0; i <= grdDetails.DataRows.Count - 1; i++)
        {
          // The loop index is used as the row position, so the current selection has no effect
          // here.
          int iRowPosition = i;

          Int32 iNumberofUnits = Convert.ToInt32(grdDetails.DataRows[iRowPosition].Cells["total_units"].Value);
          double dblUnitAmount  = 0;
          Int32  iDoseNumber    = 1;
          // GetClientIdActual runs once per row. For example, a grid of 20 rows makes 20 lookups,
          // plus 20 dose information calls inside PrintLabels.
          Int32  iPatientId     = Convert.ToInt32(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server,grdDetails.DataRows[iRowPosition].Cells["patient_id"].Value.ToString()));
          string sPatientId     = grdDetails.DataRows[iRowPosition].Cells["patient_id"].Value.ToString();
          Int32  iDrugTypeId    = Convert.ToInt32(grdDetails.DataRows[iRowPosition].Cells["prescription_drug_type_id"].Value.ToString());
          Int32  iDoseTypeId    = 0; //doseinfo retrieve
          string sDispenseDate  = grdDetails.DataRows[iRowPosition].Cells["start_date"].Value.ToString();
          string sTakeOnDate    = grdDetails.DataRows[iRowPosition].Cells["start_date"].Value.ToString();
          MethEnumerators.LabelOptions peLabelOptions = MethEnumerators.LabelOptions.enuRXLabels;
          Int32 iSiteId       = MainSDIForm.appObject.SiteID;
          Int32 iUserId       = MainSDIForm.appObject.UserID;
          string sWorkStationdId = MainSDIForm.appObject.MachineName;
          string sProgramArea = "RX_GENERATE_LABEL";
          bool  bDeleteAllLabels = true;
          string sRxNumber      = grdDetails.DataRows[iRowPosition].Cells["prescription_number"].Value.ToString(); 
          string sDoseIdList =  ""; 

          // If the printer layout is not one by one, the message in PrintLabels appears once for
          // each row, for example five times for five rows.
          PrintLabels(iNumberofUnits, dblUnitAmount, iDoseNumber, iPatientId, sPatientId, iDrugTypeId, iDoseTypeId,
              sDispenseDate, sTakeOnDate, peLabelOptions,
              iSiteId, iUserId, sWorkStationdId, sProgramArea, bDeleteAllLabels,
              sRxNumber,sDoseIdList);
        }
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }
    }

    /// <summary>
    /// Queries again by the chosen dates and drug type only when ValidateDetails passes. On failure
    /// ValidateDetails has already shown its own message.
    /// </summary>
    private void btnViewExisting_Click(object sender, EventArgs e)
    {
      string METHOD_NAME = "btnViewExisting_Click";

      try
      {
        if (ValidateDetails())
        {
          ViewExistingPrescriptions();
        }
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }

    }

    /// <summary>
    /// Validation gates the delete, so a drug type must be chosen even though the delete calls send
    /// only dates.
    /// </summary>
    private void btnDeleteAll_Click(object sender, EventArgs e)
    {
      string METHOD_NAME = "btnDeleteAll_Click";

      try
      {
        if (ValidateDetails())
        {
          DeleteAllPrescriptions();
        }
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }

    }

    /// <summary>
    /// Generation runs only after validation, so GenerateNewPrescriptions can rely on a chosen drug
    /// type and ordered, non-empty dates.
    /// </summary>
    private void btnGenerateNew_Click(object sender, EventArgs e)
    {
      string METHOD_NAME = "btnGenerateNew_Click";

      try
      {
        if (ValidateDetails())
        {
          GenerateNewPrescriptions();
        }
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }

    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      string METHOD_NAME = "btnClose_Click";

      try
      {
        // The form is closed by the key stored in its Tag, so Tag must be set before this button
        // can be used.
        Close(base.Tag.ToString());
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }
    }

    /// <summary>
    /// Checks that no numbers exist yet for the criteria, then runs either the fixed length
    /// procedure or the preparation and creation procedures, and queries again so the grid shows
    /// the result.
    /// </summary>
    private void GenerateNewPrescriptions()
    {
      string METHOD_NAME = "GenerateNewPrescriptions()";
      try
      {
        // Retrieve current data by dates and drug type.
        ViewExistingPrescriptions();

        // Generation is refused while any row exists for the chosen dates and drug type. Staff
        // must run Delete All first, so numbers are never created twice for the same range.
        if (grdDetails.DataRows.Count > 0)
        {
          // Nothing is sent to the server in this case, and the grid keeps the rows from the query
          // above.
          MessageBox.Show("There are existing prescription numbers for this Start date.  Please remove these prescriptions before attempting to generate new ones.", "Prescriptions Already Exist", MessageBoxButtons.OK);  
        }
        else
        {
          #region "Fixed Length Prescriptions"
          // Fixed length runs go to their own procedure and return early. They skip both the
          // preparation step and common_create_rx_numbers_p below.
          if (rbtnFixedLength.Checked)
          {
            // Value is read here while the other paths read BindableValue. ValidateDetails has
            // already rejected an empty date.
            DateTime fromDate = dteStartDate.Value;
            DateTime toDate = dteEndDate.Value;
            // The cast unboxes SelectedValue, so it needs the combo value to be a boxed int, while
            // the other paths use Convert.ToInt32 instead.
            int drugTypeID = (int)cboDrugType.SelectedValue;

            // The whole from-to range goes out in one call. The all-patients choice is not sent on
            // this path.
            this.GenerateFixedLengthPrescriptions(fromDate, toDate, drugTypeID);                     
              // Refresh grid with new values
              ViewExistingPrescriptions();

              // Reset cursor
              this.Cursor = Cursors.Default;
              // Returning here skips the preparation and creation steps.
              // GenerateFixedLengthPrescriptions has also reset the cursor in its finally block.
              return;
          }
          #endregion
          // The wait cursor covers the preparation and creation calls, which both block on
          // Task.Result.
          this.Cursor = Cursors.WaitCursor;

          // The preparations are processed with @delete_records set to true, before any numbers
          // are created, for the same date range that is used for generation.
          System.Collections.ArrayList prepParameters = new System.Collections.ArrayList();
          // Site, user and workstation come from the application object, as in the other server
          // calls.
          prepParameters.Add(CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 0, ParameterDirection.Input, MainSDIForm.appObject.SiteID)); 
          prepParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 0, ParameterDirection.Input, MainSDIForm.appObject.UserID));     
          prepParameters.Add(CommonMethods.CreateParamObject("@workstation_id", SqlDbType.VarChar, 25, ParameterDirection.Input, MainSDIForm.appObject.MachineName));     
          prepParameters.Add(CommonMethods.CreateParamObject("@program_area", SqlDbType.VarChar, 25, ParameterDirection.Input, "RX_GENERATION"));    
          // ToShortDateString drops the time part. For example, a value of 14:30 on a given day is
          // sent as that day at midnight.
          prepParameters.Add(CommonMethods.CreateParamObject("@dispense_date_start", SqlDbType.DateTime, 0, ParameterDirection.Input, Convert.ToDateTime(dteStartDate.BindableValue).ToShortDateString()));
          // Both ends of the range go to the preparation step, and for a single-day range the two
          // values are the same.
          prepParameters.Add(CommonMethods.CreateParamObject("@dispense_date_end", SqlDbType.DateTime, 0, ParameterDirection.Input, Convert.ToDateTime(dteEndDate.BindableValue).ToShortDateString()));
          // Absent records are excluded from the preparation run.
          prepParameters.Add(CommonMethods.CreateParamObject("@include_absent", SqlDbType.Bit, 0, ParameterDirection.Input, false));
          prepParameters.Add(CommonMethods.CreateParamObject("@delete_records", SqlDbType.Bit, 0, ParameterDirection.Input, true));
          // The returned DataSet is only disposed. This call is made for its side effects on the
          // server, and its result is not used.
          using (Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("prep_process_preparations_p", false, prepParameters); }).Result)
          {
          }

          // Common Parameters
          ArrayList arrayParameters = new ArrayList();
          // Only the start date is sent here, so the end date chosen on screen does not reach the
          // creation procedure.
          arrayParameters.Add(CommonMethods.CreateParamObject("@start_date", SqlDbType.DateTime, 15, ParameterDirection.Input, Convert.ToDateTime(dteStartDate.BindableValue).ToShortDateString()));
          arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 10, ParameterDirection.Input, MainSDIForm.appObject.UserID));
          arrayParameters.Add(CommonMethods.CreateParamObject("@workstation_id", SqlDbType.VarChar, 50, ParameterDirection.Input, MainSDIForm.appObject.MachineName.ToString()));
          arrayParameters.Add(CommonMethods.CreateParamObject("@program_area", SqlDbType.VarChar, 50, ParameterDirection.Input, "RX_GENERATION"));	 
          // The boxed SelectedValue is passed as given and is not converted first.
          arrayParameters.Add(CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 10, ParameterDirection.Input, cboDrugType.SelectedValue));
          // True when the all-patients radio is checked and false for takeout-only. The fixed
          // length choice returned earlier and never reaches this point.
          arrayParameters.Add(CommonMethods.CreateParamObject("@all_patients", SqlDbType.Bit, 10, ParameterDirection.Input, rbtnAllPatients.Checked));
          // Sent as an input of 0, and no output value is read back.
          arrayParameters.Add(CommonMethods.CreateParamObject("@error_code", SqlDbType.Int, 10, ParameterDirection.Input, 0));


          // Process request
          dsPrescriptions = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_create_rx_numbers_p", false, arrayParameters); }).Result;

          // Refresh grid with new values
          ViewExistingPrescriptions();
          
          // Reset cursor
          this.Cursor = Cursors.Default;
        }
      }
      catch (TortaraException ex)
      {
        // Rethrown to btnGenerateNew_Click, which shows it in the error dialog.
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }  
    }

    /// <summary>
    /// Runs the fixed length procedure for a date range and drug type and disposes its DataSet
    /// unused. The finally block resets the cursor even though this method never sets the wait
    /// cursor itself.
    /// </summary>
    private void GenerateFixedLengthPrescriptions(DateTime fromDate, DateTime toDate, int drugTypeID)
    {
      const string METHOD_NAME = "GenerateFixedLengthPrescriptions";
      try
      {
        // The values are passed by position in this order: from date, to date, drug type, user.
        // Changing the order changes which value the procedure receives as which argument.
        using (Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("generate_fixed_length_prescriptions_p", false, new object[] { fromDate.ToShortDateString(), toDate.ToShortDateString(), drugTypeID, MainSDIForm.appObject.UserID }); }).Result)
        {
        }

      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, ex);
      }  
      finally
      {
        // Runs on success and on failure, so the caller's wait cursor is cleared either way.
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Asks for confirmation, deletes by one date or by a range, voids signatures and then queries
    /// again. Cancel leaves the data and the grid as they were.
    /// </summary>
    private void DeleteAllPrescriptions()
    {
      string METHOD_NAME = "DeleteAllPrescriptions()";
      try
      {
        // Set wait cursor
        this.Cursor = Cursors.WaitCursor;
        // Stays None until one of the two dialogs below sets it, and only OK goes on to delete.
        DialogResult dr = DialogResult.None;
        // Records which dialog was shown, so the delete call matches the text the user confirmed.
        bool multipleDeletions = false;

        // A range longer than one day uses the by-dates procedure. Equal dates use the single-date
        // procedure, and the two cases show different confirmation texts.
        if (dteStartDate.Value != dteEndDate.Value)
        {
          // The wait cursor set above is already showing while this dialog is open.
          dr = MessageBox.Show("You are about to delete all Prescription Numbers that have a start date between " + Convert.ToDateTime(this.dteStartDate.BindableValue).ToShortDateString() + " and " + Convert.ToDateTime(this.dteEndDate.BindableValue).ToShortDateString() + ".  Are you sure you want to do this?", "Delete All", MessageBoxButtons.OKCancel);
          multipleDeletions = true;
        }
        else
        {
          dr = MessageBox.Show("You are about to delete all Prescription Numbers that have a start date of " + Convert.ToDateTime(this.dteStartDate.BindableValue).ToShortDateString() + ".  Are you sure you want to do this?", "Delete All", MessageBoxButtons.OKCancel);
        }

        // If Yes then delete the Prescription Nos
        if (dr == DialogResult.OK)
        {
          // Value is compared with its time part, so two values on the same day with different
          // times take the range path. Equal values send only @start_date.
          if (multipleDeletions)
          {
            DeleteByDates(Convert.ToDateTime(dteStartDate.BindableValue), Convert.ToDateTime(dteEndDate.BindableValue));
          }
          else
          {
            DeleteByDate(Convert.ToDateTime(dteStartDate.BindableValue));
          }

          // The delete helpers reset the cursor in their finally blocks, so it is set again for
          // the signature call.
          this.Cursor = Cursors.WaitCursor;
          // Signatures are voided only after the user confirms with OK and the delete call returns
          // without throwing.
          Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, 9, 0, 0, MainSDIForm.appObject.UserID); 
          // Reset before the refresh, whose retrieve step sets and clears the wait cursor on its
          // own.
          this.Cursor = Cursors.Default;
          // Refresh view
          ViewExistingPrescriptions();
        }
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }  
      finally
      {
        // Set default cursor
        this.Cursor = Cursors.Default;
      }

    }

    /// <summary>
    /// Calls the range delete procedure and stores its DataSet in dsPrescriptions. The grid is not
    /// rebound here, so the caller queries again afterwards.
    /// </summary>
    private void DeleteByDates(DateTime startDate, DateTime endDate)
    {
      string METHOD_NAME = "DeleteByDates";
      try
      {
        // Set wait cursor
        this.Cursor = Cursors.WaitCursor;

        ArrayList deleteParameters = new ArrayList();
        // The values come from the date controls, not from the method arguments. Both are always
        // the same here because the only caller passes the control values.
        deleteParameters.Add(CommonMethods.CreateParamObject("@start_date", SqlDbType.DateTime, 4, ParameterDirection.Input, dteStartDate.BindableValue));	
        deleteParameters.Add(CommonMethods.CreateParamObject("@end_date", SqlDbType.DateTime, 4, ParameterDirection.Input, dteEndDate.BindableValue));				

        // Result blocks the UI thread until the call finishes. An exception inside the task
        // arrives as an AggregateException, so it reaches the last catch even when it wraps a
        // TortaraException or a SqlException.
        dsPrescriptions = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("rx_delete_prescriptions_by_dates_p", false, deleteParameters); }).Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }  
      finally
      {
        // Set default cursor
        this.Cursor = Cursors.Default;
      }

    }

    private void DeleteByDate(DateTime startDate)
    {
      string METHOD_NAME = "DeleteByDate";
      try
      {
        // Set wait cursor
        this.Cursor = Cursors.WaitCursor;

        ArrayList deleteParameters = new ArrayList();
        // The value is read from dteStartDate, which is the control the caller also converts to
        // build the argument.
        deleteParameters.Add(CommonMethods.CreateParamObject("@start_date", SqlDbType.DateTime, 4, ParameterDirection.Input, dteStartDate.BindableValue));			

        dsPrescriptions = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("rx_delete_prescriptions_by_date_p", false, deleteParameters); }).Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }  
      finally
      {
        // Set default cursor
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Queries by the chosen criteria and rebuilds the grid. It is the shared refresh used after
    /// view, generate and delete.
    /// </summary>
    private void ViewExistingPrescriptions()
    {
      string METHOD_NAME = "ViewExistingPrescriptions()";
      try
      {
        // The dates are converted from BindableValue. ValidateDetails runs before this in every
        // button path, so both dates are set and the start date is not after the end date.
        RetrieveByDates(Convert.ToDateTime(this.dteStartDate.BindableValue), Convert.ToDateTime(this.dteEndDate.BindableValue), Convert.ToInt32(cboDrugType.SelectedValue));
        // columnInfo is rebuilt before each rebind, although its contents are the same every time.
        this.InitGrid();
        // The group-by row is hidden after every refresh, even if the checkbox is still ticked,
        // until the checkbox changes again.
        this.groupByRow1.Visible = false;
        // The bind must follow the retrieve above, because it binds whatever table dsPrescriptions
        // now holds.
        this.BindControls();

        // Check the Row count in the dataset
        this.CheckRowCount();

      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }  
    }
    /// <summary>
    /// Gets the patient's dose information and loads the label printer settings. It then prints
    /// directly, opens the Label Preparation dialog or shows a message, depending on the printer
    /// layout and the label option.
    /// </summary>
    private void PrintLabels(Int32 piNumberofUnits, double pdblUnitAmount, Int32  piDoseNumber, Int32  piPatientId, string psPatientDisplayId, Int32  piDrugTypeId, Int32  piDoseTypeId, 
      string psDispenseDate, string psTakeOnDate, MethEnumerators.LabelOptions peLabelOptions, Int32 piSiteId, Int32 piUserId, string psWorkStationdId, string psProgramArea, bool pbDeleteAllLabels,
      string psRxNumber, string psDoseIdList)
    {
      const string METHOD_NAME = "PrintLabels";

      // These objects are built before the try, so a failure while creating them is not wrapped by
      // the catch blocks below.
      LabelPreparation oLabelPrep = new LabelPreparation(base.SdiParent);
      DoseInfo oDoseInfo = new DoseInfo();
      // Replaced by the result of Retrieve below, which gets this instance as its second argument.
      LabelPrinter objPrinter = new LabelPrinter(MainSDIForm.Server);
      bool bLabelPreview = false;
      try
      {
        // Get latest dose information
        DoseInfo info = Task.Run(() => { return DoseInfoServiceWrapper.GetDoseInfo(piPatientId); }).Result;
        // The dose type and unit amount passed in by the caller are replaced here by the latest
        // values from the dose information service for this patient.
        piDoseTypeId = info.iDoseType;
        pdblUnitAmount =info.dblCurrentDosage;

        // Preview is turned on only for the DYMO packet label option. Both print handlers always
        // pass that option.
        if (peLabelOptions == MethEnumerators.LabelOptions.enuRXLabels)
        {
          bLabelPreview = true;
        }

        // Always loads the RX label settings whatever option was passed, and then sets the server
        // name on the object that comes back.
        objPrinter = objPrinter.Retrieve(MethEnumerators.LabelOptions.enuRXLabels, objPrinter);
        objPrinter.ServerName = MainSDIForm.Server;

        // Labels are printed directly only when the printer layout is one row by one column. Any
        // other layout with the DYMO option falls through to the message in the last branch.
        if ((objPrinter.Rows == 1) && (objPrinter.Columns == 1))
        {
          // Loaded again with the same option inside the one-by-one branch, just before printing.
          objPrinter = objPrinter.Retrieve(MethEnumerators.LabelOptions.enuRXLabels, objPrinter);

          // Print labels
          oLabelPrep.PrintLabels(objPrinter, 1, MethEnumerators.LabelOptions.enuRXLabels, 
            MethEnumerators.LabelSelection.enuIndividual, piUserId, 
            Tortara.Framework.Common.Forms.CommonMethods.GetUserSiteID(MainSDIForm.appObject), psWorkStationdId, psProgramArea,
            psDispenseDate, psTakeOnDate, 
            false, // Verbal calls
            piNumberofUnits, pdblUnitAmount, // Current Units and dosage
            piDoseNumber, piPatientId, piDoseTypeId, piDrugTypeId,
            "", "", // New units and dosage
            bLabelPreview, 
            null,
            pbDeleteAllLabels, psRxNumber, psDoseIdList, true,
            MainSDIForm.appObject.Preferences.GetBoolPreference("PrintDispenseDateLabel"),
            true, // Check Processed
            "");
        }
        else if (peLabelOptions == MethEnumerators.LabelOptions.Standard)
        {
          // The Standard option opens the Label Preparation dialog instead of printing directly.
          // The object array is read there by position, so its order must not change.
          MainSDIForm.ShowDialogDoc("Solsalio.Client.LabelPreparation","Label Preparation",121,
            false, 0, 0, new object [] {piPatientId, psPatientDisplayId, pdblUnitAmount, piNumberofUnits,
                                          piDrugTypeId,  piDoseTypeId, piUserId, piSiteId, psProgramArea,
                                          psWorkStationdId, 0, false, piDoseNumber, psRxNumber,MainSDIForm});

        }
        else
        {
          // Shown for any layout other than one by one unless the option is Standard. No label is
          // printed in that case.
          MessageBox.Show(" This feature not implemented for regular printers.  You must use a Dymo Label Printer for this feature.");
        }

      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      } 

    }

    /// <summary>
    /// Binds the grid to dsPrescriptions.Tables[0] and applies columnInfo. It must run after a
    /// retrieve and after InitGrid.
    /// </summary>
    private void BindControls()
    {
      string METHOD_NAME = "BindControls";
      try
      {
        // Column settings are applied between BeginInit and EndInit, so the grid takes them as one
        // batch.
        this.grdDetails.BeginInit();
        // Old data bindings are cleared so that only the DataSource set below feeds the grid.
        this.grdDetails.DataBindings.Clear();
        this.grdDetails.AllowCellNavigation = false;
        // The grid is rebound to the table currently held in dsPrescriptions. Every path that
        // replaces that DataSet calls this method again before the grid is used.
        this.grdDetails.DataSource =  this.dsPrescriptions.Tables[0];
        
        for (int i=0; i<columnInfo.Length; i++)
        {
          // Columns are matched to entries by position i. For example, entry 3 hides column 3 and
          // titles it Drug Type ID.
          this.grdDetails.Columns[i].Visible = columnInfo[i].columnVisible; 
          this.grdDetails.Columns[i].Title = columnInfo[i].columnLabel; 
          this.grdDetails.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;

        }
        this.grdDetails.EndInit();

        // The framework helper sizes the columns from columnInfo once binding has finished.
        Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDetails, 7);

        // The binding manager is fetched for the newly bound table, so PositionChanged follows the
        // rows that are currently shown.
        cm = (CurrencyManager)this.BindingContext[this.dsPrescriptions.Tables[0]];
        // Each new binding manager gets a PositionChanged subscription, so the grid selection
        // follows the record pointer.
        cm.PositionChanged += new EventHandler(cm_PositionChanged);


        // If there is data, set the grid's selected row
        // which will activate the PositionChanged code
        // above and set the record pointer correctly.
        if (grdDetails.DataRows.Count > 0)
        {
          // The old selection is dropped before the position is set, so the handler can select the
          // row it points to.
          grdDetails.SelectedRows.Clear(); 
          // this line forces the record pointer to be set BEFORE the rows added when the grid is rebound
          cm.Position = -1; // Set Position for Printing...
        }
      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }    
    }

    /// <summary>
    /// Loads the starting data with no parameters into dsPrescriptions. Only Display calls it.
    /// </summary>
    private void RetrieveData()
    {
      string METHOD_NAME = "RetrieveData()";
      try
      {
        // Set wait cursor
        this.Cursor = Cursors.WaitCursor;

        // The list is left empty because rx_retrieve_p takes no arguments here.
        ArrayList arrayParameters = new ArrayList();
        dsPrescriptions=  Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("rx_retrieve_p", false, arrayParameters); }).Result;

      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
      finally
      {
        // Set default cursor
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Queries by start date, end date and drug type into dsPrescriptions. The dates go out as the
    /// DateTime values passed in, keeping any time part, while the generation calls drop it.
    /// </summary>
    private void RetrieveByDates(DateTime startDate, DateTime endDate, int drugTypeID)
    {
      string METHOD_NAME = "RetrieveByDates()";
      try
      {
        // Set wait cursor
        this.Cursor = Cursors.WaitCursor;

        ArrayList arrayParameters = new ArrayList();
        arrayParameters.Add(CommonMethods.CreateParamObject("@start_date", SqlDbType.DateTime, 4, ParameterDirection.Input, startDate));	
        arrayParameters.Add(CommonMethods.CreateParamObject("@end_date", SqlDbType.DateTime, 4, ParameterDirection.Input, endDate));	
        // The drug type arrives already converted to int by ViewExistingPrescriptions.
        arrayParameters.Add(CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, drugTypeID));				
        dsPrescriptions=  Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("rx_retrieve_by_dates_p", false, arrayParameters); }).Result;


      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
      finally
      {
        // Set default cursor
        this.Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// Keeps the grid selection and currentRowView in step with the binding manager's position.
    /// </summary>
    private void cm_PositionChanged(object sender, EventArgs e)
    {
      string METHOD_NAME = "cm_PositionChanged()";
      try
      {

        // Select the current row in the grid
        if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
        {
          // For example, with 3 rows, positions 0 to 2 select a row, while -1 or 3 leave the
          // selection as it is.
          this.grdDetails.SelectedRows.Clear();
          this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[cm.Position]);
          currentRowView = (DataRowView)cm.Current;
        }

      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }

    }

    /// <summary>
    /// Checks the drug type and both dates and marks the label of each bad field red. It shows one
    /// message and returns true only when every check passes.
    /// </summary>
    private bool ValidateDetails()
    {
      string METHOD_NAME = "ValidateDetails()";
      try
      {
        // Starts true, and every failed check below sets it false without stopping, so all bad
        // fields are marked in one pass.
        bool ok = true;

        // General message, used unless the date order check below replaces it.
        string errorMessage = "One or more criteria field(s) are invalid.  Please re-select and try again!";

        // Drug Type
        if (cboDrugType.SelectedIndex < 1)
        {
          // Any SelectedIndex below 1 fails, so both no choice (-1) and the first list item (0)
          // are rejected.
          cboDrugType.AssociatedLabel.ForeColor = Color.Firebrick;
          ok = false;
        }

        // End Date
        if (dteEndDate.BindableValue  == System.DBNull.Value)
        {
          // DBNull.Value is the empty value of these nullable date controls and is compared by
          // reference.
          dteEndDate.AssociatedLabel.ForeColor = Color.Firebrick;
          ok = false;
        }

        // Start Date
        if (dteStartDate.BindableValue  == System.DBNull.Value)
        {
          dteStartDate.AssociatedLabel.ForeColor = Color.Firebrick;
          ok = false;
        }

        // The order of the dates is checked only when both are set. In that case errorMessage is
        // set again, so the order message is shown whenever the start date is later than the end
        // date, and the general message otherwise.
        if ((dteStartDate.BindableValue != System.DBNull.Value) && (dteEndDate.BindableValue != System.DBNull.Value))
        {
          // For example, a start on the 10th and an end on the 9th fail with the order message,
          // while equal dates pass.
          if (Convert.ToDateTime(dteStartDate.BindableValue) > Convert.ToDateTime(dteEndDate.BindableValue))
          {
            errorMessage = "Start Date cannot be GREATER than End Date!";
            ok = false; 
          }
          else
          {
            // Resets the text to the general message when the order is fine but another field
            // failed.
            errorMessage = "One or more criteria field(s) are invalid.  Please re-select and try again!";
          }
        }


        // On failure the marked labels stay red until a later check passes and ResetLabels clears
        // them.
        if (!ok)
        {
          // One dialog covers all failed checks.
          MessageBox.Show(errorMessage, "Invalid Prescription Criteria", MessageBoxButtons.OK);
          lblRequired.Visible = true;
          return ok; // send back message...  
        }

        // All three labels are cleared, including ones that never turned red.
        ResetLabels();
        lblRequired.Visible = false;

        return true;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw ex;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }

    /// <summary>
    /// Setting ForeColor to Color.Empty returns each label to the color it takes from its parent.
    /// </summary>
    private void ResetLabels()
    {
      string METHOD_NAME = "ResetLabels";
      try
      {
        dteStartDate.AssociatedLabel.ForeColor = Color.Empty;
        dteEndDate.AssociatedLabel.ForeColor = Color.Empty;
        cboDrugType.AssociatedLabel.ForeColor = Color.Empty;
      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }
    
    #endregion

    #region "Class Event Methods"
    /// <summary>
    /// Shows or hides the group-by row to match the checkbox.
    /// </summary>
    private void chkShowGroupByRow_CheckedChanged(object sender, EventArgs e)
    {
      string METHOD_NAME = "chkShowGroupByRow_CheckedChanged";
      try
      {
        // This only shows or hides the header row. The grid data is unchanged.
        groupByRow1.Visible = chkShowGroupByRow.Checked;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
        Error.Show(ex);
      }
      catch (SqlException sqlException)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException));
      }
      catch (Exception exception)
      {
        Error.Show(new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception));
      }
    }  
    #endregion

    #region "Misc Functions"
    /// <summary>
    /// Enables or disables the print and delete buttons from the grid's row count.
    /// </summary>
    private void CheckRowCount()
    {
      string METHOD_NAME = "CheckRowCount";
      try
      {
        // Print and delete are enabled only while the grid has rows. The buttons follow every
        // refresh because each refresh ends here.
        if (this.grdDetails.DataRows.Count <= 0)
        {
          // With an empty grid there is no row to print or delete, so all three buttons are turned
          // off together.
          this.btnPrintAll.Enabled = false;
          this.btnPrintLabel.Enabled = false; 
          this.btnDeleteAll.Enabled = false;
        }
        else
        {
          this.btnPrintAll.Enabled = true;
          this.btnPrintLabel.Enabled = true; 
          this.btnDeleteAll.Enabled = true;
        }

      }
      catch (TortaraException e)
      {
        e.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw e;
      }
      catch (SqlException sqlException)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, sqlException);
      }
      catch (Exception exception)
      {
        throw new TortaraException(String.Empty, CLASS_NAME, 
          METHOD_NAME, exception);
      }
    }
    #endregion

    #region "Windows Form Designer generated code"

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released when disposing. The base class always runs
      // afterwards.
      if (disposing)
      {
        // components is created in InitializeComponent, so it is null only if disposal happens
        // before that method has run.
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    /// <summary>
    /// Builds and lays out the controls and hooks up the click and checkbox handlers. SetDetails
    /// replaces the start values it sets on the date controls.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grpRxOptions = new Tortara.Framework.Controls.NGroupBox();
      this.rbtnFixedLength = new Tortara.Framework.Controls.NRadioButton();
      this.rbtnAllPatients = new Tortara.Framework.Controls.NRadioButton();
      this.rbtnTOPatientsOnly = new Tortara.Framework.Controls.NRadioButton();
      this.lblDrugType = new Tortara.Framework.Controls.NLabel();
      this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
      this.lblEndDate = new Tortara.Framework.Controls.NLabel();
      this.lblStartDate = new Tortara.Framework.Controls.NLabel();
      this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
      this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
      this.btnViewExisting = new Tortara.Framework.Controls.NButton();
      this.btnGenerateNew = new Tortara.Framework.Controls.NButton();
      this.btnDeleteAll = new Tortara.Framework.Controls.NButton();
      this.btnClose = new Tortara.Framework.Controls.NButton();
      this.pnlDetails = new Tortara.Framework.Controls.NPanel();
      this.lblRequired = new Tortara.Framework.Controls.NLabel();
      this.grdDetails = new Tortara.Framework.Controls.NGrid();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.groupByRow1 = new Xceed.Grid.GroupByRow();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.pnlGrid = new Tortara.Framework.Controls.NPanel();
      this.btnPrintLabel = new Tortara.Framework.Controls.NButton();
      this.btnPrintAll = new Tortara.Framework.Controls.NButton();
      this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
      this.pnlMain.SuspendLayout();
      this.grpRxOptions.SuspendLayout();
      this.pnlDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.pnlGrid.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pnlGrid);
      this.pnlMain.Controls.Add(this.pnlDetails);
      // 
      // grpRxOptions
      // 
      this.grpRxOptions.AssociatedLabel = null;
      this.grpRxOptions.BackColor = System.Drawing.Color.WhiteSmoke;
      this.grpRxOptions.CanGrowHorizontally = false;
      this.grpRxOptions.CanGrowVertically = false;
      this.grpRxOptions.Controls.Add(this.rbtnFixedLength);
      this.grpRxOptions.Controls.Add(this.rbtnAllPatients);
      this.grpRxOptions.Controls.Add(this.rbtnTOPatientsOnly);
      this.grpRxOptions.Controls.Add(this.lblDrugType);
      this.grpRxOptions.Controls.Add(this.cboDrugType);
      this.grpRxOptions.Controls.Add(this.lblEndDate);
      this.grpRxOptions.Controls.Add(this.lblStartDate);
      this.grpRxOptions.Controls.Add(this.dteEndDate);
      this.grpRxOptions.Controls.Add(this.dteStartDate);
      this.grpRxOptions.FixedHeight = 0;
      this.grpRxOptions.FixedWidth = 0;
      this.grpRxOptions.HeightFactor = 1;
      this.grpRxOptions.Location = new System.Drawing.Point(3, 8);
      this.grpRxOptions.Name = "grpRxOptions";
      this.grpRxOptions.Required = false;
      this.grpRxOptions.Size = new System.Drawing.Size(775, 111);
      this.grpRxOptions.TabIndex = 0;
      this.grpRxOptions.TabStop = false;
      this.grpRxOptions.Text = "Prescription Number Generation Criteria:";
      this.grpRxOptions.WidthFactor = 1;
      // 
      // rbtnFixedLength
      // 
      this.rbtnFixedLength.AssociatedLabel = null;
      this.rbtnFixedLength.AutoSize = true;
      this.rbtnFixedLength.IsDirty = false;
      this.rbtnFixedLength.Location = new System.Drawing.Point(448, 77);
      this.rbtnFixedLength.Name = "rbtnFixedLength";
      this.rbtnFixedLength.Required = true;
      this.rbtnFixedLength.Size = new System.Drawing.Size(196, 17);
      this.rbtnFixedLength.TabIndex = 8;
      this.rbtnFixedLength.TabStop = true;
      this.rbtnFixedLength.Text = "Generate Fixed Length Prescriptions";
      this.rbtnFixedLength.UseVisualStyleBackColor = true;
      // 
      // rbtnAllPatients
      // 
      this.rbtnAllPatients.AssociatedLabel = null;
      this.rbtnAllPatients.AutoSize = true;
      this.rbtnAllPatients.IsDirty = false;
      this.rbtnAllPatients.Location = new System.Drawing.Point(448, 48);
      this.rbtnAllPatients.Name = "rbtnAllPatients";
      this.rbtnAllPatients.Required = true;
      this.rbtnAllPatients.Size = new System.Drawing.Size(261, 17);
      this.rbtnAllPatients.TabIndex = 7;
      this.rbtnAllPatients.TabStop = true;
      this.rbtnAllPatients.Text = "Generate for ALL Patients (Include Window Dose)";
      this.rbtnAllPatients.UseVisualStyleBackColor = true;
      // 
      // rbtnTOPatientsOnly
      // 
      this.rbtnTOPatientsOnly.AssociatedLabel = null;
      this.rbtnTOPatientsOnly.AutoSize = true;
      this.rbtnTOPatientsOnly.IsDirty = false;
      this.rbtnTOPatientsOnly.Location = new System.Drawing.Point(448, 21);
      this.rbtnTOPatientsOnly.Name = "rbtnTOPatientsOnly";
      this.rbtnTOPatientsOnly.Required = true;
      this.rbtnTOPatientsOnly.Size = new System.Drawing.Size(192, 17);
      this.rbtnTOPatientsOnly.TabIndex = 6;
      this.rbtnTOPatientsOnly.TabStop = true;
      this.rbtnTOPatientsOnly.Text = "Generate for Takeout Patients Only";
      this.rbtnTOPatientsOnly.UseVisualStyleBackColor = true;
      // 
      // lblDrugType
      // 
      this.lblDrugType.AssociatedLabel = null;
      this.lblDrugType.AutoSize = true;
      this.lblDrugType.IsDataLabel = false;
      this.lblDrugType.Location = new System.Drawing.Point(35, 25);
      this.lblDrugType.Name = "lblDrugType";
      this.lblDrugType.Required = false;
      this.lblDrugType.Size = new System.Drawing.Size(60, 13);
      this.lblDrugType.TabIndex = 0;
      this.lblDrugType.Text = "Drug Type:";
      // 
      // cboDrugType
      // 
      this.cboDrugType.AssociatedLabel = this.lblDrugType;
      this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDrugType.FormattingEnabled = true;
      this.cboDrugType.IsDirty = false;
      this.cboDrugType.Location = new System.Drawing.Point(195, 17);
      this.cboDrugType.Name = "cboDrugType";
      this.cboDrugType.Required = true;
      this.cboDrugType.Size = new System.Drawing.Size(166, 21);
      this.cboDrugType.TabIndex = 1;
      // 
      // lblEndDate
      // 
      this.lblEndDate.AssociatedLabel = null;
      this.lblEndDate.AutoSize = true;
      this.lblEndDate.IsDataLabel = false;
      this.lblEndDate.Location = new System.Drawing.Point(35, 79);
      this.lblEndDate.Name = "lblEndDate";
      this.lblEndDate.Required = false;
      this.lblEndDate.Size = new System.Drawing.Size(55, 13);
      this.lblEndDate.TabIndex = 4;
      this.lblEndDate.Text = "End Date:";
      // 
      // lblStartDate
      // 
      this.lblStartDate.AssociatedLabel = null;
      this.lblStartDate.AutoSize = true;
      this.lblStartDate.IsDataLabel = false;
      this.lblStartDate.Location = new System.Drawing.Point(35, 52);
      this.lblStartDate.Name = "lblStartDate";
      this.lblStartDate.Required = false;
      this.lblStartDate.Size = new System.Drawing.Size(58, 13);
      this.lblStartDate.TabIndex = 2;
      this.lblStartDate.Text = "Start Date:";
      // 
      // dteEndDate
      // 
      this.dteEndDate.AssociatedLabel = this.lblEndDate;
      this.dteEndDate.BindableValue = new System.DateTime(2006, 11, 7, 0, 0, 0, 0);
      // 
      // 
      // 
      this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
      this.dteEndDate.DropDownCalendar.Name = "";
      this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
      this.dteEndDate.DropDownCalendar.TabIndex = 0;
      this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
      this.dteEndDate.IsDirty = false;
      this.dteEndDate.Location = new System.Drawing.Point(195, 72);
      this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      this.dteEndDate.Name = "dteEndDate";
      this.dteEndDate.Nullable = true;
      this.dteEndDate.Required = true;
      this.dteEndDate.Size = new System.Drawing.Size(84, 20);
      this.dteEndDate.TabIndex = 5;
      this.dteEndDate.Value = new System.DateTime(2006, 11, 7, 0, 0, 0, 0);
      // 
      // dteStartDate
      // 
      this.dteStartDate.AssociatedLabel = this.lblStartDate;
      this.dteStartDate.BindableValue = new System.DateTime(2006, 11, 7, 0, 0, 0, 0);
      // 
      // 
      // 
      this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
      this.dteStartDate.DropDownCalendar.Name = "";
      this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
      this.dteStartDate.DropDownCalendar.TabIndex = 0;
      this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
      this.dteStartDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.dteStartDate.IsDirty = false;
      this.dteStartDate.Location = new System.Drawing.Point(195, 45);
      this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      this.dteStartDate.Name = "dteStartDate";
      this.dteStartDate.Nullable = true;
      this.dteStartDate.Required = true;
      this.dteStartDate.Size = new System.Drawing.Size(84, 20);
      this.dteStartDate.TabIndex = 3;
      this.dteStartDate.Value = new System.DateTime(2006, 11, 7, 0, 0, 0, 0);
      // 
      // btnViewExisting
      // 
      this.btnViewExisting.AssociatedLabel = null;
      this.btnViewExisting.AssociatedMenuName = null;
      this.btnViewExisting.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
      this.btnViewExisting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnViewExisting.Location = new System.Drawing.Point(453, 130);
      this.btnViewExisting.Name = "btnViewExisting";
      this.btnViewExisting.Required = false;
      this.btnViewExisting.Size = new System.Drawing.Size(75, 23);
      this.btnViewExisting.TabIndex = 2;
      this.btnViewExisting.Text = "&View Existing";
      this.btnViewExisting.UseVisualStyleBackColor = true;
      this.btnViewExisting.Click += new System.EventHandler(this.btnViewExisting_Click);
      // 
      // btnGenerateNew
      // 
      this.btnGenerateNew.AssociatedLabel = null;
      this.btnGenerateNew.AssociatedMenuName = null;
      this.btnGenerateNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
      this.btnGenerateNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnGenerateNew.Location = new System.Drawing.Point(615, 130);
      this.btnGenerateNew.Name = "btnGenerateNew";
      this.btnGenerateNew.Required = false;
      this.btnGenerateNew.Size = new System.Drawing.Size(75, 23);
      this.btnGenerateNew.TabIndex = 4;
      this.btnGenerateNew.Text = "&Generate";
      this.btnGenerateNew.UseVisualStyleBackColor = true;
      this.btnGenerateNew.Click += new System.EventHandler(this.btnGenerateNew_Click);
      // 
      // btnDeleteAll
      // 
      this.btnDeleteAll.AssociatedLabel = null;
      this.btnDeleteAll.AssociatedMenuName = null;
      this.btnDeleteAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
      this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnDeleteAll.Location = new System.Drawing.Point(534, 130);
      this.btnDeleteAll.Name = "btnDeleteAll";
      this.btnDeleteAll.Required = false;
      this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
      this.btnDeleteAll.TabIndex = 3;
      this.btnDeleteAll.Text = "&Delete All";
      this.btnDeleteAll.UseVisualStyleBackColor = true;
      this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
      // 
      // btnClose
      // 
      this.btnClose.AssociatedLabel = null;
      this.btnClose.AssociatedMenuName = null;
      this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnClose.Location = new System.Drawing.Point(696, 130);
      this.btnClose.Name = "btnClose";
      this.btnClose.Required = false;
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 5;
      this.btnClose.Text = "&Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // pnlDetails
      // 
      this.pnlDetails.AssociatedLabel = null;
      this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
      this.pnlDetails.CanGrowHorizontally = false;
      this.pnlDetails.CanGrowVertically = false;
      this.pnlDetails.Controls.Add(this.lblRequired);
      this.pnlDetails.Controls.Add(this.grpRxOptions);
      this.pnlDetails.Controls.Add(this.btnGenerateNew);
      this.pnlDetails.Controls.Add(this.btnViewExisting);
      this.pnlDetails.Controls.Add(this.btnClose);
      this.pnlDetails.Controls.Add(this.btnDeleteAll);
      this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlDetails.FixedHeight = 0;
      this.pnlDetails.FixedWidth = 0;
      this.pnlDetails.HeightFactor = 1;
      this.pnlDetails.Location = new System.Drawing.Point(0, 330);
      this.pnlDetails.Name = "pnlDetails";
      this.pnlDetails.Required = false;
      this.pnlDetails.Size = new System.Drawing.Size(784, 160);
      this.pnlDetails.TabIndex = 1;
      this.pnlDetails.WidthFactor = 1;
      // 
      // lblRequired
      // 
      this.lblRequired.AssociatedLabel = null;
      this.lblRequired.AutoSize = true;
      this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
      this.lblRequired.IsDataLabel = false;
      this.lblRequired.Location = new System.Drawing.Point(16, 130);
      this.lblRequired.Name = "lblRequired";
      this.lblRequired.Required = false;
      this.lblRequired.Size = new System.Drawing.Size(80, 13);
      this.lblRequired.TabIndex = 1;
      this.lblRequired.Text = "Required Fields";
      // 
      // grdDetails
      // 
      this.grdDetails.AllowCellNavigation = false;
      this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
      this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
      this.grdDetails.FixedColumnSplitter.Visible = false;
      this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
      this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
      this.grdDetails.Location = new System.Drawing.Point(3, 24);
      this.grdDetails.Name = "grdDetails";
      this.grdDetails.ReadOnly = true;
      this.grdDetails.RowSelectorPane.Visible = false;
      this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
      this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
      this.grdDetails.Size = new System.Drawing.Size(775, 262);
      this.grdDetails.TabIndex = 2;
      this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // pnlGrid
      // 
      this.pnlGrid.AssociatedLabel = null;
      this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
      this.pnlGrid.CanGrowHorizontally = false;
      this.pnlGrid.CanGrowVertically = false;
      this.pnlGrid.Controls.Add(this.btnPrintLabel);
      this.pnlGrid.Controls.Add(this.btnPrintAll);
      this.pnlGrid.Controls.Add(this.chkShowGroupByRow);
      this.pnlGrid.Controls.Add(this.grdDetails);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.FixedHeight = 0;
      this.pnlGrid.FixedWidth = 0;
      this.pnlGrid.HeightFactor = 1;
      this.pnlGrid.Location = new System.Drawing.Point(0, 0);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Required = false;
      this.pnlGrid.Size = new System.Drawing.Size(784, 330);
      this.pnlGrid.TabIndex = 0;
      this.pnlGrid.WidthFactor = 1;
      // 
      // btnPrintLabel
      // 
      this.btnPrintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPrintLabel.AssociatedLabel = null;
      this.btnPrintLabel.AssociatedMenuName = null;
      this.btnPrintLabel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
      this.btnPrintLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnPrintLabel.Location = new System.Drawing.Point(615, 292);
      this.btnPrintLabel.Name = "btnPrintLabel";
      this.btnPrintLabel.Required = false;
      this.btnPrintLabel.Size = new System.Drawing.Size(75, 23);
      this.btnPrintLabel.TabIndex = 3;
      this.btnPrintLabel.Text = "Print &Label";
      this.btnPrintLabel.UseVisualStyleBackColor = true;
      this.btnPrintLabel.Click += new System.EventHandler(this.btnPrintLabel_Click);
      // 
      // btnPrintAll
      // 
      this.btnPrintAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPrintAll.AssociatedLabel = null;
      this.btnPrintAll.AssociatedMenuName = null;
      this.btnPrintAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
      this.btnPrintAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnPrintAll.Location = new System.Drawing.Point(696, 292);
      this.btnPrintAll.Name = "btnPrintAll";
      this.btnPrintAll.Required = false;
      this.btnPrintAll.Size = new System.Drawing.Size(75, 23);
      this.btnPrintAll.TabIndex = 4;
      this.btnPrintAll.Text = "&Print All";
      this.btnPrintAll.UseVisualStyleBackColor = true;
      this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
      // 
      // chkShowGroupByRow
      // 
      this.chkShowGroupByRow.AssociatedLabel = null;
      this.chkShowGroupByRow.AutoSize = true;
      this.chkShowGroupByRow.IsDirty = false;
      this.chkShowGroupByRow.Location = new System.Drawing.Point(616, 4);
      this.chkShowGroupByRow.Name = "chkShowGroupByRow";
      this.chkShowGroupByRow.Required = false;
      this.chkShowGroupByRow.Size = new System.Drawing.Size(125, 17);
      this.chkShowGroupByRow.TabIndex = 1;
      this.chkShowGroupByRow.Text = "Show Group By Row";
      this.chkShowGroupByRow.UseVisualStyleBackColor = true;
      this.chkShowGroupByRow.CheckedChanged += new System.EventHandler(this.chkShowGroupByRow_CheckedChanged);
      // 
      // RxGenerator
      // 
      this.Name = "RxGenerator";
      this.pnlMain.ResumeLayout(false);
      this.grpRxOptions.ResumeLayout(false);
      this.grpRxOptions.PerformLayout();
      this.pnlDetails.ResumeLayout(false);
      this.pnlDetails.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.pnlGrid.ResumeLayout(false);
      this.pnlGrid.PerformLayout();
      this.ResumeLayout(false);

    }
  }
}
