/*
 * Maintains chart sections through a grid bound to a BindingSource over a ChartSectionCollection
 * fetched from a web API service wrapper, with detail controls mirroring the grid's current row.
 * Display runs InitForm, which builds the grid columns and binding source, fills the tab and type
 * combos, loads the list and sets control state, in that order. Picking a section type looks up a
 * procedure name in the database and fills the subtype combo from it. Save checks required fields
 * and tab-plus-sequence uniqueness against the loaded list, sends the section and reloads. The
 * shared _currentMode field decides which controls are locked and how a section is built.
 */
namespace Solsalio.Client
{
	#region USING STATEMENTS
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Reflection;
	using System.ComponentModel;
	using System.Data;
	using System.Collections;
	using System.Threading.Tasks;

	using Xceed.Grid;
	using Xceed.UI;
	using Tortara.Framework.Controls;
	using Tortara.Framework.Remote.Shared;
	using Tortara.Framework.Common;
	using Tortara.Framework.Common.Forms;
	using Tortara.Framework.WebAPI.Client.ServiceWrappers;
	using Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagement.PatientChart;
	using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
	using Tortara.Framework.ExceptionManagement;
	using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
	using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;
	#endregion
	
	/// <summary>
	/// Setup screen for chart sections. The grid lists every section, the details panel shows the
	/// current row, and the form switches between View, New and Edit modes. Each private method
	/// pushes its own name onto a TortaraException and rethrows it; only the event handlers and
	/// Display show the error to the user.
	/// </summary>
	public class PatientChartSectionSetup : MethCenteredSDIChildDoc
	{
		#region PRIVATE VARIABLES
        /// <summary>
        /// Taken by reflection from the declaring type, so it holds this class's runtime name. It
        /// is the class part of every call-stack entry pushed or wrapped below.
        /// </summary>
        private string CLASS_NAME = MethodBase.GetCurrentMethod().DeclaringType.Name;
		/// <summary>
		/// Decides which panels are locked and which buttons are enabled, whether a built section
		/// gets ID 0 (New) or the current row's ID, whether the subtype selection is cleared after
		/// a refill (New only), and whether Cancel closes the form (View). Nothing assigns it
		/// before InitForm's first SetControlsState, so at that point it holds the enum's default
		/// value.
		/// </summary>
		private Enumerators.FormModes _currentMode;
		/// <summary>
		/// Created in InitGrid and given a ChartSectionCollection in RefreshGrid. Several methods
		/// cast DataSource to ChartSectionCollection and Current to ChartSection, so they assume
		/// RefreshGrid has already run.
		/// </summary>
		private BindingSource _bindingSource;

		/// <summary>
		/// Designer container; Dispose releases it together with anything registered in it.
		/// </summary>
		private IContainer components;

		// GENERATOR-MODIFIABLE-VARIABLES-BEGIN - (declare protected)
		#region PROTECTED CONTROLS
		
		protected NPanel pnlGrid;
		/// <summary>
		/// Read-only, single-selection grid whose DataSource is _bindingSource, so clicking a row
		/// moves the binding source's Current and fires bindingSource_CurrentChanged.
		/// </summary>
		protected NGrid grdDetails;
		/// <summary>
		/// Row template for grdDetails; SubscribeToDoubleClick hooks the double-click of each of
		/// its cells to the Edit handler.
		/// </summary>
		protected Xceed.Grid.DataRow dataRow2;
		protected ColumnManagerRow columnManagerRow3;
		/// <summary>
		/// Holds New, Edit and Delete; SetControlsState locks the whole panel in New and Edit
		/// modes.
		/// </summary>
		protected NPanel pnlNewEditDelete;
		protected NButton btnDelete;
		protected NButton btnEdit;
		protected NButton btnNew;
		/// <summary>
		/// The detail controls live here. It is locked in View mode, and the required-field check
		/// resets and flags labels across this panel.
		/// </summary>
		protected NNicePanel pnlDetails;
		private NGroupBox grpDetails;
		private NLabel lblSectionSubtype;
		private NSimpleTextBox txtSectionDescription;
		private NLabel lblSectionDescription;
		private NStandardCombo cboChartSectionType;
		private NLabel lblChartSectionType;
		private NLabel lblChartTab;
		private NStandardCombo cboChartTab;
		protected NPanel pnlEnterCancel;
		protected NLabel lblRequired;
		protected NButton btnSave;
		protected NButton btnCancel;
		/// <summary>
		/// Filled per chart section type in RefreshSectionSubtype. Its item count decides whether a
		/// subtype is required, whether it is enabled, and whether the built section gets a subtype
		/// key ID of 0.
		/// </summary>
		private NStandardCombo cboSectionSubtype;
		private NLabel lblChartSectionSequence;
		/// <summary>
		/// Set to one decimal place in the designer, so sequences such as 2.5 are possible; the
		/// value travels as a double in ChartSection.
		/// </summary>
		private NNumericUpDown nudChartSectionSequence;

		#endregion
		#region PROTECTED VARIABLES
		
