/*
 * Lists third-party drug code mappings in a grid and edits one mapping at a time in a detail panel
 * below it. Display calls InitForm, which fills the combos, loads every mapping into _resultsList,
 * builds the grid columns, binds the list through the BindingSource bs and copies the current row
 * into the controls. Control moves between View, Add and Edit modes held in _currentMode.
 * SetFormState enables controls and buttons for the current mode, and the New, Edit, Save, Cancel
 * and Delete handlers switch between modes. Both save and delete go through SaveData, which runs
 * the required, default, duplicate and in-use checks before it copies the controls onto the bound
 * item and sends it to the mapping service. When both SystmOne preferences are on, a delete
 * suspends the linked prescriptions and an edit of a mapping those prescriptions use is refused.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping;
using Solsalio.Integration.SystmOne;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Xceed.Grid.Editors;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// A child document form whose handler methods all share the grid, the detail controls, the
    /// BindingSource and the mode fields below. InitializeComponent builds the controls, and
    /// Display fills them with data.
    /// </summary>
    public class ThirdPartyDrugCodeMapping : MethCenteredSDIChildDoc
    {

        #region Constructor

        /// <summary>
        /// Each catch block pushes this name with its method name onto a TortaraException call
        /// stack, and InitializeComponent also uses it as the form's Name.
        /// </summary>
        const string CLASS_NAME = "ThirdPartyDrugCodeMapping";

        /// <summary>
        /// Only builds the controls. The grid has no data source until Display runs InitForm, which
        /// binds it.
        /// </summary>
        public ThirdPartyDrugCodeMapping()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Holds View, Add or Edit. SetFormState, btnCancel_Click, SaveData, ValidateInUse and
        /// SystmOneRxInUseCheck all branch on it, so every change of mode must be followed by
        /// SetFormState to keep the buttons and controls in step.
        /// </summary>
        private FormModes _currentMode;
        /// <summary>
        /// Sits between _resultsList and the grid. Its Current item is both the row the detail
        /// controls show and the object SaveData writes to. BindData points it at whatever list
        /// _resultsList holds at that moment.
        /// </summary>
        private BindingSource bs = new BindingSource();
        /// <summary>
        /// Replaced on each RetrieveData call. ValidateDefault and ValidateDuplicate scan it in
        /// memory, and SetFormState reads its Count to decide whether Edit and Delete make sense.
        /// </summary>
        private List<ThirdPartyDrugMapping> _resultsList;
        /// <summary>
        /// Blocks Bs_CurrentChanged from mapping controls until InitForm finishes.
        /// </summary>
        private bool isLoading = true; // used to store whether the form is loading or not. used in selection changed events
        /// <summary>
        /// Set when Edit starts and cleared after a successful save or a cancel.
        /// </summary>
        private bool isDirty = false; // ROWDATACHANGED NOT FIRING AFTER EDIT BUTTON PRESSED SO USING THIS TO TRACK DIFFERENCES
        /// <summary>
        /// Raised only while BSCurrentChanged copies a row into the controls, which marks those
        /// value changes as coming from data.
        /// </summary>
        private bool bsChanging = false;
        /// <summary>
        /// True only during a delete. It skips required-field validation and marks the saved row as
        /// deleted.
        /// </summary>
        private Boolean _is_deleted;
        /// <summary>
        /// Filled by SystmOneRxInUseCheck and consumed by SystmOneRxUpdate. It can still hold the
        /// scripts from an earlier check.
        /// </summary>
        private List<PharmacyPrescription> _systmOneScripts;
        /// <summary>
        /// Set from the current mapping by SystmOneRxInUseCheck and passed to the prescription
        /// lookup.
        /// </summary>
        private string thirdPartyDrugCode = "";
        /// <summary>
        /// Read from the application preferences at the end of InitForm. Together with
        /// drugMappingModifyRx it must be true before DeleteRow or SaveData looks up SystmOne
        /// prescriptions.
        /// </summary>
        private bool useSystmOne;
        /// <summary>
        /// The second preference gate for the SystmOne prescription checks. Both flags must be
        /// true, or the checks are skipped entirely.
        /// </summary>
        private bool drugMappingModifyRx;
        /// <summary>
        /// Replaced for each prescription in SystmOneRxUpdate, so after a loop it refers to the
        /// last script's patient.
        /// </summary>
        private SystmOneSyncMgmt _s1SyncMgmt;
        /// <summary>
        /// Together with thirdPartyDrugCode, this is the key sent to the prescription lookup. It
        /// keeps its last value whenever the binding source has no current item.
        /// </summary>
        private int inventoryDispenseId;
        /// <summary>
        /// The dispensing rules last loaded into the rule combo.
        /// </summary>
        private List<InventoryDispenseListView> dispenseList;
        #endregion

        #region Overridden Methods

        /// <summary>
        /// base.Display runs in finally, so the base display step runs even when initialization
        /// throws.
        /// </summary>
        public override void Display(params Object[] arguments)
        {
            // Every method names itself here for the shared error pattern. A TortaraException gets
            // this class and method pushed on its call stack and is rethrown. SQL errors and any
            // other exceptions are wrapped in a new TortaraException that carries the same names
            // and an empty message.
            string METHOD_NAME = "Display()";

            try
            {
                // Builds the whole screen. InitForm explains the order its steps need.
                this.InitForm();

            }
            catch (TortaraException nex)
            {
                // Adding this frame lets the error that is finally shown list the path of methods
                // the exception passed through.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // SQL errors are kept as the inner exception of the wrapper, so their details are
                // still available to whoever shows the error.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Receives the same arguments this method was given. InitForm itself reads none of
                // them.
                base.Display(arguments);
            }
        }

        /// <summary>
        /// Same as the object overload, for string arguments.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Same error pattern as the object overload. Only the argument type differs.
            string METHOD_NAME = "Display()";

            try
            {
                // InitForm takes no arguments, so the strings are only passed on to the base class
                // in finally.
                this.InitForm();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Runs whether or not InitForm succeeded, just like the object overload.
                base.Display(arguments);
            }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Initializes the form
        /// </summary>

        private void InitForm()
        {
            // The steps below depend on their order. Combos come before rows are mapped, data
            // comes before binding, and columns come before the grid gets its data source.
            string METHOD_NAME = "InitForm";

            try
            {
                // Marks the form for the base class's inventory refresh handling. RefreshScreen
                // reacts only when the inherited NeedsInventoryRefresh flag is set.
                this.IsInventoryAware = true;
                // An empty list is in place first and RetrieveData then swaps it for the server
                // result. The list is never left null along this path.
                this._resultsList = new List<ThirdPartyDrugMapping>();
                // Starting in View mode makes SetFormState below disable every detail control and
                // enable New, Edit and Delete according to the user's permissions.
                this._currentMode = FormModes.View;
                // Filled before any row is mapped, because MapControlValues selects combo entries
                // by ID and needs their data sources.
                this.LoadListAndCombos();
                // Must run before BindData, because BindData hands bs the list reference that
                // _resultsList holds at that moment.
                this.RetrieveData();
                // Columns are added before the grid receives its data source, so each bound field
                // lands in the column of the same name.
                this.InitGrid();
                // Subscribed before binding. Attaching the data source changes Current, but
                // isLoading is still true, so the handler ignores that change.
                this.bs.CurrentChanged += new EventHandler(Bs_CurrentChanged);
                this.BindData();
                // The first row is mapped once here, explicitly, because Bs_CurrentChanged ignores
                // changes while isLoading is true.
                this.MapControlValues();
                // Reads _resultsList.Count. With no mappings it disables Edit and Delete and
                // clears the detail controls.
                this.SetFormState();
                // From here on, selecting another grid row remaps the detail controls through
                // Bs_CurrentChanged.
                this.isLoading = false;

                // The SystmOne preferences are read after the screen is built. They affect only
                // delete and save, not the initial display.
                this.useSystmOne = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne");
                // The two flags are read once per InitForm call. A preference change takes effect
                // the next time the form is initialized.
                this.drugMappingModifyRx = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DrugMappingModifyRx");
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shows errors to the user instead of rethrowing, because an exception thrown out of an
        /// event handler would not reach any caller.
        /// </summary>
        private void Bs_CurrentChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "Bs_CurrentChanged";

            try
            {
                // BSCurrentChanged wraps and rethrows its errors, and the catches below turn them
                // into a message box.
                this.BSCurrentChanged();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The exception stops here, so the grid row that triggered it stays selected.
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

        #region Initialize Methods

        /// <summary>
        /// Binds results to grid
        /// </summary>

        private void BindData()
        {
            string METHOD_NAME = "BindData";

            try
            {
                // The list goes into bs before bs goes into the grid. The grid then reads the list
                // through bs and shares its Current position, and the first item becomes Current.
                this.bs.DataSource = this._resultsList;
                // From here on, any change to the BindingSource, such as AddNew, CancelEdit or
                // RemoveCurrent, shows up in the grid rows.
                this.grdDetails.DataSource = this.bs;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Gets the list of Third Party Drug Code Mappings from the database and stores it in _resultsList.
        /// </summary>

        private void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";

            // The call blocks the UI thread until the mapping service answers.
            try
            {
                // Loads every mapping into a new list. Mappings that are soft-deleted on save are
                // still kept in this list in memory, which is why ValidateDefault filters on the
                // deleted flag.
                _resultsList = Task.Run(() => ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(
                    MainSDIForm.Server, 0)).Result;
            }
            catch (TortaraException nex)
            {
                // Exceptions thrown inside the Task come out of .Result wrapped in an
                // AggregateException. A TortaraException from the service therefore usually ends
                // up in the general catch below rather than here.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shows/Hides and initializes grid columns
        /// </summary>

        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";

            try
            {
                // The ID and key columns are hidden but still needed. The validation methods read
                // ID, DrugCodeIsInUse and the stored key values from CurrentRow.Cells by these
                // names.
                DataBoundColumn idCol = new DataBoundColumn("ID");
                // Hidden columns still hold their bound values. ValidateDefault and
                // ValidateDuplicate read the ID cell to exclude the row being saved.
                idCol.Visible = false;

                // Read by ValidateInUse, which compares the stored rule with the one now chosen in
                // the combo.
                DataBoundColumn invDispRuleIDCol = new DataBoundColumn("InventoryDispensingRuleID");
                invDispRuleIDCol.Visible = false;
                
                // Shown second, because the description column below has VisibleIndex 0 although
                // it is added later.
                DataBoundColumn thirdPartyCodeCol = new DataBoundColumn("ThirdPartyDrugCode");
                thirdPartyCodeCol.Width = 90;
                thirdPartyCodeCol.Title = "Drug Code";
                thirdPartyCodeCol.VisibleIndex = 1;

                DataBoundColumn thirdPartyDescCol = new DataBoundColumn("ThirdPartyDrugDesc");
                // VisibleIndex values 0 to 3 give the shown order Description, Drug Code,
                // Dispensing Rule and Code Type.
                thirdPartyDescCol.VisibleIndex = 0;
                thirdPartyDescCol.Width = 320;
                thirdPartyDescCol.Title = "Description";
                
                // Another stored key that ValidateInUse compares with the drug code type combo.
                DataBoundColumn thirdPartyCodeMappingTypeIDCol = new DataBoundColumn("ThirdPartyDrugCodeMappingTypeID");
                thirdPartyCodeMappingTypeIDCol.Visible = false;

                // Holds the rule text that SaveData copies from cboDispensingRule.Text, so the
                // grid shows the new rule without a reload.
                DataBoundColumn dispensingRuleDisplayDesc = new DataBoundColumn("DispensingRuleDisplayDesc");
                dispensingRuleDisplayDesc.VisibleIndex = 2;
                dispensingRuleDisplayDesc.Title = "Dispensing Rule";
                dispensingRuleDisplayDesc.Width = 240;

                // Filled from cboDrugCodeType.Text on save, in the same way as the rule
                // description.
                DataBoundColumn drugCodeTypeDesc = new DataBoundColumn("DrugCodeTypeDesc");
                drugCodeTypeDesc.VisibleIndex = 3;
                drugCodeTypeDesc.Title = "Code Type";

                // The qualifier and measure-qualifier IDs are shown in the detail combos, not in
                // the grid. SaveData stores 0 for either one when the combo holds DBNull.
                DataBoundColumn drugCodeQualNaturalIDCol = new DataBoundColumn("DrugCodeQualifierTypeNaturalID");
                drugCodeQualNaturalIDCol.Visible = false;

                DataBoundColumn drugCodeQualDesc = new DataBoundColumn("DrugCodeQualifierTypeDesc");
                // SaveData sets this description to an empty string on every save.
                drugCodeQualDesc.Visible = false;

                DataBoundColumn drugCodeUnitPriceCol = new DataBoundColumn("DrugCodeUnitPrice");
                // The price is shown in the currency box of the detail panel instead of in the
                // grid.
                drugCodeUnitPriceCol.Visible = false;

                DataBoundColumn drugCodeMeasureQualNaturalIDCol = new DataBoundColumn("DrugCodeMeasureQualifierTypeNaturalID");
                drugCodeMeasureQualNaturalIDCol.Visible = false;

                DataBoundColumn drugCodeMeasureQualDesc = new DataBoundColumn("DrugCodeMeasureQualifierTypeDesc");
                // Also emptied by SaveData on every save.
                drugCodeMeasureQualDesc.Visible = false;

                DataBoundColumn drugCodeQuantityCol = new DataBoundColumn("DrugCodeQuantity");
                // The quantity from which SaveData derives DrugUnitQuantityIsFixedValue.
                drugCodeQuantityCol.Visible = false;

                DataBoundColumn isDefaultCodeCol = new DataBoundColumn("DrugCodeIsDefault");
                // The default flag is checked against _resultsList in ValidateDefault, not against
                // this cell.
                isDefaultCodeCol.Visible = false;

                DataBoundColumn isDeletedCol = new DataBoundColumn("DrugCodeIsDeleted");
                // SaveData writes the delete flag to the item, and DeleteRow then removes the item
                // from the list.
                isDeletedCol.Visible = false;

                DataBoundColumn drugCodeInUse = new DataBoundColumn("DrugCodeIsInUse");
                // ValidateInUse reads this cell. Only rows whose flag is true get the in-use
                // warning.
                drugCodeInUse.Visible = false;

                DataBoundColumn drugUnitQuantityIsFixedValue = new DataBoundColumn("DrugUnitQuantityIsFixedValue");
                // MapControlValues copies this flag into chkFixedUnitQty.
                drugUnitQuantityIsFixedValue.Visible = false;

                DataBoundColumn userIDCol = new DataBoundColumn("UserId");
                // SaveData sets this from the application's current user ID on each save.
                userIDCol.Visible = false;

                // Columns are added in this order, but the displayed order comes from the
                // VisibleIndex values set above.
                this.grdDetails.Columns.Add(idCol);
                this.grdDetails.Columns.Add(invDispRuleIDCol);
                this.grdDetails.Columns.Add(thirdPartyCodeCol);
                this.grdDetails.Columns.Add(thirdPartyDescCol);
                this.grdDetails.Columns.Add(thirdPartyCodeMappingTypeIDCol);
                this.grdDetails.Columns.Add(dispensingRuleDisplayDesc);
                this.grdDetails.Columns.Add(drugCodeTypeDesc);
                this.grdDetails.Columns.Add(drugCodeQualNaturalIDCol);
                this.grdDetails.Columns.Add(drugCodeQualDesc);
                this.grdDetails.Columns.Add(drugCodeUnitPriceCol);
                this.grdDetails.Columns.Add(drugCodeMeasureQualNaturalIDCol);
                this.grdDetails.Columns.Add(drugCodeMeasureQualDesc);
                this.grdDetails.Columns.Add(drugCodeQuantityCol);
                this.grdDetails.Columns.Add(isDefaultCodeCol);
                this.grdDetails.Columns.Add(isDeletedCol);
                this.grdDetails.Columns.Add(drugCodeInUse);
                this.grdDetails.Columns.Add(drugUnitQuantityIsFixedValue);
                this.grdDetails.Columns.Add(userIDCol);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Copies the newly current row into the detail controls, except during loading or when
        /// there is no current item. bsChanging is raised around the copy to mark that control
        /// values are being set from data rather than by the user.
        /// </summary>
        private void BSCurrentChanged()
        {
            string METHOD_NAME = "BSCurrentChanged";

            try
            {
                // The binding source has no current item when the list is empty, and during
                // loading the first row is mapped by InitForm itself.
                if (!this.isLoading && this.bs.Current != null)
                {
                    // The flag is raised before mapping and lowered after it, so it is true
                    // exactly while the controls are being filled from data.
                    this.bsChanging = true;
                    this.MapControlValues();
                    this.bsChanging = false;
                }

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Populate the controls on this form with the values from the BindingSource
        /// </summary>
        private void MapControlValues()
        {
            string METHOD_NAME = "MapControlValues";

            try
            {

                // With no current item, the controls keep whatever they last showed. SetFormState
                // calls ClearDetails separately when the list is empty.
                if (this.bs.Current != null)
                {
                    // The cast holds because bs is bound only to a list of ThirdPartyDrugMapping.
                    ThirdPartyDrugMapping item = (ThirdPartyDrugMapping)this.bs.Current;

                    // The text boxes take the stored code and description as they are, including
                    // null values.
                    this.txtDrugCode.Text = item.ThirdPartyDrugCode;
                    this.txtDrugDesc.Text = item.ThirdPartyDrugDesc;
                    // Setting SelectedValue needs the combo data sources already loaded. Otherwise
                    // no item matches and the combo shows no selection.
                    this.cboDispensingRule.SelectedValue = item.InventoryDispensingRuleID;
                    this.cboDrugCodeType.SelectedValue = item.ThirdPartyDrugCodeMappingTypeID;
                    this.cboDrugCodeQual.SelectedValue = item.DrugCodeQualifierTypeNaturalID;
                    this.cboDrugCodeMeasureQual.SelectedValue = item.DrugCodeMeasureQualifierTypeNaturalID;
                    // The price is converted with the current culture. For example, 12.5 shows as
                    // "12.5" until the currency box applies its own formatting.
                    this.nctxtDrugCodeUnitPriceCharge.Text = item.DrugCodeUnitPrice.ToString();
                    // Setting Checked can raise chkFixedUnitQty_CheckedChanged. In View mode that
                    // handler does nothing, and in Add or Edit mode SetFormState afterwards sets
                    // the quantity box again from the checkbox.
                    this.chkFixedUnitQty.Checked = item.DrugUnitQuantityIsFixedValue;
                    this.ntxtDrugCodeQty.Text = item.DrugCodeQuantity.ToString();
                    // Loads the stored default flag, which ValidateDefault later reads back from
                    // this checkbox rather than from the item.
                    this.chkDefaultCode.Checked = item.DrugCodeIsDefault;
                }

                // A freshly mapped row has not been validated, so any required-field marker from a
                // previous attempt is hidden.
                this.lblRequired.Visible = false;

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets control state in accordance with _currentMode
        /// </summary>
        private void SetFormState()
        {
            string METHOD_NAME = "SetFormState";

            try
            {
                // Only View, Add and Edit are handled. Any other mode leaves the controls and
                // buttons as they were.
                switch (this._currentMode)
                {
                    case FormModes.View:
                        // In View mode every detail control is read-only, and the grid is the only
                        // way to change which row is shown.
                        this.txtDrugCode.Enabled = false;
                        this.txtDrugDesc.Enabled = false;
                        this.cboDispensingRule.Enabled = false;
                        this.cboDrugCodeType.Enabled = false;
                        this.cboDrugCodeMeasureQual.Enabled = false;
                        this.cboDrugCodeQual.Enabled = false;
                        this.chkFixedUnitQty.Enabled = false;
                        this.ntxtDrugCodeQty.Enabled = false;
                        this.nctxtDrugCodeUnitPriceCharge.Enabled = false;
                        this.chkDefaultCode.Enabled = false;

                        // In View mode the same button closes the form. btnCancel_Click checks the
                        // mode to choose between closing and cancelling.
                        this.btnCancel.Text = "Close";
                        // In View mode, the New, Edit and Delete buttons follow the user's
                        // permissions for this screen's security object.
                        this.btnNew.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, this.SecurityObjectID);
                        this.btnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, this.SecurityObjectID);
                        this.btnDelete.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, this.SecurityObjectID);
                        // Save is off in View mode. The only write from View mode is the one
                        // DeleteRow makes through SaveData.
                        this.btnSave.Enabled = false;
                        // The grid is re-enabled here after Add or Edit has disabled it.
                        this.grdDetails.Enabled = true;
                        break;
                    case FormModes.Add:
                    case FormModes.Edit:
                        // Add and Edit unlock the same set of controls, and the quantity box is
                        // adjusted again further down.
                        this.txtDrugCode.Enabled = true;
                        this.txtDrugDesc.Enabled = true;
                        this.cboDispensingRule.Enabled = true;
                        this.cboDrugCodeType.Enabled = true;
                        this.cboDrugCodeMeasureQual.Enabled = true;
                        this.cboDrugCodeQual.Enabled = true;
                        this.chkFixedUnitQty.Enabled = true;
                        this.ntxtDrugCodeQty.Enabled = true;
                        this.nctxtDrugCodeUnitPriceCharge.Enabled = true;
                        this.chkDefaultCode.Enabled = true;

                        this.btnCancel.Text = "Cancel";
                        // New, Edit and Delete stay off until the form returns to View mode.
                        // EditRow also checks btnEdit.Enabled, so it cannot run again while an
                        // edit is in progress.
                        this.btnNew.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        // Save is enabled only in Add and Edit modes.
                        this.btnSave.Enabled = true;
                        // The grid is disabled while adding or editing so the current row cannot
                        // move away from the item being changed.
                        this.grdDetails.Enabled = false;
                        // Gives the first required field the focus, so typing can start at once.
                        this.txtDrugDesc.Focus();
                        break;

                }

                // if there are no mappings EDIT and DELETE must be disabled
                if (this._currentMode == FormModes.View && this._resultsList.Count == 0)
                {
                    // Overrides the permission-based enabling above. Without a row there is
                    // nothing to edit or delete.
                    this.btnEdit.Enabled = false;
                    this.btnDelete.Enabled = false;
                    // Blanks the controls, because MapControlValues leaves them unchanged when
                    // there is no current item.
                    this.ClearDetails();
                }

                if (this._currentMode == FormModes.View && this.btnNew.Enabled)
                {
                    // Puts the focus on New only when the user may add, so the focus never lands
                    // on a disabled button.
                    this.btnNew.Focus();
                }

                // The quantity box follows the fixed checkbox in Add and Edit. This step runs
                // after the mode switch above, so it overrides the unconditional enable set there.
                if (this._currentMode == FormModes.View)
                {
                    // Forced off in View mode even if the fixed checkbox is ticked.
                    this.ntxtDrugCodeQty.Enabled = false;
                }
                else
                {
                    // For example, editing a row whose box is ticked enables the quantity, while
                    // an unticked box keeps it disabled until the user ticks it.
                    if (this.chkFixedUnitQty.Checked)
                    {
                        this.ntxtDrugCodeQty.Enabled = true;
                    }
                    else
                    {
                        this.ntxtDrugCodeQty.Enabled = false; 
                    }
                }

                // The group box is enabled in every mode. The individual controls inside it carry
                // the enabled state.
                this.gbThirdPartyBilling.Enabled = true;

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Initializes Lists and Combos used on the form
        /// </summary>
        private void LoadListAndCombos()
        {
            string METHOD_NAME = "LoadListAndCombos";

            try
            {
                // DisplayMember and ValueMember are set before DataSource, so the combo uses them
                // as soon as the list is attached.
                this.cboDispensingRule.DisplayMember = "DisplayDescription";
                this.cboDispensingRule.ValueMember = "ID";
                // SelectedValue on this combo is the rule ID. MapControlValues sets it from
                // InventoryDispensingRuleID, and SaveData converts it back with Convert.ToInt32.
                this.cboDispensingRule.DataSource = this.GetDispensingRules();
                
                // The code type combo takes id values and description text from the mapping types
                // table. ValidateInUse, ValidateDuplicate and SaveData all read its ID.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "third_party_drug_code_mapping_types_t", this.cboDrugCodeType);
                // The two qualifier combos are optional billing fields. The extra arguments
                // presumably allow an empty choice, which reaches SaveData as DBNull and is stored
                // as 0.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "third_party_drug_code_qualifier_combo_v", this.cboDrugCodeQual, null, false, true, "description");
                // Both qualifier combos are filled the same way, and their selections go to the
                // two natural ID fields on save.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "third_party_drug_code_measure_qualifier_combo_v", this.cboDrugCodeMeasureQual, null, false, true, "description");

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds the dispensing-rule combo source from the retrieve procedure. Each row must
        /// supply non-null id, drug type, dose type and phase type columns, or Convert.ToInt32
        /// throws. The list is also kept in dispenseList.
        /// </summary>
        private List<InventoryDispenseListView> GetDispensingRules()
        {

            string METHOD_NAME = "GetDispensingRules";

            try
            {

                // The procedure result is read from its first table, and the call blocks until the
                // server returns it.
                DataSet dsDispensingRule = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                    "inv_dispense_retrieve_for_combo_p", false)).Result;

                // A new list on every call. dispenseList always holds the rules from the most
                // recent load.
                dispenseList = new List<InventoryDispenseListView>();

                // An empty result gives an empty combo. MapControlValues then cannot select any
                // rule, and ValidateDetails flags the required combo on save.
                foreach (System.Data.DataRow item in dsDispensingRule.Tables[0].Rows)
                {
                    dispenseList.Add(new InventoryDispenseListView()
                    {
                        ID = Convert.ToInt32(item["id"]),
                        DrugType = Convert.ToInt32(item["drug_type_id"]),
                        DoseType = Convert.ToInt32(item["dose_type_id"]),
                        DoseTypeDesc = item["dose_type_description"].ToString(),
                        DrugTypeDesc = item["drug_type_description"].ToString(),
                        PhaseType = Convert.ToInt32(item["phase_type_id"]),
                        PhaseTypeDesc = item["phase_type_desc"].ToString()
                    });
                }

                // The same list object becomes the combo's data source and stays in dispenseList.
                return dispenseList;
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        #endregion Initialize Methods

        #region Toolbar Button Events

        /// <summary>
        /// Cancel doubles as Close in View mode. The button text switches with the mode in
        /// SetFormState.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";

            try
            {
                switch (this._currentMode)
                {
                    case FormModes.View:
                        // Relies on Tag having been set on the form. A null Tag throws here, and
                        // the catch below shows the error instead of closing.
                        this.Close(this.Tag.ToString());
                        break;
                    case FormModes.Add:
                    case FormModes.Edit:
                        // Add and Edit both undo through CancelAddorEdit, which also returns the
                        // form to View mode.
                        this.CancelAddorEdit();
                        break;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Permission is checked again here as well as through the button state.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnNew_Click";

            try
            {
                // Uses the same permission call as SetFormState, so a click that reaches this
                // handler while the user lacks add rights does nothing.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, this.SecurityObjectID))
                {
                    // Errors from NewRow are wrapped and shown by the catches below, and the form
                    // stays in whatever mode it had reached.
                    this.NewRow();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Adds a blank item and points the grid at it. bs.Position is the new item's index after
        /// AddNew, so the grid row at that index is the new one.
        /// </summary>
        private void NewRow()
        {
            string METHOD_NAME = "NewRow";

            try
            {
                // Clears any leftover delete flag, so the new row's save is fully validated and
                // not written as deleted.
                this._is_deleted = false;
                // The mode is set before AddNew, so the CurrentChanged mapping that AddNew
                // triggers already sees Add mode.
                this._currentMode = FormModes.Add;
                // AddNew appends a new item to _resultsList through bs and makes it Current. It
                // stays pending until SaveData calls EndEdit or CancelAddorEdit calls CancelEdit.
                this.bs.AddNew();
                // For example, with five existing rows the new item is at position 5, which is the
                // sixth grid row.
                int index = this.bs.Position;
                // Clearing first leaves the new row as the only selected row.
                this.grdDetails.SelectedRows.Clear();
                this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[index]);
                this.grdDetails.CurrentRow = this.grdDetails.DataRows[index];
                // SetFormState runs after the row has been mapped, so the quantity box follows the
                // new row's fixed checkbox.
                this.SetFormState();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Discards pending changes. CancelEdit drops an uncommitted new row. After an add, the
        /// last remaining row is selected; after an edit, the same row is selected again.
        /// ResetBindings refreshes the grid and controls from the restored data.
        /// </summary>
        private void CancelAddorEdit()
        {
            string METHOD_NAME = "CancelAddorEdit";

            try
            {
                // Undoes the Firebrick colouring that ValidateDetails may have applied to labels
                // during a failed save.
                CommonMethods.RestoreLabels(this.pnlDetails);
                this.lblRequired.Visible = false;
                // Edits to an existing row live only in the controls until SaveData copies them,
                // so the stored item is still intact here.
                this.bs.CancelEdit();
                // The index is read after CancelEdit so it refers to the rows that remain.
                int index = this.grdDetails.DataRows.IndexOf(this.grdDetails.CurrentRow);
                // In Edit mode the row count does not change, and the same index points back at
                // the edited row.
                if (this.grdDetails.DataRows.Count > 0 && this._currentMode == FormModes.Edit)
                {
                    this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[index]);
                    this.grdDetails.CurrentRow = this.grdDetails.DataRows[index];
                }
                else if (this.grdDetails.DataRows.Count > 0 && this._currentMode == FormModes.Add)
                {
                    // For example, after cancelling an add among four saved rows, the pending row
                    // is gone and row index 3, the last one, becomes current.
                    this.grdDetails.SelectedRows.Clear();
                    this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[this.grdDetails.DataRows.Count - 1]);
                    this.grdDetails.CurrentRow = this.grdDetails.DataRows[this.grdDetails.DataRows.Count - 1];
                }
                else if (this.grdDetails.DataRows.Count == 0 && this._currentMode == FormModes.Add)
                {
                    // no records exist in grid, clear details panel
                    this.ClearDetails();
                }

                // View mode is set before SetFormState, so the buttons and controls come back in
                // their read-only state.
                this._currentMode = FormModes.View;
                this.SetFormState();
                this.bs.ResetBindings(false);
                // isDirty is cleared on every cancel, whether an add or an edit was being
                // cancelled.
                this.isDirty = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Enters Edit mode only if the user has edit permission and the Edit button is enabled.
        /// The button is disabled when the list is empty. isDirty is raised at once because row
        /// change events do not fire for these control edits.
        /// </summary>
        private void EditRow()
        {
            string METHOD_NAME = "EditRow";

            try
            {
                // Any delete flag left from before is cleared, so an edited row is saved with full
                // validation and not as deleted.
                this._is_deleted = false;

                // The btnEdit.Enabled check also blocks the call when the list is empty, because
                // SetFormState disables the button then.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, this.SecurityObjectID) &&
                    this.btnEdit.Enabled)
                {
                    this.isDirty = true;
                    this._currentMode = FormModes.Edit;
                    // SetFormState unlocks the controls and disables the grid, which keeps the
                    // current row fixed during the edit.
                    this.SetFormState();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                // Exceptions from EditRow come back wrapped and are shown by the catches below.
                this.EditRow();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnDelete_Click";

            try
            {
                // DeleteRow catches and shows its own errors in the same way.
                this.DeleteRow();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Deletes the current mapping after confirmation. When SystmOne prescriptions use the
        /// mapping, they are suspended first, and only if the user agrees. Errors are shown here
        /// rather than rethrown. The wait cursor is always restored.
        /// </summary>
        private void DeleteRow()
        {
            string METHOD_NAME = "DeleteRow";

            try
            {
                // Set before the confirmation box and reset in finally, whatever answer the user
                // gives.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Nothing happens when there is no current row or the user answers No.
                if (this.bs.Current != null && MessageBox.Show("Are you sure you want to delete this item?", "Please confirm delete.", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The position is taken before removal and picks the row that becomes current
                    // after the delete.
                    int index = this.grdDetails.DataRows.IndexOf(this.grdDetails.CurrentRow);
                    // Set before validation so ValidateDetails skips the required-field check and
                    // SaveData writes the row as deleted.
                    this._is_deleted = true;

                    // may need to update s1 records
                    if (this.useSystmOne && this.drugMappingModifyRx && this.SystmOneRxInUseCheck())
                    {
                        // Captures the mapping before anything changes, so the prescription update
                        // works with the rule and code being deleted.
                        ThirdPartyDrugMapping priorDrugMapping = (ThirdPartyDrugMapping)this.bs.Current;

                        if (MessageBox.Show("Deleting this mapping will terminate any active prescriptions associated with it. Do you want to continue?", 
                            "SystmOne Prescriptions Found",
                                 MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Uses the scripts that SystmOneRxInUseCheck just loaded. Delete runs
                            // in View mode, so that check fetched the full prescriptions.
                            this.SystmOneRxUpdate(priorDrugMapping);
                        }
                        else
                        {
                            // Declining also cancels the delete, so the mapping and its
                            // prescriptions both stay as they were.
                            this._is_deleted = false;
                        }
                    }

                    // The row leaves the grid only after the soft delete is saved. If the user
                    // declined the SystmOne prompt, _is_deleted is false and nothing is saved or
                    // removed.
                    if (this._is_deleted && this.SaveData())
                    {
                        // BeginInit/EndInit keep the grid from redrawing mid-removal while the
                        // binding source drops the current item.
                        this.grdDetails.BeginInit();
                        // By now SaveData has copied the controls onto the item. In View mode they
                        // still showed this row, so the stored values are written back as they
                        // were, along with the delete flag and the current user.
                        this.bs.RemoveCurrent();
                        this.grdDetails.EndInit();

                        // With nothing left there is no row to map, so the controls are blanked
                        // directly.
                        if (this.grdDetails.DataRows.Count == 0)
                        {
                            // no records exist in grid, clear details panel
                            this.ClearDetails();
                        }
                        else if ((this.grdDetails.DataRows.Count > 0) && (index < this.grdDetails.DataRows.Count))
                        {
                            // For example, with three rows and the middle one (index 1) deleted,
                            // two rows remain, and index 1 now points at the former third row.
                            this.grdDetails.SelectedRows.Clear();
                            this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[index]);
                            this.grdDetails.CurrentRow = this.grdDetails.DataRows[index];
                        }
                        else
                        {
                            // This branch handles deleting the last row. With three rows, deleting
                            // index 2 leaves two rows, and index 1 is selected.
                            this.grdDetails.SelectedRows.Clear();
                            this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[index - 1]);
                            this.grdDetails.CurrentRow = this.grdDetails.DataRows[index - 1];
                        }
                        // The form is already in View mode for a delete. SetFormState runs again
                        // so Edit and Delete reflect the shorter list.
                        this._currentMode = FormModes.View;
                        this.SetFormState();
                        this.bs.ResetBindings(false);
                        // Cleared only on success. If the save fails, the flag is left set until
                        // NewRow or EditRow clears it.
                        this._is_deleted = false;
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // Runs after any error display too, so the cursor is never left busy.
                this.Cursor = System.Windows.Forms.Cursors.Default;

            }
        }

        /// <summary>
        /// Initializes/Clears text boxes, combos, etc...
        /// </summary>
        private void ClearDetails()
        {
            string METHOD_NAME = "ClearDetails";

            try
            {
                // Hides the required-field marker so an empty panel does not look like a failed
                // save.
                this.lblRequired.Visible = false;
                this.txtDrugCode.Text = "";
                this.txtDrugDesc.Text = "";
                // SelectedIndex -1 leaves each combo without a selection, so a save straight after
                // this would fail the required-field check for the required combos.
                this.cboDispensingRule.SelectedIndex = -1;
                this.cboDrugCodeType.SelectedIndex = -1;
                this.cboDrugCodeMeasureQual.SelectedIndex = -1;
                this.cboDrugCodeQual.SelectedIndex = -1;
                // Setting Checked can raise chkFixedUnitQty_CheckedChanged, which does nothing in
                // View mode.
                this.chkFixedUnitQty.Checked = false;
                // This is the same "0.0" text that chkFixedUnitQty_CheckedChanged writes when the
                // fixed quantity is turned off.
                this.ntxtDrugCodeQty.Text = "0.0";
                // The price box restarts at zero with two decimals.
                this.nctxtDrugCodeUnitPriceCharge.Text = "0.00";
                this.chkDefaultCode.Checked = false;

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The mode returns to View only after a successful save. A failed validation leaves the
        /// form in edit mode so the user can correct the fields.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";

            try
            {
                // SaveData can return true after the user backs out of the in-use warning, because
                // CancelAddorEdit has already put the form in View mode. The steps below then
                // simply repeat View mode.
                bool saved = this.SaveData();

                if (saved)
                {
                    // After a failed save the mode stays Add or Edit, so the controls stay
                    // unlocked for correction.
                    this._currentMode = FormModes.View;
                    this.SetFormState();
                    // Hidden after success, because ValidateDetails showed the marker at the start
                    // of the save.
                    this.lblRequired.Visible = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Validates and saves the current binding-source item. Returns true only when the
        /// required, default and duplicate checks all passed. Edit, add and delete all use this
        /// method; delete passes required-field validation because _is_deleted is set. Clears
        /// isDirty on success. Exceptions are wrapped and rethrown for the caller to show.
        /// </summary>
        private bool SaveData()
        {
            string METHOD_NAME = "SaveData";

            try
            {
                // Reset in finally, so the cursor returns to normal even when a check or the
                // service call throws.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // All four checks run before any message is shown. Each failure then gets its own
                // dialog, so one Save can raise several messages in turn.
                bool valid = this.ValidateDetails();
                // Returns true when the default box is unticked or no other live row for the
                // chosen rule is the default.
                bool defaultCheck = this.ValidateDefault();
                // Unlike the other checks, true here means a conflict was found.
                bool duplicateCheck = this.ValidateDuplicate();
                // True only for an Edit of an in-use row whose rule, code type or drug code was
                // changed.
                bool inUseCheck = this.ValidateInUse();

                // ValidateInUse reports whether a key field of an in-use row changed. InUsePrompt
                // then turns that into whether the user cancelled. After this block, true means
                // "abandon the save". When the user cancels, the edit is reverted right away and
                // nothing is written.
                if (inUseCheck)
                {
                    inUseCheck = this.InUsePrompt();

                    if (inUseCheck)
                    {
                        //user doesn't want to continue..clear data and exit out
                        this.CancelAddorEdit();
                    }
                }

                // This message is shown even if the user cancelled at the in-use warning. In that
                // case CancelAddorEdit has already remapped the row.
                if (!valid)
                {
                    System.Windows.Forms.MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Required Field Validation",
                       MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (!defaultCheck)
                {
                    // This failure is not about required fields, so the marker that
                    // ValidateDetails showed is hidden.
                    this.lblRequired.Visible = false;
                    System.Windows.Forms.MessageBox.Show("The selected Inventory Dispensing Rule already has a default Drug Code." +
                        "  Each Inventory Dispensing Rule can only have one default Drug Code.", "Duplicate Default Code Validation",
                       MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // Setting valid to false both blocks the write below and becomes the method's
                    // return value.
                    valid = false;
                }

                if (duplicateCheck)
                {
                    this.lblRequired.Visible = false;
                    System.Windows.Forms.MessageBox.Show("A Drug Code Mapping record with the selected Dispensing Rule, Drug Code Type, and Drug Code already exists." +
                        " One of these selections must be changed to save this record, or the existing duplicate record must first be deleted.", "Duplicate Mapping Validation",
                       MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // A duplicate blocks the save in the same way, and both this message and the
                    // default message can appear for the same save.
                    valid = false;
                }

                // Writes only when every check passed and the user did not back out of the in-use
                // warning. At this point inUseCheck is true only when the user answered No.
                if (valid && !inUseCheck)
                {
                    // The marker is hidden before anything is written.
                    this.lblRequired.Visible = false;
                    // All checks have passed. From here the controls are copied onto the bound
                    // object, so the grid row changes only when a save actually goes ahead.
                    ThirdPartyDrugMapping item = (ThirdPartyDrugMapping)this.bs.Current;
                    // Both qualifier descriptions are emptied on every save, so the item keeps
                    // only the qualifier IDs set below.
                    item.DrugCodeMeasureQualifierTypeDesc = "";
                    item.DrugCodeQualifierTypeDesc = "";

                    // 0 is what gets stored when no qualifier is chosen.
                    int qualifierNaturalId = 0;

                    // The combo holds DBNull when nothing is chosen. In that case the natural ID
                    // is stored as 0, so these optional billing fields never reach Convert as
                    // DBNull.
                    if (this.cboDrugCodeQual.SelectedValue != DBNull.Value)
                    {
                        // A chosen entry's value is converted to int. For example, a selected
                        // value of 3 stores natural ID 3.
                        qualifierNaturalId = Convert.ToInt32(this.cboDrugCodeQual.SelectedValue);
                    }

                    int measureQualifierNaturalId = 0;

                    if (this.cboDrugCodeMeasureQual.SelectedValue != DBNull.Value)
                    {
                        // The measure qualifier follows the same rule, with 0 when nothing is
                        // chosen.
                        measureQualifierNaturalId = Convert.ToInt32(this.cboDrugCodeMeasureQual.SelectedValue);
                    }

                    // may need to update s1 records
                    if (this.useSystmOne && this.drugMappingModifyRx && this._currentMode == FormModes.Edit && this.SystmOneRxInUseCheck())
                    {
                        // Nothing has been written to the item yet at this point, so cancelling
                        // restores the stored values in the controls.
                        this.CancelAddorEdit();

                        // The edit has already been cancelled above, so the form is back in View
                        // mode when this message appears.
                        MessageBox.Show("One or more active prescriptions are associated with this mapping. Please contact an administrator to assist with correction.",
                            "SystmOne Prescriptions Found",
                             MessageBoxButtons.OK);
                        // Returning false makes btnSave_Click skip its View-mode steps.
                        // CancelAddorEdit has already done them.
                        return false;
                    }

                    // The rule and code type IDs come from the combos' selected values, and their
                    // display texts are copied below.
                    item.InventoryDispensingRuleID = Convert.ToInt32(this.cboDispensingRule.SelectedValue);
                    item.ThirdPartyDrugCode = this.txtDrugCode.Text;
                    item.ThirdPartyDrugCodeMappingTypeID = Convert.ToInt32(this.cboDrugCodeType.SelectedValue);
                    item.ThirdPartyDrugDesc = this.txtDrugDesc.Text;
                    // The combo display texts fill the grid's description columns, so the grid
                    // shows the new names without reloading.
                    item.DrugCodeTypeDesc = this.cboDrugCodeType.Text;
                    item.DispensingRuleDisplayDesc = this.cboDispensingRule.Text;
                    item.DrugCodeQualifierTypeNaturalID = qualifierNaturalId;

                    // the price box may hold a currency symbol, so parse it as currency
                    if (this.nctxtDrugCodeUnitPriceCharge.Text.Length == 0)
                    {
                        // The replacement is also written back to the text box, so it shows 0.
                        this.nctxtDrugCodeUnitPriceCharge.Text = "0";
                    }

                    // NumberStyles.Currency accepts the currency symbol, group separators and a
                    // decimal point that the currency text box may show. For example, "$1,234.50"
                    // parses to 1234.50. Empty text was replaced with "0" just above, because
                    // decimal.Parse throws on an empty string.
                    item.DrugCodeUnitPrice = decimal.Parse(this.nctxtDrugCodeUnitPriceCharge.Text, System.Globalization.NumberStyles.Currency);

                    item.DrugCodeMeasureQualifierTypeNaturalID = measureQualifierNaturalId;
                    // Converted with the current culture. The default "0.0" becomes 0, and an
                    // empty box throws, which the catch below wraps and rethrows.
                    item.DrugCodeQuantity = Convert.ToDecimal(this.ntxtDrugCodeQty.Text);
                    item.DrugCodeIsDefault = Convert.ToBoolean(this.chkDefaultCode.Checked);
                    // Deleting also goes through this save. The row is written with the deleted
                    // flag set rather than removed here. DeleteRow then takes it out of the local
                    // list only after this save succeeds.
                    item.DrugCodeIsDeleted = Convert.ToBoolean(this._is_deleted);
                    // Every save, deletes included, records the user who made it.
                    item.UserId = Convert.ToInt32(((App)MainSDIForm.appObject).UserID);

                    // The fixed-quantity flag that gets saved comes from the quantity, not from
                    // the checkbox. For example, 2.5 saves true and 0 saves false. A checked box
                    // with quantity 0.0 is therefore stored as not fixed, and MapControlValues
                    // shows it unchecked the next time the row is loaded.
                    if (item.DrugCodeQuantity != 0.0M)
                    {
                        item.DrugUnitQuantityIsFixedValue = true;

                    }
                    else
                    {
                        item.DrugUnitQuantityIsFixedValue = false;
                    }

                    // Writes the mapping and keeps the ID the server returns. A new row starts
                    // with no stored ID, so it gets its real key here. Later duplicate and default
                    // checks compare against this ID to skip the row itself. The call runs through
                    // Task.Run and blocks on .Result. The work then runs on a pool thread without
                    // the UI synchronization context, so the blocking wait cannot deadlock on
                    // continuations that need the UI thread.
                    int tixDrugMapID = Task.Run(() => ThirdPartyDrugMappingServiceWrapper.SaveThirdPartyDrugMappings(
                        MainSDIForm.Server, item)).Result;

                    // The server's ID replaces the item's previous value in every case, so a new
                    // row's ID cell changes from its unsaved value to the stored key.
                    item.ID = tixDrugMapID;
                    // For an add, EndEdit commits the pending row that AddNew created, so a later
                    // CancelEdit no longer removes it.
                    this.bs.EndEdit();
                }

                // clean the dirty flag
                if (valid)
                {
                    // A failed check leaves isDirty as it was, so an edit that failed to save is
                    // still marked as changed.
                    isDirty = false;
                }

                // For a delete, DeleteRow removes the row only when this returns true.
                return valid;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;

            }
        }

        ///<summary>
        ///Refresh when one or more inventory tables has been affected by a change to another table
        ///</summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // When the flag is not set the call does nothing, and the current mode and any
                // unsaved edits are left alone.
                if (this.NeedsInventoryRefresh)
                {
                    // The form is forced into View mode, whatever mode it was in before.
                    this._currentMode = FormModes.View;
                    // The combos are reloaded first, so the rules and types that changed elsewhere
                    // are available when rows are mapped.
                    this.LoadListAndCombos();
                    // Fetches a new list object. BindData on the next step points bs and the grid
                    // at it.
                    this.RetrieveData();
                    this.BindData();
                    // Maps the current row of the rebound list into the controls.
                    this.MapControlValues();
                    this.SetFormState();
                    this.isLoading = false;
                    // Cleared only after every reload step succeeds. If one throws, the flag stays
                    // set and the next call tries again.
                    this.NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion Toolbar Button Events

        #region Validate Fields and Group Box Functions

        /// <summary>
        /// Returns true when all required fields are filled, or always when deleting. Previously
        /// flagged labels are restored first, so only the current gaps are marked in Firebrick. The
        /// required marker is shown here and hidden again by later paths once a save passes.
        /// </summary>
        private bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails";

            try
            {
                // Labels flagged by an earlier attempt return to normal before the new check runs.
                CommonMethods.RestoreLabels(this.pnlDetails);
                // Shown even for a delete. Later steps in SaveData, btnSave_Click and DeleteRow
                // hide it again.
                this.lblRequired.Visible = true;
                bool validDetails = false;

                if (this._is_deleted)
                {
                    // A delete needs no complete fields. The row is written with whatever the
                    // controls currently hold.
                    validDetails = true;
                }
                else
                {
                    // ResetLabel is negated, so it reports whether any required control in the
                    // panel is empty and marks its label in Firebrick.
                    validDetails = !CommonMethods.ResetLabel(this.pnlDetails, Color.Firebrick);
                }

                return validDetails;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
                     
        /// <summary>
        /// Enforces one default code per dispensing rule. Returns false when another non-deleted
        /// row for the selected rule is already marked default. The current row is excluded by its
        /// ID, so re-saving the existing default is allowed. An unchecked default box always
        /// passes.
        /// </summary>
        private bool ValidateDefault()
        {
            string METHOD_NAME = "ValidateDefault";

            try
            {
                bool valid = true;

                // A null list skips the check and counts as valid.
                if (this._resultsList != null)
                {
                    int defaultFieldCount = 0;

                    // Only a ticked default box can fail this check.
                    if (this.chkDefaultCode.Checked)
                    {
                        // The selected rule is read from the combo, not from the stored row.
                        // Moving a default code to another rule is therefore checked against that
                        // other rule's mappings.
                        List<ThirdPartyDrugMapping> existsList 
                            = this._resultsList.Where(mapping => mapping.InventoryDispensingRuleID == Convert.ToInt32(this.cboDispensingRule.SelectedValue) 
                            && mapping.DrugCodeIsDefault == true && mapping.DrugCodeIsDeleted == false && mapping.ID != Convert.ToInt32(this.grdDetails.CurrentRow.Cells["ID"].Value))
                            .ToList();

                        // Counts conflicting rows. Zero means no other live default exists for the
                        // chosen rule.
                        defaultFieldCount = existsList.Count();
                    }

                    // For example, rule 7 has rows 12 (the default) and 15. Saving row 15 with the
                    // box ticked finds row 12, so the count is 1 and the check fails, while
                    // re-saving row 12 excludes itself and passes.
                    if (defaultFieldCount > 0)
                    {
                        valid = false;
                    }
                }


                // The result is true unless another live default was found.
                return valid;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns true only in Edit mode, for a row flagged as in use, when the rule, code type or
        /// drug code differs from the grid cell. The grid cells still hold the stored values during
        /// an edit, because the item is updated only after validation. Other fields may change
        /// without a warning.
        /// </summary>
        private bool ValidateInUse()
        {
            string METHOD_NAME = "ValidateInUse";

            try
            {
                // Add mode and rows not flagged as in use always give false.
                bool inUseCheck = false;

                //check if record is in use
                if (this._currentMode == FormModes.Edit && Convert.ToBoolean(grdDetails.CurrentRow.Cells["DrugCodeIsInUse"].Value))
                { 
                    //record is in use and modifications have been initiated to the rule/codetype/drugcode
                    if (Convert.ToInt32(this.cboDispensingRule.SelectedValue) != Convert.ToInt32(this.grdDetails.CurrentRow.Cells["InventoryDispensingRuleID"].Value) 
                        || Convert.ToInt32(this.cboDrugCodeType.SelectedValue) != Convert.ToInt32(this.grdDetails.CurrentRow.Cells["ThirdPartyDrugCodeMappingTypeID"].Value) 
                        || Convert.ToString(this.txtDrugCode.Text) != Convert.ToString(this.grdDetails.CurrentRow.Cells["ThirdPartyDrugCode"].Value))
                    {
                        // For example, an in-use row whose code changes from "A1" to "A2" returns
                        // true, while changing only its description or price returns false.
                        inUseCheck = true; //passed if statement logic.. this record is currently in use
                    }
                }

                // SaveData passes a true result to InUsePrompt, which asks the user before saving.
                return inUseCheck;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns false when the user confirms the change, true when the change is cancelled
        /// </summary>
        /// <returns></returns>
        private bool InUsePrompt()
        {
            string METHOD_NAME = "InUsePrompt";

            try
            {
                // Hidden before the warning, so the required-field marker does not sit next to an
                // unrelated question.
                this.lblRequired.Visible = false;
                DialogResult result = MessageBox.Show("The Drug Code Mapping you are editing is currently associated with one or more" +
                    " Bulk Bottle(s) that do not have a status of 'Received'. \n\n" +
                    "Changing the Dispensing Rule, Drug Code Type or Drug Code of an in-use mapping record will affect all associated Bulk Bottle(s). \n\n" +
                    "If a Drug Code has changed, it is recommended to enter a new Drug Code Mapping record for the new Drug Code to maintain an accurate Drug Code history. \n\n" +
                    "Press Yes to continue and save the change(s) made, or No to cancel.", "Warning! This Drug Code Mapping Record is In-Use!",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                // Yes means continue, so false is returned and SaveData goes ahead with the write.
                if (result == DialogResult.Yes)
                {
                    return false;
                }

                // Any other answer counts as No, and SaveData cancels the edit.
                return true;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns true when another row already has the same rule, code type and drug code. The
        /// drug code comparison is an exact, case-sensitive string match. The current row is
        /// excluded by its grid ID, so saving a row without changes does not count as a duplicate.
        /// </summary>
        private bool ValidateDuplicate()
        {
            string METHOD_NAME = "ValidateDuplicate";

            try
            {
                // A null list counts as no duplicate.
                bool duplicateCheck = false;

                if (this._resultsList != null)
                {
                  // For example, an existing row with ID 8 has rule 3, type 2 and code "X1".
                  // Saving row 9 with the same three values counts 1, so this returns true.
                  int duplicateFieldCount =  this._resultsList.Where(mapping => mapping.InventoryDispensingRuleID == Convert.ToInt32(this.cboDispensingRule.SelectedValue) 
                        && mapping.ThirdPartyDrugCodeMappingTypeID == Convert.ToInt32(this.cboDrugCodeType.SelectedValue)  
                        && mapping.ThirdPartyDrugCode == Convert.ToString(this.txtDrugCode.Text) 
                        && mapping.ID != Convert.ToInt32(this.grdDetails.CurrentRow.Cells["ID"].Value))
                        .ToList().Count();

                    //duplicate mapping record found
                    if (duplicateFieldCount > 0)
                    {
                        duplicateCheck = true; //passed if statement logic.. duplicate record found
                    }

                }
                


                // True blocks the save and shows the duplicate message in SaveData.
                return duplicateCheck;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Each click flips the quantity box between enabled and disabled, based on its current
        /// state rather than on Checked. Turning it off also resets the quantity to 0.0. SaveData
        /// then stores the row as not fixed. In View mode the click is ignored, because
        /// SetFormState keeps the box disabled.
        /// </summary>
        private void chkFixedUnitQty_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "chkFixedUnitQty_CheckedChanged";
            try
            {
                // In View mode SetFormState keeps the quantity box disabled, so the click is
                // ignored.
                if (this._currentMode != FormModes.View)
                {
                    if (this.ntxtDrugCodeQty.Enabled == true)
                    {
                        // For example, an enabled box showing "2.5" is reset to "0.0" and
                        // disabled. An empty box or "0" is also rewritten to "0.0".
                        if (this.ntxtDrugCodeQty.Text != "0.0")
                        {
                            this.ntxtDrugCodeQty.Text = "0.0";
                        }
                        this.ntxtDrugCodeQty.Enabled = false;
                    }
                    else
                    {
                        // Re-enabling keeps whatever text the box holds, which is "0.0" after it
                        // was turned off.
                        this.ntxtDrugCodeQty.Enabled = true;
                    }
                }
                
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion Validate Fields and Group Box Functions

        #region Prescription Update Methods

        /// <summary>
        /// Returns true when any SystmOne prescription uses the current mapping's dispensing rule
        /// and drug code. The rule and code are read from the bound item, not from the edit
        /// controls. So in Edit mode this is the stored pairing, before the user's changes. When
        /// the binding source has no current item, the rule and code left from the previous call
        /// are used.
        /// </summary>
        private bool SystmOneRxInUseCheck()
        {
            string METHOD_NAME = "SystmOneRxInUseCheck";

            try
            {
                // Reads the stored rule and code from the bound item, not from the edit controls.
                if (this.bs.Current != null)
                {
                    ThirdPartyDrugMapping priorDrugMapping = (ThirdPartyDrugMapping)this.bs.Current;
                    this.thirdPartyDrugCode = priorDrugMapping.ThirdPartyDrugCode;
                    this.inventoryDispenseId = priorDrugMapping.InventoryDispensingRuleID;
                }

                // The result is true whenever the lookup returns at least one row.
                bool inUseRx = false;

                // all prescriptions using this drug mapping, used on UK installations only
                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                    "systmone_mapped_rx_script_retrieve_p", false, this.inventoryDispenseId, this.thirdPartyDrugCode)).Result)
                {
                    // Only the row count matters for the yes or no answer. The ids are used only
                    // when full prescriptions are loaded.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        inUseRx = true;
                    }

                    // Full prescriptions are fetched only in Edit or View mode. Delete runs in
                    // View mode, so it gets the list it needs. In Add mode the list is not loaded,
                    // because only the in-use answer is needed.
                    if (this._currentMode == FormModes.Edit || this._currentMode == FormModes.View)
                    {
                        // In Add mode only the row count above is used. Add has no stored mapping
                        // for prescriptions to refer to.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // A new list is made only when rows were found. When none are found,
                            // the field keeps its earlier contents.
                            this._systmOneScripts = new List<PharmacyPrescription>();

                            // Each row's id column must hold a boxed int, because the direct (int)
                            // cast below throws InvalidCastException for any other type, including
                            // DBNull.
                            foreach (System.Data.DataRow data in ds.Tables[0].Rows)
                            {
                                // Fetches each prescription one at a time by its id. The cost
                                // grows with the number of linked scripts.
                                PharmacyPrescription item = Task.Run(() => PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(
                                    ((int)data["id"]))).Result;

                                // The list order follows the order of the rows the procedure
                                // returned.
                                this._systmOneScripts.Add(item);
                            }
                        }
                    }
                }

                // DeleteRow uses this result to ask before suspending prescriptions, and SaveData
                // uses it to refuse an Edit.
                return inUseRx;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Suspends every prescription loaded by the last SystmOneRxInUseCheck call, stamping the
        /// current time and user, and saves each one through SystmOne sync. Does nothing when no
        /// scripts were loaded.
        /// </summary>
        private void SystmOneRxUpdate(ThirdPartyDrugMapping priorDrugMapping)
        {
            string METHOD_NAME = "SystmOneRxUpdate";

            try
            {
                // A null or empty list means there is nothing to suspend, and the method returns
                // without doing anything.
                if (this._systmOneScripts != null && this._systmOneScripts.Count > 0)
                {
                    // suspend each prescription associated with the mapping
                    foreach (PharmacyPrescription script in this._systmOneScripts)
                    {
                        // The prescription number must contain a '-'. A number without one leaves
                        // a single element, and reading index 1 throws IndexOutOfRangeException.
                        string[] scriptIDs = script.Pharmacy_prescription_number.Split('-');

                        // For example, a prescription number "12-3" splits into "12" and "3". A
                        // number with more dashes still uses only its first two parts.
                        string rxLinkId = scriptIDs[0];
                        string rxNumber = scriptIDs[1];

                        // Only a selection past the first combo item gives its value. Index 0 or
                        // no selection gives -1.
                        int dispensingRule = this.cboDispensingRule.SelectedIndex > 0 ? Convert.ToInt32(this.cboDispensingRule.SelectedValue) : -1;
                        string drugCode = this.txtDrugCode.Text;

                        // A new sync manager is created for each script because each one is tied
                        // to that script's patient.
                        this._s1SyncMgmt = new SystmOneSyncMgmt((SdiForm)MainSDIForm, ((App)MainSDIForm.appObject), script.Patient_id, false);

                        // The suspension time is local time from DateTime.Now, and every script in
                        // one loop gets its own timestamp.
                        script.Suspended = DateTime.Now;
                        script.Suspended_By_User_ID = ((App)MainSDIForm.appObject).UserID;
                        // An exception while saving one script stops the loop before the later
                        // scripts are processed, and the error is then wrapped and rethrown.
                        this._s1SyncMgmt.SaveScript(script);
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion Prescription Update Methods

        #region Protected Overridden Methods

        /// <summary>
        /// Releases the components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, as in a finalizer call, the managed components are left
            // alone and only the base class disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base class disposal always runs, whichever branch was taken above.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required by the Windows Form Designer. Do not modify the contents of this method using the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage footerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.gbThirdPartyBilling = new Tortara.Framework.Controls.NGroupBox();
            this.lblFixedUnitQty = new Tortara.Framework.Controls.NLabel();
            this.chkFixedUnitQty = new Tortara.Framework.Controls.NCheckBox();
            this.cboDrugCodeMeasureQual = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugCodeMeasureQual = new Tortara.Framework.Controls.NLabel();
            this.nctxtDrugCodeUnitPriceCharge = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDrugCodeUnitPriceCharge = new Tortara.Framework.Controls.NLabel();
            this.ntxtDrugCodeQty = new Tortara.Framework.Controls.NNumericTextBox();
            this.cboDrugCodeQual = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugCodeQual = new Tortara.Framework.Controls.NLabel();
            this.lblDefaultCode = new Tortara.Framework.Controls.NLabel();
            this.chkDefaultCode = new Tortara.Framework.Controls.NCheckBox();
            this.txtDrugDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDrugCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDrugCode = new Tortara.Framework.Controls.NLabel();
            this.cboDrugCodeType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugCodeType = new Tortara.Framework.Controls.NLabel();
            this.cboDispensingRule = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDispensingRule = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.gbThirdPartyBilling.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdDetails);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(8, 8);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 224);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0;
            this.pnlNewEditDelete.FixedWidth = 0;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 232);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 40);
            this.pnlNewEditDelete.TabIndex = 10;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(693, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(160, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 0;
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
            this.btnEdit.Location = new System.Drawing.Point(80, 8);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 8);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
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
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.gbThirdPartyBilling);
            this.pnlDetails.Controls.Add(this.lblDefaultCode);
            this.pnlDetails.Controls.Add(this.chkDefaultCode);
            this.pnlDetails.Controls.Add(this.txtDrugDesc);
            this.pnlDetails.Controls.Add(this.lblDescription);
            this.pnlDetails.Controls.Add(this.txtDrugCode);
            this.pnlDetails.Controls.Add(this.lblDrugCode);
            this.pnlDetails.Controls.Add(this.cboDrugCodeType);
            this.pnlDetails.Controls.Add(this.lblDrugCodeType);
            this.pnlDetails.Controls.Add(this.cboDispensingRule);
            this.pnlDetails.Controls.Add(this.lblDispensingRule);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            footerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            footerImage1.Image = null;
            this.pnlDetails.FooterImage = footerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.EnterpriseSearch;
            headerImage1.Image = null;
            this.pnlDetails.HeaderImage = headerImage1;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 272);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 178);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Raised;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Center;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Standard;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 11;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // gbThirdPartyBilling
            // 
            this.gbThirdPartyBilling.AssociatedLabel = null;
            this.gbThirdPartyBilling.CanGrowHorizontally = false;
            this.gbThirdPartyBilling.CanGrowVertically = false;
            this.gbThirdPartyBilling.Controls.Add(this.lblFixedUnitQty);
            this.gbThirdPartyBilling.Controls.Add(this.chkFixedUnitQty);
            this.gbThirdPartyBilling.Controls.Add(this.cboDrugCodeMeasureQual);
            this.gbThirdPartyBilling.Controls.Add(this.lblDrugCodeMeasureQual);
            this.gbThirdPartyBilling.Controls.Add(this.nctxtDrugCodeUnitPriceCharge);
            this.gbThirdPartyBilling.Controls.Add(this.ntxtDrugCodeQty);
            this.gbThirdPartyBilling.Controls.Add(this.lblDrugCodeUnitPriceCharge);
            this.gbThirdPartyBilling.Controls.Add(this.cboDrugCodeQual);
            this.gbThirdPartyBilling.Controls.Add(this.lblDrugCodeQual);
            this.gbThirdPartyBilling.FixedHeight = 0;
            this.gbThirdPartyBilling.FixedWidth = 0;
            this.gbThirdPartyBilling.HeightFactor = 1D;
            this.gbThirdPartyBilling.Location = new System.Drawing.Point(9, 61);
            this.gbThirdPartyBilling.Name = "gbThirdPartyBilling";
            this.gbThirdPartyBilling.Required = false;
            this.gbThirdPartyBilling.Size = new System.Drawing.Size(750, 82);
            this.gbThirdPartyBilling.TabIndex = 17;
            this.gbThirdPartyBilling.TabStop = false;
            this.gbThirdPartyBilling.Text = "Third Party Billing Export Fields (Optional)";
            this.gbThirdPartyBilling.WidthFactor = 1D;
            // 
            // lblFixedUnitQty
            // 
            this.lblFixedUnitQty.AssociatedLabel = null;
            this.lblFixedUnitQty.AutoSize = true;
            this.lblFixedUnitQty.IsDataLabel = false;
            this.lblFixedUnitQty.Location = new System.Drawing.Point(7, 52);
            this.lblFixedUnitQty.Name = "lblFixedUnitQty";
            this.lblFixedUnitQty.Required = false;
            this.lblFixedUnitQty.Size = new System.Drawing.Size(252, 13);
            this.lblFixedUnitQty.TabIndex = 28;
            this.lblFixedUnitQty.Text = "Fixed National Drug Unit Count/Qty (CTP04) Value?";
            // 
            // chkFixedUnitQty
            // 
            this.chkFixedUnitQty.AssociatedLabel = this.lblFixedUnitQty;
            this.chkFixedUnitQty.AutoSize = true;
            this.chkFixedUnitQty.IsDirty = false;
            this.chkFixedUnitQty.Location = new System.Drawing.Point(277, 53);
            this.chkFixedUnitQty.Name = "chkFixedUnitQty";
            this.chkFixedUnitQty.Required = false;
            this.chkFixedUnitQty.Size = new System.Drawing.Size(15, 14);
            this.chkFixedUnitQty.TabIndex = 2;
            this.chkFixedUnitQty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFixedUnitQty.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkFixedUnitQty.UseVisualStyleBackColor = true;
            this.chkFixedUnitQty.CheckedChanged += new System.EventHandler(this.chkFixedUnitQty_CheckedChanged);
            // 
            // cboDrugCodeMeasureQual
            // 
            this.cboDrugCodeMeasureQual.AssociatedLabel = this.lblDrugCodeMeasureQual;
            this.cboDrugCodeMeasureQual.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugCodeMeasureQual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugCodeMeasureQual.FormattingEnabled = true;
            this.cboDrugCodeMeasureQual.IsDirty = false;
            this.cboDrugCodeMeasureQual.Location = new System.Drawing.Point(623, 20);
            this.cboDrugCodeMeasureQual.Name = "cboDrugCodeMeasureQual";
            this.cboDrugCodeMeasureQual.Required = false;
            this.cboDrugCodeMeasureQual.Size = new System.Drawing.Size(121, 21);
            this.cboDrugCodeMeasureQual.TabIndex = 1;
            // 
            // lblDrugCodeMeasureQual
            // 
            this.lblDrugCodeMeasureQual.AssociatedLabel = null;
            this.lblDrugCodeMeasureQual.AutoSize = true;
            this.lblDrugCodeMeasureQual.IsDataLabel = false;
            this.lblDrugCodeMeasureQual.Location = new System.Drawing.Point(404, 24);
            this.lblDrugCodeMeasureQual.Name = "lblDrugCodeMeasureQual";
            this.lblDrugCodeMeasureQual.Required = false;
            this.lblDrugCodeMeasureQual.Size = new System.Drawing.Size(206, 13);
            this.lblDrugCodeMeasureQual.TabIndex = 26;
            this.lblDrugCodeMeasureQual.Text = "Basis of Unit Measurement Code (CTP05):";
            // 
            // nctxtDrugCodeUnitPriceCharge
            // 
            this.nctxtDrugCodeUnitPriceCharge.AllowNegative = false;
            this.nctxtDrugCodeUnitPriceCharge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nctxtDrugCodeUnitPriceCharge.AssociatedLabel = this.lblDrugCodeUnitPriceCharge;
            this.nctxtDrugCodeUnitPriceCharge.ForceDecimals = false;
            this.nctxtDrugCodeUnitPriceCharge.HiddenText = "";
            this.nctxtDrugCodeUnitPriceCharge.IsDirty = false;
            this.nctxtDrugCodeUnitPriceCharge.Location = new System.Drawing.Point(623, 49);
            this.nctxtDrugCodeUnitPriceCharge.MaxLength = 10;
            this.nctxtDrugCodeUnitPriceCharge.MaxValue = 1000000;
            this.nctxtDrugCodeUnitPriceCharge.MinValue = 0;
            this.nctxtDrugCodeUnitPriceCharge.Name = "nctxtDrugCodeUnitPriceCharge";
            this.nctxtDrugCodeUnitPriceCharge.NumberOfDecimalDigits = 2;
            this.nctxtDrugCodeUnitPriceCharge.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.nctxtDrugCodeUnitPriceCharge.Required = false;
            this.nctxtDrugCodeUnitPriceCharge.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nctxtDrugCodeUnitPriceCharge.ShowCutCopyPasteContextMenu = false;
            this.nctxtDrugCodeUnitPriceCharge.Size = new System.Drawing.Size(121, 19);
            this.nctxtDrugCodeUnitPriceCharge.TabIndex = 4;
            this.nctxtDrugCodeUnitPriceCharge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nctxtDrugCodeUnitPriceCharge.UnderlineYOffset = 0;
            // 
            // lblDrugCodeUnitPriceCharge
            // 
            this.lblDrugCodeUnitPriceCharge.AssociatedLabel = null;
            this.lblDrugCodeUnitPriceCharge.AutoSize = true;
            this.lblDrugCodeUnitPriceCharge.IsDataLabel = false;
            this.lblDrugCodeUnitPriceCharge.Location = new System.Drawing.Point(473, 53);
            this.lblDrugCodeUnitPriceCharge.Name = "lblDrugCodeUnitPriceCharge";
            this.lblDrugCodeUnitPriceCharge.Required = false;
            this.lblDrugCodeUnitPriceCharge.Size = new System.Drawing.Size(139, 13);
            this.lblDrugCodeUnitPriceCharge.TabIndex = 23;
            this.lblDrugCodeUnitPriceCharge.Text = "Drug Unit Price ($) (CTP03):";
            // 
            // ntxtDrugCodeQty
            // 
            this.ntxtDrugCodeQty.AllowNegative = false;
            this.ntxtDrugCodeQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtDrugCodeQty.AssociatedLabel = null;
            this.ntxtDrugCodeQty.ForceDecimals = false;
            this.ntxtDrugCodeQty.HiddenText = "";
            this.ntxtDrugCodeQty.IsDirty = false;
            this.ntxtDrugCodeQty.Location = new System.Drawing.Point(304, 49);
            this.ntxtDrugCodeQty.MaxValue = 2147483647;
            this.ntxtDrugCodeQty.MinValue = 0;
            this.ntxtDrugCodeQty.Name = "ntxtDrugCodeQty";
            this.ntxtDrugCodeQty.NumberOfDecimalDigits = 10;
            this.ntxtDrugCodeQty.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.ntxtDrugCodeQty.Required = false;
            this.ntxtDrugCodeQty.ShowCutCopyPasteContextMenu = false;
            this.ntxtDrugCodeQty.Size = new System.Drawing.Size(90, 20);
            this.ntxtDrugCodeQty.TabIndex = 3;
            this.ntxtDrugCodeQty.UnderlineYOffset = 0;
            // 
            // cboDrugCodeQual
            // 
            this.cboDrugCodeQual.AssociatedLabel = this.lblDrugCodeQual;
            this.cboDrugCodeQual.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugCodeQual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugCodeQual.FormattingEnabled = true;
            this.cboDrugCodeQual.IsDirty = false;
            this.cboDrugCodeQual.Location = new System.Drawing.Point(154, 21);
            this.cboDrugCodeQual.Name = "cboDrugCodeQual";
            this.cboDrugCodeQual.Required = false;
            this.cboDrugCodeQual.Size = new System.Drawing.Size(240, 21);
            this.cboDrugCodeQual.TabIndex = 0;
            // 
            // lblDrugCodeQual
            // 
            this.lblDrugCodeQual.AssociatedLabel = null;
            this.lblDrugCodeQual.AutoSize = true;
            this.lblDrugCodeQual.IsDataLabel = false;
            this.lblDrugCodeQual.Location = new System.Drawing.Point(7, 24);
            this.lblDrugCodeQual.Name = "lblDrugCodeQual";
            this.lblDrugCodeQual.Required = false;
            this.lblDrugCodeQual.Size = new System.Drawing.Size(141, 13);
            this.lblDrugCodeQual.TabIndex = 20;
            this.lblDrugCodeQual.Text = "Drug ID Code Qual. (LIN02):";
            // 
            // lblDefaultCode
            // 
            this.lblDefaultCode.AssociatedLabel = null;
            this.lblDefaultCode.AutoSize = true;
            this.lblDefaultCode.IsDataLabel = false;
            this.lblDefaultCode.Location = new System.Drawing.Point(482, 153);
            this.lblDefaultCode.Name = "lblDefaultCode";
            this.lblDefaultCode.Required = false;
            this.lblDefaultCode.Size = new System.Drawing.Size(243, 13);
            this.lblDefaultCode.TabIndex = 16;
            this.lblDefaultCode.Text = "Use as default Drug Code on Add Bulk Inventory?";
            // 
            // chkDefaultCode
            // 
            this.chkDefaultCode.AssociatedLabel = this.lblDefaultCode;
            this.chkDefaultCode.AutoSize = true;
            this.chkDefaultCode.IsDirty = false;
            this.chkDefaultCode.Location = new System.Drawing.Point(740, 153);
            this.chkDefaultCode.Name = "chkDefaultCode";
            this.chkDefaultCode.Required = false;
            this.chkDefaultCode.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultCode.TabIndex = 4;
            this.chkDefaultCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDefaultCode.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkDefaultCode.UseVisualStyleBackColor = true;
            // 
            // txtDrugDesc
            // 
            this.txtDrugDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDrugDesc.AssociatedLabel = this.lblDescription;
            this.txtDrugDesc.HiddenText = "";
            this.txtDrugDesc.IsDirty = false;
            this.txtDrugDesc.Location = new System.Drawing.Point(163, 9);
            this.txtDrugDesc.Name = "txtDrugDesc";
            this.txtDrugDesc.Required = true;
            this.txtDrugDesc.ShowCutCopyPasteContextMenu = false;
            this.txtDrugDesc.Size = new System.Drawing.Size(368, 19);
            this.txtDrugDesc.TabIndex = 0;
            this.txtDrugDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtDrugDesc.UnderlineYOffset = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(16, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description:";
            // 
            // txtDrugCode
            // 
            this.txtDrugCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDrugCode.AssociatedLabel = this.lblDrugCode;
            this.txtDrugCode.HiddenText = "";
            this.txtDrugCode.IsDirty = false;
            this.txtDrugCode.Location = new System.Drawing.Point(632, 36);
            this.txtDrugCode.Name = "txtDrugCode";
            this.txtDrugCode.Required = true;
            this.txtDrugCode.ShowCutCopyPasteContextMenu = false;
            this.txtDrugCode.Size = new System.Drawing.Size(127, 20);
            this.txtDrugCode.TabIndex = 3;
            this.txtDrugCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtDrugCode.UnderlineYOffset = 0;
            // 
            // lblDrugCode
            // 
            this.lblDrugCode.AssociatedLabel = null;
            this.lblDrugCode.AutoSize = true;
            this.lblDrugCode.IsDataLabel = false;
            this.lblDrugCode.Location = new System.Drawing.Point(539, 38);
            this.lblDrugCode.Name = "lblDrugCode";
            this.lblDrugCode.Required = false;
            this.lblDrugCode.Size = new System.Drawing.Size(61, 13);
            this.lblDrugCode.TabIndex = 4;
            this.lblDrugCode.Text = "Drug Code:";
            // 
            // cboDrugCodeType
            // 
            this.cboDrugCodeType.AssociatedLabel = this.lblDrugCodeType;
            this.cboDrugCodeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugCodeType.FormattingEnabled = true;
            this.cboDrugCodeType.IsDirty = false;
            this.cboDrugCodeType.Location = new System.Drawing.Point(632, 9);
            this.cboDrugCodeType.Name = "cboDrugCodeType";
            this.cboDrugCodeType.Required = true;
            this.cboDrugCodeType.Size = new System.Drawing.Size(127, 21);
            this.cboDrugCodeType.TabIndex = 1;
            // 
            // lblDrugCodeType
            // 
            this.lblDrugCodeType.AssociatedLabel = null;
            this.lblDrugCodeType.AutoSize = true;
            this.lblDrugCodeType.IsDataLabel = false;
            this.lblDrugCodeType.Location = new System.Drawing.Point(539, 11);
            this.lblDrugCodeType.Name = "lblDrugCodeType";
            this.lblDrugCodeType.Required = false;
            this.lblDrugCodeType.Size = new System.Drawing.Size(88, 13);
            this.lblDrugCodeType.TabIndex = 2;
            this.lblDrugCodeType.Text = "Drug Code Type:";
            // 
            // cboDispensingRule
            // 
            this.cboDispensingRule.AssociatedLabel = this.lblDispensingRule;
            this.cboDispensingRule.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDispensingRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDispensingRule.FormattingEnabled = true;
            this.cboDispensingRule.IsDirty = false;
            this.cboDispensingRule.Location = new System.Drawing.Point(163, 34);
            this.cboDispensingRule.Name = "cboDispensingRule";
            this.cboDispensingRule.Required = true;
            this.cboDispensingRule.Size = new System.Drawing.Size(368, 21);
            this.cboDispensingRule.TabIndex = 2;
            // 
            // lblDispensingRule
            // 
            this.lblDispensingRule.AssociatedLabel = null;
            this.lblDispensingRule.AutoSize = true;
            this.lblDispensingRule.IsDataLabel = false;
            this.lblDispensingRule.Location = new System.Drawing.Point(16, 36);
            this.lblDispensingRule.Name = "lblDispensingRule";
            this.lblDispensingRule.Required = false;
            this.lblDispensingRule.Size = new System.Drawing.Size(87, 13);
            this.lblDispensingRule.TabIndex = 0;
            this.lblDispensingRule.Text = "Dispensing Rule:";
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
            this.pnlEnterCancel.FixedHeight = 0;
            this.pnlEnterCancel.FixedWidth = 0;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 450);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 40);
            this.pnlEnterCancel.TabIndex = 9;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 12);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(613, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ThirdPartyDrugCodeMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.gbThirdPartyBilling.ResumeLayout(false);
            this.gbThirdPartyBilling.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region Controls


        /// <summary>
        /// A read-only grid that allows one selected row. NewRow, CancelAddorEdit and DeleteRow set
        /// its selection and CurrentRow in code.
        /// </summary>
        protected Tortara.Framework.Controls.NGrid grdDetails;
        /// <summary>
        /// The template for the grid's data rows, set as DataRowTemplate in InitializeComponent.
        /// </summary>
        protected Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// The fixed header row that holds the column titles.
        /// </summary>
        protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// The bottom panel that holds New, Edit, Delete and the hidden Print button.
        /// </summary>
        protected NPanel pnlNewEditDelete;
        /// <summary>
        /// Kept hidden by InitializeComponent, and no Click handler is attached there.
        /// </summary>
        protected NButton btnPrint;
        protected NButton btnDelete;
        protected NButton btnEdit;
        protected NButton btnNew;
        /// <summary>
        /// The panel that RestoreLabels and ResetLabel walk when validating. The billing group box
        /// sits inside it along with the main fields.
        /// </summary>
        protected NNicePanel pnlDetails;
        /// <summary>
        /// Holds Save, Cancel and the required-field marker.
        /// </summary>
        protected NPanel pnlEnterCancel;
        /// <summary>
        /// A Firebrick "* Required Fields" label that starts hidden. ValidateDetails shows it, and
        /// successful or cancelled paths hide it.
        /// </summary>
        protected NLabel lblRequired;
        protected NButton btnSave;
        /// <summary>
        /// Enabled only in Add and Edit modes, and it calls SaveData.
        /// </summary>
        protected NButton btnCancel;
        /// <summary>
        /// The Cancel button's text switches between Close and Cancel with the mode.
        /// </summary>
        private NLabel lblDescription;
        /// <summary>
        /// A required text box. Its text is the drug code that ValidateDuplicate and ValidateInUse
        /// compare exactly.
        /// </summary>
        private NSimpleTextBox txtDrugCode;
        private NLabel lblDrugCode;
        /// <summary>
        /// A required text box that gets the focus in Add and Edit modes.
        /// </summary>
        private NSimpleTextBox txtDrugDesc;
        /// <summary>
        /// Its Checked state is what ValidateDefault tests, and SaveData stores it as
        /// DrugCodeIsDefault.
        /// </summary>
        private NCheckBox chkDefaultCode;
        private NLabel lblDefaultCode;
        /// <summary>
        /// A required drop-down list bound to the dispensing rules, with the rule ID as its value.
        /// </summary>
        private NStandardCombo cboDispensingRule;
        private NLabel lblDispensingRule;
        /// <summary>
        /// A required drop-down list of code types, with the type ID as its value.
        /// </summary>
        private NStandardCombo cboDrugCodeType;
        private NLabel lblDrugCodeType;
        /// <summary>
        /// Groups the optional billing export fields. SetFormState enables it in every mode.
        /// </summary>
        private NGroupBox gbThirdPartyBilling;
        /// <summary>
        /// An optional drop-down list. When it holds DBNull, SaveData stores 0.
        /// </summary>
        private NStandardCombo cboDrugCodeMeasureQual;
        private NLabel lblDrugCodeMeasureQual;
        /// <summary>
        /// A currency box for values from 0 to 1000000 with two decimals and at most 10 characters.
        /// SaveData parses its text with NumberStyles.Currency.
        /// </summary>
        private NNumericTextBox nctxtDrugCodeUnitPriceCharge;
        private NLabel lblDrugCodeUnitPriceCharge;
        /// <summary>
        /// A decimal box with no negatives and up to 10 decimal places. Its value decides the saved
        /// fixed-quantity flag.
        /// </summary>
        private NNumericTextBox ntxtDrugCodeQty;
        /// <summary>
        /// An optional drop-down list of qualifiers. When it holds DBNull, SaveData stores 0.
        /// </summary>
        private NStandardCombo cboDrugCodeQual;
        private NLabel lblDrugCodeQual;
        private NLabel lblFixedUnitQty;
        /// <summary>
        /// Wired to chkFixedUnitQty_CheckedChanged, which switches the quantity box on or off in
        /// Add and Edit modes.
        /// </summary>
        private NCheckBox chkFixedUnitQty;
        /// <summary>
        /// Disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #endregion Controls



    }

}
