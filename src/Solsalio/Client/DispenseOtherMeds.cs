/*
 * Shows a modal dialog with a grid of a patient's other medications. Rows that are due today are
 * ticked, and the user can add medications and edit dispense, drug type, dose type and units
 * before choosing Dispense or Skip. Display stores the caller's collection and patient, then
 * InitForm loads the drug and dose type lookup DataSets and BindGrid rebuilds the grid over the
 * collection. The collection is shared state: the grid edits it in place, and the add button
 * appends to it and rebuilds the grid. Callers read the outcome through ButtonPressed, which
 * Display returns, and through PublicotherMedicationInfoCollection. The lookups must load before
 * BindGrid because its combo editors and viewers read them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading.Tasks;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.OtherMeds;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Solsalio.Client;

namespace Solsalio.Client
{
	/// <summary>
	/// Callers get ButtonPressed from Display rather than the form's DialogResult. Only the
	/// Dispense handler (Yes) and the Skip handler (No) set ButtonPressed, so it stays
	/// DialogResult.None if neither runs.
	/// </summary>
	public class DispenseOtherMeds : System.Windows.Forms.Form
	{
		#region FormData
		/// <summary>
		/// Host form cast from the SdiForm given to Display. It supplies the app object for code
		/// tables, CurrentPatientID for the suggestion fetch and CurrentDate for due checks, and it
		/// is passed on to the add-medications dialog.
		/// </summary>
		private MainForm						_mainForm = null;
		private Tortara.Framework.Controls.NGrid grdOtherMedications;
		private DialogResult					drButtonPressed;
		/// <summary>
		/// Filled from the host application's code tables in InitForm.
		/// </summary>
		private CodeTable						ctCodeTables;
		/// <summary>
		/// Collection the grid binds to and edits in place. Display replaces it with the caller's
		/// collection, and RebindControls may replace it again with a fetched one.
		/// </summary>
		private OtherMedicationInfoCollection	otherMedicationInfoCollection = new OtherMedicationInfoCollection();
		private bool							isLoading;
		/// <summary>
		/// Dose type lookup, replaced in LoadListsAndCombos by a fetched DataSet whose first table
		/// is renamed "Data". That is the member name the dose type combo editor and viewer read,
		/// using "id" as the stored value and description as the shown text.
		/// </summary>
		private DataSet							OtherMedsDoseTypesDS = new DataSet();
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		/// <summary>
		/// Drug type lookup, loaded and renamed the same way as the dose types and read by the drug
		/// type combo editor and viewer.
		/// </summary>
		private DataSet							OtherMedsDrugTypeDS = new DataSet();
		/// <summary>
		/// Patient given to Display; here it is only passed to the add-medications dialog.
		/// </summary>
		private int patientID;
		/// <summary>
		/// Each member's value, 0 to 11, indexes columnInfo in BindGrid, so the member order and
		/// count must match the 12-slot array.
		/// </summary>
		private enum gridColumns : int { colID, colPatientID, colDrugTypeID, colDoseTypeID, 
			                             colUnits, colFrequency, colLastDateGiven,
			                             colLastDoseTypeID, colLastUnits, colDispense, colFrequency_Description,colDirections }
		/// <summary>
		/// Set to 12 in BindGrid, one slot per gridColumns member.
		/// </summary>
		private int gridColumnCount = 0;
		private ColumnInfo[] columnInfo;
		/// <summary>
		/// Currency manager for the bound collection; its PositionChanged event keeps the grid's
		/// selected row in step with the current item.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cm;
		/// <summary>
		/// These bindings are created in RebindControls, each over one column of the bound
		/// collection.
		/// </summary>
		private System.Windows.Forms.Binding	cboDrugTypeBinding;
		private System.Windows.Forms.Binding	cboDoseTypeBinding;
		private System.Windows.Forms.Binding	txtUnitsBinding;
		private System.Windows.Forms.Binding	txtFrequencyBinding;
		private System.Windows.Forms.Binding	txtFrequencyDescriptionBinding;
		private System.Windows.Forms.Binding	txtDirectionsBinding;

		/// <summary>
		/// Name pushed onto, or recorded in, every TortaraException raised by this class.
		/// </summary>
		private string CLASS_NAME = "DispenseOtherMeds";
 
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NButton btnAddMedsForToday;
		private Tortara.Framework.Controls.NButton btnSkip;
		private Tortara.Framework.Controls.NButton btnDispense;

		public DispenseOtherMeds()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}
		/// <summary>
		/// Holds the host as a MainForm; Display sets it from the SdiForm it is given.
		/// </summary>
		protected MainForm MainSDIForm
		{
			get
			{
				return _mainForm;
			}

			set
			{
				_mainForm = value;
			}
		}
		/// <summary>
		/// Outcome of the dialog: Yes after a validated Dispense, No after Skip.
		/// </summary>
		public DialogResult ButtonPressed
		{
			get
			{
				return drButtonPressed;
			}
			set
			{
				drButtonPressed = value;
			}
		}
		/// <summary>
		/// Shows the form modally and blocks until Dispense or Skip closes it. Framework exceptions
		/// get this method pushed on their call stack, and any other exception is wrapped in a
		/// TortaraException.
		/// </summary>
		public DialogResult Display(SdiForm SdiForm, string sFormCaption, OtherMedicationInfoCollection pOtherMedicationInfoCollection,
			int pPatientID)
		{
			const string METHOD_NAME = "Display";
			try
			{
				// If SdiForm is not a MainForm, the cast throws an InvalidCastException, which the
				// general handler wraps.
				MainSDIForm = (MainForm)SdiForm;
				// Assigned before InitForm because RebindControls tests its count and
				// CheckDispensingNeeds ticks its rows.
				otherMedicationInfoCollection = pOtherMedicationInfoCollection;
				patientID = pPatientID;
				this.Text = sFormCaption;
				InitForm();
				// Blocks until a button handler closes the form, so everything read after this
				// reflects the user's edits.
				this.ShowDialog();
				return this.ButtonPressed;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}
		/// <summary>
		/// Returns the current collection, which can be a different instance from the one passed to
		/// Display if RebindControls fetched a replacement.
		/// </summary>
		public OtherMedicationInfoCollection PublicotherMedicationInfoCollection
		{
			get
			{
				return	otherMedicationInfoCollection;
			}
			set
			{
				otherMedicationInfoCollection = value;
			}
		}

		private void InitForm()
		{
			const string METHOD_NAME = "InitForm()";
			try
			{
				// The service calls below block the UI thread, so a wait cursor is shown; the
				// finally block restores it even when loading fails.
				this.Cursor = Cursors.WaitCursor;
				// Casting the host's app object throws if it is of another type; the general
				// handler wraps that.
				ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;
				this.isLoading = true;
				// Lookups load first because BindGrid builds combo editors over them.
				this.LoadListsAndCombos();
				BindGrid();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion
		#region Grid
		//Set column visibility and formats for data grid
		private void BindGrid()
		{
			const string METHOD_NAME = "BindGrid";
			try
			{
				// BeginInit and EndInit bracket the rebuild so the grid applies all column changes
				// together.
				grdOtherMedications.BeginInit();
				groupByRow1.Visible = false;
				grdOtherMedications.DataRowTemplate.FitHeightToEditors = true;
				// ResetGrid drops every column, so the named columns used below exist only after
				// RebindControls sets DataSource again.
				this.ResetGrid();
				this.UnbindControls();
				this.RebindControls();

				// Each slot records the database name, visibility, display index and width of one
				// gridColumns member. The grid below is configured directly by column name rather
				// than from this array.
				gridColumnCount = 12;
				columnInfo = new ColumnInfo[gridColumnCount];

				//Set Up Default Column order and visibility
				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex =	(int)gridColumns.colID;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = (int)gridColumns.colPatientID;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colDrugTypeID].columnDBName = "drug_type_id";
				columnInfo[(int)gridColumns.colDrugTypeID].columnVisible = false; 
				columnInfo[(int)gridColumns.colDrugTypeID].columnDisplayIndex = (int)gridColumns.colDrugTypeID;
				columnInfo[(int)gridColumns.colDrugTypeID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDrugTypeID].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colDoseTypeID].columnDBName = "dose_type_id";
				columnInfo[(int)gridColumns.colDoseTypeID].columnVisible = false;
				columnInfo[(int)gridColumns.colDoseTypeID].columnDisplayIndex = (int)gridColumns.colDoseTypeID;
				columnInfo[(int)gridColumns.colDoseTypeID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDoseTypeID].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colUnits].columnDBName = "units";
				columnInfo[(int)gridColumns.colUnits].columnVisible = true;
				columnInfo[(int)gridColumns.colUnits].columnDisplayIndex = (int)gridColumns.colUnits;
				columnInfo[(int)gridColumns.colUnits].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colUnits].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colFrequency].columnDBName = "frequency";
				columnInfo[(int)gridColumns.colFrequency].columnVisible = true;
				columnInfo[(int)gridColumns.colFrequency].columnDisplayIndex = (int)gridColumns.colFrequency;
				columnInfo[(int)gridColumns.colFrequency].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colFrequency].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colLastDateGiven].columnDBName = "last_date_given";
				columnInfo[(int)gridColumns.colLastDateGiven].columnVisible = true;
				columnInfo[(int)gridColumns.colLastDateGiven].columnDisplayIndex = (int)gridColumns.colLastDateGiven;
				columnInfo[(int)gridColumns.colLastDateGiven].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastDateGiven].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colLastDoseTypeID].columnDBName = "last_dose_type_id";
				columnInfo[(int)gridColumns.colLastDoseTypeID].columnVisible = false;
				columnInfo[(int)gridColumns.colLastDoseTypeID].columnDisplayIndex = (int)gridColumns.colLastDoseTypeID;
				columnInfo[(int)gridColumns.colLastDoseTypeID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastDoseTypeID].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colLastUnits].columnDBName = "last_units";
				columnInfo[(int)gridColumns.colLastUnits].columnVisible = true;
				columnInfo[(int)gridColumns.colLastUnits].columnDisplayIndex = (int)gridColumns.colLastUnits;
				columnInfo[(int)gridColumns.colLastUnits].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastUnits].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colDispense].columnDBName = "dispense";
				columnInfo[(int)gridColumns.colDispense].columnVisible = true;
				columnInfo[(int)gridColumns.colDispense].columnDisplayIndex = (int)gridColumns.colDispense;
				columnInfo[(int)gridColumns.colDispense].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDispense].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colFrequency_Description].columnDBName = "frequency_description";
				columnInfo[(int)gridColumns.colFrequency_Description].columnVisible = true;
				columnInfo[(int)gridColumns.colFrequency_Description].columnDisplayIndex = (int)gridColumns.colFrequency_Description;
				columnInfo[(int)gridColumns.colFrequency_Description].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colFrequency_Description].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colDirections].columnDBName = "directions";
				columnInfo[(int)gridColumns.colDirections].columnVisible = true;
				columnInfo[(int)gridColumns.colDirections].columnDisplayIndex = (int)gridColumns.colDirections;
				columnInfo[(int)gridColumns.colDirections].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDirections].columnDisplayWidthPercent = 0;
				
				// Hides the key columns. drug_type_id is hidden here but shown again further down
				// with a combo editor.
				grdOtherMedications.Columns["id"].Visible = false;
				grdOtherMedications.Columns["patient_id"].Visible = false;
				grdOtherMedications.Columns["drug_type_id"].Visible = false;
				grdOtherMedications.Columns["frequency"].Visible = false;
				grdOtherMedications.Columns["last_dose_type_id"].Visible = false;

				// The dispense check column goes first and stays editable, so the user can tick or
				// untick any row.
				grdOtherMedications.Columns["dispense"].Visible = true;
				grdOtherMedications.Columns["dispense"].Title = "Dispense";
				grdOtherMedications.Columns["dispense"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				grdOtherMedications.Columns["dispense"].VisibleIndex = 1;
				grdOtherMedications.Columns["dispense"].Width = 60;

				// The editor stores the row's "id" and shows its description, taken from the
				// "Data" table LoadListsAndCombos named.
				Xceed.Grid.Editors.ComboBoxEditor editorDrugType = new Xceed.Grid.Editors.ComboBoxEditor(OtherMedsDrugTypeDS, "Data",
					"id", "%description%");
				// Gives the editor's template control the framework's combo box style.
				XceedGridContainer.SetWinComboBoxStyle(editorDrugType.TemplateControl);
				grdOtherMedications.Columns["drug_type_id"].CellEditorManager = editorDrugType;
				Xceed.Grid.Viewers.ComboBoxViewer viewerDrugType = new Xceed.Grid.Viewers.ComboBoxViewer(OtherMedsDrugTypeDS, "Data",
					"id", "%description%");
				grdOtherMedications.Columns["drug_type_id"].CellViewerManager = viewerDrugType;
				grdOtherMedications.Columns["drug_type_id"].VisibleIndex = 3;
				grdOtherMedications.Columns["drug_type_id"].Width = 180;
				grdOtherMedications.Columns["drug_type_id"].Visible = true;
				grdOtherMedications.Columns["drug_type_id"].Title = "Drug Type";
				grdOtherMedications.Columns["drug_type_id"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				
				Xceed.Grid.Editors.ComboBoxEditor editorDoseType = new Xceed.Grid.Editors.ComboBoxEditor(OtherMedsDoseTypesDS, "Data",
					"id", "%description%");
				XceedGridContainer.SetWinComboBoxStyle(editorDoseType.TemplateControl);
				grdOtherMedications.Columns["dose_type_id"].CellEditorManager = editorDoseType;
				Xceed.Grid.Viewers.ComboBoxViewer viewerDoseType = new Xceed.Grid.Viewers.ComboBoxViewer(OtherMedsDoseTypesDS, "Data",
					"id", "%description%");
				grdOtherMedications.Columns["dose_type_id"].CellViewerManager = viewerDoseType;
				grdOtherMedications.Columns["dose_type_id"].VisibleIndex = 4;
				grdOtherMedications.Columns["dose_type_id"].Width = 180;
				grdOtherMedications.Columns["dose_type_id"].Visible = true;
				grdOtherMedications.Columns["dose_type_id"].Title = "Dose Type";
				grdOtherMedications.Columns["dose_type_id"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				
				// Numeric editor for units; btnDispense_Click still checks that each value is
				// present and not negative.
				Xceed.Grid.Editors.NumericEditor editorUnits = new Xceed.Grid.Editors.NumericEditor();

				grdOtherMedications.Columns["units"].Visible = true;
				grdOtherMedications.Columns["units"].Title = "Units";
				grdOtherMedications.Columns["units"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdOtherMedications.Columns["units"].VisibleIndex = 4;
				grdOtherMedications.Columns["units"].Width = 40;
				grdOtherMedications.Columns["units"].CellEditorManager = editorUnits;

				grdOtherMedications.Columns["last_date_given"].Visible = true;
				// "d" shows the short date pattern of the current culture.
				grdOtherMedications.Columns["last_date_given"].FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
				grdOtherMedications.Columns["last_date_given"].FormatSpecifier = "d";
				grdOtherMedications.Columns["last_date_given"].Title = "Last Date Given";
				grdOtherMedications.Columns["last_date_given"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdOtherMedications.Columns["last_date_given"].VisibleIndex = 5;
				grdOtherMedications.Columns["last_date_given"].Width = 125;
				// This column and the three below are read-only. Dispense, drug type, dose type
				// and units stay editable because ResetGrid cleared the grid-wide ReadOnly that
				// the designer sets.
				grdOtherMedications.Columns["last_date_given"].ReadOnly = true;

				grdOtherMedications.Columns["last_units"].Visible = true;
				grdOtherMedications.Columns["last_units"].Title = "Last Units";
				grdOtherMedications.Columns["last_units"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdOtherMedications.Columns["last_units"].VisibleIndex = 7;
				grdOtherMedications.Columns["last_units"].Width = 60;
				grdOtherMedications.Columns["last_units"].ReadOnly = true;

				grdOtherMedications.Columns["frequency_description"].Visible = true;
				grdOtherMedications.Columns["frequency_description"].Title = "Frequency Description";
				grdOtherMedications.Columns["frequency_description"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdOtherMedications.Columns["frequency_description"].VisibleIndex = 8;
				grdOtherMedications.Columns["frequency_description"].Width = 120;
				grdOtherMedications.Columns["frequency_description"].ReadOnly = true;

				grdOtherMedications.Columns["directions"].Visible = true;
				grdOtherMedications.Columns["directions"].Title = "Directions";
				grdOtherMedications.Columns["directions"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdOtherMedications.Columns["directions"].VisibleIndex = 9;
				grdOtherMedications.Columns["directions"].Width = 140;
				grdOtherMedications.Columns["directions"].ReadOnly = true;

				grdOtherMedications.EndInit();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}
		
		/// <summary>
		/// Empties the grid (bindings, columns and group templates) so that BindGrid can rebuild it
		/// from the data source.
		/// </summary>
		private void ResetGrid()
		{
			const string METHOD_NAME = "ResetGrid";
			try
			{
				grdOtherMedications.BeginInit();
				grdOtherMedications.DataBindings.Clear();
				grdOtherMedications.Columns.Clear();
				grdOtherMedications.GroupTemplates.Clear();
				// Overrides the designer's ReadOnly = true so that the editable columns accept
				// input.
				grdOtherMedications.ReadOnly = false;
				columnManagerRow1.AllowSort = true;
				grdOtherMedications.EndInit();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}
		/// <summary>
		/// Clears only the grid's DataBindings. In BindGrid it runs right after ResetGrid, which
		/// has already cleared them.
		/// </summary>
		public virtual void UnbindControls()
		{
			const string METHOD_NAME = "UnbindControls()";
			try
			{
				grdOtherMedications.DataBindings.Clear();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}
		/// <summary>
		/// Ticks the due rows, fills the collection when it is empty, binds it to the grid and
		/// wires the currency manager.
		/// </summary>
		private void RebindControls()
		{
			const string METHOD_NAME = "RebindControls";
			try
			{
				// Due checks run before any fetch, so fetched suggestions are not ticked on first
				// display. They are checked when BindGrid runs again after a medication is added.
				this.CheckDispensingNeeds();
				if(otherMedicationInfoCollection.Count <= 0)//If there are no other meds for todat - retrieve suggestions
				{
					// When the caller passes an empty collection, it is replaced by one fetched
					// for the main form's current patient, not the patientID given to Display.
					// Callers must read PublicotherMedicationInfoCollection afterwards rather than
					// keep their own reference. Calling .Result blocks the UI thread, and a
					// failure arrives as an AggregateException, so the general handler wraps it
					// rather than the TortaraException one.
					otherMedicationInfoCollection = Task.Run(() => { return OtherMedicationInfoCollectionServiceWrapper.GetOtherMedicationInfoCollection(MainSDIForm.CurrentPatientID); }).Result;
				}

				// Setting DataSource makes the grid generate its columns from the collection's
				// properties, and BindGrid then configures them by name.
				grdOtherMedications.DataSource = otherMedicationInfoCollection;
				cm = null;
				// The form's BindingContext supplies the currency manager that tracks the current
				// item of this collection.
				cm = (CurrencyManager)this.BindingContext[(OtherMedicationInfoCollection)grdOtherMedications.DataSource];
				cm.PositionChanged += new EventHandler(cm_PositionChanged);
				// SelectedValue is bound for the two id columns and Text for the others.
				cboDrugTypeBinding = new Binding("SelectedValue", (OtherMedicationInfoCollection)grdOtherMedications.DataSource,
					"drug_type_id");
				cboDoseTypeBinding = new Binding("SelectedValue", (OtherMedicationInfoCollection)grdOtherMedications.DataSource,
					"dose_type_id");
				txtUnitsBinding = new Binding("Text", (OtherMedicationInfoCollection)grdOtherMedications.DataSource,
					"units");
				txtFrequencyBinding = new Binding("Text", (OtherMedicationInfoCollection)grdOtherMedications.DataSource,
					"frequency");
				txtFrequencyDescriptionBinding = new Binding("Text", (OtherMedicationInfoCollection)grdOtherMedications.DataSource,
					"frequency_description");
				txtDirectionsBinding = new Binding("Text", (OtherMedicationInfoCollection)grdOtherMedications.DataSource,
					"directions");
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}
		/// <summary>
		/// Loads the two lookup DataSets through the service wrapper. Each .Result blocks until its
		/// call ends, and a failure arrives as an AggregateException for the general handler.
		/// </summary>
		private void LoadListsAndCombos()
		{
			const string METHOD_NAME = "LoadListsAndCombos";
			try
			{
				// get row in database;
				OtherMedsDoseTypesDS = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("other_meds_dose_types_retrieve_p", true); }).Result;
				// The table is renamed to "Data" because the combo editors and viewers in BindGrid
				// look it up by that name.
				OtherMedsDoseTypesDS.Tables[0].TableName = "Data";
				OtherMedsDrugTypeDS = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("other_meds_drug_type_retrieve_p", true); }).Result;
				OtherMedsDrugTypeDS.Tables[0].TableName = "Data";
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}
		#endregion
		#region Control Events

		/// <summary>
		/// Walks the current collection and ticks dispense on each row that is due.
		/// </summary>
		private void CheckDispensingNeeds()
		{
			const string METHOD_NAME = "CheckDispensingNeeds";
			try
			{
				foreach(var otherMedsRow in otherMedicationInfoCollection)
				{
					// Rows with no last date given, or with a frequency of zero or less, are never
					// ticked here. Convert.ToDateTime parses with the current culture, and a
					// string it cannot parse throws a FormatException that the general handler
					// wraps.
					if ((otherMedsRow.last_date_given != "") && (otherMedsRow.frequency > 0))
					{
						// Ticks a row when CommonMethods.DateDiff in days between the current date
						// and the due date is zero or negative. The due date is the last date given plus
						// frequency days, so a dose last given on the 1st with a frequency of 7 is
						// due on the 8th. This only ever sets dispense to true and never clears a
						// tick already on the row.
						if((CommonMethods.DateDiff(MainSDIForm.CurrentDate, (Convert.ToDateTime(otherMedsRow.last_date_given).AddDays(otherMedsRow.frequency)), "d")) <= 0)
						{
							otherMedsRow.dispense = true;
						}
					}
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception e)
			{
				throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}

		/// <summary>
		/// As an event handler it shows errors with Error.Show rather than rethrowing them.
		/// </summary>
		protected void cm_PositionChanged(Object sender, EventArgs e)
		{
			const string METHOD_NAME = "cm_PositionChanged()";
			try
			{
				// The old selection is cleared first, so at most one row is selected.
				grdOtherMedications.SelectedRows.Clear();
				// The bounds check skips selection when the position is -1 (empty list) or when
				// the grid has fewer data rows than the position.
				if(cm.Position >= 0 && grdOtherMedications.DataRows.Count > 0 && cm.Position < grdOtherMedications.DataRows.Count)
				{
					grdOtherMedications.SelectedRows.Add(grdOtherMedications.DataRows[cm.Position]);
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		} 

		/// <summary>
		/// Opens the add dialog, appends the chosen medication and rebuilds the grid.
		/// </summary>
		private void btnAddMedsForToday_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnAddMedsForToday_Click";
			try
			{
				AddAddtlMedsToday addAddtlMeds = new AddAddtlMedsToday();
				OtherMedicationInfo otherMedInfo = new OtherMedicationInfo();
				// Runs the modal add dialog for the patientID given to Display.
				otherMedInfo = addAddtlMeds.Display(MainSDIForm, "Select The Medication To Add", patientID);
				addAddtlMeds.Dispose();
				// A patient_id of 0 means nothing was chosen. Otherwise BindGrid rebinds the grown
				// collection and re-runs the due checks over all rows.
				if(otherMedInfo.patient_id != 0)
				{
					otherMedicationInfoCollection.Add(otherMedInfo);
					this.BindGrid();
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Validates the units on every row and requires at least one ticked row before closing
		/// with Yes.
		/// </summary>
		private void btnDispense_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnDispense_Click";
			try
			{
				int		iOtherMedsSelected = 0;
				// Every row is checked, ticked or not, and the first bad row stops the loop with a
				// message while the form stays open.
				if(grdOtherMedications.DataRows.Count > 0)
				{
					for(int i = 0; i < grdOtherMedications.DataRows.Count; i++)
					{
						// Convert.ToBoolean returns false for a null cell value, so an empty
						// dispense cell counts as unticked.
						if(Convert.ToBoolean(((CellRow)grdOtherMedications.DataRows[i]).Cells["dispense"].Value))
						{
							iOtherMedsSelected = 1;
						}
						// For example, units of "2" and then "-1": the first row passes, the
						// second shows the invalid units message and the method returns. A null
						// value makes ToString throw, and that error is shown by the general
						// handler.
						if(((CellRow)grdOtherMedications.DataRows[i]).Cells["units"].Value.ToString().Length > 0)
						{
							if(Convert.ToDouble(((CellRow)grdOtherMedications.DataRows[i]).Cells["units"].Value) >= 0)
							{
								continue;
							}
							else
							{
								MessageBox.Show("The units you have entered are invalid. You must enter a number equal to or greater than 0", "Invalid Units Amounts",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}
						}
						else
						{
							MessageBox.Show("You must enter a number for units", "Invalid Units Amount", 
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
				}
				// With no ticked row, or with an empty grid, the user is told to tick one or press
				// Skip, and the form stays open.
				if(iOtherMedsSelected == 0)
				{
					MessageBox.Show("You do not currently have any medications selected to dispense. Please choose a medication to dispense, or press the Skip button to not dispense any medications",
						"No Other Medications Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// Setting ButtonPressed before Close lets Display return Yes once ShowDialog
					// ends.
					ButtonPressed = DialogResult.Yes;
					this.Close();
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Closes without dispensing. Pressing Escape also lands here, because btnSkip is the
		/// form's CancelButton.
		/// </summary>
		private void btnSkip_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnSkip_Click";
			try
			{
				// The designer gives btnSkip a DialogResult of Cancel, but Display returns this No
				// value rather than the form's own result.
				ButtonPressed = DialogResult.No;
				this.Close();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components only when called with disposing true; the base form
			// is disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DispenseOtherMeds));
			this.grdOtherMedications = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.btnAddMedsForToday = new Tortara.Framework.Controls.NButton();
			this.btnSkip = new Tortara.Framework.Controls.NButton();
			this.btnDispense = new Tortara.Framework.Controls.NButton();
			((System.ComponentModel.ISupportInitialize)(this.grdOtherMedications)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// grdOtherMedications
			// 
			this.grdOtherMedications.AllowCellNavigation = true;
			this.grdOtherMedications.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdOtherMedications.CellEditorDisplayConditions = Xceed.Grid.CellEditorDisplayConditions.RowIsBeingEdited;
			this.grdOtherMedications.DataRowTemplate = this.dataRowTemplate1;
			this.grdOtherMedications.FixedHeaderRows.Add(this.groupByRow1);
			this.grdOtherMedications.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdOtherMedications.Location = new System.Drawing.Point(12, 8);
			this.grdOtherMedications.Name = "grdOtherMedications";
			this.grdOtherMedications.ReadOnly = true;
			this.grdOtherMedications.RowSelectorPane.Visible = false;
			this.grdOtherMedications.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdOtherMedications.SingleClickEdit = true;
			this.grdOtherMedications.Size = new System.Drawing.Size(926, 246);
			this.grdOtherMedications.TabIndex = 0;
			// 
			// btnAddMedsForToday
			// 
			this.btnAddMedsForToday.AssociatedLabel = null;
			this.btnAddMedsForToday.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnAddMedsForToday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddMedsForToday.Location = new System.Drawing.Point(12, 259);
			this.btnAddMedsForToday.Name = "btnAddMedsForToday";
			this.btnAddMedsForToday.Required = false;
			this.btnAddMedsForToday.Size = new System.Drawing.Size(129, 23);
			this.btnAddMedsForToday.TabIndex = 1;
			this.btnAddMedsForToday.Text = "&Add Meds For Today";
			this.btnAddMedsForToday.UseVisualStyleBackColor = true;
			this.btnAddMedsForToday.Click += new System.EventHandler(this.btnAddMedsForToday_Click);
			// 
			// btnSkip
			// 
			this.btnSkip.AssociatedLabel = null;
			this.btnSkip.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnSkip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSkip.Location = new System.Drawing.Point(782, 259);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Required = false;
			this.btnSkip.Size = new System.Drawing.Size(75, 23);
			this.btnSkip.TabIndex = 2;
			this.btnSkip.Text = "&Skip";
			this.btnSkip.UseVisualStyleBackColor = true;
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			// 
			// btnDispense
			// 
			this.btnDispense.AssociatedLabel = null;
			this.btnDispense.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnDispense.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDispense.Location = new System.Drawing.Point(863, 259);
			this.btnDispense.Name = "btnDispense";
			this.btnDispense.Required = false;
			this.btnDispense.Size = new System.Drawing.Size(75, 23);
			this.btnDispense.TabIndex = 3;
			this.btnDispense.Text = "&Dispense";
			this.btnDispense.UseVisualStyleBackColor = true;
			this.btnDispense.Click += new System.EventHandler(this.btnDispense_Click);
			// 
			// DispenseOtherMeds
			// 
			this.AcceptButton = this.btnDispense;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.btnSkip;
			this.ClientSize = new System.Drawing.Size(950, 285);
			this.Controls.Add(this.btnDispense);
			this.Controls.Add(this.btnSkip);
			this.Controls.Add(this.btnAddMedsForToday);
			this.Controls.Add(this.grdOtherMedications);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DispenseOtherMeds";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dispense Other Medications";
			this.ControlBox = false;
			((System.ComponentModel.ISupportInitialize)(this.grdOtherMedications)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