		#endregion
		// GENERATOR-MODIFIABLE-VARIABLES-END
		#endregion
		
		public PatientChartSectionSetup()
		{
			// Only builds the controls and wires their Click and SelectedIndexChanged handlers;
			// nothing is loaded until Display runs.
			InitializeComponent();
		}

		/// <summary>
		/// Entry point for showing the form; the arguments are not read. An exception from InitForm
		/// is shown to the user rather than thrown, so the form can stay open with only part of its
		/// set-up done.
		/// </summary>
		public override void Display(params string[] arguments)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                InitForm();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

		//METHODS
		#region PRIVATE METHODS

        private void InitForm()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Order matters below: InitGrid creates _bindingSource, which RefreshGrid fills;
                // the combos must be filled before RefreshGrid because RefreshDetails selects
                // combo items by their text; SetControlsState reads the binding source's Current,
                // so it comes last.
                IsPatientAware = false;
                InitGrid();
                InitCombos();
                RefreshGrid();
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		/// <summary>
		/// Adds one bound column per ChartSection property, matched by property name. The five
		/// user-facing columns come first, while the ID, procedure and loaded columns stay hidden
		/// but bound.
		/// </summary>
		private void InitGrid()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Chart Tab Column
                DataBoundColumn tabColumn = new DataBoundColumn("ChartTabName");
                tabColumn.Visible = true;
                tabColumn.VisibleIndex = 1;
                tabColumn.Width = 169;
                tabColumn.Title = "Chart Tab";
                grdDetails.Columns.Add(tabColumn);

                // Chart Section Type Column
                DataBoundColumn typeColumn = new DataBoundColumn("ChartSectionTypeDescription");
                typeColumn.Visible = true;
                typeColumn.VisibleIndex = 2;
                typeColumn.Width = 169;
                typeColumn.Title = "Chart Section Type";
                grdDetails.Columns.Add(typeColumn);

                // Chart Section Subtype Column
                DataBoundColumn subtypeColumn = new DataBoundColumn("ChartSectionSubTypeDescription");
                subtypeColumn.Visible = true;
                subtypeColumn.VisibleIndex = 3;
                subtypeColumn.Width = 169;
                subtypeColumn.Title = "Section Subtype";
                grdDetails.Columns.Add(subtypeColumn);

                // Chart Section Header Description Column
                DataBoundColumn descriptionColumn = new DataBoundColumn("SectionHeaderDescription");
                descriptionColumn.Visible = true;
                descriptionColumn.VisibleIndex = 4;
                descriptionColumn.Width = 169;
                descriptionColumn.Title = "Section Description";
                grdDetails.Columns.Add(descriptionColumn);

                // Chart Section Sequence Column
                DataBoundColumn chartSectionSequenceColumn = new DataBoundColumn("ChartSectionSequence");
                chartSectionSequenceColumn.Visible = true;
                chartSectionSequenceColumn.VisibleIndex = 5;
                chartSectionSequenceColumn.Width = 73;
                chartSectionSequenceColumn.Title = "Sequence";
                grdDetails.Columns.Add(chartSectionSequenceColumn);

                // Chart Section ID Column
                DataBoundColumn chartSectionIDColumn = new DataBoundColumn("ChartSectionID");
                chartSectionIDColumn.Visible = false;
                chartSectionIDColumn.VisibleIndex = 6;
                chartSectionIDColumn.Width = 165;
                chartSectionIDColumn.Title = "Chart Section ID";
                grdDetails.Columns.Add(chartSectionIDColumn);

                // Chart Section Type ID Column
                DataBoundColumn chartSectionTypeIDColumn = new DataBoundColumn("ChartSectionTypeID");
                chartSectionTypeIDColumn.Visible = false;
                chartSectionTypeIDColumn.VisibleIndex = 7;
                chartSectionTypeIDColumn.Width = 72;
                chartSectionTypeIDColumn.Title = "Chart Section Type ID";
                grdDetails.Columns.Add(chartSectionTypeIDColumn);

                // Chart Section Type Key ID Column
                DataBoundColumn chartSectionTypeKeyIDColumn = new DataBoundColumn("ChartSectionTypeKeyID");
                chartSectionTypeKeyIDColumn.Visible = false;
                chartSectionTypeKeyIDColumn.VisibleIndex = 8;
                chartSectionTypeKeyIDColumn.Width = 50;
                chartSectionTypeKeyIDColumn.Title = "Chart Section Type Key ID";
                grdDetails.Columns.Add(chartSectionTypeKeyIDColumn);

                // Chart Tab ID Column
                DataBoundColumn chartTabIDColumn = new DataBoundColumn("ChartTabID");
                chartTabIDColumn.Visible = false;
                chartTabIDColumn.VisibleIndex = 9;
                chartTabIDColumn.Width = 50;
                chartTabIDColumn.Title = "Chart Tab ID";
                grdDetails.Columns.Add(chartTabIDColumn);

