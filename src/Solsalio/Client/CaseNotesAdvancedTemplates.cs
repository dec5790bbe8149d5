/*
 * Maintains advanced case-note templates on one screen. A read-only grid lists the templates
 * fetched from the counseling service, and the panel below shows the selected template's settings,
 * with one tab for each note detail. A BindingSource over the fetched collection ties the grid to
 * the detail controls: its CurrentChanged handler copies the current template into the controls
 * and rebuilds the tabs. The screen moves between View, AddNew and Edit modes, and each mode
 * change is followed by setFormState and SetButtonState. SaveData writes the controls back onto
 * the current template, posts it through the service wrapper and stores the returned ID.
 * Cancelling strips off the detail tabs appended since the last save, counted by the added-detail
 * tally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client {
    /// <summary>
    /// An SDI child document hosted by the main form. Display, CancelClosePrompt and RefreshScreen
    /// override the base document type and are its entry points. Nothing is loaded until Display
    /// runs InitForm, so the other members assume that bs, AdvCol and the grid columns already
    /// exist.
    /// </summary>
    public class CaseNotesAdvancedTemplates : MethCenteredSDIChildDoc {
        #region Private Field Members
        /// <summary>
        /// This security type is passed to every add, edit and delete permission check on this
        /// screen.
        /// </summary>
        private const short TABLES_VIEW_SECURITY_TYPE = 1;
        /// <summary>
        /// Screen mode that drives which controls are locked and which buttons are live. Every
        /// assignment is followed by setFormState and SetButtonState, as in NewRow, EditRow,
        /// btnSave_Click and btnCancel_Click. CancelClosePrompt, SetEditandDeleteButton and the
        /// chkSystem and chkGroupNote handlers also read it.
        /// </summary>
        private FormModes currentMode;
        /// <summary>
        /// Full template list from the last RetrieveData call, inactive templates included.
        /// BindControls builds the grid's list from it on every call, so toggling the inactive
        /// filter never refetches from the service.
        /// </summary>
        private AdvancedCaseNoteTemplateCollection AdvCol;
        /// <summary>
        /// Binding source shared by the grid, the System checkbox and every method that reads the
        /// current template. BindControls replaces it on each call, so code should read this field
        /// each time instead of keeping an older reference.
        /// </summary>
        private BindingSource bs;
        /// <summary>
        /// True while at least one note detail has been appended to the current template since the
        /// last save or cancel. It is kept in step with _totalDetailsAdded by btnAddDetail_Click
        /// and decrementCounters.
        /// </summary>
        private bool _hasAddedDetail;
        /// <summary>
        /// Number of note details appended in the current add or edit session. CancelAddorEdit
        /// removes this many trailing tabs and detail items. SaveData and CancelAddorEdit reset it
        /// to 0.
        /// </summary>
        private int _totalDetailsAdded;
        private AdvancedCaseNoteTemplate _temporaryItem;
        private bool isDirty;
        #endregion
        /// <summary>
        /// Result handed to the parent form by the private Close method. btnCancel_Click sets it to
        /// OK before closing from View mode.
        /// </summary>
        private DialogResult _dialogResult;
        
        #region Visual Component Members
        /// <summary>
        /// Container that the tool strip buttons are created with. Dispose releases it together
        /// with the components it holds.
        /// </summary>
        private IContainer components;
        protected Xceed.Grid.DataRow dataRowTemplate1;
        protected GroupByRow groupByRow1;
        protected ColumnManagerRow columnManagerRow1;
        protected Xceed.Grid.DataRow dataRow1;
        protected GroupByRow groupByRow2;
        protected ColumnManagerRow columnManagerRow2;
        protected NPanel pnlEnterCancel;
        protected NLabel lblRequired;
        protected NButton btnSave;
        protected NButton btnCancel;
        protected NNicePanel pnlDetails;
        private ToolStrip toolStrip1;
        private NToolStripButton btnAddDetail;
        private NToolStripButton btnRemoveCurrentDetail;
        /// <summary>
        /// Holds one CaseNoteTabItem for each note detail of the current template, in the same
        /// order as TemplateNoteDetailCollection. The designer's single tabPage1 is discarded when
        /// InitForm clears the pages.
        /// </summary>
        private NTabControl tabNoteText;
        private TabPage tabPage1;
        private NSimpleTextBox txtNote1;
        private NGroupBox grpSessionDetails;
        private NCheckBox chkCounselorNote;
        private NCheckBox chkBillable;
        private NSimpleTextBox txtTemplateName;
        private NLabel lblTemplateName;
        protected NPanel pnlNewEditDelete;
        protected NButton btnPrint;
        protected NButton btnDelete;
        protected NButton btnEdit;
        protected NButton btnNew;
        protected NPanel pnlGrid;
        /// <summary>
        /// Read-only template grid bound to bs, so selecting a row moves bs.Current. setFormState
        /// disables it during AddNew and Edit so that the current template cannot change in the
        /// middle of an edit.
        /// </summary>
        protected NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRow2;
        /// <summary>
        /// Group-by header of the template grid. InitForm hides it, and
        /// chkShowGroupByRow_CheckedChanged shows or hides it.
        /// </summary>
        protected GroupByRow groupByRow3;
        protected ColumnManagerRow columnManagerRow3;
        protected NPanel pnlTop;
        /// <summary>
        /// When unchecked, the grid shows only active templates. Each change rebinds through
        /// BindControls.
        /// </summary>
        protected NCheckBox chkViewInactive;
        protected NCheckBox chkShowGroupByRow;
        protected TextBox txtBaseCompanyID;
        protected TextBox txtBaseSiteID;
        protected TextBox txtBaseUserID;
        protected TextBox txtBasePatientID;
        private NCheckBox chkRequired;
        /// <summary>
        /// Data-bound to the current template's IsSystem. InitForm makes it visible only to system
        /// users.
        /// </summary>
        private NCheckBox chkSystem;
        private NCheckBox chkRequireTime;
        /// <summary>
        /// SmartNote type list filled by LoadListAndCombos. Index 0 is read as no type, both when
        /// loading a template and when saving one.
        /// </summary>
        private NStandardCombo cboSmartNoteType;
        private NLabel lblSmartNoteType;
        private NLabel lblMinutes;
        private NCheckBox chkGroupNote;
        /// <summary>
        /// Minutes per billable unit, shown blank for zero. SaveData stores a blank box as 0.
        /// </summary>
        private NNumericTextBox nudMinutes;
        private NLabel lblUnits;
        private NCheckBox chkLockUnits;
        /// <summary>
        /// Group-session options, enabled only while Group Note is checked.
        /// </summary>
        private NGroupBox grpGroupSessionDetails;
        private NCheckBox chkRequireIndividualize;
        private NCheckBox chkRequireSmartNote;
        private NCheckBox chkLockEndTime;
        private NCheckBox chkAllowDecimal;
        /// <summary>
        /// Billable units, parsed with Convert.ToDecimal on save and shown with at most three
        /// decimals.
        /// </summary>
        private NNumericTextBox ntxtUnits;
        private NCheckBox chkDisableGroupSmartNote;
        private NCheckBox chkDisableAbsenteeIndividualize;
        private NCheckBox chkDisableDetailNotes;
        /// <summary>
        /// Maximum units allowed. A blank box is saved as null, not 0.
        /// </summary>
        private NNumericTextBox txtMaxUnits;
        private NLabel nLabel2;
        private NLabel lblDaysBack;
        /// <summary>
        /// Days back, shown blank for zero and saved as 0 when blank.
        /// </summary>
        private NNumericTextBox nudDaysBack;
        /// <summary>
        /// Active flag. The inactive filter in BindControls tests the saved value behind this
        /// checkbox.
        /// </summary>
        private NCheckBox chkActive;
        #endregion
        
        #region Temporary Items
        /// <summary>
        /// Class name recorded in every TortaraException this screen builds or forwards, paired
        /// with each method's own METHOD_NAME.
        /// </summary>
        private string CLASS_NAME = "CaseNotesAdvancedTemplates";
        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the controls. Data, grid columns and bindings come later, when Display runs
        /// InitForm.
        /// </summary>
        public CaseNotesAdvancedTemplates() {
            //
            // Required for Visual Component Support
            //
            InitializeComponent();
        }

        #endregion

        #region Display
        /// <summary>
        /// The arguments are ignored: the screen always loads every template. Failures are wrapped
        /// and rethrown, so the caller decides how to report them.
        /// </summary>
        public override void Display(params object[] arguments) {
            string METHOD_NAME = "Display";
            try {
                InitForm();
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch(Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Unlike the object[] overload, this one shows errors to the user instead of rethrowing
        /// them.
        /// </summary>
        public override void Display(params String[] arguments) {
            string METHOD_NAME = "Display";
            try {
                InitForm();
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch(Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitForm() {
            string METHOD_NAME = "InitForm";
            try {
                 // Enter on the main form triggers Save. RefreshScreen sets this again when the
                 // screen is shown anew, because the accept button belongs to the shared main
                 // form.
                 MainSDIForm.AcceptButton = btnSave;
                 // Order matters here. Columns are added before data is bound, and the data is
                 // retrieved before BindControls. Binding raises CurrentChanged, which fills the
                 // detail controls and tabs, so the tabs are cleared first.
                 clearDetails();
                 // The tool strip icons come from the framework's resource manager and replace the
                 // images set in the designer.
                 btnAddDetail.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("open").ToBitmap();
                 btnRemoveCurrentDetail.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("close").ToBitmap();
                 // Starting in View mode locks the detail panel before any template is shown.
                 currentMode = FormModes.View;
                 setFormState();
                 tabNoteText.TabPages.Clear();
                 // Columns must exist before BindControls sets the grid's DataSource, and InitGrid
                 // also hooks the double-click-to-edit handlers.
                 InitGrid();
                 // The group-by header stays hidden until chkShowGroupByRow is checked.
                 groupByRow3.Visible = false;
                 // RetrieveData fills AdvCol. BindControls reads that field, so this call must
                 // come first.
                 RetrieveData();                
                 // The SmartNote combo is filled before binding. The CurrentChanged raised by
                 // binding sets its SelectedValue from AssessID, which needs the items to be
                 // present.
                 LoadListAndCombos();
                 BindControls();
                 // Runs after binding because SetEditandDeleteButton reads bs.Current and the
                 // grid's row count.
                 SetButtonState();
                 // Only system users see the System checkbox and can mark templates as system.
                 if(((App)MainSDIForm.appObject).IsSystemUser) {
                     chkSystem.Visible = true;
                 }
                 else {
                     chkSystem.Visible = false;
                 }

            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch(Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills the SmartNote type combo from the assess_t table, with assess_id as the value and
        /// assess_name as the text, limited by the filter string. The two trailing flags are passed
        /// to FillBoundCombo as given. SaveData and bs_CurrentChanged treat the combo's first entry
        /// as no type.
        /// </summary>
        private void LoadListAndCombos() {
            string METHOD_NAME = "LoadListAndCombos";
            try {
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "assess_id", "assess_name", "assess_t", cboSmartNoteType, "entity_type_id = 3", false, true);
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void clearDetails() { 
        }

        /// <summary>
        ///  Initializes the template grid.
        /// </summary>
        private void InitGrid() {
            // Creates one DataBoundColumn for each template property. The string passed to each
            // constructor is the field name the grid binds to, so renaming a property on
            // AdvancedCaseNoteTemplate means changing the string here.
            string METHOD_NAME = "InitGrid";
            try {
                DataBoundColumn DescriptionCol = new DataBoundColumn("Description");
                DataBoundColumn IsSystemCol = new DataBoundColumn("IsSystem");
                DataBoundColumn TemplateTypeIDCol = new DataBoundColumn("TemplateTypeID");
                DataBoundColumn CounselorNoteCol = new DataBoundColumn("CounselorNote");
                DataBoundColumn BillableCol = new DataBoundColumn("Billable");
                DataBoundColumn RequireTimesCol = new DataBoundColumn("RequireTimes");
                DataBoundColumn AssessIDCol = new DataBoundColumn("AssessID");
                DataBoundColumn GroupNoteCol = new DataBoundColumn("GroupNote");
                DataBoundColumn MinutesPerUnitCol = new DataBoundColumn("MinutesPerUnit");
                DataBoundColumn BillableUnitsCol = new DataBoundColumn("BillableUnits");
                DataBoundColumn EditableUnitsCol = new DataBoundColumn("EditableUnits");
                DataBoundColumn DisableGroupSmartNoteCol = new DataBoundColumn("DisableGroupSmartNote");
                DataBoundColumn DisableDetailNoteIndividualizeCol = new DataBoundColumn("DisableDetailNoteIndividualize");
                DataBoundColumn DisableAbsenteeIndividualizeCol = new DataBoundColumn("DisableAbsenteeIndividualize");
                DataBoundColumn RequireSmartNoteCol = new DataBoundColumn("RequireSmartNote");
                DataBoundColumn RequireIndividualizeCol = new DataBoundColumn("RequireIndividualize");
                DataBoundColumn EditableEndTimeCol = new DataBoundColumn("EditableEndTime");
                DataBoundColumn MaxUnitsAllowedCol = new DataBoundColumn("MaxUnitsAllowed");
                DataBoundColumn DaysBackCol = new DataBoundColumn("DaysBack");
                DataBoundColumn ActiveCol = new DataBoundColumn("Active");
                DataBoundColumn SaasGuidCol = new DataBoundColumn("SaasGuid");

                // Five columns are visible, in VisibleIndex order: Description 1, CounselorNote 2,
                // Billable 3, GroupNote 4 and Active 5. All the others are hidden but still bound,
                // so the grid carries every field.
                DescriptionCol.Visible = true;
                DescriptionCol.VisibleIndex = 1;
                DescriptionCol.Width = 509;
                DescriptionCol.Title = "Template Name";

                
                CounselorNoteCol.VisibleIndex = 2;
                CounselorNoteCol.Visible = true;
                CounselorNoteCol.Title = "Counselor Note";
                CounselorNoteCol.Width = 80;

                IsSystemCol.VisibleIndex = 0;
                IsSystemCol.Visible = false;
                IsSystemCol.Title = "Is System";

                TemplateTypeIDCol.Visible = false;
                TemplateTypeIDCol.VisibleIndex = 0;
                TemplateTypeIDCol.Title = "Template ID";

                BillableCol.VisibleIndex = 3;
                BillableCol.Visible = true;
                BillableCol.Width = 80;
                BillableCol.Title = "Billable";

                // Hidden columns are given VisibleIndex 0 and, in some cases, width 0. Visible
                // stays false, so neither value shows.
                RequireTimesCol.VisibleIndex = 0;
                RequireTimesCol.Visible = false;
                RequireTimesCol.Width = 0;
                RequireTimesCol.Title = "Require Time";

                AssessIDCol.Visible = false;

                GroupNoteCol.VisibleIndex = 4;
                GroupNoteCol.Visible = true;
                GroupNoteCol.Width = 80;
                GroupNoteCol.Title = "Group Note";

                MinutesPerUnitCol.Visible = false;
                BillableUnitsCol.Visible = false;
                EditableUnitsCol.Visible = false;
                DisableAbsenteeIndividualizeCol.Visible = false;
                DisableDetailNoteIndividualizeCol.Visible = false;
                DisableGroupSmartNoteCol.Visible = false;
                RequireIndividualizeCol.Visible = false;
                RequireSmartNoteCol.Visible = false;
                EditableEndTimeCol.Visible = false;
                MaxUnitsAllowedCol.Visible = false;
                DaysBackCol.VisibleIndex = 0;
                DaysBackCol.Visible = false;
                DaysBackCol.Width = 0;

                // No Title is set for the Active column, unlike the other visible columns.
                ActiveCol.VisibleIndex = 5;
                ActiveCol.Visible = true;
                ActiveCol.Width = 80;

                SaasGuidCol.VisibleIndex = 0;
                SaasGuidCol.Visible = false;

                // The add order differs from the on-screen order. VisibleIndex, not the position
                // in Columns, decides where a visible column appears.
                grdDetails.Columns.Add(DescriptionCol);
                grdDetails.Columns.Add(CounselorNoteCol);
                grdDetails.Columns.Add(IsSystemCol);
                grdDetails.Columns.Add(TemplateTypeIDCol);
                grdDetails.Columns.Add(BillableCol);
                grdDetails.Columns.Add(RequireTimesCol);
                grdDetails.Columns.Add(AssessIDCol);
                grdDetails.Columns.Add(GroupNoteCol);
                grdDetails.Columns.Add(MinutesPerUnitCol);
                grdDetails.Columns.Add(BillableUnitsCol);
                grdDetails.Columns.Add(EditableUnitsCol);
                grdDetails.Columns.Add(DisableGroupSmartNoteCol);
                grdDetails.Columns.Add(DisableDetailNoteIndividualizeCol);
                grdDetails.Columns.Add(DisableAbsenteeIndividualizeCol);
                grdDetails.Columns.Add(RequireIndividualizeCol);
                grdDetails.Columns.Add(RequireSmartNoteCol);
                grdDetails.Columns.Add(EditableEndTimeCol);
                grdDetails.Columns.Add(MaxUnitsAllowedCol);
                grdDetails.Columns.Add(DaysBackCol);
                grdDetails.Columns.Add(ActiveCol);
                grdDetails.Columns.Add(SaasGuidCol);

                // Runs once the columns are in place, so the row template has a cell for each
                // column to hook.
                CaptureGridEvents();
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch(Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Binds the controls to the business
        /// object collections and items.
        /// </summary>
        private void BindControls() {
            string METHOD_NAME = "BindControls";
            try {
                 // A fresh BindingSource is built on every call, including each toggle of
                 // chkViewInactive, and the grid is then pointed at it.
                 bs = new BindingSource();
                 // Unhooking before hooking guarantees that this source carries exactly one
                 // CurrentChanged handler.
                 bs.CurrentChanged -= bs_CurrentChanged;
                 bs.CurrentChanged += bs_CurrentChanged;
                 // When inactive templates are shown, the grid binds to AdvCol itself, so removals
                 // and additions through bs change AdvCol directly.
                 AdvancedCaseNoteTemplateCollection caseNoteTemplates = AdvCol;

                 // When inactive templates are hidden, the grid binds to a new collection holding
                 // the same active template objects from AdvCol. Edits made through the grid
                 // therefore reach those objects. Toggling the checkbox rebinds from AdvCol each
                 // time.
                 if(!chkViewInactive.Checked) {
                     // Keeps AdvCol's order. For example, from templates A (active), B (inactive)
                     // and C (active), the grid lists A and C.
                     IEnumerable<AdvancedCaseNoteTemplate> CaseNotes = caseNoteTemplates.Where(template => template.Active == true);
                     caseNoteTemplates = new AdvancedCaseNoteTemplateCollection();

                     foreach(AdvancedCaseNoteTemplate temp in CaseNotes) {
                         caseNoteTemplates.Add(temp);
                     }
                 }

                 bs.DataSource = caseNoteTemplates;
                 // Clearing first keeps a single Checked binding on chkSystem, because
                 // BindControls runs again whenever the inactive filter changes.
                 chkSystem.DataBindings.Clear();
                 // The System checkbox is data-bound to IsSystem. chkSystem_CheckedChanged also
                 // writes it back, but only outside View mode.
                 chkSystem.DataBindings.Add("Checked", bs, "IsSystem");
                 // The grid and the System checkbox share this one source, so a row selection in
                 // the grid and bs.Current always point at the same template.
                 grdDetails.DataSource = bs;
                 grdDetails.Refresh();                     
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Retrieves the data.
        /// </summary>
        private void RetrieveData() {
            string METHOD_NAME = "RetrieveData";
            try {
                // The wait cursor is reset in the finally block, so it clears even when the
                // service call fails.
                Cursor = Cursors.WaitCursor;
                // The blocking service call runs on a thread-pool task so it is not tied to the UI
                // synchronization context. Failures arrive wrapped in an AggregateException, which
                // the generic Exception branch handles.
                AdvCol = Task.Run(() => CaseNotesServiceWrapper.GetAdvancedCaseNoteTemplateCollection(MainSDIForm.Server)).Result; 
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called from bs_CurrentChanged and CancelAddorEdit whenever the shown template changes or
        /// is reverted. It throws if bs.Current is null, and that is caught and wrapped like any
        /// other failure.
        /// </summary>
        private void addTabs() {
            string METHOD_NAME = "addTabs";
            try {
                // This assumes a current template exists. It rebuilds read-only tabs from the
                // template's detail collection in the same order, which keeps tab index and detail
                // index aligned.
                CaseNoteTemplateDetailItemCollection DetailItems = ((AdvancedCaseNoteTemplate)bs.Current).TemplateNoteDetailCollection;
                tabNoteText.TabPages.Clear();
                foreach(CaseNoteTemplateDetailItem item in DetailItems) {
                    // The tab caption is the detail's Name. SaveData later reads the caption back
                    // into Name, so the caption is where a detail's name lives while the screen is
                    // open.
                    CaseNoteTabItem aTab = new CaseNoteTabItem(item.Name.ToString());
                    aTab.txtNote1.Text = item.TemplateText;
                    aTab.chkRequired.Checked = item.Required;
                    // Rebuilt tabs start with the note text and Required box disabled, whatever
                    // the current mode.
                    aTab.txtNote1.Enabled = false;
                    aTab.chkRequired.Enabled = false;
                    tabNoteText.TabPages.Add(aTab);
                }
                grdDetails.Focus();
                // Called after every change to the set of tabs, here and in btnAddDetail_Click and
                // bs_CurrentChanged.
                this.LoadTextBoxArray();
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets the state of the button.
        /// </summary>
        private void SetButtonState() {
            // Sets New, Edit, Delete, Save and Cancel for the current mode. It is called after
            // every mode change.
            string METHOD_NAME = "SetButtonState";
            try {
                // Only View mode consults permissions. AddNew and Edit disable New, Edit and
                // Delete outright and offer just Save and Cancel.
                switch(currentMode) {
                    case FormModes.View:
                        // New is enabled only with add permission for TABLES_VIEW_SECURITY_TYPE on
                        // this screen's security object.
                        if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(TABLES_VIEW_SECURITY_TYPE, base.SecurityObjectID))
                            btnNew.Enabled = true;
                        else
                            btnNew.Enabled = false;

                        SetEditandDeleteButton();
                       
                        // In View mode Save is hidden and Cancel is relabelled Close, which
                        // matches btnCancel_Click closing the screen when it is pressed in View
                        // mode.
                        btnSave.Enabled = false;
                        btnSave.Visible = false;
                        btnCancel.Text = "&Close";
                        break;
                    // AddNew and Edit set exactly the same button states.
                    case FormModes.AddNew:
                        btnNew.Enabled = false;
                        btnEdit.Enabled = false;
                        btnDelete.Enabled = false;
                        btnSave.Enabled = true;
                        btnSave.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "&Cancel";                        
                        break;
                    case FormModes.Edit:
                        btnNew.Enabled = false;
                        btnEdit.Enabled = false;
                        btnDelete.Enabled = false;
                        btnSave.Enabled = true;
                        btnSave.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "&Cancel";
                        break;                    
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets the state of the edit button.
        /// </summary>
        protected void SetEditandDeleteButton() {
            // Called from SetButtonState and from bs_CurrentChanged, so the buttons follow every
            // row change.
            string METHOD_NAME = "SetEditButton";
            try {
                // In AddNew mode or with an empty grid, Edit and Delete keep whatever state they
                // already had.
                if(currentMode != FormModes.AddNew && grdDetails.DataRows.Count>0) {                    
                    AdvancedCaseNoteTemplate drItem = (AdvancedCaseNoteTemplate)bs.Current;
                    // System users get Edit and Delete without the permission checks and
                    // regardless of IsSystem.
                    if(((App)MainSDIForm.appObject).IsSystemUser) { 
                        btnEdit.Enabled = true;
                        btnDelete.Enabled = true;
                    }
                    else if(((AdvancedCaseNoteTemplate)bs.Current) != null) {
                        // Edit depends only on edit permission. The IsSystem flag does not affect
                        // it.
                        if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(TABLES_VIEW_SECURITY_TYPE, base.SecurityObjectID))
                            btnEdit.Enabled = true;
                        else
                            btnEdit.Enabled = false;

                        // A system template can never be deleted by a non-system user, even one
                        // who holds delete permission.
                        if(!((AdvancedCaseNoteTemplate)bs.Current).IsSystem && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(TABLES_VIEW_SECURITY_TYPE, base.SecurityObjectID))
                            btnDelete.Enabled = true;
                        else
                            btnDelete.Enabled = false;
                    }
                    else {
                        btnEdit.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Adds a new template item and points the grid
        /// to that item.
        /// </summary>
        private void NewRow() {
            // Called only from btnNew_Click after its add-permission check.
            string METHOD_NAME = "NewRow";
            try {
                // The mode is switched to AddNew before bs.AddNew. The CurrentChanged raised by
                // AddNew then finds SetEditandDeleteButton doing nothing, and Edit and Delete stay
                // disabled. setFormState also disables the grid before the new row appears.
                isDirty = true;
                currentMode = FormModes.AddNew;
                setFormState(); 
                SetButtonState();
                // AddNew appends a blank item and makes it current. Its index in bs is used to
                // select the matching grid row, which relies on the grid rows being in the same
                // order as bs.
                bs.AddNew();
                bs.Position = bs.Count - 1; // .NET's AddNew makes the new item current, Mono's leaves the position
                // A new template starts with no note detail tabs. ValidateDetails refuses to save
                // it until at least one is added.
                tabNoteText.TabPages.Clear();
                int pos = bs.Position;
                grdDetails.SelectedRows.Clear();
                // For example, with 4 templates in bs the count becomes 5 after AddNew, the
                // position becomes 4, and grid row 4 is selected.
                grdDetails.SelectedRows.Add(grdDetails.DataRows[pos]);
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

         /// <summary>
         /// Edits the row.
         /// </summary>
        private void EditRow() {
            // Only the mode changes. The current template stays in place, its controls are
            // unlocked by setFormState, and SaveData copies the values back.
            string METHOD_NAME = "EditRow";
            try {
                isDirty = true;
                currentMode = FormModes.Edit;
                setFormState();                 
                SetButtonState();            
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        protected void CaptureGridEvents() { 
            string METHOD_NAME = "CaptureGridEvents()";
            try {
                // Double-clicking any cell in the row template starts an edit. Unhooking first
                // prevents a second handler if this runs again.
                foreach (Xceed.Grid.DataCell dc in ((CellRow)grdDetails.DataRowTemplate).Cells) {
                    dc.DoubleClick -= btnEdit_Click;
                    dc.DoubleClick += btnEdit_Click;
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Deletes the current row.
        /// </summary>
        private void DeleteRow() { 
            // Reached through btnDelete_Click, which has already checked delete permission.
            string METHOD_NAME = "DeleteRow";
            try {
                Cursor = Cursors.WaitCursor;
                // With no current template, nothing is asked or deleted.
                if(bs.Current != null) {                   
                    AdvancedCaseNoteTemplate itemToDelete = (AdvancedCaseNoteTemplate)(bs.Current);
                    // This repeats the system-item rule at the point of action, because the button
                    // state may not match the current row.
                    if (itemToDelete.IsSystem == true && ((App)MainSDIForm.appObject).IsSystemUser == false) {
                        MessageBox.Show("System Items may not be deleted.", "Cant remove system items");
                    }
                    else {

                        // Only Yes continues. No closes the prompt and leaves the template
                        // untouched.
                        if(MessageBox.Show("Are you sure you want to delete this item?", "Please confirm delete.", MessageBoxButtons.YesNo) == DialogResult.Yes) {

                            // ModifiedBy is stamped before the delete is sent so the service
                            // receives the acting user.
                            itemToDelete.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                            // The row leaves the list once the service call returns without
                            // throwing. A failure skips RemoveCurrent, so the row stays, and the
                            // error is shown below.
                            int returnValue = Task.Run(() => CaseNotesServiceWrapper.DeleteAdvancedCaseNoteTemplate(MainSDIForm.Server, itemToDelete)).Result;
                            bs.RemoveCurrent();
                        }
                    }
                }
            } catch (TortaraException ue) {
                // Unlike most methods here, DeleteRow shows its own errors instead of rethrowing
                // them.
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Cancels any add or edit that has
        /// been made.
        /// </summary>
        private void CancelAddorEdit() {
            // Called from btnCancel_Click in AddNew or Edit mode. It reverts the current template,
            // reselects a row and rebuilds the tabs before returning to View mode.
            string METHOD_NAME = "CancelAddorEdit";
            try {
                // The row index is taken before anything changes, so that Edit mode can reselect
                // the same row afterwards.
                int pos = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);

                // Note details added in this session were appended to the end of both the tab list
                // and the detail collection. Removing the last _totalDetailsAdded entries from
                // each therefore undoes exactly those additions, as long as both lists stay in
                // step.
                if(_hasAddedDetail == true) {
                    AdvancedCaseNoteTemplate selectedItem = (AdvancedCaseNoteTemplate)bs.Current;

                    // For example, if a template had 3 details and 2 were added in this session,
                    // both lists hold 5 entries. The loop runs twice and leaves the original 3.
                    for(int i = 0; i < _totalDetailsAdded; i++) {
                        tabNoteText.TabPages.RemoveAt(tabNoteText.TabPages.Count - 1);
                        selectedItem.TemplateNoteDetailCollection.RemoveAt(selectedItem.TemplateNoteDetailCollection.Count - 1);
                    }
                }

                // For a template added through bs.AddNew and not yet committed,
                // BindingSource.CancelEdit removes that item from the list.
                bs.CancelEdit();
                grdDetails.SelectedRows.Clear();
                // Edit reselects the saved row. AddNew selects the last row, because the cancelled
                // item has been removed; for example, 5 rows drop to 4 and row 3 is selected.
                if(grdDetails.DataRows.Count > 0 && currentMode == FormModes.Edit) {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[pos]);
                    grdDetails.CurrentRow = grdDetails.DataRows[pos];
                } else if(grdDetails.DataRows.Count > 0 && currentMode == FormModes.AddNew) {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count - 1]);
                    grdDetails.CurrentRow = grdDetails.DataRows[grdDetails.DataRows.Count - 1];
                }
                currentMode = FormModes.View;
                setFormState();

                // Clear the counters before addTabs rebuilds the tabs from the item's remaining
                // detail collection.
                _hasAddedDetail = false;
                _totalDetailsAdded = 0;
                addTabs();

                // ResetBindings(false) refreshes the bound views from the item values only,
                // without a schema change.
                bs.ResetBindings(false);
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets the state of the form.
        /// </summary>
        private void setFormState() {
            // Applies the current mode to the grid and the detail panel. SetButtonState handles
            // the buttons separately.
            string METHOD_NAME = "setFormState";
            try {
                switch(currentMode) {
                    case FormModes.View:
                        // View frees the grid for navigation and locks the detail panel. AddNew
                        // and Edit do the reverse, so the user cannot move to another template in
                        // the middle of an edit.
                        grdDetails.Enabled = true;
                        tabNoteText.Enabled = true;
                        // The group-session box follows the Group Note checkbox in every mode.
                        // chkGroupNote_CheckedChanged keeps it in step while editing.
                        grpGroupSessionDetails.Enabled = chkGroupNote.Checked;
                        CommonMethods.LockControls(pnlDetails, true);
                        break;
                    case FormModes.AddNew:
                        grdDetails.Enabled = false;
                        tabNoteText.Enabled = true;
                        grpGroupSessionDetails.Enabled = chkGroupNote.Checked;
                        CommonMethods.LockControls(pnlDetails, false);
                        break;
                    case FormModes.Edit:
                        grdDetails.Enabled = false;
                        tabNoteText.Enabled = true;
                        grpGroupSessionDetails.Enabled = chkGroupNote.Checked;
                        CommonMethods.LockControls(pnlDetails, false);
                        break;                    
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private Boolean SaveData() {
            // Returns false without writing anything to the template when validation fails.
            // Callers keep the screen in its current mode on false.
            string METHOD_NAME = "SaveData";
            try {
                Cursor = Cursors.WaitCursor;

                Boolean success = ValidateDetails();

                if(success) {
                    // Values are written onto the current template object itself, so the grid row
                    // reflects them once bs.EndEdit runs.
                    AdvancedCaseNoteTemplate template = (AdvancedCaseNoteTemplate)bs.Current;
                    template.Description = txtTemplateName.Text;
                    template.Billable = chkBillable.Checked;
                    template.CounselorNote = chkCounselorNote.Checked;
                    template.RequireTimes = chkRequireTime.Checked;
                    template.GroupNote = chkGroupNote.Checked;
                    // The lock checkbox is the inverse of EditableUnits: a checked Lock Units
                    // saves EditableUnits as false.
                    template.EditableUnits = !chkLockUnits.Checked;
                    // Convert.ToDecimal throws on text it cannot parse. The exception surfaces
                    // through the generic catch below as a TortaraException.
                    template.BillableUnits = Convert.ToDecimal(ntxtUnits.Text);
                    template.DisableAbsenteeIndividualize = chkDisableAbsenteeIndividualize.Checked;
                    template.DisableDetailNoteIndividualize = chkDisableDetailNotes.Checked;
                    template.DisableGroupSmartNote = chkDisableGroupSmartNote.Checked;
                    template.RequireIndividualize = chkRequireIndividualize.Checked;
                    template.RequireSmartNote = chkRequireSmartNote.Checked;
                    template.EditableEndTime = !chkLockEndTime.Checked;
                    template.AllowDecimal = chkAllowDecimal.Checked;

                    // nudMinutes_TextChanged blanks a typed "0", so blank and zero both end up
                    // stored as 0 here.
                    if(nudMinutes.Text != "")
                        template.MinutesPerUnit = Convert.ToInt32(nudMinutes.Text);
                    else
                        template.MinutesPerUnit = 0;

                    // Index 0 is taken to mean no SmartNote type and is stored as AssessID 0.
                    // bs_CurrentChanged maps AssessID 0 back to index 0.
                    if(cboSmartNoteType.SelectedIndex == 0)
                        template.AssessID = 0;
                    else
                        template.AssessID = Convert.ToInt32(cboSmartNoteType.SelectedValue);

                    // Tab pages and TemplateNoteDetailCollection are parallel lists matched by
                    // index, so every add or remove must touch both. SequenceID is one-based:
                    // three tabs get 1, 2 and 3.
                    for(int i = 0; i < tabNoteText.TabPages.Count; i++) {
                        // Each tab i writes into detail i. For example, for three tabs named
                        // Intake, Plan and Summary, detail 2 gets the Summary tab's text, Required
                        // flag and caption, and SequenceID 3.
                        template.TemplateNoteDetailCollection[i].Required = ((CaseNoteTabItem)(tabNoteText.TabPages[i])).chkRequired.Checked;
                        template.TemplateNoteDetailCollection[i].TemplateText = ((CaseNoteTabItem)(tabNoteText.TabPages[i])).txtNote1.Text;
                        template.TemplateNoteDetailCollection[i].SequenceID = i + 1;
                        // For a template not yet saved, this is still the pre-save TemplateTypeID.
                        // The loop after the save call overwrites it with the returned ID.
                        template.TemplateNoteDetailCollection[i].CaseNoteTypeID = template.TemplateTypeID;
                        // The tab caption is taken as the detail name. Whatever btnAddDetail_Click
                        // stored in Name is replaced here.
                        template.TemplateNoteDetailCollection[i].Name = ((CaseNoteTabItem)(tabNoteText.TabPages[i])).Text;
                    }
                    template.ModifiedBy = ((App)MainSDIForm.appObject).UserID;


                    // A blank max-units box saves null, meaning no limit is stored, rather than 0.
                    template.MaxUnits = string.IsNullOrWhiteSpace(txtMaxUnits.Text) ? default(decimal?) : Convert.ToDecimal(txtMaxUnits.Text);

                    if(nudDaysBack.Text != "") {
                        template.DaysBack = Convert.ToInt32(nudDaysBack.Text);
                    }
                    else {
                        template.DaysBack = 0;
                    }
                    template.Active = chkActive.Checked;
                    template.SaasGuid = ((AdvancedCaseNoteTemplate)bs.Current).SaasGuid;

                    // The save call returns the template's ID, which becomes TemplateTypeID for
                    // both new and existing templates.
                    template.TemplateTypeID = Task.Run(() => CaseNotesServiceWrapper.SaveAdvancedCaseNoteTemplate(MainSDIForm.Server, template)).Result;

                    // Every detail, including those added in this session, gets the ID returned by
                    // the save.
                    foreach(CaseNoteTemplateDetailItem i in template.TemplateNoteDetailCollection) {
                        i.CaseNoteTypeID = template.TemplateTypeID;
                    }

                    _hasAddedDetail = false;
                    _totalDetailsAdded = 0;
                    // EndEdit commits the item that bs.AddNew created, so CancelEdit can no longer
                    // remove it.
                    bs.EndEdit();
                    ((App)MainSDIForm.appObject).CodeTables.Clear();
                }
                isDirty = false;
                return success;
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: the detail count, the group-note limit and negative minutes
        /// come first, and the required-field marking only follows when all of those pass. It
        /// returns false on any failure.
        /// </summary>
        private bool ValidateDetails() {
            string METHOD_NAME = "ValidateDetails";
            try {
                bool success = true;
                bool bInsertItemError = false;
                // Called before any check, passing Color.Empty, so the Firebrick marking below
                // starts from the restored labels.
                CommonMethods.RestoreLabels(grpSessionDetails, Color.Empty);

                // Every template needs at least one note detail.
                if(tabNoteText.TabPages.Count == 0) {
                    MessageBox.Show("You must have at minimum one note detail item.", "Note Detail Item Required.");
                    success = false;
                }
                
                // Group-note templates may have exactly one note detail.
                if(chkGroupNote.Checked && tabNoteText.TabPages.Count > 1) {
                    MessageBox.Show("Only one note detail item is allowed for group notes.", "Note Detail Limit Exceeded");
                    success = false;
                }

                // A blank minutes box skips this check. Text that Convert.ToInt32 cannot parse
                // throws, and the exception is wrapped like any other failure.
                if (nudMinutes.Text != "" && Convert.ToInt32(nudMinutes.Text) < 0) {
                    MessageBox.Show("Number of minutes per billable unit cannot be negative.", "Minutes Per Unit Required");
                    success = false;
                }
               
                // Required-field checks run only after the count rules pass, so each failing save
                // shows just one kind of message.
                if (success == true) {
                    // ResetLabel's result is treated as a missing required field inside the
                    // session details group; its associated labels are passed Firebrick.
                    bInsertItemError = CommonMethods.ResetLabel(grpSessionDetails, Color.Firebrick);
                    // A group note that requires a SmartNote must also name a SmartNote type.
                    if(chkGroupNote.Checked && chkRequireSmartNote.Checked && cboSmartNoteType.SelectedIndex == 0) {
                        bInsertItemError = true;
                        cboSmartNoteType.AssociatedLabel.ForeColor = Color.Firebrick;
                    }
                    
                    if(bInsertItemError) {
                        lblRequired.Visible = true;
                        success = false;
                    }
                    else {
                        lblRequired.Visible = false;
                    }
                }
                return success;

            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Keeps the added-detail tally in step after a detail is removed. For example, with 2
        /// added, one removal leaves 1 and the flag stays true; a second removal leaves 0 and the
        /// flag turns false. With none added, the counter stays at 0.
        /// </summary>
        private void decrementCounters() {
            string METHOD_NAME = "decrementCounters";
            try {
                if(_hasAddedDetail == true) {
                    _totalDetailsAdded--;
                }

                if(_totalDetailsAdded == 0) {
                    _hasAddedDetail = false;
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Provides a Way for the business object
        /// to monitor the closing to prompt a save(if needed)
        /// before the window closes.
        /// </summary>
        /// <returns>True If Cancel should be followed otherwise false</returns>
        public override Boolean CancelClosePrompt() {
            // Asks about saving only in AddNew or Edit mode.
            string METHOD_NAME = "CancelClosePrompt()";
            try {
                // A true return cancels the close. Cancel keeps the window open, No closes without
                // saving, and Yes closes only if the save succeeds.
                if(currentMode == FormModes.Edit || currentMode == FormModes.AddNew) {
                    DialogResult result = MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    if(result == DialogResult.Cancel) {
                        return true; 
                    } else if(result == DialogResult.No) {
                        return false;
                    } else if(result == DialogResult.Yes) {
                        // A failed save, such as one that did not validate, keeps the window open
                        // so the user can correct it.
                        return !SaveData();
                    }
                    return false;
                } else {
                    // In View mode there is nothing pending, so the window closes without a
                    // prompt.
                    return false;
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        
        /// <summary>
        /// Refreshes the screen.
        /// </summary>
        public override void RefreshScreen() {
            // Only restores btnSave as the accept button of the shared main form.
            string METHOD_NAME = "RefreshScreen";
            try {
                MainSDIForm.AcceptButton = btnSave;
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        
        /// <summary>
        /// Puts the cursor at the start of the selected tab's note text, with nothing selected. It
        /// does nothing when there are no tabs or no tab is selected.
        /// </summary>
        private void SetFocus() {
            string METHOD_NAME = "SetFocus";
            try {
                if(tabNoteText.TabPages.Count > 0 && tabNoteText.SelectedIndex > -1) {
                    ((CaseNoteTabItem)(tabNoteText.TabPages[tabNoteText.SelectedIndex])).txtNote1.Focus();
                    ((CaseNoteTabItem)(tabNoteText.TabPages[tabNoteText.SelectedIndex])).txtNote1.SelectionStart = 0;
                    ((CaseNoteTabItem)(tabNoteText.TabPages[tabNoteText.SelectedIndex])).txtNote1.SelectionLength = 0;
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ue;
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #region Command Button Handlers

        /// <summary>
        /// On a failed save the mode is unchanged, so the entered values stay for correction.
        /// Errors are shown here rather than thrown.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnSave_Click";
            try {
                if(SaveData()) {
                    currentMode = FormModes.View;
                    setFormState();
                    SetButtonState();
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
  
        /// <summary>
        /// Removes the selected note detail from the template and removes its tab at the same
        /// index.
        /// </summary>
        private void btnRemoveCurrentDetail_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnRemoveCurrentDetail_Click";
            try {
                // The index is read before the confirmation dialog. A value of -1, meaning no tab
                // is selected, cancels the removal even after Yes.
                int indexToRemove = tabNoteText.SelectedIndex;
                AdvancedCaseNoteTemplate item = (AdvancedCaseNoteTemplate)bs.Current;
                // A template must keep at least one note detail, so the last one cannot be
                // removed.
                if(item.TemplateNoteDetailCollection.Count > 1) {
                    if(MessageBox.Show("This will completely remove this detail item, are you sure?", "Confirm Delete", MessageBoxButtons.YesNo) == DialogResult.Yes && indexToRemove > -1) {
                        // A template with a positive ID is already saved, so its detail is deleted
                        // on the server first. It is removed from the local collection only when
                        // the call returns 0. Unsaved templates only drop the detail locally.
                        if(item.TemplateTypeID > 0) {
                            Cursor = Cursors.WaitCursor;

                            int returnValue = Task.Run(() => CaseNotesServiceWrapper.DeleteCaseNoteTemplateDetailItem(MainSDIForm.Server, item.TemplateNoteDetailCollection[indexToRemove])).Result;

                            if(returnValue == 0) {
                                item.TemplateNoteDetailCollection.RemoveAt(indexToRemove);
                                // Removing a detail counts down the added-detail tally so that
                                // CancelAddorEdit removes the right number of trailing entries.
                                decrementCounters();
                                bs.EndEdit();
                            } else {
                                // A nonzero result leaves both the detail list and the tabs
                                // unchanged. The finally block still restores the cursor.
                                return;
                            }
                        } else {
                            item.TemplateNoteDetailCollection.RemoveAt(indexToRemove);
                            decrementCounters();
                        }
                        // The tab is removed after the detail, so both lists lose the same index.
                        // For example, details A, B and C with index 1 removed become A and C in
                        // both.
                        TabPage remove = tabNoteText.TabPages[indexToRemove];
                        tabNoteText.TabPages.Remove(remove);
                    }
                } else {
                    MessageBox.Show("A case note template must have at least one note detail item.", "Must have at least one note detail.");
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Prompts for a name and appends a new detail to the end of the current template's
        /// collection and a new tab to the end of the tab list. This is the append that
        /// CancelAddorEdit undoes from the end.
        /// </summary>
        private void btnAddDetail_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnAddDetail_Click";
            try {
                // The name prompt is modal. Nothing is added until it closes.
                Tortara.Framework.Forms.BaseTextInputForm backupInputBox = new Tortara.Framework.Forms.BaseTextInputForm("Note Detail Name:", "Please Enter the Note Detail Name");
                backupInputBox.ShowDialog();

                // A name that is empty or made only of spaces is ignored. Leading spaces are
                // trimmed for this check only; the stored name keeps them.
                if(backupInputBox.InputValue.TrimStart(" ".ToCharArray()).Length > 0) {
                    CaseNoteTabItem aTab = new CaseNoteTabItem(backupInputBox.InputValue);
                    tabNoteText.TabPages.Add(aTab);
                    int numberOfTabs = tabNoteText.TabPages.Count;
                    // Selecting the new tab raises SelectedIndexChanged, which moves the cursor
                    // into the new tab's note box.
                    tabNoteText.SelectedIndex = numberOfTabs - 1;


                    CaseNoteTemplateDetailItem backupDItem = new CaseNoteTemplateDetailItem();
                    backupDItem.Name = aTab.txtNote1.Text;
                    // For a template not yet saved, this is whatever TemplateTypeID the new item
                    // holds. SaveData overwrites it with the ID the service returns.
                    backupDItem.CaseNoteTypeID = ((AdvancedCaseNoteTemplate)bs.Current).TemplateTypeID;
                    ((AdvancedCaseNoteTemplate)bs.Current).TemplateNoteDetailCollection.Add(backupDItem);
                    // Record each appended detail so that a cancel can strip it off the end again.
                    _hasAddedDetail = true;
                    _totalDetailsAdded++;
                }
                // Runs even when the name was blank and nothing was added.
                this.LoadTextBoxArray();

            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Also reached by double-clicking a grid cell through CaptureGridEvents. It checks edit
        /// permission only, without the system-user path that SetEditandDeleteButton uses.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnEdit_Click";
            try {
                if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(TABLES_VIEW_SECURITY_TYPE, base.SecurityObjectID))
                    EditRow();
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Checks delete permission here. DeleteRow then applies the rule that system templates are
        /// only for system users.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnDelete_Click";
            try {
                if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(TABLES_VIEW_SECURITY_TYPE, base.SecurityObjectID))
                    DeleteRow();
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnCancel_Click";
            try {
                // Cancel in View mode closes the screen. In Add or Edit mode it only discards the
                // pending change.
                isDirty = false;
                if(currentMode == FormModes.View) {
                    _dialogResult = DialogResult.OK;
                    // When a Tag is set, its string form is passed to the Close overload that
                    // takes an argument.
                    if(Tag == null) {
                        this.Close();
                    } else {
                        this.Close(Tag.ToString());
                    }
                } else {
                    CancelAddorEdit();
                    setFormState();
                    // Restores the View-mode buttons, including hiding Save and relabelling Cancel
                    // as Close.
                    SetButtonState();
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Closes the hosting parent form, not just this control, after handing it _dialogResult.
        /// </summary>
        private void Close() {
            // The parent form's DialogResult is set before closing so its caller can read it.
            this.ParentForm.DialogResult = _dialogResult;
            this.ParentForm.Close();
        }

        private void btnNew_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnNew_Click";
            try {
                if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(TABLES_VIEW_SECURITY_TYPE, base.SecurityObjectID)) {
                    NewRow();
                    // New templates default to active. This is set after NewRow because the change
                    // of current item repopulates the checkbox from the new item.
                    chkActive.Checked = true;
                }
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        /// <summary>
        /// Fires on every row change, on each rebinding, and on bs.AddNew. In AddNew mode it shows
        /// the blank item's default values.
        /// </summary>
        private void bs_CurrentChanged(object sender, EventArgs e) {
            string METHOD_NAME = "bs_CurrentChanged"; 
            try {
                // With no current item, for example an empty filtered list, the detail controls
                // keep their old values. Button state is still refreshed.
                if(bs.Current != null) { 
                    // Every value is read fresh from bs.Current, so the controls always mirror the
                    // template the grid has selected.
                    txtTemplateName.Text = ((AdvancedCaseNoteTemplate)bs.Current).Description;
                    chkBillable.Checked = ((AdvancedCaseNoteTemplate)bs.Current).Billable;
                    chkCounselorNote.Checked = ((AdvancedCaseNoteTemplate)bs.Current).CounselorNote;
                    chkRequireTime.Checked = ((AdvancedCaseNoteTemplate)bs.Current).RequireTimes;
                    chkGroupNote.Checked = ((AdvancedCaseNoteTemplate)bs.Current).GroupNote;
                    // The lock checkboxes show the inverse of the Editable flags, and SaveData
                    // inverts them back.
                    chkLockUnits.Checked = !((AdvancedCaseNoteTemplate)bs.Current).EditableUnits;
                    chkAllowDecimal.Checked = ((AdvancedCaseNoteTemplate)bs.Current).AllowDecimal;
                    // "0.###" shows up to three decimals with no trailing zeros: 1.5 becomes "1.5"
                    // and 2 becomes "2".
                    ntxtUnits.Text = ((AdvancedCaseNoteTemplate)bs.Current).BillableUnits.ToString("0.###");
                    // A MinutesPerUnit of 0 is written as "0", which nudMinutes_TextChanged then
                    // turns into a blank box.
                    nudMinutes.Text = ((AdvancedCaseNoteTemplate)bs.Current).MinutesPerUnit.ToString();

                    // AssessID 0 means none, so the placeholder entry at index 0 is selected
                    // instead of searching for a value.
                    if(((AdvancedCaseNoteTemplate)bs.Current).AssessID != 0) {
                        cboSmartNoteType.SelectedValue = ((AdvancedCaseNoteTemplate)bs.Current).AssessID;
                    }
                    else {
                        cboSmartNoteType.SelectedIndex = 0;
                    }

                    chkDisableGroupSmartNote.Checked = ((AdvancedCaseNoteTemplate)bs.Current).DisableGroupSmartNote;
                    chkDisableDetailNotes.Checked = ((AdvancedCaseNoteTemplate)bs.Current).DisableDetailNoteIndividualize;
                    chkDisableAbsenteeIndividualize.Checked = ((AdvancedCaseNoteTemplate)bs.Current).DisableAbsenteeIndividualize;
                    chkRequireIndividualize.Checked = ((AdvancedCaseNoteTemplate)bs.Current).RequireIndividualize;
                    chkRequireSmartNote.Checked = ((AdvancedCaseNoteTemplate)bs.Current).RequireSmartNote;
                    chkLockEndTime.Checked = !((AdvancedCaseNoteTemplate)bs.Current).EditableEndTime;
                    txtMaxUnits.Text = ((AdvancedCaseNoteTemplate)bs.Current).MaxUnits.HasValue ? ((AdvancedCaseNoteTemplate)bs.Current).MaxUnits.Value.ToString("0.###") : string.Empty;
                    // As with minutes, a DaysBack of 0 is blanked by nudDaysBack_TextChanged.
                    nudDaysBack.Text = ((AdvancedCaseNoteTemplate)bs.Current).DaysBack.ToString();
                    chkActive.Checked = ((AdvancedCaseNoteTemplate)bs.Current).Active;
                    
                    // Rebuilds the tabs from the template's details after the plain fields are
                    // set.
                    addTabs();
                    this.LoadTextBoxArray();
                } 
                // Runs even with no current template, so the buttons still follow an empty list.
                SetEditandDeleteButton();
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Designer-wired to the group-by checkbox. It shows or hides groupByRow3 to match the
        /// checkbox.
        /// </summary>
        protected void chkShowGroupByRow_CheckedChanged(object sender, EventArgs e) {
            string METHOD_NAME = "chkShowGroupByRow_CheckedChanged()";
            try {
                if(chkShowGroupByRow.Checked) 
                    groupByRow3.Visible = true;
                else
                    groupByRow3.Visible = false;
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void chkSystem_CheckedChanged(object sender, EventArgs e) {
            string METHOD_NAME = "chkSystem_CheckedChanged";
            try {
                // Navigating rows also fires this through the data binding. IsSystem is written
                // back only while adding or editing.
                if(currentMode != FormModes.View)
                    ((AdvancedCaseNoteTemplate)bs.Current).IsSystem = chkSystem.Checked;
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Moves the cursor into the newly selected tab's note box, including when
        /// btnAddDetail_Click selects a new tab.
        /// </summary>
        private void tabNoteText_SelectedIndexChanged(object sender, EventArgs e) {
            string METHOD_NAME = "tabNoteText_SelectedIndexChanged";
            try {
                SetFocus();
            } catch (TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch (Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void nudMinutes_TextChanged(object sender, EventArgs e) {
            string METHOD_NAME = "nudMinutes_TextChanged";
            try {
                // A zero is shown as a blank box. SaveData turns the blank back into 0.
                if(nudMinutes.Text == "0") {
                    nudMinutes.Text = "";
                }
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch(Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void chkGroupNote_CheckedChanged(object sender, EventArgs e) {
            string METHOD_NAME = "chkGroupNote_CheckedChanged";
            try {
                // In View mode setFormState decides this panel's state, so toggling here only
                // applies while editing.
                if(currentMode != FormModes.View)
                    grpGroupSessionDetails.Enabled = chkGroupNote.Checked;
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch(Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void chkDisableDetailNotes_CheckedChanged(object sender, EventArgs e) {

        }

        private void chkRequired_CheckedChanged(object sender, EventArgs e) {

        }

        private void nudDaysBack_TextChanged(object sender, EventArgs e) {
            string METHOD_NAME = "nudDaysBack_TextChanged";
            try {
                // A zero is shown as a blank box. SaveData turns the blank back into 0.
                if(nudDaysBack.Text == "0") {
                    nudDaysBack.Text = "";
                }
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch(Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Rebuilds the grid's list from AdvCol without fetching again. A new BindingSource
        /// replaces the old one, so the current template moves to the first row of the new list.
        /// </summary>
        private void chkViewInactive_CheckedChanged(object sender, EventArgs e) {
            string METHOD_NAME = "chkViewInactive_CheckedChanged";
            try {
                BindControls();
            } catch(TortaraException ue) {
                ue.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ue);
            } catch(Microsoft.Data.SqlClient.SqlException se) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            } catch(Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        #region Designer generated code
        
        /// <summary>
        /// Clean up any resources being used.
        /// 
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Releases the component container. The base call then disposes the controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: it creates the controls, nests them in pnlMain and wires the
        /// event handlers for Save, Cancel, New, Edit and Delete, both tool strip buttons, the tab
        /// control and several checkboxes and numeric boxes. Renaming any of those handlers means
        /// updating their hookups here. Required is set on txtTemplateName, cboSmartNoteType and
        /// ntxtUnits, and btnCancel carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseNotesAdvancedTemplates));
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.chkGroupNote = new Tortara.Framework.Controls.NCheckBox();
            this.grpGroupSessionDetails = new Tortara.Framework.Controls.NGroupBox();
            this.chkDisableGroupSmartNote = new Tortara.Framework.Controls.NCheckBox();
            this.chkDisableAbsenteeIndividualize = new Tortara.Framework.Controls.NCheckBox();
            this.chkRequireIndividualize = new Tortara.Framework.Controls.NCheckBox();
            this.chkDisableDetailNotes = new Tortara.Framework.Controls.NCheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddDetail = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnRemoveCurrentDetail = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tabNoteText = new Tortara.Framework.Controls.NTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkRequired = new Tortara.Framework.Controls.NCheckBox();
            this.txtNote1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.grpSessionDetails = new Tortara.Framework.Controls.NGroupBox();
            this.chkActive = new Tortara.Framework.Controls.NCheckBox();
            this.lblDaysBack = new Tortara.Framework.Controls.NLabel();
            this.nudDaysBack = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblTemplateName = new Tortara.Framework.Controls.NLabel();
            this.txtMaxUnits = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.chkAllowDecimal = new Tortara.Framework.Controls.NCheckBox();
            this.ntxtUnits = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblUnits = new Tortara.Framework.Controls.NLabel();
            this.chkRequireSmartNote = new Tortara.Framework.Controls.NCheckBox();
            this.chkLockEndTime = new Tortara.Framework.Controls.NCheckBox();
            this.chkLockUnits = new Tortara.Framework.Controls.NCheckBox();
            this.nudMinutes = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMinutes = new Tortara.Framework.Controls.NLabel();
            this.cboSmartNoteType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSmartNoteType = new Tortara.Framework.Controls.NLabel();
            this.chkRequireTime = new Tortara.Framework.Controls.NCheckBox();
            this.chkSystem = new Tortara.Framework.Controls.NCheckBox();
            this.chkCounselorNote = new Tortara.Framework.Controls.NCheckBox();
            this.chkBillable = new Tortara.Framework.Controls.NCheckBox();
            this.txtTemplateName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.chkViewInactive = new Tortara.Framework.Controls.NCheckBox();
            this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpGroupSessionDetails.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabNoteText.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpSessionDetails.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.TabIndex = 0;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.BackColor = System.Drawing.Color.WhiteSmoke;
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 456);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 34);
            this.pnlEnterCancel.TabIndex = 0;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 9);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 0;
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
            this.btnSave.Location = new System.Drawing.Point(613, 5);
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
            this.btnCancel.Location = new System.Drawing.Point(693, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.pnlDetails.Controls.Add(this.chkGroupNote);
            this.pnlDetails.Controls.Add(this.grpGroupSessionDetails);
            this.pnlDetails.Controls.Add(this.toolStrip1);
            this.pnlDetails.Controls.Add(this.tabNoteText);
            this.pnlDetails.Controls.Add(this.grpSessionDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Notepad;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 151);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 305);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 3;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // chkGroupNote
            // 
            this.chkGroupNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkGroupNote.AssociatedLabel = null;
            this.chkGroupNote.AutoSize = true;
            this.chkGroupNote.IsDirty = false;
            this.chkGroupNote.Location = new System.Drawing.Point(500, 28);
            this.chkGroupNote.Name = "chkGroupNote";
            this.chkGroupNote.Required = false;
            this.chkGroupNote.Size = new System.Drawing.Size(81, 17);
            this.chkGroupNote.TabIndex = 2;
            this.chkGroupNote.Text = "Group Note";
            this.chkGroupNote.UseVisualStyleBackColor = true;
            this.chkGroupNote.CheckedChanged += new System.EventHandler(this.chkGroupNote_CheckedChanged);
            // 
            // grpGroupSessionDetails
            // 
            this.grpGroupSessionDetails.AssociatedLabel = null;
            this.grpGroupSessionDetails.CanGrowHorizontally = false;
            this.grpGroupSessionDetails.CanGrowVertically = false;
            this.grpGroupSessionDetails.Controls.Add(this.chkDisableGroupSmartNote);
            this.grpGroupSessionDetails.Controls.Add(this.chkDisableAbsenteeIndividualize);
            this.grpGroupSessionDetails.Controls.Add(this.chkRequireIndividualize);
            this.grpGroupSessionDetails.Controls.Add(this.chkDisableDetailNotes);
            this.grpGroupSessionDetails.FixedHeight = 0D;
            this.grpGroupSessionDetails.FixedWidth = 0D;
            this.grpGroupSessionDetails.HeightFactor = 1D;
            this.grpGroupSessionDetails.Location = new System.Drawing.Point(488, 28);
            this.grpGroupSessionDetails.Name = "grpGroupSessionDetails";
            this.grpGroupSessionDetails.Required = false;
            this.grpGroupSessionDetails.Size = new System.Drawing.Size(268, 154);
            this.grpGroupSessionDetails.TabIndex = 2;
            this.grpGroupSessionDetails.TabStop = false;
            this.grpGroupSessionDetails.WidthFactor = 1D;
            // 
            // chkDisableGroupSmartNote
            // 
            this.chkDisableGroupSmartNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkDisableGroupSmartNote.AssociatedLabel = null;
            this.chkDisableGroupSmartNote.AutoSize = true;
            this.chkDisableGroupSmartNote.IsDirty = false;
            this.chkDisableGroupSmartNote.Location = new System.Drawing.Point(25, 21);
            this.chkDisableGroupSmartNote.Name = "chkDisableGroupSmartNote";
            this.chkDisableGroupSmartNote.Required = false;
            this.chkDisableGroupSmartNote.Size = new System.Drawing.Size(175, 17);
            this.chkDisableGroupSmartNote.TabIndex = 0;
            this.chkDisableGroupSmartNote.Text = "Disable Group-Level SmartNote";
            this.chkDisableGroupSmartNote.UseVisualStyleBackColor = true;
            // 
            // chkDisableAbsenteeIndividualize
            // 
            this.chkDisableAbsenteeIndividualize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkDisableAbsenteeIndividualize.AssociatedLabel = null;
            this.chkDisableAbsenteeIndividualize.AutoSize = true;
            this.chkDisableAbsenteeIndividualize.IsDirty = false;
            this.chkDisableAbsenteeIndividualize.Location = new System.Drawing.Point(25, 71);
            this.chkDisableAbsenteeIndividualize.Name = "chkDisableAbsenteeIndividualize";
            this.chkDisableAbsenteeIndividualize.Required = false;
            this.chkDisableAbsenteeIndividualize.Size = new System.Drawing.Size(187, 17);
            this.chkDisableAbsenteeIndividualize.TabIndex = 2;
            this.chkDisableAbsenteeIndividualize.Text = "Disable Absentee Individualization";
            this.chkDisableAbsenteeIndividualize.UseVisualStyleBackColor = true;
            // 
            // chkRequireIndividualize
            // 
            this.chkRequireIndividualize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkRequireIndividualize.AssociatedLabel = null;
            this.chkRequireIndividualize.AutoSize = true;
            this.chkRequireIndividualize.IsDirty = false;
            this.chkRequireIndividualize.Location = new System.Drawing.Point(25, 94);
            this.chkRequireIndividualize.Name = "chkRequireIndividualize";
            this.chkRequireIndividualize.Required = false;
            this.chkRequireIndividualize.Size = new System.Drawing.Size(141, 17);
            this.chkRequireIndividualize.TabIndex = 3;
            this.chkRequireIndividualize.Text = "Require Individualization";
            this.chkRequireIndividualize.UseVisualStyleBackColor = true;
            // 
            // chkDisableDetailNotes
            // 
            this.chkDisableDetailNotes.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkDisableDetailNotes.AssociatedLabel = null;
            this.chkDisableDetailNotes.AutoSize = true;
            this.chkDisableDetailNotes.IsDirty = false;
            this.chkDisableDetailNotes.Location = new System.Drawing.Point(25, 46);
            this.chkDisableDetailNotes.Name = "chkDisableDetailNotes";
            this.chkDisableDetailNotes.Required = false;
            this.chkDisableDetailNotes.Size = new System.Drawing.Size(211, 17);
            this.chkDisableDetailNotes.TabIndex = 1;
            this.chkDisableDetailNotes.Text = "Disable Attendee Note Individualization";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddDetail,
            this.btnRemoveCurrentDetail});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(768, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAddDetail
            // 
            this.btnAddDetail.AssociatedMenuName = null;
            this.btnAddDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDetail.Image")));
            this.btnAddDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddDetail.Name = "btnAddDetail";
            this.btnAddDetail.Size = new System.Drawing.Size(138, 22);
            this.btnAddDetail.Text = "Add New Note Detail";
            this.btnAddDetail.ToolTipText = "Add New Note Detail";
            this.btnAddDetail.Click += new System.EventHandler(this.btnAddDetail_Click);
            // 
            // btnRemoveCurrentDetail
            // 
            this.btnRemoveCurrentDetail.AssociatedMenuName = null;
            this.btnRemoveCurrentDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveCurrentDetail.Image")));
            this.btnRemoveCurrentDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveCurrentDetail.Name = "btnRemoveCurrentDetail";
            this.btnRemoveCurrentDetail.Size = new System.Drawing.Size(175, 22);
            this.btnRemoveCurrentDetail.Text = "Remove Current Note Detail";
            this.btnRemoveCurrentDetail.Click += new System.EventHandler(this.btnRemoveCurrentDetail_Click);
            // 
            // tabNoteText
            // 
            this.tabNoteText.Controls.Add(this.tabPage1);
            this.tabNoteText.Location = new System.Drawing.Point(11, 188);
            this.tabNoteText.Name = "tabNoteText";
            this.tabNoteText.SelectedIndex = 0;
            this.tabNoteText.Size = new System.Drawing.Size(745, 111);
            this.tabNoteText.TabIndex = 4;
            this.tabNoteText.SelectedIndexChanged += new System.EventHandler(this.tabNoteText_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkRequired);
            this.tabPage1.Controls.Add(this.txtNote1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(737, 85);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkRequired
            // 
            this.chkRequired.AssociatedLabel = null;
            this.chkRequired.AutoSize = true;
            this.chkRequired.IsDirty = false;
            this.chkRequired.Location = new System.Drawing.Point(6, 65);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Required = false;
            this.chkRequired.Size = new System.Drawing.Size(69, 17);
            this.chkRequired.TabIndex = 1;
            this.chkRequired.Text = "Required";
            this.chkRequired.CheckedChanged += new System.EventHandler(this.chkRequired_CheckedChanged);
            // 
            // txtNote1
            // 
            this.txtNote1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote1.AssociatedLabel = null;
            this.txtNote1.HiddenText = "";
            this.txtNote1.IsDirty = false;
            this.txtNote1.Location = new System.Drawing.Point(6, 6);
            this.txtNote1.Multiline = true;
            this.txtNote1.Name = "txtNote1";
            this.txtNote1.Required = false;
            this.txtNote1.ShowCutCopyPasteContextMenu = false;
            this.txtNote1.Size = new System.Drawing.Size(725, 53);
            this.txtNote1.TabIndex = 0;
            this.txtNote1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtNote1.UnderlineYOffset = 0;
            // 
            // grpSessionDetails
            // 
            this.grpSessionDetails.AssociatedLabel = null;
            this.grpSessionDetails.CanGrowHorizontally = false;
            this.grpSessionDetails.CanGrowVertically = false;
            this.grpSessionDetails.Controls.Add(this.chkActive);
            this.grpSessionDetails.Controls.Add(this.lblDaysBack);
            this.grpSessionDetails.Controls.Add(this.nudDaysBack);
            this.grpSessionDetails.Controls.Add(this.txtMaxUnits);
            this.grpSessionDetails.Controls.Add(this.nLabel2);
            this.grpSessionDetails.Controls.Add(this.chkAllowDecimal);
            this.grpSessionDetails.Controls.Add(this.ntxtUnits);
            this.grpSessionDetails.Controls.Add(this.chkRequireSmartNote);
            this.grpSessionDetails.Controls.Add(this.chkLockEndTime);
            this.grpSessionDetails.Controls.Add(this.chkLockUnits);
            this.grpSessionDetails.Controls.Add(this.lblUnits);
            this.grpSessionDetails.Controls.Add(this.nudMinutes);
            this.grpSessionDetails.Controls.Add(this.lblMinutes);
            this.grpSessionDetails.Controls.Add(this.cboSmartNoteType);
            this.grpSessionDetails.Controls.Add(this.lblSmartNoteType);
            this.grpSessionDetails.Controls.Add(this.chkRequireTime);
            this.grpSessionDetails.Controls.Add(this.chkSystem);
            this.grpSessionDetails.Controls.Add(this.chkCounselorNote);
            this.grpSessionDetails.Controls.Add(this.chkBillable);
            this.grpSessionDetails.Controls.Add(this.txtTemplateName);
            this.grpSessionDetails.Controls.Add(this.lblTemplateName);
            this.grpSessionDetails.FixedHeight = 0D;
            this.grpSessionDetails.FixedWidth = 0D;
            this.grpSessionDetails.HeightFactor = 1D;
            this.grpSessionDetails.Location = new System.Drawing.Point(11, 28);
            this.grpSessionDetails.Name = "grpSessionDetails";
            this.grpSessionDetails.Required = false;
            this.grpSessionDetails.Size = new System.Drawing.Size(471, 154);
            this.grpSessionDetails.TabIndex = 1;
            this.grpSessionDetails.TabStop = false;
            this.grpSessionDetails.Text = "Session Details:";
            this.grpSessionDetails.WidthFactor = 1D;
            // 
            // chkActive
            // 
            this.chkActive.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkActive.AssociatedLabel = null;
            this.chkActive.AutoSize = true;
            this.chkActive.IsDirty = false;
            this.chkActive.Location = new System.Drawing.Point(339, 126);
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = false;
            this.chkActive.Size = new System.Drawing.Size(56, 17);
            this.chkActive.TabIndex = 16;
            this.chkActive.Text = "Active";
            // 
            // lblDaysBack
            // 
            this.lblDaysBack.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDaysBack.AssociatedLabel = null;
            this.lblDaysBack.AutoSize = true;
            this.lblDaysBack.IsDataLabel = false;
            this.lblDaysBack.Location = new System.Drawing.Point(159, 126);
            this.lblDaysBack.Name = "lblDaysBack";
            this.lblDaysBack.Required = false;
            this.lblDaysBack.Size = new System.Drawing.Size(62, 13);
            this.lblDaysBack.TabIndex = 15;
            this.lblDaysBack.Text = "Days Back:";
            // 
            // nudDaysBack
            // 
            this.nudDaysBack.AllowNegative = false;
            this.nudDaysBack.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nudDaysBack.AssociatedLabel = this.lblTemplateName;
            this.nudDaysBack.ForceDecimals = false;
            this.nudDaysBack.HiddenText = "";
            this.nudDaysBack.IsDirty = false;
            this.nudDaysBack.Location = new System.Drawing.Point(233, 123);
            this.nudDaysBack.MaxValue = 2147483647D;
            this.nudDaysBack.MinValue = 0D;
            this.nudDaysBack.Name = "nudDaysBack";
            this.nudDaysBack.NumberOfDecimalDigits = 3;
            this.nudDaysBack.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.nudDaysBack.Required = false;
            this.nudDaysBack.ShowCutCopyPasteContextMenu = false;
            this.nudDaysBack.Size = new System.Drawing.Size(30, 20);
            this.nudDaysBack.TabIndex = 14;
            this.nudDaysBack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudDaysBack.UnderlineYOffset = 0;
            this.nudDaysBack.TextChanged += new System.EventHandler(this.nudDaysBack_TextChanged);
            // 
            // lblTemplateName
            // 
            this.lblTemplateName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTemplateName.AssociatedLabel = null;
            this.lblTemplateName.AutoSize = true;
            this.lblTemplateName.IsDataLabel = false;
            this.lblTemplateName.Location = new System.Drawing.Point(13, 22);
            this.lblTemplateName.Name = "lblTemplateName";
            this.lblTemplateName.Required = false;
            this.lblTemplateName.Size = new System.Drawing.Size(85, 13);
            this.lblTemplateName.TabIndex = 0;
            this.lblTemplateName.Text = "Template Name:";
            // 
            // txtMaxUnits
            // 
            this.txtMaxUnits.AllowNegative = false;
            this.txtMaxUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtMaxUnits.AssociatedLabel = this.lblTemplateName;
            this.txtMaxUnits.ForceDecimals = false;
            this.txtMaxUnits.HiddenText = "";
            this.txtMaxUnits.IsDirty = false;
            this.txtMaxUnits.Location = new System.Drawing.Point(100, 123);
            this.txtMaxUnits.MaxValue = 2147483647D;
            this.txtMaxUnits.MinValue = 0D;
            this.txtMaxUnits.Name = "txtMaxUnits";
            this.txtMaxUnits.NumberOfDecimalDigits = 3;
            this.txtMaxUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtMaxUnits.Required = false;
            this.txtMaxUnits.ShowCutCopyPasteContextMenu = false;
            this.txtMaxUnits.Size = new System.Drawing.Size(30, 20);
            this.txtMaxUnits.TabIndex = 12;
            this.txtMaxUnits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxUnits.UnderlineYOffset = 0;
            // 
            // nLabel2
            // 
            this.nLabel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(1, 126);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(97, 13);
            this.nLabel2.TabIndex = 13;
            this.nLabel2.Text = "Max Units Allowed:";
            // 
            // chkAllowDecimal
            // 
            this.chkAllowDecimal.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAllowDecimal.AssociatedLabel = null;
            this.chkAllowDecimal.AutoSize = true;
            this.chkAllowDecimal.IsDirty = false;
            this.chkAllowDecimal.Location = new System.Drawing.Point(136, 99);
            this.chkAllowDecimal.Name = "chkAllowDecimal";
            this.chkAllowDecimal.Required = false;
            this.chkAllowDecimal.Size = new System.Drawing.Size(92, 17);
            this.chkAllowDecimal.TabIndex = 7;
            this.chkAllowDecimal.Text = "Allow Decimal";
            this.chkAllowDecimal.UseVisualStyleBackColor = true;
            // 
            // ntxtUnits
            // 
            this.ntxtUnits.AllowNegative = false;
            this.ntxtUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ntxtUnits.AssociatedLabel = this.lblUnits;
            this.ntxtUnits.ForceDecimals = false;
            this.ntxtUnits.HiddenText = "";
            this.ntxtUnits.IsDirty = false;
            this.ntxtUnits.Location = new System.Drawing.Point(100, 97);
            this.ntxtUnits.MaxValue = 2147483647D;
            this.ntxtUnits.MinValue = 0D;
            this.ntxtUnits.Name = "ntxtUnits";
            this.ntxtUnits.NumberOfDecimalDigits = 3;
            this.ntxtUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.ntxtUnits.Required = true;
            this.ntxtUnits.ShowCutCopyPasteContextMenu = false;
            this.ntxtUnits.Size = new System.Drawing.Size(30, 20);
            this.ntxtUnits.TabIndex = 5;
            this.ntxtUnits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntxtUnits.UnderlineYOffset = 0;
            // 
            // lblUnits
            // 
            this.lblUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblUnits.AssociatedLabel = null;
            this.lblUnits.AutoSize = true;
            this.lblUnits.IsDataLabel = false;
            this.lblUnits.Location = new System.Drawing.Point(68, 100);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Required = false;
            this.lblUnits.Size = new System.Drawing.Size(34, 13);
            this.lblUnits.TabIndex = 8;
            this.lblUnits.Text = "Units:";
            // 
            // chkRequireSmartNote
            // 
            this.chkRequireSmartNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkRequireSmartNote.AssociatedLabel = null;
            this.chkRequireSmartNote.AutoSize = true;
            this.chkRequireSmartNote.IsDirty = false;
            this.chkRequireSmartNote.Location = new System.Drawing.Point(339, 46);
            this.chkRequireSmartNote.Name = "chkRequireSmartNote";
            this.chkRequireSmartNote.Required = false;
            this.chkRequireSmartNote.Size = new System.Drawing.Size(116, 17);
            this.chkRequireSmartNote.TabIndex = 3;
            this.chkRequireSmartNote.Text = "Require SmartNote";
            this.chkRequireSmartNote.UseVisualStyleBackColor = true;
            // 
            // chkLockEndTime
            // 
            this.chkLockEndTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkLockEndTime.AssociatedLabel = null;
            this.chkLockEndTime.AutoSize = true;
            this.chkLockEndTime.IsDirty = false;
            this.chkLockEndTime.Location = new System.Drawing.Point(233, 99);
            this.chkLockEndTime.Name = "chkLockEndTime";
            this.chkLockEndTime.Required = false;
            this.chkLockEndTime.Size = new System.Drawing.Size(98, 17);
            this.chkLockEndTime.TabIndex = 9;
            this.chkLockEndTime.Text = "Lock End Time";
            // 
            // chkLockUnits
            // 
            this.chkLockUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkLockUnits.AssociatedLabel = null;
            this.chkLockUnits.AutoSize = true;
            this.chkLockUnits.IsDirty = false;
            this.chkLockUnits.Location = new System.Drawing.Point(136, 73);
            this.chkLockUnits.Name = "chkLockUnits";
            this.chkLockUnits.Required = false;
            this.chkLockUnits.Size = new System.Drawing.Size(77, 17);
            this.chkLockUnits.TabIndex = 6;
            this.chkLockUnits.Text = "Lock Units";
            // 
            // nudMinutes
            // 
            this.nudMinutes.AllowNegative = false;
            this.nudMinutes.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nudMinutes.AssociatedLabel = this.lblTemplateName;
            this.nudMinutes.ForceDecimals = false;
            this.nudMinutes.HiddenText = "";
            this.nudMinutes.IsDirty = false;
            this.nudMinutes.Location = new System.Drawing.Point(100, 71);
            this.nudMinutes.MaxValue = 2147483647D;
            this.nudMinutes.MinValue = 0D;
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.NumberOfDecimalDigits = 2;
            this.nudMinutes.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.nudMinutes.Required = false;
            this.nudMinutes.ShowCutCopyPasteContextMenu = false;
            this.nudMinutes.Size = new System.Drawing.Size(30, 20);
            this.nudMinutes.TabIndex = 4;
            this.nudMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMinutes.UnderlineYOffset = 0;
            this.nudMinutes.TextChanged += new System.EventHandler(this.nudMinutes_TextChanged);
            // 
            // lblMinutes
            // 
            this.lblMinutes.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMinutes.AssociatedLabel = null;
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.IsDataLabel = false;
            this.lblMinutes.Location = new System.Drawing.Point(33, 75);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Required = false;
            this.lblMinutes.Size = new System.Drawing.Size(68, 13);
            this.lblMinutes.TabIndex = 6;
            this.lblMinutes.Text = "Min.Per Unit:";
            // 
            // cboSmartNoteType
            // 
            this.cboSmartNoteType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cboSmartNoteType.AssociatedLabel = this.lblSmartNoteType;
            this.cboSmartNoteType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSmartNoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSmartNoteType.IsDirty = false;
            this.cboSmartNoteType.Location = new System.Drawing.Point(100, 44);
            this.cboSmartNoteType.MaxLength = 25;
            this.cboSmartNoteType.Name = "cboSmartNoteType";
            this.cboSmartNoteType.Required = true;
            this.cboSmartNoteType.Size = new System.Drawing.Size(223, 21);
            this.cboSmartNoteType.TabIndex = 1;
            // 
            // lblSmartNoteType
            // 
            this.lblSmartNoteType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSmartNoteType.AssociatedLabel = null;
            this.lblSmartNoteType.AutoSize = true;
            this.lblSmartNoteType.IsDataLabel = false;
            this.lblSmartNoteType.Location = new System.Drawing.Point(13, 47);
            this.lblSmartNoteType.Name = "lblSmartNoteType";
            this.lblSmartNoteType.Required = false;
            this.lblSmartNoteType.Size = new System.Drawing.Size(87, 13);
            this.lblSmartNoteType.TabIndex = 3;
            this.lblSmartNoteType.Text = "SmartNote Type:";
            // 
            // chkRequireTime
            // 
            this.chkRequireTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkRequireTime.AssociatedLabel = null;
            this.chkRequireTime.AutoSize = true;
            this.chkRequireTime.IsDirty = false;
            this.chkRequireTime.Location = new System.Drawing.Point(233, 73);
            this.chkRequireTime.Name = "chkRequireTime";
            this.chkRequireTime.Required = false;
            this.chkRequireTime.Size = new System.Drawing.Size(80, 17);
            this.chkRequireTime.TabIndex = 8;
            this.chkRequireTime.Text = "Req. Times";
            this.chkRequireTime.UseVisualStyleBackColor = true;
            // 
            // chkSystem
            // 
            this.chkSystem.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkSystem.AssociatedLabel = null;
            this.chkSystem.AutoSize = true;
            this.chkSystem.IsDirty = false;
            this.chkSystem.Location = new System.Drawing.Point(339, 73);
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.Required = false;
            this.chkSystem.Size = new System.Drawing.Size(60, 17);
            this.chkSystem.TabIndex = 10;
            this.chkSystem.Text = "System";
            this.chkSystem.UseVisualStyleBackColor = true;
            this.chkSystem.CheckedChanged += new System.EventHandler(this.chkSystem_CheckedChanged);
            // 
            // chkCounselorNote
            // 
            this.chkCounselorNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkCounselorNote.AssociatedLabel = null;
            this.chkCounselorNote.AutoSize = true;
            this.chkCounselorNote.IsDirty = false;
            this.chkCounselorNote.Location = new System.Drawing.Point(339, 21);
            this.chkCounselorNote.Name = "chkCounselorNote";
            this.chkCounselorNote.Required = false;
            this.chkCounselorNote.Size = new System.Drawing.Size(99, 17);
            this.chkCounselorNote.TabIndex = 2;
            this.chkCounselorNote.Text = "Counselor Note";
            this.chkCounselorNote.UseVisualStyleBackColor = true;
            // 
            // chkBillable
            // 
            this.chkBillable.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkBillable.AssociatedLabel = null;
            this.chkBillable.AutoSize = true;
            this.chkBillable.IsDirty = false;
            this.chkBillable.Location = new System.Drawing.Point(339, 99);
            this.chkBillable.Name = "chkBillable";
            this.chkBillable.Required = false;
            this.chkBillable.Size = new System.Drawing.Size(59, 17);
            this.chkBillable.TabIndex = 11;
            this.chkBillable.Text = "Billable";
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtTemplateName.AssociatedLabel = this.lblTemplateName;
            this.txtTemplateName.HiddenText = "";
            this.txtTemplateName.IsDirty = false;
            this.txtTemplateName.Location = new System.Drawing.Point(100, 19);
            this.txtTemplateName.MaxLength = 83;
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Required = true;
            this.txtTemplateName.ShowCutCopyPasteContextMenu = false;
            this.txtTemplateName.Size = new System.Drawing.Size(223, 19);
            this.txtTemplateName.TabIndex = 0;
            this.txtTemplateName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtTemplateName.UnderlineYOffset = 0;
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
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 116);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            this.pnlNewEditDelete.TabIndex = 2;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(693, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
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
            this.btnDelete.Location = new System.Drawing.Point(160, 6);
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
            this.btnEdit.Location = new System.Drawing.Point(80, 6);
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
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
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
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRow2;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.groupByRow3);
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(0, 24);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 84);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Controls.Add(this.pnlTop);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 108);
            this.pnlGrid.TabIndex = 1;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.chkViewInactive);
            this.pnlTop.Controls.Add(this.chkShowGroupByRow);
            this.pnlTop.Controls.Add(this.txtBaseCompanyID);
            this.pnlTop.Controls.Add(this.txtBaseSiteID);
            this.pnlTop.Controls.Add(this.txtBaseUserID);
            this.pnlTop.Controls.Add(this.txtBasePatientID);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(768, 24);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // chkViewInactive
            // 
            this.chkViewInactive.AssociatedLabel = null;
            this.chkViewInactive.IsDirty = false;
            this.chkViewInactive.Location = new System.Drawing.Point(481, 5);
            this.chkViewInactive.Name = "chkViewInactive";
            this.chkViewInactive.Required = false;
            this.chkViewInactive.Size = new System.Drawing.Size(123, 15);
            this.chkViewInactive.TabIndex = 1;
            this.chkViewInactive.Text = "Show Inactive";
            this.chkViewInactive.CheckedChanged += new System.EventHandler(this.chkViewInactive_CheckedChanged);
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowGroupByRow.AssociatedLabel = null;
            this.chkShowGroupByRow.IsDirty = false;
            this.chkShowGroupByRow.Location = new System.Drawing.Point(605, 5);
            this.chkShowGroupByRow.Name = "chkShowGroupByRow";
            this.chkShowGroupByRow.Required = false;
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
            this.chkShowGroupByRow.TabIndex = 2;
            this.chkShowGroupByRow.Text = "Show the Group By Section";
            this.chkShowGroupByRow.CheckedChanged += new System.EventHandler(this.chkShowGroupByRow_CheckedChanged);
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
            this.txtBaseCompanyID.Name = "txtBaseCompanyID";
            this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseCompanyID.TabIndex = 58;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
            this.txtBaseSiteID.Name = "txtBaseSiteID";
            this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseSiteID.TabIndex = 57;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
            this.txtBaseUserID.Name = "txtBaseUserID";
            this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseUserID.TabIndex = 56;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
            this.txtBasePatientID.Name = "txtBasePatientID";
            this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
            this.txtBasePatientID.TabIndex = 55;
            // 
            // CaseNotesAdvancedTemplates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CaseNotesAdvancedTemplates";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.grpGroupSessionDetails.ResumeLayout(false);
            this.grpGroupSessionDetails.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabNoteText.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.grpSessionDetails.ResumeLayout(false);
            this.grpSessionDetails.PerformLayout();
            this.pnlNewEditDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        
    }
}
