/* Stored Procedures referenced
--drug_screen_retrieve_p
--drug_screen_save_p
--drug_screen_delete_p
*/

using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xceed.Grid;

using Solsalio.Common.Forms;

using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.DrugScreen.DrugScreens;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Billing.Shared;






using Keyoti.RapidSpell;
using Tortara.Framework.Controls;
using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for DrugScreenResults.
	/// </summary>
	public class DrugScreenResults : BaseNewEditForm,ISolsalioForm
	{
        #region Controls
        private NLabel lblTestDate;
        private NLabel lblDrugTestType;
        private NLabel lblDrugType;
        private NLabel lblOther;
        private NCheckBox chkObserved;
        private NSimpleTextBox txtOther;
        private NCheckedListBox clstDrugTypes;
        private NPanel pnlDetailsLeft;
        private NPanel pnlDetailsLeftRight;
        private NPanel pnlDetailsLeftLeft;
        private NPanel pnlDetailsRight;
        private NJanusCalendar dteTestDate;
        private NStandardCombo cboDrugTestType;
        private NPanel nPanel1;
        private NStandardCombo cboEvent;
        private NLabel lblEvent;
        #endregion

        /// <summary>
        /// Reports this form as patient-aware, so it is tied to the patient on the main SDI form.
        /// </summary>
        public override bool IsPatientAware { get { return true; } }

		#region Global Data Items
		/// <summary>
		/// Designer container; Dispose releases it only when it has been created.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Class name pushed onto every TortaraException call stack built in this class, together
        /// with the method name of each handler.
        /// </summary>
        private string CLASS_NAME = "DrugScreenResults";
        /// <summary>
        /// Id of the drug screen row asked for by a third Display or RefreshScreen argument; the
        /// grid row whose id column equals it is selected and opened for editing.
        /// </summary>
        private int piDrugScreenId = 0;
        private DataSet _reportDefinition;
        private DataSet _dsReportSignatureParams;


        #endregion

        private NButton btnInfo;
        /// <summary>
        /// Viewer for the has_document_linked column, created empty at the start of Display and
        /// then replaced by the linked PDF viewer.
        /// </summary>
        private Tortara.Framework.Common.Forms.Grid.ImageViewer cellImageViewer = null;
        /// <summary>
        /// Viewer for the is_acceptable column; Display replaces it with one built for the
        /// facility's acceptable/unacceptable setting.
        /// </summary>
        private Tortara.Framework.Common.Forms.Grid.ImageViewer dsCellImageViewer = null;
        /// <summary>
        /// Bound to the acceptable_status_overridden_by_user column in InitForm; after a save its
        /// stored value decides the override flag sent to the acceptable status service.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkOverrideAccUnStatus;
        private Tortara.Framework.Controls.NPanel nPanel2;
        private Tortara.Framework.Controls.NJanusCalendar dteDateRecieved;
        private Tortara.Framework.Controls.NLabel lblDateRecieved;

        //***********************************************************************
        //*****       C L A S S   C O N S T R U C T O R S   A N D   D E S T R U C T O R S    ***********
        //***********************************************************************
        /// <summary>
        /// constructor.
        /// </summary>
        public DrugScreenResults()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        /// Overload Dispose to Explicitly release resources (unmanaged and managed) when simply releasing the object does not
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources go only when disposing is true, that is, from an explicit Dispose
            // call rather than from finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is disposed after the local container, so controls the base class
            // owns stay alive while components releases its own.
            base.Dispose(disposing);
        }
        #region Initialization and Other Class Scope Methods
        //***********************************************************************
        //*****       I N I T I A L I Z A T I O N   A N D   O T H E R methods That Work within class   ***********
        //***********************************************************************
        /// <summary>
		/// Shows the screen for the patient passed in the first argument.
        /// A third argument holds the drug screen to select for editing.
		/// </summary>
		public override void Display(params string[]arguments)
		{
            // Name recorded in the exception call stack if any step below fails.
            string methodName = "Display()";

			// Every failure is wrapped in or tagged as a TortaraException and rethrown, so the
			// caller decides how to show it; the finally block still makes pnlMain visible again.
			try
			{
                //Initialize cell image viewer
                cellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);


                // Placeholder viewers are created first so both fields hold an object before
                // InitForm and the retrieve run; both are replaced further down.
                dsCellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);

                // The report id is stored once here, and PrintDSResults passes it to the global
                // parameter lookup and the print selector.
                reportID = (int)Solsalio.ClientReports.Report17; // Drug Screen, Client Report.

                // The detail area stays hidden while the combos, columns and rows load, which
                // keeps half-built controls out of view; the finally block shows it again.
                this.pnlMain.Visible = false;
                
				//Show the screen
                base.Show();
			
				//init combos and stuff
				this.InitForm();			

				//Stick arguments into PatientID;
                if (arguments.Length > 0)
                {
                    // The first argument is the patient id as text; Int32.Parse throws on
                    // non-numeric text, and the general catch wraps that error.
                    if (arguments[0] != null) this.PatientID = Int32.Parse(arguments[0]);
                }

				//Refresh Screen
                RetrieveData(PatientID, null);

                //In there is no data, init information
                if (dataSet.Tables[0].Rows.Count == 0)
				{
                    // With no drug screens on file for this patient, the date and both combos are
                    // blanked, so the detail panel holds no leftover designer or previous values.
                    this.dteTestDate.BindableValue = DBNull.Value;
					this.cboDrugTestType.SelectedIndex = -1;
					this.cboEvent.SelectedIndex = -1;
				}

                //Init Grid
                this.InitGrid();

                // The linked PDF viewer has to be built after InitGrid, because InitGrid rebuilds
                // the grid columns that receive it.
                cellImageViewer = Solsalio.Common.Forms.Common.InitLinkedPdfCellViewer();

                // The column is found by its database name, so it must match the columnDBName set
                // for colHasDocument in InitForm.
                this.grdDetails.Columns["has_document_linked"].CellViewer = cellImageViewer;

                // Puts the PDF double-click handler back on the document cell after the grid has
                // been rebuilt.
                AssignCellEventHandlers();

                //For drug screens, we don't want the acceptable/unacceptable status to show if the feature is turned off at the facility level
                if (((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference(548))
                {
                    //Init Drug Screen Acceptable Status  cell Viewer
                    dsCellImageViewer = Solsalio.Common.Forms.Common.InitAcceptableUnacceptableDSResultCellViewer(true);
                }
                else
                {
                    // With the facility setting off, the viewer is built with false, so the
                    // acceptable/unacceptable status does not show in the grid.
                    dsCellImageViewer = Solsalio.Common.Forms.Common.InitAcceptableUnacceptableDSResultCellViewer(false);
                }

                // is_acceptable is the columnDBName set for colIsAcceptable, which shows at
                // display index 1.
                this.grdDetails.Columns["is_acceptable"].CellViewer = dsCellImageViewer;

                // A third argument is honoured only when the array holds exactly three entries;
                // shorter calls just show the whole list.
                if (arguments.Length == 3)
                {
                    if (arguments[2] != null)
                    {
                        //We want to isolate only 1 row selected.
                        piDrugScreenId = Convert.ToInt32(arguments[2]);
                        // The selection is cleared first so that only the row matching
                        // piDrugScreenId ends up selected.
                        this.grdDetails.SelectedRows.Clear();
                        for (int i = 0; i < this.grdDetails.DataRows.Count; i++)
                        {
                            // Cells[0] is colID, the id column; its value is parsed from text, so
                            // a row id of 42 matches a third argument of "42" or 42.
                            if (piDrugScreenId == Int32.Parse(this.grdDetails.DataRows[i].Cells[0].Value.ToString()))
                            {
                                this.grdDetails.CurrentRow = this.grdDetails.DataRows[i];
                                this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[i]);
                                // EditRow is called on the matching row, so the screen opens with
                                // that drug screen already in edit mode.
                                base.EditRow();
                            }
                        }
                    }
                }            
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }

        public override void Display(params object[] arguments)
        {
            // This overload takes object arguments laid out as in SearchDisplay and
            // RefreshScreen(object[]): the patient id is at index 1 and an optional drug screen id
            // at index 2.
            string methodName = "Display()";

			// Errors are rethrown as TortaraException, as in the string overload, and the finally
			// block shows pnlMain again.
			try
			{
                //Initialize cell image viewer
                cellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);


                dsCellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);

                // Same report id as the string overload, read later by PrintDSResults.
                reportID = (int)Solsalio.ClientReports.Report17; // Drug Screen, Client Report.

                // Hidden during load and shown again in finally, whatever the outcome.
                this.pnlMain.Visible = false;
                
				//Show the screen
                base.Show();
			
				//init combos and stuff
				this.InitForm();			

				//Stick arguments into PatientID;
                if (arguments.Length > 0)
                {
                    // Argument 1 holds the patient id here.
                    if (arguments[1] != null) this.PatientID = Convert.ToInt32(arguments[1]);
                }

                //Stick patientID into SDI form, will be used to see if form has changed.
                this.MainSDIForm.SetPatient(Convert.ToInt32(arguments[1]));

				//Refresh Screen
                RetrieveData(PatientID, null);

                //In there is no data, init information
                if (dataSet.Tables[0].Rows.Count == 0)
				{
                    // The no-data reset matches the string overload, blanking the date and both
                    // combos for a patient with no drug screens.
                    this.dteTestDate.BindableValue = DBNull.Value;
					this.cboDrugTestType.SelectedIndex = -1;
					this.cboEvent.SelectedIndex = -1;
				}

                //Init Grid
                this.InitGrid();

                // Built after InitGrid so the viewer lands on the rebuilt column.
                cellImageViewer = Solsalio.Common.Forms.Common.InitLinkedPdfCellViewer();

                this.grdDetails.Columns["has_document_linked"].CellViewer = cellImageViewer;
                // The double-click handler is bound again after every grid rebuild.
                AssignCellEventHandlers();

                //For drug screens, we don't want the acceptable/unacceptable status to show if the feature is turned off at the facility level
                if (((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference(548))
                {
                    //Init Drug Screen Acceptable Status  cell Viewer
                    dsCellImageViewer = Solsalio.Common.Forms.Common.InitAcceptableUnacceptableDSResultCellViewer(true);
                }
                else
                {
                    // False hides the acceptable/unacceptable status when the facility setting is
                    // off.
                    dsCellImageViewer = Solsalio.Common.Forms.Common.InitAcceptableUnacceptableDSResultCellViewer(false);
                }

                this.grdDetails.Columns["is_acceptable"].CellViewer = dsCellImageViewer;

                // As in the string overload, index 2 names the drug screen to open and is read
                // only when exactly three arguments are passed.
                if (arguments.Length == 3)
                {
                    if (arguments[2] != null)
                    {
                        //We want to isolate only 1 row selected.
                        piDrugScreenId = Convert.ToInt32(arguments[2]);
                        // Clearing first leaves exactly the matching row selected.
                        this.grdDetails.SelectedRows.Clear();
                        for (int i = 0; i < this.grdDetails.DataRows.Count; i++)
                        {
                            // Compares the requested id with colID, the first cell of each grid
                            // row.
                            if (piDrugScreenId == Int32.Parse(this.grdDetails.DataRows[i].Cells[0].Value.ToString()))
                            {
                                this.grdDetails.CurrentRow = this.grdDetails.DataRows[i];
                                this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[i]);
                                // Puts the matched row into edit mode in the detail panel.
                                base.EditRow();
                            }
                        }
                    }
                }            
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        
        /// <summary>
        /// Set the acceptable status for a given drug screen
        /// </summary>
        /// <param name="drugScreenAcceptableStatus"></param>
        /// <returns></returns>
        private bool SetDrugScreenAcceptableStatus(DrugScreenAcceptableStatus drugScreenAcceptableStatus)
        {
            // The method name goes into the exception call stack if the service call fails.
            string methodName = "SetDrugScreenAcceptableStatus";

            // Failures come back as TortaraException; an exception thrown inside Task.Run arrives
            // wrapped in an AggregateException and so lands in the general catch.
            try
            {
                // Runs the service call on a thread-pool thread and blocks the UI thread on Result
                // until the returned flag is available; btnSave_Click passes that flag on to pick
                // the billable service detail.
                return Task.Run(() => DrugScreenServiceWrapper.SetDrugScreenAcceptableStatus(MainSDIForm.Server, drugScreenAcceptableStatus)).Result;
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        } 

        /// <summary>
        /// Refresh the screen from the database for SearchGridDisplay View,
        /// Pass in form information if one has to use an ArrayList to pass together in the SdiMainForm.
        /// RefreshScreen() is used when we are in table maintenance mode to toggle back and forth, not DDSearchGrid.ToggleSearchResultsDisplayMode().
        /// </summary>
        /// <param name="RefreshDisplay"></param>
        /// <param name="arguments"></param>
		public override void SearchDisplay(bool RefreshDisplay, params object[] arguments)
		{
            // This is an entry point from the SDI form, so errors are shown to the user here and
            // not rethrown.
            string methodName = "SearchDisplay()";

			// arguments[1] must hold the patient id whenever the array is not empty.
			try
			{
                //Stick patientID into SDI form, will be used to see if form has changed.
                if (arguments.Length > 0) this.MainSDIForm.SetPatient(Convert.ToInt32(arguments[1]));

                //when user clicks on an arrow button above patients column in a showalldata grid, we want to refresh the search results
                if (RefreshDisplay) this.RefreshScreen();
                else this.Display(arguments);
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception e) { Error.Show(new TortaraException("", CLASS_NAME, methodName, e)); }
        }

		/// <summary>
		/// Load the combo boxes and the drug type list
		/// </summary>
		private void LoadListsAndCombos()
		{
            // Binding runs from InitForm after base.InitForm, so the column setup is complete
            // before the lists are filled.
            string methodName = "LoadListsAndCombos()";

			// Each control is bound to a code table chosen by the number passed; the two combos
			// get item collections and the checked list gets a DataView.
			try
			{
                // Binds the drug screen type combo; its SelectedValue is what colDrugTestType
                // saves as drug_test_type_id.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugTestType, 13);
                // Binds the event combo, whose SelectedValue is saved as event_id through
                // colEventID.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboEvent, 12);
                // Binds the drug type checked list; its SelectedIndicesList string is what
                // colDrugTypesList saves as drug_types_list.
                ctCodeTables.BindListControl(new DataView(), this.clstDrugTypes, 120);
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }

        /// <summary>
        /// Prints the drug screen history of the patient currently shown on the main form;
        /// btnPrint_Click asks for confirmation before calling it.
        /// </summary>
        private void PrintDSResults()
        {
            // The method name is recorded in the exception call stack on failure.
            string methodName = "PrintDSResults";

            // Errors are rethrown as TortaraException to btnPrint_Click, which shows them; finally
            // puts the cursor back.
            try
            {
                // The wait cursor covers the parameter lookup and the print, and the finally block
                // restores it even when one of them fails.
                Cursor = Cursors.WaitCursor;

                //Standard Params that need to be filled
                List<ReportParameterInfo> rptParams = ReportRenderingHelperMethods.GetGlobalReportParameters(this.SdiParent.Server, this.SdiParent.appObject.SiteID, reportID, "", null);

                //PatientID
                rptParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), ((App)this.MainSDIForm.appObject).currentClientDisplayID.ToString(), rptParams.Count + 1));

                // "typeID" no typeId needed for this report     (typeID, -1)
                rptParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 2), null, rptParams.Count + 1));

                // "screen_date" no Screen Date needed for this report  (screen_date", DateTime.Now)
                rptParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 3), null, rptParams.Count + 1));

                // "group_by" 0 groups by patient, 1 Groups by drugscreen date
                rptParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 4), 0, rptParams.Count + 1));

                //"siteList"
                rptParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 5), SdiParent.appObject.SiteList.UserActiveSites, rptParams.Count + 1));

                // "sort_by"  0 by lastname, 1 by screenresult (Negative, Positive) 
                rptParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 6), 0, rptParams.Count + 1));

                // 3 is the print output type
                using (PrintReportSelector printSelect = new PrintReportSelector(this.MainSDIForm, ((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3, rptParams))
                {
                    // The selector sits in a using block, so it is disposed once Print returns or
                    // throws.
                    printSelect.Print();
                }
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays on.
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.pnlDetailsLeft = new Tortara.Framework.Controls.NPanel();
            this.chkOverrideAccUnStatus = new Tortara.Framework.Controls.NCheckBox();
            this.clstDrugTypes = new Tortara.Framework.Controls.NCheckedListBox();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.pnlDetailsLeftRight = new Tortara.Framework.Controls.NPanel();
            this.cboDrugTestType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugTestType = new Tortara.Framework.Controls.NLabel();
            this.pnlDetailsLeftLeft = new Tortara.Framework.Controls.NPanel();
            this.dteTestDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblTestDate = new Tortara.Framework.Controls.NLabel();
            this.pnlDetailsRight = new Tortara.Framework.Controls.NPanel();
            this.txtOther = new Tortara.Framework.Controls.NSimpleTextBox();
            this.chkObserved = new Tortara.Framework.Controls.NCheckBox();
            this.lblOther = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.cboEvent = new Tortara.Framework.Controls.NStandardCombo();
            this.lblEvent = new Tortara.Framework.Controls.NLabel();
            this.btnInfo = new Tortara.Framework.Controls.NButton();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.dteDateRecieved = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblDateRecieved = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlDetailsLeft.SuspendLayout();
            this.pnlDetailsLeftRight.SuspendLayout();
            this.pnlDetailsLeftLeft.SuspendLayout();
            this.pnlDetailsRight.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Controls.Add(this.btnInfo);
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 201);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 37);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnEdit, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnDelete, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnPrint, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnInfo, 0);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 193);
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 169);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.nPanel2);
            this.pnlDetails.Controls.Add(this.nPanel1);
            this.pnlDetails.Controls.Add(this.pnlDetailsRight);
            this.pnlDetails.Controls.Add(this.pnlDetailsLeft);
            this.pnlDetails.Controls.Add(this.pnlDetailsLeftRight);
            this.pnlDetails.Controls.Add(this.pnlDetailsLeftLeft);
            this.pnlDetails.Location = new System.Drawing.Point(8, 238);
            this.pnlDetails.Size = new System.Drawing.Size(768, 212);
            this.pnlDetails.TabIndex = 0;
            // 
            // pnlDetailsLeft
            // 
            this.pnlDetailsLeft.AssociatedLabel = null;
            this.pnlDetailsLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsLeft.CanGrowHorizontally = false;
            this.pnlDetailsLeft.CanGrowVertically = false;
            this.pnlDetailsLeft.Controls.Add(this.chkOverrideAccUnStatus);
            this.pnlDetailsLeft.Controls.Add(this.clstDrugTypes);
            this.pnlDetailsLeft.Controls.Add(this.lblDrugType);
            this.pnlDetailsLeft.FixedHeight = 0;
            this.pnlDetailsLeft.FixedWidth = 0;
            this.pnlDetailsLeft.HeightFactor = 1F;
            this.pnlDetailsLeft.Location = new System.Drawing.Point(4, 69);
            this.pnlDetailsLeft.Name = "pnlDetailsLeft";
            this.pnlDetailsLeft.Required = false;
            this.pnlDetailsLeft.Size = new System.Drawing.Size(464, 135);
            this.pnlDetailsLeft.TabIndex = 3;
            this.pnlDetailsLeft.WidthFactor = 1F;
            // 
            // chkOverrideAccUnStatus
            // 
            this.chkOverrideAccUnStatus.AssociatedLabel = null;
            this.chkOverrideAccUnStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkOverrideAccUnStatus.IsDirty = false;
            this.chkOverrideAccUnStatus.Location = new System.Drawing.Point(196, 7);
            this.chkOverrideAccUnStatus.Name = "chkOverrideAccUnStatus";
            this.chkOverrideAccUnStatus.Required = false;
            this.chkOverrideAccUnStatus.Size = new System.Drawing.Size(255, 18);
            this.chkOverrideAccUnStatus.TabIndex = 1;
            this.chkOverrideAccUnStatus.Text = "Acceptable/Unacceptable Status Override:";
            // 
            // clstDrugTypes
            // 
            this.clstDrugTypes.AssociatedLabel = null;
            this.clstDrugTypes.CheckOnClick = true;
            this.clstDrugTypes.ColumnWidth = 124;
            this.clstDrugTypes.Delimiter = ",";
            this.clstDrugTypes.FormattingEnabled = true;
            this.clstDrugTypes.IsDirty = false;
            this.clstDrugTypes.Location = new System.Drawing.Point(11, 26);
            this.clstDrugTypes.MultiColumn = true;
            this.clstDrugTypes.Name = "clstDrugTypes";
            this.clstDrugTypes.Required = false;
            this.clstDrugTypes.SelectedIndicesList = "";
            this.clstDrugTypes.Size = new System.Drawing.Size(440, 109);
            this.clstDrugTypes.TabIndex = 0;
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.IsDataLabel = false;
            this.lblDrugType.Location = new System.Drawing.Point(8, 9);
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            this.lblDrugType.Size = new System.Drawing.Size(139, 23);
            this.lblDrugType.TabIndex = 2;
            this.lblDrugType.Text = "Drug Screen Results:";
            // 
            // pnlDetailsLeftRight
            // 
            this.pnlDetailsLeftRight.AssociatedLabel = null;
            this.pnlDetailsLeftRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsLeftRight.CanGrowHorizontally = false;
            this.pnlDetailsLeftRight.CanGrowVertically = false;
            this.pnlDetailsLeftRight.Controls.Add(this.cboDrugTestType);
            this.pnlDetailsLeftRight.Controls.Add(this.lblDrugTestType);
            this.pnlDetailsLeftRight.FixedHeight = 0;
            this.pnlDetailsLeftRight.FixedWidth = 0;
            this.pnlDetailsLeftRight.HeightFactor = 1F;
            this.pnlDetailsLeftRight.Location = new System.Drawing.Point(210, 6);
            this.pnlDetailsLeftRight.Name = "pnlDetailsLeftRight";
            this.pnlDetailsLeftRight.Required = false;
            this.pnlDetailsLeftRight.Size = new System.Drawing.Size(259, 32);
            this.pnlDetailsLeftRight.TabIndex = 1;
            this.pnlDetailsLeftRight.WidthFactor = 1F;
            // 
            // cboDrugTestType
            // 
            this.cboDrugTestType.AssociatedLabel = this.lblDrugTestType;
            this.cboDrugTestType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugTestType.FormattingEnabled = true;
            this.cboDrugTestType.IsDirty = false;
            this.cboDrugTestType.Location = new System.Drawing.Point(107, 6);
            this.cboDrugTestType.Name = "cboDrugTestType";
            this.cboDrugTestType.Required = true;
            this.cboDrugTestType.Size = new System.Drawing.Size(125, 21);
            this.cboDrugTestType.TabIndex = 0;
            // 
            // lblDrugTestType
            // 
            this.lblDrugTestType.AssociatedLabel = null;
            this.lblDrugTestType.IsDataLabel = false;
            this.lblDrugTestType.Location = new System.Drawing.Point(3, 10);
            this.lblDrugTestType.Name = "lblDrugTestType";
            this.lblDrugTestType.Required = false;
            this.lblDrugTestType.Size = new System.Drawing.Size(100, 16);
            this.lblDrugTestType.TabIndex = 0;
            this.lblDrugTestType.Text = "Drug Screen Type:";
            // 
            // pnlDetailsLeftLeft
            // 
            this.pnlDetailsLeftLeft.AssociatedLabel = null;
            this.pnlDetailsLeftLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsLeftLeft.CanGrowHorizontally = false;
            this.pnlDetailsLeftLeft.CanGrowVertically = false;
            this.pnlDetailsLeftLeft.Controls.Add(this.dteTestDate);
            this.pnlDetailsLeftLeft.Controls.Add(this.lblTestDate);
            this.pnlDetailsLeftLeft.FixedHeight = 0;
            this.pnlDetailsLeftLeft.FixedWidth = 0;
            this.pnlDetailsLeftLeft.HeightFactor = 1F;
            this.pnlDetailsLeftLeft.Location = new System.Drawing.Point(4, 6);
            this.pnlDetailsLeftLeft.Name = "pnlDetailsLeftLeft";
            this.pnlDetailsLeftLeft.Required = false;
            this.pnlDetailsLeftLeft.Size = new System.Drawing.Size(200, 32);
            this.pnlDetailsLeftLeft.TabIndex = 0;
            this.pnlDetailsLeftLeft.WidthFactor = 1F;
            // 
            // dteTestDate
            // 
            this.dteTestDate.AssociatedLabel = this.lblTestDate;
            this.dteTestDate.BindableValue = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            this.dteTestDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteTestDate.DropDownCalendar.Name = "";
            this.dteTestDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteTestDate.DropDownCalendar.TabIndex = 0;
            this.dteTestDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteTestDate.IsDirty = false;
            this.dteTestDate.Location = new System.Drawing.Point(98, 6);
            this.dteTestDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteTestDate.Name = "dteTestDate";
            this.dteTestDate.Nullable = true;
            this.dteTestDate.NullButtonText = "Clear";
            this.dteTestDate.Required = true;
            this.dteTestDate.ShowNullButton = true;
            this.dteTestDate.Size = new System.Drawing.Size(88, 20);
            this.dteTestDate.TabIndex = 0;
            this.dteTestDate.Value = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // lblTestDate
            // 
            this.lblTestDate.AssociatedLabel = null;
            this.lblTestDate.IsDataLabel = false;
            this.lblTestDate.Location = new System.Drawing.Point(8, 10);
            this.lblTestDate.Name = "lblTestDate";
            this.lblTestDate.Required = false;
            this.lblTestDate.Size = new System.Drawing.Size(64, 16);
            this.lblTestDate.TabIndex = 0;
            this.lblTestDate.Text = "Test Date:";
            // 
            // pnlDetailsRight
            // 
            this.pnlDetailsRight.AssociatedLabel = null;
            this.pnlDetailsRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsRight.CanGrowHorizontally = false;
            this.pnlDetailsRight.CanGrowVertically = false;
            this.pnlDetailsRight.Controls.Add(this.txtOther);
            this.pnlDetailsRight.Controls.Add(this.chkObserved);
            this.pnlDetailsRight.Controls.Add(this.lblOther);
            this.pnlDetailsRight.FixedHeight = 0;
            this.pnlDetailsRight.FixedWidth = 0;
            this.pnlDetailsRight.HeightFactor = 1F;
            this.pnlDetailsRight.Location = new System.Drawing.Point(469, 6);
            this.pnlDetailsRight.Name = "pnlDetailsRight";
            this.pnlDetailsRight.Required = false;
            this.pnlDetailsRight.Size = new System.Drawing.Size(296, 198);
            this.pnlDetailsRight.TabIndex = 4;
            this.pnlDetailsRight.WidthFactor = 1F;
            // 
            // txtOther
            // 
            this.txtOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOther.AssociatedLabel = null;
            this.txtOther.HiddenText = "";
            this.txtOther.HideSelection = false;
            this.txtOther.IsDirty = false;
            this.txtOther.Location = new System.Drawing.Point(15, 48);
            this.txtOther.Multiline = true;
            this.txtOther.Name = "txtOther";
            this.txtOther.Required = false;
            this.txtOther.ShowCutCopyPasteContextMenu = false;
            this.txtOther.Size = new System.Drawing.Size(267, 150);
            this.txtOther.TabIndex = 1;
            this.txtOther.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Regular;
            this.txtOther.UnderlineYOffset = 0;
            // 
            // chkObserved
            // 
            this.chkObserved.AssociatedLabel = null;
            this.chkObserved.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkObserved.IsDirty = false;
            this.chkObserved.Location = new System.Drawing.Point(12, 7);
            this.chkObserved.Name = "chkObserved";
            this.chkObserved.Required = false;
            this.chkObserved.Size = new System.Drawing.Size(132, 18);
            this.chkObserved.TabIndex = 0;
            this.chkObserved.Text = "Observed Screen:";
            // 
            // lblOther
            // 
            this.lblOther.AssociatedLabel = null;
            this.lblOther.IsDataLabel = false;
            this.lblOther.Location = new System.Drawing.Point(13, 28);
            this.lblOther.Name = "lblOther";
            this.lblOther.Required = false;
            this.lblOther.Size = new System.Drawing.Size(100, 17);
            this.lblOther.TabIndex = 2;
            this.lblOther.Text = "Other Information:";
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.cboEvent);
            this.nPanel1.Controls.Add(this.lblEvent);
            this.nPanel1.FixedHeight = 0;
            this.nPanel1.FixedWidth = 0;
            this.nPanel1.HeightFactor = 1F;
            this.nPanel1.Location = new System.Drawing.Point(210, 38);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(259, 32);
            this.nPanel1.TabIndex = 2;
            this.nPanel1.WidthFactor = 1F;
            // 
            // cboEvent
            // 
            this.cboEvent.AssociatedLabel = this.lblEvent;
            this.cboEvent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEvent.FormattingEnabled = true;
            this.cboEvent.IsDirty = false;
            this.cboEvent.Location = new System.Drawing.Point(107, 5);
            this.cboEvent.Name = "cboEvent";
            this.cboEvent.Required = true;
            this.cboEvent.Size = new System.Drawing.Size(125, 21);
            this.cboEvent.TabIndex = 0;
            // 
            // lblEvent
            // 
            this.lblEvent.AssociatedLabel = null;
            this.lblEvent.IsDataLabel = false;
            this.lblEvent.Location = new System.Drawing.Point(3, 10);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Required = false;
            this.lblEvent.Size = new System.Drawing.Size(112, 16);
            this.lblEvent.TabIndex = 9;
            this.lblEvent.Text = "Drug Screen Event:";
            // 
            // btnInfo
            // 
            this.btnInfo.AssociatedLabel = null;
            this.btnInfo.AssociatedMenuName = null;
            this.btnInfo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unassigned;
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInfo.Location = new System.Drawing.Point(240, 8);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Required = false;
            this.btnInfo.Size = new System.Drawing.Size(75, 23);
            this.btnInfo.TabIndex = 6;
            this.btnInfo.Text = "Additional Info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.dteDateRecieved);
            this.nPanel2.Controls.Add(this.lblDateRecieved);
            this.nPanel2.FixedHeight = 0;
            this.nPanel2.FixedWidth = 0;
            this.nPanel2.HeightFactor = 1F;
            this.nPanel2.Location = new System.Drawing.Point(4, 38);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(200, 32);
            this.nPanel2.TabIndex = 1;
            this.nPanel2.WidthFactor = 1F;
            // 
            // dteDateRecieved
            // 
            this.dteDateRecieved.AssociatedLabel = this.lblDateRecieved;
            this.dteDateRecieved.BindableValue = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            this.dteDateRecieved.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDateRecieved.DropDownCalendar.Name = "";
            this.dteDateRecieved.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDateRecieved.DropDownCalendar.TabIndex = 0;
            this.dteDateRecieved.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteDateRecieved.IsDirty = false;
            this.dteDateRecieved.Location = new System.Drawing.Point(98, 6);
            this.dteDateRecieved.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDateRecieved.Name = "dteDateRecieved";
            this.dteDateRecieved.Nullable = true;
            this.dteDateRecieved.NullButtonText = "Clear";
            this.dteDateRecieved.Required = true;
            this.dteDateRecieved.ShowNullButton = true;
            this.dteDateRecieved.Size = new System.Drawing.Size(88, 20);
            this.dteDateRecieved.TabIndex = 0;
            this.dteDateRecieved.Value = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // lblDateRecieved
            // 
            this.lblDateRecieved.AssociatedLabel = null;
            this.lblDateRecieved.IsDataLabel = false;
            this.lblDateRecieved.Location = new System.Drawing.Point(8, 10);
            this.lblDateRecieved.Name = "lblDateRecieved";
            this.lblDateRecieved.Required = false;
            this.lblDateRecieved.Size = new System.Drawing.Size(84, 16);
            this.lblDateRecieved.TabIndex = 0;
            this.lblDateRecieved.Text = "Date Received:";
            // 
            // DrugScreenResults
            // 
            this.Name = "DrugScreenResults";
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
            this.pnlDetailsLeft.ResumeLayout(false);
            this.pnlDetailsLeftRight.ResumeLayout(false);
            this.pnlDetailsLeftLeft.ResumeLayout(false);
            this.pnlDetailsRight.ResumeLayout(false);
            this.nPanel1.ResumeLayout(false);
            this.nPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Grid and Screen Item Related Methods

        /// <summary>
		/// These columns are the same as the order in the grid
        /// </summary>
        private enum gridColumns : int
        {
            /// <summary>
            /// Ordinal of each column in the columnInfo array built by InitForm; Display,
            /// btnDelete_Click and btnSave_Click read grid cells by these positions, for example
            /// Cells[0] for the id and Cells[3] for the test date.
            /// </summary>
            colID = 0,
            colPatientID = 1,
            colSiteID = 2,
            colTestDate = 3,
            colObserved = 4,
            /// <summary>
            /// Positions 5 to 34 hold drug1 to drug30; InitForm fills them from the drug type rows
            /// first and then fills the rest as hidden columns.
            /// </summary>
            colDrug1 = 5,
            colDrug2 = 6,
            colDrug3 = 7,
            colDrug4 = 8,
            colDrug5 = 9,
            colDrug6 = 10,
            colDrug7 = 11,
            colDrug8 = 12,
            colDrug9 = 13,
            colDrug10 = 14,
            colDrug11 = 15,
            colDrug12 = 16,
            colDrug13 = 17,
            colDrug14 = 18,
            colDrug15 = 19,
            colDrug16 = 20,
            colDrug17 = 21,
            colDrug18 = 22,
            colDrug19 = 23,
            colDrug20 = 24,
            colDrug21 = 25,
            colDrug22 = 26,
            colDrug23 = 27,
            colDrug24 = 28,
            colDrug25 = 29,
            colDrug26 = 30,
            colDrug27 = 31,
            colDrug28 = 32,
            colDrug29 = 33,
            colDrug30 = 34,
            /// <summary>
            /// Position 35 is the first slot after the thirty drug columns; InitForm addresses this
            /// slot and every later one by enum value, not by counter.
            /// </summary>
            colDrugTestType = 35,
            colOther = 36,
            colEventID = 37,
            colModifiedBy = 38,
            colModifiedDate = 39,
            colDrugTypesList = 40,
            /// <summary>
            /// Positions 41 and 42 keep the combo texts for reports and are never saved.
            /// </summary>
            colDrugTestTypeDesc = 41,
            colDrugTestEventDesc = 42,
            /// <summary>
            /// Positions 43 to 47 are read-only document and status values; each has save index 0
            /// and no database parameter.
            /// </summary>
            colHasDocument = 43,
            colDocumentID = 44,
            colDocName = 45,
            colDocDescription = 46,
            colIsAcceptable = 47,
            /// <summary>
            /// btnSave_Click reads this position after saving to build the acceptable status
            /// request.
            /// </summary>
            colAcceptableStatusOverriddenByUser = 48,
            /// <summary>
            /// The last position is 49, which is why InitForm sizes columnInfo to 50 entries.
            /// </summary>
            colDateReceived = 49
        }

        protected override void InitForm()
        {
            // Any failure here is rethrown as TortaraException to Display, which rethrows it to
            // its own caller.
            string methodName = "InitForm()";

            try
            {
                // Deletes from this screen are flagged for audit in the base form.
                base.IsDeleteAuditAware = true;
                // The group-by row is hidden, so the grid shows a flat list of drug screens.
                groupByRow1.Visible = false;
                //31036 - Litigation Holds - Printing has been restricted except for 
                //        the masterlog. All other client medical record prints
                //        must be rerouted through documenttracking.
                this.ShowPrintButton = false;
                // Set again here so the property holds before the base initialization runs below.
                this.IsPatientAware = true;

                // The drug type list is fetched synchronously; each of its rows becomes one
                // visible drug column, labelled with that row's short_description.
                DataSet a_dsDrugTypes = Task.Run(
                () => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("drug_screen_retrieve_drug_types_p", false)).Result;  

                // These procedure names are the ones the base form uses for retrieve, insert,
                // update and delete; insert and update share one save procedure, which tells a new
                // row from an existing one by the InputOutput @id.
                this.commandObjects.cmdSelectProc = "drug_screen_retrieve_p";
                this.commandObjects.cmdInsertProc = "drug_screen_save_p";
                this.commandObjects.cmdUpdateProc = "drug_screen_save_p";
                this.commandObjects.cmdDeleteProc = "drug_screen_delete_p";

                //The amount of columns.
                this.gridColumnCount = 50;
                // One ColumnInfo slot per gridColumns member, positions 0 to 49.
                this.columnInfo = new ColumnInfo[gridColumnCount];

                // DisplayIndex advances only for visible drug columns. With 12 drug types, drug1
                // to drug12 get display indices 5 to 16, and colOther later gets 18.
                int DisplayIndex = 5; //5 is wehre we begin adding the drug types
                // SaveIndex is the parameter position in the save call. id, patient_id, site_id,
                // test_date and observed_ua hold 1 to 5, so drug1 starts at 6.
                int SaveIndex = 6; //6 is where we begin adding the drug types
      

                //Insert columns into column array.

                int y = 5;
                // x is the drug number used in the column and parameter names; y is the columnInfo
                // slot, starting at colDrug1.
                int x = 1;

                //colID
                this.columnInfo[0].columnDBName = "id";
                // The id is the primary key and is auto-incremented; with InputOutput direction
                // the save procedure can return the new id through @id.
                this.columnInfo[0].columnPrimaryKey = true;
                this.columnInfo[0].columnAutoIncrement = true;
                this.columnInfo[0].columnDisplayIndex = 0;
                this.columnInfo[0].columnDisplayWidth = 0;
                this.columnInfo[0].columnDisplayWidthPercent = 0;
                this.columnInfo[0].columnLabel = "ID"; 
                this.columnInfo[0].columnVisible = false;
                this.columnInfo[0].bindableControl = null;
                this.columnInfo[0].bindableProperty = "";
                this.columnInfo[0].bindableDBParameter = "@id";
                // InputOutput lets the value written by the save procedure come back into the row
                // after an insert.
                this.columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[0].parameterSize = 0;
                this.columnInfo[0].parameterType = SqlDbType.Int;
                // Delete index 1 makes @id the only key-style parameter passed first to the delete
                // procedure; columns with delete index 0 are left out of the delete call.
                this.columnInfo[0].columnSaveIndex = 1;
                this.columnInfo[0].columnDeleteIndex = 1;

                //colPatientID
                this.columnInfo[1].columnDBName = "patient_id";
                this.columnInfo[1].columnPrimaryKey = false;
                this.columnInfo[1].columnDisplayIndex = 0;
                this.columnInfo[1].columnDisplayWidth = 0;
                this.columnInfo[1].columnDisplayWidthPercent = 0;
                this.columnInfo[1].columnLabel = "Patient ID";
                this.columnInfo[1].columnVisible = false;
                // The patient id is bound to the base form's hidden patient text box, so every
                // saved row carries the patient currently shown.
                this.columnInfo[1].bindableControl = this.txtBasePatientID;
                this.columnInfo[1].bindableProperty = "Text";
                this.columnInfo[1].bindableDBParameter = "@patient_id";
                this.columnInfo[1].parameterDirection = ParameterDirection.Input;
                this.columnInfo[1].parameterSize = 0;
                this.columnInfo[1].parameterType = SqlDbType.Int;
                this.columnInfo[1].columnSaveIndex = 2;
                this.columnInfo[1].columnDeleteIndex = 0;

                //colSiteID
                this.columnInfo[2].columnDBName = "site_id";
                this.columnInfo[2].columnPrimaryKey = false;
                this.columnInfo[2].columnDisplayIndex = 0;
                this.columnInfo[2].columnDisplayWidth = 0;
                this.columnInfo[2].columnDisplayWidthPercent = 0;
                this.columnInfo[2].columnLabel = "Site ID";
                this.columnInfo[2].columnVisible = false;
                // The site id comes from the base form's hidden site text box in the same way.
                this.columnInfo[2].bindableControl = this.txtBaseSiteID;
                this.columnInfo[2].bindableProperty = "Text";
                this.columnInfo[2].bindableDBParameter = "@site_id";
                this.columnInfo[2].parameterDirection = ParameterDirection.Input;
                this.columnInfo[2].parameterSize = 0;
                this.columnInfo[2].parameterType = SqlDbType.Int;
                this.columnInfo[2].columnSaveIndex = 3;
                this.columnInfo[2].columnDeleteIndex = 0;

                //colTestDate
                this.columnInfo[3].columnDBName = "test_date";
                this.columnInfo[3].columnPrimaryKey = false;
                // Test date shows at display index 2, after the status icon at 1.
                this.columnInfo[3].columnDisplayIndex = 2;
                this.columnInfo[3].columnDisplayWidth = 70;
                this.columnInfo[3].columnDisplayWidthPercent = 0;
                this.columnInfo[3].columnLabel = "Test Date";
                this.columnInfo[3].columnVisible = true;
                this.columnInfo[3].bindableControl = this.dteTestDate;
                this.columnInfo[3].bindableProperty = "BindableValue";
                this.columnInfo[3].bindableDBParameter = "@test_date";
                this.columnInfo[3].parameterDirection = ParameterDirection.Input;
                this.columnInfo[3].parameterSize = 0;
                this.columnInfo[3].parameterType = SqlDbType.DateTime;
                this.columnInfo[3].columnSaveIndex = 4;
                this.columnInfo[3].columnDeleteIndex = 0;

                //colObserved
                this.columnInfo[4].columnDBName = "observed_ua";
                this.columnInfo[4].columnPrimaryKey = false;
                // Observed shows right after the test date; it is bound to chkObserved and
                // defaults to false for new rows.
                this.columnInfo[4].columnDisplayIndex = 3;
                this.columnInfo[4].columnDisplayWidth = 0;
                this.columnInfo[4].columnDisplayWidthPercent = 0;
                this.columnInfo[4].columnLabel = "Observed";
                this.columnInfo[4].columnVisible = true;
                this.columnInfo[4].bindableControl = this.chkObserved;
                this.columnInfo[4].bindableProperty = "Checked";
                this.columnInfo[4].bindableDBParameter = "@observed_ua";
                this.columnInfo[4].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[4].parameterSize = 0;
                this.columnInfo[4].parameterType = SqlDbType.Bit;
                // Special type 1 marks a check box column, matching the Checked property it binds
                // to.
                this.columnInfo[4].columnSpecialType = 1; // check box column
                this.columnInfo[4].columnDefaultValue = "false";
                this.columnInfo[4].columnSaveIndex = 5;
                this.columnInfo[4].columnDeleteIndex = 0;

                //drug1 - drug30
                foreach(System.Data.DataRow row in a_dsDrugTypes.Tables[0].Rows)
                {
                    // One visible column per drug type row. With 12 rows this loop fills slots 5
                    // to 16 as drug1 to drug12, and leaves x at 13, y at 17, DisplayIndex at 17
                    // and SaveIndex at 18.
                    this.columnInfo[y].columnDBName = "drug" + x.ToString();
                    this.columnInfo[y].columnPrimaryKey = false;
                    this.columnInfo[y].columnDisplayIndex = DisplayIndex;
                    this.columnInfo[y].columnDisplayWidth = 0;
                    this.columnInfo[y].columnDisplayWidthPercent = 0;
                    // The grid header is the drug type's short description; the column itself is
                    // still named by number, so the database field is always drugN.
                    this.columnInfo[y].columnLabel = row["short_description"].ToString();
                    this.columnInfo[y].columnVisible = true;
                    this.columnInfo[y].bindableControl = null;
                    this.columnInfo[y].bindableProperty = "";
                    this.columnInfo[y].bindableDBParameter = "@drug" + x.ToString();
                    this.columnInfo[y].parameterDirection = ParameterDirection.InputOutput;
                    this.columnInfo[y].parameterSize = 0;
                    // Drug columns have no bound control, because the drug types are edited
                    // through clstDrugTypes and saved as drug_types_list.
                    this.columnInfo[y].parameterType = SqlDbType.Bit;
                    this.columnInfo[y].columnSaveIndex = SaveIndex;
                    this.columnInfo[y].columnDeleteIndex = 0;
                    y ++;
                    DisplayIndex ++;
                    SaveIndex ++;
                    x++; //this is how we will name the drugs in the table
                }
                //This fills in all the unused drug# columns with blanks
                for(int n=x; n<= 30; n++)
                {
                    // Fills the remaining numbered slots up to drug30 as hidden columns with save
                    // positions. Continuing the 12-type example, n runs 13 to 30, and y, SaveIndex
                    // and x end at 35, 36 and 31; with zero types all 30 slots are filled here.
                    this.columnInfo[y].columnDBName = "drug" + x.ToString();
                    this.columnInfo[y].columnPrimaryKey = false;
                    // Unused drug columns get display index 0 and are hidden, so DisplayIndex does
                    // not advance here.
                    this.columnInfo[y].columnDisplayIndex = 0;
                    this.columnInfo[y].columnDisplayWidth = 0;
                    this.columnInfo[y].columnDisplayWidthPercent = 0;
                    this.columnInfo[y].columnLabel = "Drug" + x.ToString();
                    this.columnInfo[y].columnVisible = false;
                    this.columnInfo[y].bindableControl = null;
                    this.columnInfo[y].bindableProperty = "";
                    this.columnInfo[y].bindableDBParameter = "@drug" + x.ToString();
                    this.columnInfo[y].parameterDirection = ParameterDirection.InputOutput;
                    this.columnInfo[y].parameterSize = 0;
                    this.columnInfo[y].parameterType = SqlDbType.Bit;
                    // Unused drug parameters still take save positions, so whatever the drug type
                    // count, positions 6 to 35 go to @drug1 to @drug30 and the next free position
                    // is 36.
                    this.columnInfo[y].columnSaveIndex = SaveIndex;
                    this.columnInfo[y].columnDeleteIndex = 0;
                    y ++;
                    SaveIndex ++;
                    x++; //this is how we will name the drugs in the table
                }



                //colDrugTestType
                this.columnInfo[(int)gridColumns.colDrugTestType].columnDBName = "drug_test_type_id";
                // The drug test type id is bound to the combo's SelectedValue and saved at
                // position 36; the grid shows its text through colDrugTestTypeDesc.
                this.columnInfo[(int)gridColumns.colDrugTestType].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDrugTestType].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colDrugTestType].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDrugTestType].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDrugTestType].columnLabel = "DrugTestTypeID";
                this.columnInfo[(int)gridColumns.colDrugTestType].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDrugTestType].bindableControl = this.cboDrugTestType;
                this.columnInfo[(int)gridColumns.colDrugTestType].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colDrugTestType].bindableDBParameter = "@drug_test_type_id";
                this.columnInfo[(int)gridColumns.colDrugTestType].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colDrugTestType].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colDrugTestType].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colDrugTestType].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colDrugTestType].columnDeleteIndex = 0;
                // DisplayIndex moves on even though this column is hidden, so with 12 drug types
                // colOther shows at display index 18.
                DisplayIndex ++;
                SaveIndex ++;
 
                //colOther
                this.columnInfo[(int)gridColumns.colOther].columnDBName = "other";
                this.columnInfo[(int)gridColumns.colOther].columnPrimaryKey = false;
                // Other is the last column that uses DisplayIndex, and it fills the remaining grid
                // width at 100 percent.
                this.columnInfo[(int)gridColumns.colOther].columnDisplayIndex = DisplayIndex;
                this.columnInfo[(int)gridColumns.colOther].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colOther].columnDisplayWidthPercent = 100;
                this.columnInfo[(int)gridColumns.colOther].columnLabel = "Other";
                this.columnInfo[(int)gridColumns.colOther].columnVisible = true;
                this.columnInfo[(int)gridColumns.colOther].bindableControl = this.txtOther;
                this.columnInfo[(int)gridColumns.colOther].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colOther].bindableDBParameter = "@other";
                this.columnInfo[(int)gridColumns.colOther].parameterDirection = ParameterDirection.Input;
                // The size passed with the @other text parameter is 250.
                this.columnInfo[(int)gridColumns.colOther].parameterSize = 250;
                this.columnInfo[(int)gridColumns.colOther].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colOther].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colOther].columnDeleteIndex = 0;
                // After the drug loops x is 31, and this step makes it 32; colDateReceived uses it
                // as its display index.
                x++;
                SaveIndex ++;

                //colEventID
                this.columnInfo[(int)gridColumns.colEventID].columnDBName = "event_id";
                this.columnInfo[(int)gridColumns.colEventID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colEventID].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colEventID].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colEventID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colEventID].columnLabel = "Event ID";
                this.columnInfo[(int)gridColumns.colEventID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colEventID].bindableControl = this.cboEvent;
                this.columnInfo[(int)gridColumns.colEventID].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colEventID].bindableDBParameter = "@event_id";
                this.columnInfo[(int)gridColumns.colEventID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colEventID].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colEventID].parameterType = SqlDbType.Int;
                // event_id saves at position 38 with the counter values traced above.
                this.columnInfo[(int)gridColumns.colEventID].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colEventID].columnDeleteIndex = 0;
                SaveIndex ++;

                //colModifiedBy
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                // modified_by is bound to the base form's user id text box, so each save records
                // the current user.
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableControl = this.txtBaseUserID;
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = SaveIndex;
                // Delete index 2 passes @modified_by as the second delete parameter, after @id.
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;
                SaveIndex ++;

                //colModifiedDate
                this.columnInfo[(int)gridColumns.colModifiedDate].columnDBName = "modified_date";
                this.columnInfo[(int)gridColumns.colModifiedDate].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colModifiedDate].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colModifiedDate].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colModifiedDate].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colModifiedDate].columnLabel = "modified_date";
                this.columnInfo[(int)gridColumns.colModifiedDate].columnVisible = false;
                // modified_date has no bound control; it goes through the save parameters with
                // whatever value the row holds.
                this.columnInfo[(int)gridColumns.colModifiedDate].bindableControl = null;
                this.columnInfo[(int)gridColumns.colModifiedDate].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colModifiedDate].bindableDBParameter = "@modified_date";
                this.columnInfo[(int)gridColumns.colModifiedDate].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colModifiedDate].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colModifiedDate].parameterType = SqlDbType.DateTime;
                this.columnInfo[(int)gridColumns.colModifiedDate].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colModifiedDate].columnDeleteIndex = 0;
                SaveIndex ++;

                //colDrugTypesList
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnDBName = "drug_types_list";
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnLabel = "drug_types_list";
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDrugTypesList].bindableControl = this.clstDrugTypes;
                // The checked list reports its checked items as one delimited string; the designer
                // sets the delimiter to a comma, and the string is saved as the 250 character
                // @drug_types_list.
                this.columnInfo[(int)gridColumns.colDrugTypesList].bindableProperty = "SelectedIndicesList";
                this.columnInfo[(int)gridColumns.colDrugTypesList].bindableDBParameter = "@drug_types_list";
                this.columnInfo[(int)gridColumns.colDrugTypesList].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colDrugTypesList].parameterSize = 250;
                this.columnInfo[(int)gridColumns.colDrugTypesList].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colDrugTypesList].columnDeleteIndex = 0;
                SaveIndex ++;

                //colAcceptableStatusOverriddenByUser
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnDBName = "acceptable_status_overridden_by_user";
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnLabel = "acceptable_status_overridden_by_user";
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnVisible = false;
                // The override check box binds to this column, and btnSave_Click reads the same
                // cell after saving.
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].bindableControl = this.chkOverrideAccUnStatus;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].bindableProperty = "Checked";
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].bindableDBParameter = "@acceptable_status_overridden_by_user";
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].parameterType = SqlDbType.Bit;
                // Treated as a check box column that defaults to false, like observed_ua.
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnSpecialType = 1; // check box column
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnDefaultValue = "false";
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colAcceptableStatusOverriddenByUser].columnDeleteIndex = 0;
                SaveIndex ++;

                //The list of items that are to be in the grid, but not included in the save section of the Grid.

                //Used in the report for extracting the Drug Type description for report purposes
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnDBName = "drug_test_type_description";
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnLabel = "Drug Test Type"; 
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnVisible = false;
                // The combo's display text is bound here, but with no parameter and save index 0
                // the description is only loaded and shown, never saved.
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].bindableControl = this.cboDrugTestType;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].bindableDBParameter = null;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colDrugTestTypeDesc].columnDeleteIndex = 0;

                //Used in the report for extracting the Drug Event description for report purposes
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnDBName = "drug_screen_event_type_description";
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnLabel = "Drug Test Event Type"; 
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnVisible = false;
                // Same pattern for the event description: bound to the combo text for display and
                // reports, never saved.
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].bindableControl = this.cboEvent;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].bindableDBParameter = null;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colDrugTestEventDesc].columnDeleteIndex = 0;

                //linked document column
                this.columnInfo[(int)gridColumns.colHasDocument].columnDBName = "has_document_linked" ;
                this.columnInfo[(int)gridColumns.colHasDocument].columnPrimaryKey = false;
                // The PDF indicator column shows at display index 4, and Display gives it the
                // linked PDF cell viewer.
                this.columnInfo[(int)gridColumns.colHasDocument].columnDisplayIndex = 4; // Index
                this.columnInfo[(int)gridColumns.colHasDocument].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colHasDocument].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colHasDocument].columnLabel = "PDF";
                this.columnInfo[(int)gridColumns.colHasDocument].columnVisible = true;
                this.columnInfo[(int)gridColumns.colHasDocument].bindableControl = null; 
                this.columnInfo[(int)gridColumns.colHasDocument].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colHasDocument].bindableDBParameter = null; 
                this.columnInfo[(int)gridColumns.colHasDocument].parameterDirection = ParameterDirection.Input; 
                this.columnInfo[(int)gridColumns.colHasDocument].parameterSize = 0; 
                this.columnInfo[(int)gridColumns.colHasDocument].parameterType = SqlDbType.Bit; 
                this.columnInfo[(int)gridColumns.colHasDocument].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colHasDocument].columnDeleteIndex = 0;

                // document_id is hidden and read-only; LaunchPdfViewer and CheckForDocumentID
                // treat only values above 0 as a linked document.
                this.columnInfo[(int)gridColumns.colDocumentID ].columnDBName = "document_id" ;
                this.columnInfo[(int)gridColumns.colDocumentID ].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDocumentID ].columnDisplayIndex = 0; 
                this.columnInfo[(int)gridColumns.colDocumentID ].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDocumentID ].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDocumentID ].columnLabel = "Document ID"; 
                this.columnInfo[(int)gridColumns.colDocumentID ].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDocumentID ].bindableControl = null; 
                this.columnInfo[(int)gridColumns.colDocumentID ].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colDocumentID ].bindableDBParameter = null; 
                this.columnInfo[(int)gridColumns.colDocumentID ].parameterDirection = ParameterDirection.Input; 
                this.columnInfo[(int)gridColumns.colDocumentID ].parameterSize = 0; 
                this.columnInfo[(int)gridColumns.colDocumentID ].parameterType = SqlDbType.Int; 
                this.columnInfo[(int)gridColumns.colDocumentID ].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colDocumentID ].columnDeleteIndex = 0;

                // The document name is the fallback title text in LaunchPdfViewer when the
                // description is empty.
                this.columnInfo[(int)gridColumns.colDocName].columnDBName = "doc_name" ;
                this.columnInfo[(int)gridColumns.colDocName].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDocName].columnDisplayIndex = 0; 
                this.columnInfo[(int)gridColumns.colDocName].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDocName].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDocName].columnLabel = "Document Name"; 
                this.columnInfo[(int)gridColumns.colDocName].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDocName].bindableControl = null; 
                this.columnInfo[(int)gridColumns.colDocName].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colDocName].bindableDBParameter = null; 
                this.columnInfo[(int)gridColumns.colDocName].parameterDirection = ParameterDirection.Input; 
                this.columnInfo[(int)gridColumns.colDocName].parameterSize = 0; 
                this.columnInfo[(int)gridColumns.colDocName].parameterType = SqlDbType.VarChar; 
                this.columnInfo[(int)gridColumns.colDocName].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colDocName].columnDeleteIndex = 0;

                this.columnInfo[(int)gridColumns.colDocDescription ].columnDBName = "doc_description" ;
                this.columnInfo[(int)gridColumns.colDocDescription ].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDocDescription ].columnDisplayIndex = 0; 
                this.columnInfo[(int)gridColumns.colDocDescription ].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDocDescription ].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDocDescription ].columnLabel = "Document Description"; 
                this.columnInfo[(int)gridColumns.colDocDescription ].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDocDescription ].bindableControl = null; 
                this.columnInfo[(int)gridColumns.colDocDescription ].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colDocDescription ].bindableDBParameter = null; 
                this.columnInfo[(int)gridColumns.colDocDescription ].parameterDirection = ParameterDirection.Input; 
                this.columnInfo[(int)gridColumns.colDocDescription ].parameterSize = 0; 
                this.columnInfo[(int)gridColumns.colDocDescription ].parameterType = SqlDbType.VarChar; 
                this.columnInfo[(int)gridColumns.colDocDescription ].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colDocDescription ].columnDeleteIndex = 0;

                this.columnInfo[(int)gridColumns.colIsAcceptable].columnDBName = "is_acceptable" ;
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnPrimaryKey = false;
                // The acceptable/unacceptable status icon is the first visible column, drawn by
                // the viewer Display picks from the facility setting.
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnDisplayIndex = 1; 
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnLabel = "";
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnVisible = true;;
                this.columnInfo[(int)gridColumns.colIsAcceptable].bindableControl = null; 
                this.columnInfo[(int)gridColumns.colIsAcceptable].bindableProperty = "@is_acceptable";
                this.columnInfo[(int)gridColumns.colIsAcceptable].bindableDBParameter = null; 
                this.columnInfo[(int)gridColumns.colIsAcceptable].parameterDirection = ParameterDirection.Input; 
                this.columnInfo[(int)gridColumns.colIsAcceptable].parameterSize = 0; 
                this.columnInfo[(int)gridColumns.colIsAcceptable].parameterType = SqlDbType.Int; 
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colIsAcceptable].columnDeleteIndex = 0;

                //date received
                this.columnInfo[(int)gridColumns.colDateReceived].columnDBName = "date_received";
                this.columnInfo[(int)gridColumns.colDateReceived].columnPrimaryKey = false;
                // x is 32 at this point, so the date received column shows at display index 32.
                this.columnInfo[(int)gridColumns.colDateReceived].columnDisplayIndex = x;
                this.columnInfo[(int)gridColumns.colDateReceived].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDateReceived].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDateReceived].columnLabel = "Date Received";
                this.columnInfo[(int)gridColumns.colDateReceived].columnVisible = true;
                this.columnInfo[(int)gridColumns.colDateReceived].bindableControl = this.dteDateRecieved;
                this.columnInfo[(int)gridColumns.colDateReceived].bindableProperty = "BindableValue";
                this.columnInfo[(int)gridColumns.colDateReceived].bindableDBParameter = "@date_received";
                this.columnInfo[(int)gridColumns.colDateReceived].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colDateReceived].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colDateReceived].parameterType = SqlDbType.DateTime;
                // Date received takes the last save position, 43 with the counter values traced
                // above.
                this.columnInfo[(int)gridColumns.colDateReceived].columnSaveIndex = SaveIndex;
                this.columnInfo[(int)gridColumns.colDateReceived].columnDeleteIndex = 0;

                //=============================================================================
                //This area is used if we have combos on the screen
                //It also is what is used to populate the combos
                //=============================================================================

                //Here is where we add that combo data.
                base.InitForm();

                //Here is where we load the combo lists.
                LoadListsAndCombos();

                // Sets the Additional Info button for the row that is current once the form is set
                // up.
                CheckForDocumentID();
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }

        /// <summary>
        /// Refresh the screen from the database.
        /// Specifically used in cancel button only. Found that Base Method overlapped with control state selection.  
        /// This method insures that the tabIndex is back to correct state from before edit process was started.
        /// </summary>
		public override void RefreshScreen()
		{
            // Name used in the exception call stack.
            string methodName = "RefreshScreen()";

            try
			{
				// The reload runs only when the form is not locked and the patient has changed;
				// otherwise the screen is left as it is.
				if (!this.IsLocked && this.NeedsPatientRefresh)
				{
					// call base method for general refresh activity.
					base.RefreshScreen();
					
					//Here is where we empty and reload the combo lists.
					this.cboDrugTestType.SelectedIndex = -1;
                    // Clears the detail controls before the reload so no values of the previous
                    // patient stay visible; unlike LocalRefreshScreen, the override check box is
                    // not cleared here.
                    this.cboEvent.SelectedIndex = -1;
                    this.chkObserved.Checked = false;
                    this.txtOther.Text = "";
                    this.clstDrugTypes.SelectedIndicesList = "";
                    dteTestDate.BindableValue = null;

                    //Retrieve new if form changed screens
                    RetrieveData(PatientID, null);

                    // The rebuilt rows need the PDF double-click handler on the document cell
                    // again.
                    AssignCellEventHandlers();

                    // Shows or hides the Additional Info button for the row that is current after
                    // the reload.
                    CheckForDocumentID();

				}
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }

        /// <summary>
        /// Refresh the screen from the database
        /// </summary>
		public override void RefreshScreen(params object [] arguments)
        {
            // Failures are rethrown as TortaraException.
            string methodName = "RefreshScreen";

            // Uses the same layout as Display(object[]): index 1 is the patient id and index 2 an
            // optional drug screen id; the SetPatient call below reads index 1 even when the array
            // is empty.
            try
            {
                //Stick arguments into PatientID
                if (arguments.Length > 0)
                {
                    if (arguments[1] != null) this.PatientID = Convert.ToInt32(arguments[1]);
                }

                //Stick patientID into SDI form, will be used to see if form has changed.
                this.MainSDIForm.SetPatient(Convert.ToInt32(arguments[1]));

                // Loads the rows for the patient id set just above.
                RetrieveData(PatientID, null);

                // The grid is rebuilt after the retrieve, so the handlers and row selection below
                // act on the new rows.
                this.InitGrid();
                AssignCellEventHandlers();
                // Opens a given drug screen for editing only when exactly three arguments are
                // passed, as in Display.
                if (arguments.Length == 3)
                {
                    if (arguments[2] != null)
                    {
                        //We want to isolate only 1 row selected.
                        piDrugScreenId = Convert.ToInt32(arguments[2]);
                        this.grdDetails.SelectedRows.Clear();
                        for (int i = 0; i < this.grdDetails.DataRows.Count; i++)
                        {
                            // The row match uses the id column, Cells[0].
                            if (piDrugScreenId == Int32.Parse(this.grdDetails.DataRows[i].Cells[0].Value.ToString()))
                            {
                                this.grdDetails.CurrentRow = this.grdDetails.DataRows[i];
                                this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[i]);
                                base.EditRow();
                            }
                        }
                    }
                }
                // The button state is checked after any row has been picked, so it reflects the
                // row left current.
                CheckForDocumentID();

            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }

        /// <summary>
        /// Reload used after a successful save; unlike RefreshScreen() it is not blocked by
        /// IsLocked or NeedsPatientRefresh, and it also clears the override check box.
        /// </summary>
        private void LocalRefreshScreen()
        {
            // Errors are rethrown to btnSave_Click, which shows them.
            string methodName = "LocalRefreshScreen";

            try
            {
                base.RefreshScreen();

                //Here is where we empty and reload the combo lists.
                this.cboDrugTestType.SelectedIndex = -1;
                this.cboEvent.SelectedIndex = -1;
                this.chkObserved.Checked = false;
                // The override box is reset so the next row loaded does not inherit the override
                // just saved.
                this.chkOverrideAccUnStatus.Checked = false;
                this.txtOther.Text = "";
                this.clstDrugTypes.SelectedIndicesList = "";
                dteTestDate.BindableValue = null;

                //Retrieve new if form changed screens
                RetrieveData(PatientID, null);

                // The handlers are attached again after the reload.
                AssignCellEventHandlers();

                // The button state follows whatever row is current after the reload.
                CheckForDocumentID();
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }

        /// <summary>
        /// Remove event handlers for the doc cell and associate it with the cell we want
        /// </summary>
        private void AssignCellEventHandlers()
        {
            // Called after each rebuild or refresh, as well as after new, delete and cancel.
            string methodName = "AssignCellEventHandlers";

            // Errors are rethrown; finally resets the cursor to the default.
            try
            {
                // A form that is closing may already have disposed its controls, so the method
                // returns without touching them.
                if (this.grdDetails.IsDisposed || this.btnEdit.IsDisposed)
                    return;
                // Removes the grid-wide double-click that would open the row for editing, so a
                // double-click on the document cell only opens the PDF.
                this.grdDetails.DoubleClick -= new EventHandler(this.btnEdit_Click);

                // Handlers are set on the row template's cells, which serve as the model for each
                // data row.
                foreach (DataCell dc in this.grdDetails.DataRowTemplate.Cells)
                {
                    if (dc.FieldName == "has_document_linked")
                    {
                        // Removing a delegate that was never added does nothing, so removing
                        // LaunchPdfViewer and adding it again leaves exactly one subscription
                        // however often this method runs.
                        dc.DoubleClick -= new EventHandler(this.btnEdit_Click);
                        dc.DoubleClick -= new EventHandler(this.LaunchPdfViewer);
                        dc.DoubleClick += new EventHandler(this.LaunchPdfViewer);
                    }
                }
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
            finally
            {
                // Resets the cursor whether or not the method returned early or failed.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the linked PDF of the current row read-only; it is attached to the document cell's
        /// double-click and called from btnInfo_Click.
        /// </summary>
        public void LaunchPdfViewer(object sender, EventArgs e)
        {
            // This is an event handler, so errors are shown to the user and not rethrown.
            string methodName = "LaunchPdfViewer";

            try
            {
                // The row is taken from the base form's current position, not from the cell that
                // was clicked.
                Xceed.Grid.DataRow row = this.grdDetails.DataRows[base.currentRowPosition];

                // Only a grid cell or a button may start the viewer; any other sender does
                // nothing.
                if (sender is Xceed.Grid.DataCell || sender is Tortara.Framework.Controls.NButton)
                {
                    //If we are actually on a cell, and a link has been uploaded
                    if (row.Cells["document_id"].Value != DBNull.Value && Convert.ToInt32(row.Cells["document_id"].Value) > 0)
                    {
                        //Grab doc and upload into the PDFViewer window of type open stored from selected row
                        int documentId = Convert.ToInt32(row.Cells["document_id"].Value);
                        // The title uses the document description, or the document name when the
                        // description is empty; with an empty description and the name "scan.pdf"
                        // the title reads "Document (READ ONLY) - scan.pdf". The patient id and
                        // document id are passed to the viewer form.
                        MainSDIForm.ShowDoc("Solsalio.Client.PDFViewer", "Document (READ ONLY) - " + (row.Cells["doc_description"].Value.ToString().Length > 0 ? row.Cells["doc_description"].Value.ToString() : row.Cells["doc_name"].Value.ToString()), "", "0", false, "3", base.PatientID.ToString(), documentId);
                    }
                }
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// Printing covers the patient's whole history, not the selected row, so the user confirms
        /// first.
        /// </summary>
        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            // Errors from PrintDSResults are shown here, since this is a click handler.
            string methodName = "btnPrint_Click";

            try
            {
                // Answering No leaves the screen unchanged.
                DialogResult result = MessageBox.Show("This will print the currently selected patient's entire drug screen history.  Would you like to proceed?", "Print Drug Screen History", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Runs only after a Yes answer.
                    PrintDSResults();
                }
            }

            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// Adds a new drug screen row and fills the defaults the base row does not set.
        /// </summary>
        protected override void btnNew_Click(object sender, System.EventArgs e)
        {
            // Errors are shown to the user because this handles a click.
            string methodName = "btnNew_Click";

            try
            {
                //Call Base Methods
                base.btnNew_Click(sender, e);
                // A new drug screen has today's date and time as its date received.
                this.dteDateRecieved.BindableValue = DateTime.Now;
                ((Xceed.Grid.CellRow)((Xceed.Grid.DataRow)this.grdDetails.SelectedRows[0])).Cells["has_document_linked"].Value = false;
                ((Xceed.Grid.CellRow)((Xceed.Grid.DataRow)this.grdDetails.SelectedRows[0])).Cells["document_id"].Value = 0;
                ((Xceed.Grid.CellRow)((Xceed.Grid.DataRow)this.grdDetails.SelectedRows[0])).Cells["is_acceptable"].Value = -1;

                //This clears all the drug# columns
                for (int n = 1; n <= 30; n++)
                {
                    ((Xceed.Grid.CellRow)((Xceed.Grid.DataRow)this.grdDetails.SelectedRows[0])).Cells["drug" + n.ToString()].Value = false;
                }

                //Base Methods Call InitGrid that wipes out all preference settings.
                //THIS MUST GO LAST AFTER THE BASE METHOD CALL.
                //this initializes the combo boxes with the defaults.
                this.cboDrugTestType.SelectedValue = ((App)this.MainSDIForm.appObject).Preferences.GetIntPreference(271); // drug test type default
                // The default event comes from a preference in the same way as the test type
                // default.
                this.cboEvent.SelectedValue = ((App)this.MainSDIForm.appObject).Preferences.GetIntPreference(272); // drug test event default
                // The observed check box default also comes from a preference.
                this.chkObserved.Checked = ((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference(273); // drug test observed default
                // The handlers go back on after the base new-row call has rebuilt the grid.
                AssignCellEventHandlers();
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// Deletes the current drug screen and then removes the charges tied to it.
        /// </summary>
        protected override void btnDelete_Click(object sender, System.EventArgs e)
        {
            // Errors are shown to the user because this handles a click.
            string methodName = "btnDelete_Click";

            try
            {
                // AllowChange gets the row id from Cells[0] and the test date from Cells[3],
                // colTestDate; if it refuses, nothing is deleted, but the handlers are still
                // attached again below.
                if (this.MainSDIForm.AllowChange(0, 0, int.Parse(this.grdDetails.DataRows[base.currentRowPosition].Cells[0].Value.ToString()), 0, 0, 0, DateTime.Parse(this.grdDetails.DataRows[base.currentRowPosition].Cells[3].Value.ToString()), 1, true, false))
                {
                    // The id is read before the base delete, because the row is no longer in the
                    // grid afterwards.
                    int drugScreenId = Convert.ToInt32(this.grdDetails.DataRows[base.currentRowPosition].Cells[0].Value);
                    
                    // The base delete uses the delete procedure set in InitForm, with @id and
                    // @modified_by as its parameters.
                    base.btnDelete_Click(sender, e);

                    // 4 is the drug screen document type
                    Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillingChargesWrapper.DeleteChargeForServiceInstance(this.MainSDIForm.Server, drugScreenId, 4, ((App)MainSDIForm.appObject).UserID)).Wait();
                }
                // Runs whether or not the delete was allowed, so the document cell keeps its
                // handler.
                AssignCellEventHandlers();
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// Save changes made in pnlDetail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // Holds the test date passed to the validation procedure.
            DateTime testDate;

            // Errors are shown to the user because this handles a click.
            string methodName = "btnSave_Click";

            // Each step runs in order, and a false result from AllowChange, ValidateDetails or the
            // validation check stops the save without a message from this method.
            try
            {
                // The wait cursor stays on through validation, save, status, charges and reload,
                // and finally puts it back.
                this.Cursor = Cursors.WaitCursor;

                // Change permission is checked against the test date in the control, which may
                // differ from the date stored in the row being edited.
                if (this.MainSDIForm.AllowChange(0, 0, int.Parse(this.grdDetails.DataRows[base.currentRowPosition].Cells[0].Value.ToString()), 0, 0, 0, this.dteTestDate.Value, 1, true, false))
                {
                    // Label highlighting is cleared before ValidateDetails marks any fields again.
                    CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                    // Required controls include the test date, date received and both combos, so
                    // an empty one stops the save here.
                    if (this.ValidateDetails())
                    {
                        // Read after validation, when the required date holds a value.
                        testDate = this.dteTestDate.Value;
                        // Starts at 0 and is replaced by the second output value of the validation
                        // procedure.
                        int returnValue = 0;

                        //Check  if date is valid to insert into drug screen
                        returnValue = Convert.ToInt32(Task.Run(
                        () => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetOutputParameterValues("drug_screen_validation_check_p",testDate,returnValue)).Result[1].Value); 

                        // Any value of 0 or more lets the save go on; -1 or lower stops it
                        // quietly, with nothing saved and no message from this method.
                        if (returnValue > -1)
                        {
                            // The base save writes the row through the save procedure set in
                            // InitForm.
                            base.btnSave_Click(sender, e);

                            //Get the drug screen id
                            int drugScreenId = Convert.ToInt32(this.grdDetails.DataRows[base.currentRowPosition].Cells[0].Value);

                            //Get the antedoted/acceptable/unacceptable status
                            bool result = Convert.ToBoolean(this.grdDetails.DataRows[base.currentRowPosition].Cells[(int)gridColumns.colAcceptableStatusOverriddenByUser].Value);

                            //Set the new acceptable status
                            DrugScreenAcceptableStatus drugScreenAcceptableStatus = new DrugScreenAcceptableStatus();
                            // The id is read from the current row after the base save has run.
                            drugScreenAcceptableStatus.DrugScreenId = drugScreenId;
                            // The override flag comes from the row's
                            // acceptable_status_overridden_by_user cell as it stands after the
                            // base save.
                            drugScreenAcceptableStatus.AcceptableStatusOverriddenByUser = result;


                            // The service returns a flag, which is passed straight on to choose
                            // the billable service detail id.
                            bool resultIsUnacceptableStatus = SetDrugScreenAcceptableStatus(drugScreenAcceptableStatus);

                            //Used for charges for Drug screen, Addiction Meds, Addiction Med Method and user selectable fields.  
                            int serviceDtlId = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillableServiceWrapper.GetDrugScreenBillableServiceDtlId(this.MainSDIForm.Server, drugScreenId, resultIsUnacceptableStatus)).Result;

                            //This section is all about the Charge for User Selectable and linked services.
                            CreateCharges(Convert.ToDateTime(dteTestDate.Value), serviceDtlId, drugScreenId);

                            // A full local reload follows, so the grid shows the status and charge
                            // results the services produced.
                            LocalRefreshScreen();
                        }
                    }
                }
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the charges for a saved drug screen: it gets the linked billable service
        /// definitions, lets the user pick among them when rules allow, then regenerates the
        /// charges.
        /// </summary>
        private void CreateCharges(DateTime TestDate, int ServiceDtlId, int drugScreenId)
        {
            // Errors are rethrown to btnSave_Click, which shows them; finally resets the cursor.
            string methodName = "CreateCharges";

            // The definitions are fetched for the current patient, the test date and the chosen
            // service detail id.
            try
            {
                //Grab list of all associated child services using the ServiceId. 
                List<BillableServiceDef> linkedBillableServiceDefs = Task.Run(() => BillableServiceWrapper.GetBillableServiceDefsForLinkedBS(this.MainSDIForm.Server, MainSDIForm.CurrentPatientID, TestDate, 0, drugScreenId, ServiceDtlId)).Result;

                // An empty list skips the selection dialog, but the charge regeneration below
                // still runs.
                if (linkedBillableServiceDefs.Count != 0)
                {
                    //Check to see if there are any child services

                    //If user selectable is true, and user selection locked is false, call the screen for the patient
                    Int32 p_user_selectable_count = 0;
                    // Counts definitions the user may select that are not locked; for example, two
                    // selectable unlocked and one selectable locked give counts of 2 and 1.
                    p_user_selectable_count = linkedBillableServiceDefs.Where(type => type.IsUserSelectable == Convert.ToBoolean("true") &&
                                                          type.UserSelectionLocked == Convert.ToBoolean("false")).Count();
                    // Selectable but locked definitions count toward the dialog only for users who
                    // hold the permission checked below.
                    Int32 p_user_selectable_locked_count = 0;
                    p_user_selectable_locked_count = linkedBillableServiceDefs.Where(type => type.IsUserSelectable == Convert.ToBoolean("true") &&
                                          type.UserSelectionLocked == Convert.ToBoolean("true")).Count();

                    //Check to see if we have to prompt the user based on linked/child services selectable by user
                    //(7 = billing administration menu, 48 = charge user selection locked)
                    if ((linkedBillableServiceDefs != null && (p_user_selectable_count > 0)) || (linkedBillableServiceDefs != null && ((p_user_selectable_locked_count > 0) && ((App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 48))))
                    {
                        //showDoc here
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.BillableLinkedServiceSelections", "Charge for Linked Billable Service(s)", 0, false, 0, 0, this.MainSDIForm, linkedBillableServiceDefs, MainSDIForm.CurrentPatientID);
                    }  
                }
                // Runs after any dialog closes and whatever the list count, passing the same list
                // object; Wait blocks until the service call finishes.
                Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillingChargesWrapper.GenRegenChargesForDrugScreen(this.MainSDIForm.Server, linkedBillableServiceDefs, MainSDIForm.CurrentPatientID, drugScreenId, ServiceDtlId, ((App)this.MainSDIForm.appObject).UserID)).Wait();
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
            finally
            {
                // The cursor is reset even when charge creation fails.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Cancels the edit through the base form, then puts handlers and dirty flags in order.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // Errors are shown to the user because this handles a click.
            string methodName = "btnCancel_Click";

            try
            {
                //Call Base method
                base.btnCancel_Click(sender, e);

                //Handle the rich cell viewer
                AssignCellEventHandlers();
                // The text box is marked clean after cancelling, so its edits no longer count as
                // unsaved changes.
                this.txtOther.IsDirty = false;
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// This event handler assists in grabbing the data from the selected row and launching the PDFviewer form
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Errors are shown to the user because this handles a click.
            string methodName = "btnInfo_Click";

            try
            {
                // The sender is the NButton, which passes LaunchPdfViewer's sender check.
                this.LaunchPdfViewer(sender, e);
            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); Error.Show(ne); }
            catch (Microsoft.Data.SqlClient.SqlException se) { Error.Show(new TortaraException("", CLASS_NAME, methodName, se)); }
            catch (Exception ex) { Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// Runs when the current row position changes.
        /// </summary>
        public override void cmPositionChanged()
        {
            // Errors are rethrown as TortaraException.
            string methodName = "cmPositionChanged";

            try
            {
                // The Additional Info button is set for the new row before the base position
                // handling runs.
                CheckForDocumentID();
                // The base position handling runs after the button state is set.
                base.cmPositionChanged();

            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }

        /// <summary>
        /// Shows the Additional Info button only when the current row has a document id above 0;
        /// otherwise it hides it.
        /// </summary>
        private void CheckForDocumentID()
        {
            // Errors are rethrown as TortaraException.
            string methodName = "CheckForDocumentID";

            try
            {
                // A negative row position, no data source or an empty table hides the button
                // instead of reading a row; the data source is read as a DataTable.
                if (this.currentRowPosition >= 0 && this.grdDetails.DataSource != null && ((DataTable)this.grdDetails.DataSource).Rows != null && ((DataTable)this.grdDetails.DataSource).Rows.Count > 0)
                {
                    // Reads the row at the base form's current position.
                    Xceed.Grid.DataRow row = this.grdDetails.DataRows[this.currentRowPosition];

                    // A null document id and a zero id both count as no document.
                    if (row.Cells["document_id"].Value != DBNull.Value && Convert.ToInt32(row.Cells["document_id"].Value) > 0)
                    {
                        this.btnInfo.Visible = true;
                    }
                    else
                    {
                        this.btnInfo.Visible = false;
                    }
                }
                else
                {
                    this.btnInfo.Visible = false;
                }

            }
            catch (TortaraException ne) { ne.CallStack.Push(CLASS_NAME, methodName); throw ne; }
            catch (Microsoft.Data.SqlClient.SqlException se) { throw new TortaraException("", CLASS_NAME, methodName, se); }
            catch (Exception e) { throw new TortaraException("", CLASS_NAME, methodName, e); }
        }
		#endregion
	}
}