                // SectionListRetrieveProcedure
                DataBoundColumn sectionListRetrieveProcedureColumn = new DataBoundColumn("SectionListRetrieveProcedure");
                sectionListRetrieveProcedureColumn.Visible = false;
                sectionListRetrieveProcedureColumn.VisibleIndex = 10;
                sectionListRetrieveProcedureColumn.Width = 50;
                sectionListRetrieveProcedureColumn.Title = "SectionLoaded";
                grdDetails.Columns.Add(sectionListRetrieveProcedureColumn);


                //SectionLoaded
                DataBoundColumn sectionLoadedColumn = new DataBoundColumn("SectionLoaded");
                sectionLoadedColumn.Visible = false;
                sectionLoadedColumn.VisibleIndex = 11;
                sectionLoadedColumn.Width = 50;
                sectionLoadedColumn.Title = "SectionLoaded";
                grdDetails.Columns.Add(sectionLoadedColumn);

                // The handler is attached before the binding source gets any data, so the first
                // load in RefreshGrid, and every later row change, repopulates the detail
                // controls.
                _bindingSource = new BindingSource();
                _bindingSource.CurrentChanged += new EventHandler(bindingSource_CurrentChanged);

                // Any existing data bindings on the grid are dropped before it is pointed at the
                // new binding source.
                grdDetails.DataBindings.Clear();
                grdDetails.DataSource = _bindingSource;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		/// <summary>
		/// Each combo is bound to a table with "id" as the value and a text column for display.
		/// Chart tabs are filtered with "active = 1"; section types are not filtered.
		/// CreateChartSectionFromDetails later reads column 0 of the selected DataRowView as the
		/// ID.
		/// </summary>
		private void InitCombos()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Chart Tabs dropdown
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "tab_name", "chart_tabs_t", cboChartTab, "active = 1", false, false);
            
                // Chart section types dropdown
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "chart_section_types_t", cboChartSectionType, null, false, false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Checks only the list already loaded into the grid, not the server. A clash needs the
        /// same tab ID and the same sequence on a section with a different ID, so an edited section
        /// does not clash with itself. Example: editing section 12 with tab 3 and sequence 2.0
        /// while section 15 also has tab 3 and sequence 2.0 shows the message, turns both labels
        /// red and returns false.
        /// </summary>
        private bool AreDetailsUnique()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                ChartSection aSection = CreateChartSectionFromDetails();
                // Sequences are compared as doubles converted from the up-down control's decimal,
                // so 2.5 and 2.5 match exactly.
                foreach (ChartSection section in (ChartSectionCollection)_bindingSource.DataSource)
                {
                    if (aSection.ChartTabID == section.ChartTabID 
                        && aSection.ChartSectionSequence == section.ChartSectionSequence
                        && aSection.ChartSectionID != section.ChartSectionID)
                    {
                        MessageBox.Show(String.Format("There is already a Chart Section for the {0} tab with Sequence {1}.{2}Please change Chart Tab or Chart Section Sequence and try again.",
                            aSection.ChartTabName
                            , aSection.ChartSectionSequence
                            , Environment.NewLine), "Validation Error", MessageBoxButtons.OK);
                        lblChartTab.ForeColor = Color.Firebrick;
                        lblChartSectionSequence.ForeColor = Color.Firebrick;
                        return false;
                    }
                }
                // Only the sequence label is reset here. When this runs through AreDetailsValid,
                // DoesDetailsHaveRequiredFields has already reset the tab label.
                lblChartSectionSequence.ForeColor = Color.Empty;

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		/// <summary>
		/// The &amp;&amp; short-circuits, so AreDetailsUnique, which reads the combo selections
		/// through CreateChartSectionFromDetails, runs only after the required-field check has
		/// passed.
		/// </summary>
		private bool AreDetailsValid()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                if(DoesDetailsHaveRequiredFields()
                    && AreDetailsUnique())
                {
                    return true;
                }

                return false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Discards pending edits without calling the server. The labels are cleared, the form
        /// returns to View, and the details are reloaded from the current row. After a cancelled
        /// New this is the row that was selected before New was pressed, or blanks if the list is
        /// empty.
        /// </summary>
        private void CancelRowChange()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                //Clear label colors
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblChartTab.ForeColor = Color.Empty;
                lblSectionSubtype.ForeColor = Color.Empty;
                lblChartSectionSequence.ForeColor = Color.Empty;
                lblRequired.Visible = false;

                _currentMode = Enumerators.FormModes.View;
                RefreshDetails();
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		/// <summary>
		/// Blanks the detail controls and sets the sequence back to 1. The subtype combo is not
		/// cleared directly. When the type combo's index actually changes to -1, its
		/// SelectedIndexChanged handler runs RefreshSectionSubtype, which unbinds the subtype list
		/// because no type text is selected.
		/// </summary>
		private void ClearDetails()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                cboChartTab.SelectedIndex = -1;

                cboChartSectionType.SelectedIndex = -1;

                txtSectionDescription.Text = String.Empty;

                nudChartSectionSequence.Value = 1;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
				
		/// <summary>
		/// Builds a ChartSection from the detail controls. The tab and type combos must have a
		/// selection: a null SelectedItem makes the DataRowView access throw, and that exception is
		/// wrapped and rethrown.
		/// </summary>
		private ChartSection CreateChartSectionFromDetails()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                // In New mode the ID is 0, so during the uniqueness check every loaded section
                // whose ID is not 0 counts as a possible duplicate. The tab name is the combo's
                // display text and is only used in the duplicate message. The subtype key ID is 0
                // when the subtype combo has no items.
                ChartSection aSection = new ChartSection
                {
                    ChartSectionID = _currentMode == Enumerators.FormModes.New ? 0 : ((ChartSection)_bindingSource.Current).ChartSectionID
                    , ChartTabID = Convert.ToInt32(((DataRowView)cboChartTab.SelectedItem).Row.ItemArray[0])
                    , ChartTabName = cboChartTab.GetItemText(cboChartTab.SelectedItem)
                    , ChartSectionTypeID = Convert.ToInt32(((DataRowView)cboChartSectionType.SelectedItem).Row.ItemArray[0])
                    , ChartSectionSequence = Convert.ToDouble(nudChartSectionSequence.Value)
                    , SectionHeaderDescription = txtSectionDescription.Text
                    , ChartSectionTypeKeyID = cboSectionSubtype.Items.Count == 0 ? 0 : Convert.ToInt32(((DataRowView)cboSectionSubtype.SelectedItem).Row.ItemArray[0])
                };

                return aSection;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Deletes the grid's current section after a Yes/No confirmation. No is a no-op. Delete is
        /// only reachable in View mode, because the New/Edit/Delete panel is locked otherwise.
        /// </summary>
        private void DeleteRow()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                //Confirm delete
                if(MessageBox.Show("Are you sure you want to delete this item?"
                    , "Confirm Delete"
                    , MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ChartSection aSection = (ChartSection)_bindingSource.Current;
                    // Stamps the current user's ID on the section before it is sent for deletion.
                    aSection.ModifiedBy = ((App)MainSDIForm.appObject).UserID;

                    // The wrapper call runs on a thread-pool task while the UI thread blocks on
                    // Result until it finishes. A failure surfaces from Result as an
                    // AggregateException, which the general catch wraps.
                    int result = Task.Run(() => ChartSectionCollectionServiceWrapper.DeleteChartSection(aSection)).Result;

                    //Refresh grid and details after delete
                    RefreshGrid();
                    // RefreshGrid has replaced the list by now, so these calls show the new
                    // current row, or blanks if the list is empty, and update which buttons are
                    // enabled.
                    RefreshDetails();
                    SetControlsState();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Clears every error colour first, then flags problems afresh, so labels from an earlier
        /// failed save do not linger. ResetLabel's result is negated, so a true result from it
        /// makes the data fail.
        /// </summary>
        private bool DoesDetailsHaveRequiredFields()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Clear label colors
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblChartTab.ForeColor = Color.Empty;
                lblSectionSubtype.ForeColor = Color.Empty;
                lblChartSectionSequence.ForeColor = Color.Empty;
                lblRequired.Visible = false;

                bool dataOK = !CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);

                // An empty text in the sequence box counts as missing even though the control
                // always holds a numeric Value.
                if (nudChartSectionSequence.Text.Length == 0)
                {
                    dataOK = false;
                    lblChartSectionSequence.ForeColor = Color.Firebrick;
                }

                // Section Subtype
                if (cboSectionSubtype.Items.Count > 0 && cboSectionSubtype.SelectedIndex == -1)
                {
                    dataOK = false;
                    lblSectionSubtype.ForeColor = Color.Firebrick;
                }

                if (!dataOK)
                {
                    lblRequired.Visible = true;
                }

                return dataOK;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Only switches the mode. The details already show the current row, because
        /// bindingSource_CurrentChanged keeps them in step.
        /// </summary>
        private void EditRow()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                _currentMode = Enumerators.FormModes.Edit;
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Looks up the selected section type by ID through chart_section_type_list_retrieve_p and
        /// returns the section_list_retrieve_procedure value of its first row, or an empty string
        /// when that value is DB null. The type combo must have a selection. An empty result set
        /// makes Rows[0] throw, and that exception is wrapped and rethrown.
        /// </summary>
        private string GetSubTypeProcedure()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                int selectedChartSectionTypeID = Convert.ToInt32(((DataRowView)cboChartSectionType.SelectedItem).Row.ItemArray[0]);
                ArrayList parameters = new ArrayList();
                parameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 20, ParameterDirection.Input, selectedChartSectionTypeID));

                // Like the other server calls, this blocks the UI thread on a thread-pool task
                // until the data set arrives.
                DataSet chartSectionTypeDS = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("chart_section_type_list_retrieve_p", false, parameters)).Result;
                System.Data.DataRow sectionTypeRow = chartSectionTypeDS.Tables[0].Rows[0];

                return sectionTypeRow.IsNull("section_list_retrieve_procedure") ? String.Empty : sectionTypeRow["section_list_retrieve_procedure"].ToString();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The mode is set before ClearDetails. Any subtype refresh that clearing triggers then
        /// runs its New-mode logic and its SetControlsState with details unlocked.
        /// </summary>
        private void NewRow()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                _currentMode = Enumerators.FormModes.New;
                ClearDetails();
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shows blanks when the loaded list is empty and otherwise copies the current row. It runs
        /// on every row change, after each reload, on cancel and after delete.
        /// </summary>
        private void RefreshDetails()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (((ChartSectionCollection)_bindingSource.DataSource).Count == 0)
                {
                    ClearDetails();
                }
                else
                {
                    SetDetailsFromSelectedRow();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Reloads every section from the server under a wait cursor. The cursor is reset in
        /// finally, even when the call fails.
        /// </summary>
        private void RefreshGrid()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                Cursor = Cursors.WaitCursor;
                ChartSectionCollection sectionCollection = Task.Run(() => ChartSectionCollectionServiceWrapper.GetChartSectionsForGrid()).Result;
                // Replacing the DataSource resets the binding source, which moves Current and
                // fires CurrentChanged, so the details follow the new list.
                _bindingSource.DataSource = sectionCollection;
                // Called after each reload. Because SubscribeToDoubleClick removes each handler
                // before adding it, repeated reloads leave one handler per template cell.
                SubscribeToDoubleClick();
                RefreshDetails();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the subtype list for the chosen section type. It is emptied first, so a type
        /// with no selection, or with no subtype procedure, leaves the subtype combo empty;
        /// SetControlsState then disables it in New or Edit mode.
        /// </summary>
        private void RefreshSectionSubtype()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                UnbindSectionSubtype();

                if (!String.IsNullOrEmpty(cboChartSectionType.GetItemText(cboChartSectionType.SelectedItem)))
                {
                    string subTypeProcName = GetSubTypeProcedure();
                    if (!String.IsNullOrEmpty(subTypeProcName))
                    {
                        // Fills the combo by running the looked-up procedure, showing
                        // "description" and keeping "id" as the value.
                        CommonMethods.FillBoundCombo(cboSectionSubtype, MainSDIForm.Server, subTypeProcName, "description", "id", false);

                        // A new entry starts with no subtype, so the required check forces an
                        // explicit choice. In the other modes SetDetailsFromSelectedRow picks the
                        // row's subtype after this refill.
                        if (_currentMode == Enumerators.FormModes.New)
                            cboSectionSubtype.SelectedIndex = -1;
                    }
                }
                // Runs after the refill so that, in New or Edit mode, the subtype combo's enabled
                // state matches its new item count.
                SetControlsState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Validates the entry, saves it, then reloads the grid and returns the form to View mode.
        /// If validation or the save fails, the form stays in edit mode with Save enabled again.
        /// </summary>
        private void SaveRowChange()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Disabled while the validation and the blocking save call run, so a second click
                // cannot send the same section twice.
                btnSave.Enabled = false;
                if (AreDetailsValid())
                {
                    ChartSection aSection = CreateChartSectionFromDetails();
                    // Stamps the current user's ID on the section before it is sent.
                    aSection.ModifiedBy = ((App)MainSDIForm.appObject).UserID;

                    int result = Task.Run(() => ChartSectionCollectionServiceWrapper.SaveChartSection(aSection)).Result;

                    // The mode is set to View before RefreshGrid. The detail and subtype refreshes
                    // triggered by the reload then run in View mode, and the finally block sees
                    // View and leaves Save disabled. If the save call throws, the mode is still
                    // New or Edit and finally re-enables Save.
                    _currentMode = Enumerators.FormModes.View;
                    RefreshGrid();
                    SetControlsState();
                }
                else
                {
                    btnSave.Enabled = true;
                    return;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                if (_currentMode != Enumerators.FormModes.View)
                    btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Applies _currentMode to the panels and buttons. In View, the grid is usable, the details
        /// are locked, New depends only on the add permission, and Edit and Delete also need a
        /// current row. In New and Edit, the grid and the New/Edit/Delete panel are locked and Save
        /// depends on the save permission. Any other mode changes nothing.
        /// </summary>
        private void SetControlsState()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                switch (_currentMode)
                {
                    case Enumerators.FormModes.View:
                        CommonMethods.LockControls(pnlGrid, false); //unlock
                        CommonMethods.LockControls(pnlDetails, true); //lock

                        // Current is null when the loaded list is empty, which disables Edit and
                        // Delete.
                        bool noSelectedRow = ((ChartSection)_bindingSource.Current) == null;

                        // View sets the three buttons' Enabled values directly; it does not call
                        // LockControls on their panel.
                        btnNew.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, base.SecurityObjectID);                        
                        btnEdit.Enabled = (!noSelectedRow) && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, base.SecurityObjectID);
                        btnDelete.Enabled = (!noSelectedRow) && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, base.SecurityObjectID);
                        btnSave.Enabled = false;
                        // Cancel doubles as Close in View mode; btnCancel_Click chooses its action
                        // from the same mode.
                        btnCancel.Text = "Close";
                        break;
                    case Enumerators.FormModes.New:
                    case Enumerators.FormModes.Edit:
                        CommonMethods.LockControls(pnlGrid, true); //lock
                        CommonMethods.LockControls(pnlDetails, false); //unlock
                        // Unlocking the details would otherwise leave an empty subtype combo
                        // usable, so it is disabled when the chosen type has no subtypes.
                        if (cboSectionSubtype.Items.Count == 0)
                            cboSectionSubtype.Enabled = false;

                        CommonMethods.LockControls(pnlNewEditDelete, true); //lock
                        btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, base.SecurityObjectID);
                        btnCancel.Text = "Cancel";
                        break;
                    default:
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Copies the current row into the controls by matching display text, not IDs;
        /// FindStringExact returns the first exact match, or -1 for no selection. Order matters:
        /// setting the type index fires SelectedIndexChanged, which refills the subtype combo for
        /// that type, and only then can the row's subtype description be found in it.
        /// </summary>
        private void SetDetailsFromSelectedRow()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                ChartSection aSection = (ChartSection)_bindingSource.Current;

                cboChartTab.SelectedIndex = cboChartTab.FindStringExact(aSection.ChartTabName);
                cboChartSectionType.SelectedIndex = cboChartSectionType.FindStringExact(aSection.ChartSectionTypeDescription);
                // The stored double is converted back to decimal for the up-down control; a value
                // outside the control's Minimum/Maximum would throw.
                nudChartSectionSequence.Value = Convert.ToDecimal(aSection.ChartSectionSequence);
                txtSectionDescription.Text = aSection.SectionHeaderDescription;
                cboSectionSubtype.SelectedIndex = cboSectionSubtype.FindStringExact(aSection.ChartSectionSubTypeDescription);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
		#endregion
		
		#region PROTECTED METHODS

        /// <summary>
        /// Makes double-clicking any cell of a row act like the Edit button. Each handler is
        /// removed before it is added, so repeated calls from RefreshGrid never stack duplicates.
        /// </summary>
        protected void SubscribeToDoubleClick()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                foreach (DataCell cell in grdDetails.DataRowTemplate.Cells)
                {
                    cell.DoubleClick -= new EventHandler(btnEdit_Click);
                    cell.DoubleClick += new EventHandler(btnEdit_Click);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The DataSource must be cleared before Items.Clear, because WinForms does not allow the
        /// Items collection of a data-bound combo to be changed.
        /// </summary>
        private void UnbindSectionSubtype()
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                cboSectionSubtype.DataSource = null;
                cboSectionSubtype.Items.Clear();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		#endregion
		
		// EVENT HANDLERS
		#region BINDING SOURCE EVENT HANDLERS
		private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Runs whenever the binding source's Current changes, including when RefreshGrid
                // replaces the list. As an event handler it shows errors instead of rethrowing
                // them.
                RefreshDetails();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
		#endregion
		#region BUTTON EVENT HANDLERS
		/// <summary>
		/// In View mode the button reads "Close" and closes the form through the base Close
		/// overload, passing the form's Tag as a string. In New or Edit mode it reads "Cancel" and
		/// discards the pending changes.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (_currentMode == Enumerators.FormModes.View)
                {
                    this.Close(Tag.ToString());
                }
                else
                {
                    CancelRowChange();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Confirmation, the server call and the refresh are all inside DeleteRow; this handler
        /// only shows any error.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                DeleteRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Also wired to grid cell double-clicks. The Enabled check stops a double-click from
        /// entering Edit when there is no current row, edit permission is missing, or the form is
        /// already in New or Edit.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (!btnEdit.Enabled)
                    return;
                EditRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Focus moves to the tab combo, the first detail field, once New mode has unlocked the
        /// details.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                NewRow();
                cboChartTab.Focus();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// All validation and saving happen in SaveRowChange; this handler only shows errors that
        /// escape it.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                SaveRowChange();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
		#endregion
		#region COMBO EVENT HANDLERS
		/// <summary>
		/// Fires for user picks and for programmatic index changes made by ClearDetails and
		/// SetDetailsFromSelectedRow, so the subtype list is refilled in every case.
		/// </summary>
		private void cboChartSectionType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            try
            {
                RefreshSectionSubtype();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
		#endregion
		// GENERATOR-MODIFIABLE-MEMBERS-BEGIN
		#region BASE OVERRIDES
		protected override void Dispose(bool disposing) 
		{
		    // Designer components are released only on an explicit dispose, not during
		    // finalization.
		    if(disposing && components != null)
		    {
		        components.Dispose();
		    }
		    base.Dispose(disposing);
		}
		#endregion
		#region COMPONENT DESIGNER GENERATED CODE
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.nudChartSectionSequence = new Tortara.Framework.Controls.NNumericUpDown();
            this.lblChartSectionSequence = new Tortara.Framework.Controls.NLabel();
            this.cboSectionSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.txtSectionDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSectionDescription = new Tortara.Framework.Controls.NLabel();
            this.cboChartSectionType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblChartSectionType = new Tortara.Framework.Controls.NLabel();
            this.lblChartTab = new Tortara.Framework.Controls.NLabel();
            this.lblSectionSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboChartTab = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChartSectionSequence)).BeginInit();
            this.pnlEnterCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 283);
            this.pnlGrid.TabIndex = 31;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRow2;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(0, 0);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 283);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 291);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 33);
            this.pnlNewEditDelete.TabIndex = 32;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(162, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(81, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Insert;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            // 
            // 
            // 
            this.pnlDetails.ContainerImage.Alignment = System.Drawing.ContentAlignment.BottomRight;
            this.pnlDetails.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.pnlDetails.ContainerImage.Image = null;
            this.pnlDetails.ContainerImage.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            this.pnlDetails.ContainerImage.Transparency = 50;
            this.pnlDetails.Controls.Add(this.grpDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            // 
            // 
            // 
            this.pnlDetails.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.pnlDetails.FooterImage.Image = null;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.pnlDetails.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.Pdox16;
            this.pnlDetails.HeaderImage.Image = null;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 324);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 133);
            // 
            // 
            // 
            this.pnlDetails.Style.ContainerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            this.pnlDetails.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Style.ContainerStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.pnlDetails.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.Normal;
            this.pnlDetails.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Center;
            this.pnlDetails.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            this.pnlDetails.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.None;
            this.pnlDetails.Style.ContainerStyle.FlashItemBackColor = System.Drawing.Color.Red;
            this.pnlDetails.Style.ContainerStyle.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pnlDetails.Style.ContainerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDetails.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
            this.pnlDetails.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rounded6;
            this.pnlDetails.Style.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            this.pnlDetails.Style.FooterStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            this.pnlDetails.Style.FooterStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            this.pnlDetails.Style.FooterStyle.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            this.pnlDetails.Style.FooterStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            this.pnlDetails.Style.FooterStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            this.pnlDetails.Style.FooterStyle.FlashForeColor = System.Drawing.Color.White;
            this.pnlDetails.Style.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlDetails.Style.FooterStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            this.pnlDetails.Style.FooterStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            this.pnlDetails.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            this.pnlDetails.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            this.pnlDetails.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            this.pnlDetails.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.None;
            this.pnlDetails.Style.HeaderStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            this.pnlDetails.Style.HeaderStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            this.pnlDetails.Style.HeaderStyle.FlashForeColor = System.Drawing.Color.White;
            this.pnlDetails.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.pnlDetails.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            this.pnlDetails.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            this.pnlDetails.TabIndex = 33;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.nudChartSectionSequence);
            this.grpDetails.Controls.Add(this.lblChartSectionSequence);
            this.grpDetails.Controls.Add(this.cboSectionSubtype);
            this.grpDetails.Controls.Add(this.txtSectionDescription);
            this.grpDetails.Controls.Add(this.cboChartSectionType);
            this.grpDetails.Controls.Add(this.lblSectionDescription);
            this.grpDetails.Controls.Add(this.lblChartSectionType);
            this.grpDetails.Controls.Add(this.lblChartTab);
            this.grpDetails.Controls.Add(this.lblSectionSubtype);
            this.grpDetails.Controls.Add(this.cboChartTab);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(11, 6);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(748, 115);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            this.grpDetails.WidthFactor = 1D;
            // 
            // nudChartSectionSequence
            // 
            this.nudChartSectionSequence.AssociatedLabel = this.lblChartSectionSequence;
            this.nudChartSectionSequence.DecimalPlaces = 1;
            this.nudChartSectionSequence.IsDirty = false;
            this.nudChartSectionSequence.Location = new System.Drawing.Point(532, 50);
            this.nudChartSectionSequence.Name = "nudChartSectionSequence";
            this.nudChartSectionSequence.Required = true;
            this.nudChartSectionSequence.Size = new System.Drawing.Size(37, 20);
            this.nudChartSectionSequence.TabIndex = 7;
            // 
            // lblChartSectionSequence
            // 
            this.lblChartSectionSequence.AssociatedLabel = null;
            this.lblChartSectionSequence.IsDataLabel = false;
            this.lblChartSectionSequence.Location = new System.Drawing.Point(393, 52);
            this.lblChartSectionSequence.Name = "lblChartSectionSequence";
            this.lblChartSectionSequence.Required = false;
            this.lblChartSectionSequence.Size = new System.Drawing.Size(133, 16);
            this.lblChartSectionSequence.TabIndex = 72;
            this.lblChartSectionSequence.Text = "Chart Section Sequence:";
            // 
            // cboSectionSubtype
            // 
            this.cboSectionSubtype.AssociatedLabel = null;
            this.cboSectionSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSectionSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSectionSubtype.FormattingEnabled = true;
            this.cboSectionSubtype.IsDirty = false;
            this.cboSectionSubtype.Location = new System.Drawing.Point(129, 81);
            this.cboSectionSubtype.Name = "cboSectionSubtype";
            this.cboSectionSubtype.Required = false;
            this.cboSectionSubtype.Size = new System.Drawing.Size(201, 21);
            this.cboSectionSubtype.TabIndex = 5;
            // 
            // txtSectionDescription
            // 
            this.txtSectionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSectionDescription.AssociatedLabel = this.lblSectionDescription;
            this.txtSectionDescription.HiddenText = "";
            this.txtSectionDescription.IsDirty = false;
            this.txtSectionDescription.Location = new System.Drawing.Point(532, 17);
            this.txtSectionDescription.Name = "txtSectionDescription";
            this.txtSectionDescription.Required = true;
            this.txtSectionDescription.ShowCutCopyPasteContextMenu = false;
            this.txtSectionDescription.Size = new System.Drawing.Size(201, 20);
            this.txtSectionDescription.TabIndex = 6;
            this.txtSectionDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtSectionDescription.UnderlineYOffset = 0;
            // 
            // lblSectionDescription
            // 
            this.lblSectionDescription.AssociatedLabel = null;
            this.lblSectionDescription.AutoSize = true;
            this.lblSectionDescription.IsDataLabel = false;
            this.lblSectionDescription.Location = new System.Drawing.Point(393, 20);
            this.lblSectionDescription.Name = "lblSectionDescription";
            this.lblSectionDescription.Required = false;
            this.lblSectionDescription.Size = new System.Drawing.Size(102, 13);
            this.lblSectionDescription.TabIndex = 68;
            this.lblSectionDescription.Text = "Section Description:";
            // 
            // cboChartSectionType
            // 
            this.cboChartSectionType.AssociatedLabel = this.lblChartSectionType;
            this.cboChartSectionType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboChartSectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChartSectionType.FormattingEnabled = true;
            this.cboChartSectionType.IsDirty = false;
            this.cboChartSectionType.Location = new System.Drawing.Point(129, 49);
            this.cboChartSectionType.Name = "cboChartSectionType";
            this.cboChartSectionType.Required = true;
            this.cboChartSectionType.Size = new System.Drawing.Size(201, 21);
            this.cboChartSectionType.TabIndex = 4;
            this.cboChartSectionType.SelectedIndexChanged += new System.EventHandler(this.cboChartSectionType_SelectedIndexChanged);
            // 
            // lblChartSectionType
            // 
            this.lblChartSectionType.AssociatedLabel = null;
            this.lblChartSectionType.IsDataLabel = false;
            this.lblChartSectionType.Location = new System.Drawing.Point(6, 52);
            this.lblChartSectionType.Name = "lblChartSectionType";
            this.lblChartSectionType.Required = false;
            this.lblChartSectionType.Size = new System.Drawing.Size(117, 16);
            this.lblChartSectionType.TabIndex = 65;
            this.lblChartSectionType.Text = "Chart Section Type:";
            // 
            // lblChartTab
            // 
            this.lblChartTab.AssociatedLabel = null;
            this.lblChartTab.IsDataLabel = false;
            this.lblChartTab.Location = new System.Drawing.Point(6, 20);
            this.lblChartTab.Name = "lblChartTab";
            this.lblChartTab.Required = false;
            this.lblChartTab.Size = new System.Drawing.Size(117, 16);
            this.lblChartTab.TabIndex = 0;
            this.lblChartTab.Text = "Chart Tab:";
            // 
            // lblSectionSubtype
            // 
            this.lblSectionSubtype.AssociatedLabel = null;
            this.lblSectionSubtype.IsDataLabel = false;
            this.lblSectionSubtype.Location = new System.Drawing.Point(6, 84);
            this.lblSectionSubtype.Name = "lblSectionSubtype";
            this.lblSectionSubtype.Required = false;
            this.lblSectionSubtype.Size = new System.Drawing.Size(117, 16);
            this.lblSectionSubtype.TabIndex = 58;
            this.lblSectionSubtype.Text = "Section Subtype:";
            // 
            // cboChartTab
            // 
            this.cboChartTab.AssociatedLabel = this.lblChartTab;
            this.cboChartTab.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboChartTab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChartTab.FormattingEnabled = true;
            this.cboChartTab.IsDirty = false;
            this.cboChartTab.Location = new System.Drawing.Point(129, 17);
            this.cboChartTab.Name = "cboChartTab";
            this.cboChartTab.Required = true;
            this.cboChartTab.Size = new System.Drawing.Size(201, 21);
            this.cboChartTab.TabIndex = 3;
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 457);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 33);
            this.pnlEnterCancel.TabIndex = 34;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(3, 10);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 16;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Accept;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(612, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PatientChartSectionSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PatientChartSectionSetup";
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChartSectionSequence)).EndInit();
            this.pnlEnterCancel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		// GENERATOR-MODIFIABLE-MEMBERS-END
	}
}
