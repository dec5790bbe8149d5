/*
 * Maintains a patient's guest-dosing schedules in a grid-and-details form built on
 * BaseNewEditForm. InitForm maps each grid column to a stored-procedure parameter and a bound
 * control, and the base class then loads, edits, saves and deletes rows through the
 * guest_dose_schedule procedures. ValidateDetails rejects missing dates, reversed dates and ranges
 * that overlap another loaded schedule. Saving and deleting also keep two related records in step:
 * a stop-dose information flag keyed by the schedule's start date, when a site preference is on,
 * and the digital signatures tied to the record, which are voided when a signed schedule is saved
 * after editing or is deleted. The object overload of Display can also open the form on one record
 * for batch signing, with editing disabled and that record selected.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared;

using Solsalio.Common;
using Solsalio.Common.Forms;

using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Report;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

#endregion

namespace Solsalio.Client
{
	/// <summary>
	/// Maintains the guest dosing schedules of a patient.
	/// </summary>
	public class GuestDoseSchedule : BaseNewEditForm, ISolsalioForm
	{
        #region Declarations
        /// <summary>
        /// Gives each grid column a slot in columnInfo. The members run from 0 to 12, which is why
        /// InitForm sets gridColumnCount to 13. The order of the members is only an index into the
        /// array; where a column appears in the grid is set separately by its columnDisplayIndex,
        /// so the signed column is first on screen even though it is last here.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Starting at zero lets each member be cast straight to an array index, as every
            /// column block in InitForm does.
            /// </summary>
            colID = 0
            , colEntryDate
            , colPatientID
            , colDisplayID
            , colFullName
            , colGuestDoseStart
            , colGuestDoseEnd
            , colClinicID
            , colClinicName
            , colVerified
            , colChangeCtr
            , colModifiedBy
            , colSigned
        }

        /// <summary>
        /// Designer controls in the details panel. The two calendars, the clinic combo and the
        /// check box are bound to grid columns in InitForm, so the base form moves values between
        /// them and the current row. The labels are only tied to their inputs through
        /// AssociatedLabel.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblStart;
        private Tortara.Framework.Controls.NLabel lblEnd;
        private Tortara.Framework.Controls.NLabel lblClinic;
        private Tortara.Framework.Controls.NCheckBox chkVerified;
        /// <summary>
        /// Opens the site dialog and then reloads the clinic list; see cmdClinic_Click.
        /// </summary>
        private Tortara.Framework.Controls.NButton cmdClinic;
        private Tortara.Framework.Controls.NJanusCalendar dteGuestDoseEnd;
        private Tortara.Framework.Controls.NStandardCombo cboClinic;
        private Tortara.Framework.Controls.NJanusCalendar dteGuestDoseStart;
        /// <summary>
        /// Nothing in this class assigns this container, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pushed onto every TortaraException call stack together with the method name, so an error
        /// report shows which screen and method it passed through.
        /// </summary>
        private string CLASS_NAME = "GuestDoseSchedule";

        /// <summary>
        /// The text before the first placeholder is used as the marker that identifies flags
        /// created by this screen. See FindFlagForPatient.
        /// </summary>
        string stopDoseMessage = "Patient scheduled for Guest Dosing {{startDate}} through {{endDate}}.  Please verify medication records and orders before proceeding.";

        #region private DataSet _dsReportSignatureParams = null;
        /// <summary>
        /// Filled by getReportDatasetParams with the result of rpt_guest_dosing_request_retrieve_p
        /// for the current row; each call replaces the previous DataSet.
        /// </summary>
        private DataSet _dsReportSignatureParams = null;
        #endregion
        #region private Tortara.Framework.Common.Forms.Grid.ImageViewer cellImageViewer;
        /// <summary>
        /// Viewer for the signed column. InitForm builds it according to the edit-signing
        /// permission, and the Display overloads attach it to the grid's signed column once
        /// InitGrid has created that column.
        /// </summary>
        private Tortara.Framework.Common.Forms.Grid.ImageViewer cellImageViewer;
        #endregion

        #region private bool bVoidSignatures = false;
        /// <summary>
        /// Set by btnSave_Click when the user agrees to save a signed record. SaveRow reads it
        /// after a successful save to void the record's signatures and then clears it.
        /// </summary>
        private bool bVoidSignatures = false;
        #endregion
        #region private bool _hasEditSigningPermission = false;
        /// <summary>
        /// Read once in InitForm. It decides which viewer InitCellImageViewer builds and whether
        /// CaptureGridClickEvents wires the signed cell to the Signature Manager.
        /// </summary>
        private bool _hasEditSigningPermission = false;
        #endregion

        /// <summary>
        /// The signed status of the current row as read by btnEdit_Click when editing began.
        /// btnSave_Click uses it to decide whether saving needs the signed-record warning and a
        /// signature void.
        /// </summary>
        private int _signedStatus = 0;

        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the designer controls; no data is loaded until one of the Display overloads
        /// runs.
        /// </summary>
        public GuestDoseSchedule()
        {
            InitializeComponent();
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call, not when run from a
            // finalizer, following the standard dispose pattern.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It adds the detail controls to the inherited pnlDetails and resizes the
        /// inherited panels and grid. Layout of the inherited panels and the grid's initialisation
        /// is suspended at the start and resumed at the end, so that all the changes are applied in
        /// one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStart = new Tortara.Framework.Controls.NLabel();
            this.lblEnd = new Tortara.Framework.Controls.NLabel();
            this.lblClinic = new Tortara.Framework.Controls.NLabel();
            this.chkVerified = new Tortara.Framework.Controls.NCheckBox();
            this.cmdClinic = new Tortara.Framework.Controls.NButton();
            this.dteGuestDoseEnd = new Tortara.Framework.Controls.NJanusCalendar();
            this.cboClinic = new Tortara.Framework.Controls.NStandardCombo();
            this.dteGuestDoseStart = new Tortara.Framework.Controls.NJanusCalendar();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 330);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 322);
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 298);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.dteGuestDoseStart);
            this.pnlDetails.Controls.Add(this.cboClinic);
            this.pnlDetails.Controls.Add(this.dteGuestDoseEnd);
            this.pnlDetails.Controls.Add(this.cmdClinic);
            this.pnlDetails.Controls.Add(this.chkVerified);
            this.pnlDetails.Controls.Add(this.lblClinic);
            this.pnlDetails.Controls.Add(this.lblEnd);
            this.pnlDetails.Controls.Add(this.lblStart);
            this.pnlDetails.Location = new System.Drawing.Point(8, 370);
            this.pnlDetails.Size = new System.Drawing.Size(768, 80);
            this.pnlDetails.TabIndex = 5;
            // 
            // lblStart
            // 
            this.lblStart.AssociatedLabel = null;
            this.lblStart.IsDataLabel = false;
            this.lblStart.Location = new System.Drawing.Point(24, 16);
            this.lblStart.Name = "lblStart";
            this.lblStart.Required = false;
            this.lblStart.Size = new System.Drawing.Size(136, 16);
            this.lblStart.TabIndex = 2;
            this.lblStart.Text = "Guest-Dosing Starts On:";
            // 
            // lblEnd
            // 
            this.lblEnd.AssociatedLabel = null;
            this.lblEnd.IsDataLabel = false;
            this.lblEnd.Location = new System.Drawing.Point(24, 48);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Required = false;
            this.lblEnd.Size = new System.Drawing.Size(128, 16);
            this.lblEnd.TabIndex = 3;
            this.lblEnd.Text = "Guest-Dosing Through:";
            // 
            // lblClinic
            // 
            this.lblClinic.AssociatedLabel = null;
            this.lblClinic.IsDataLabel = false;
            this.lblClinic.Location = new System.Drawing.Point(320, 16);
            this.lblClinic.Name = "lblClinic";
            this.lblClinic.Required = false;
            this.lblClinic.Size = new System.Drawing.Size(128, 16);
            this.lblClinic.TabIndex = 4;
            this.lblClinic.Text = "Site Guest-Dosing At:";
            // 
            // chkVerified
            // 
            this.chkVerified.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkVerified.AssociatedLabel = null;
            this.chkVerified.IsDirty = false;
            this.chkVerified.Location = new System.Drawing.Point(465, 45);
            this.chkVerified.Name = "chkVerified";
            this.chkVerified.Required = false;
            this.chkVerified.Size = new System.Drawing.Size(288, 24);
            this.chkVerified.TabIndex = 19;
            this.chkVerified.Text = "Patient Dosing Information Has Been Verified";
            // 
            // cmdClinic
            // 
            this.cmdClinic.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmdClinic.AssociatedLabel = null;
            this.cmdClinic.AssociatedMenuName = null;
            this.cmdClinic.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.cmdClinic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdClinic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClinic.Location = new System.Drawing.Point(730, 13);
            this.cmdClinic.Name = "cmdClinic";
            this.cmdClinic.Required = false;
            this.cmdClinic.Size = new System.Drawing.Size(24, 19);
            this.cmdClinic.TabIndex = 14;
            this.cmdClinic.Text = "...";
            this.cmdClinic.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cmdClinic.Click += new System.EventHandler(this.cmdClinic_Click);
            // 
            // dteGuestDoseEnd
            // 
            this.dteGuestDoseEnd.AssociatedLabel = this.lblEnd;
            this.dteGuestDoseEnd.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            this.dteGuestDoseEnd.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteGuestDoseEnd.DropDownCalendar.Name = "";
            this.dteGuestDoseEnd.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteGuestDoseEnd.DropDownCalendar.TabIndex = 0;
            this.dteGuestDoseEnd.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            this.dteGuestDoseEnd.IsDirty = false;
            this.dteGuestDoseEnd.Location = new System.Drawing.Point(166, 45);
            this.dteGuestDoseEnd.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteGuestDoseEnd.Name = "dteGuestDoseEnd";
            this.dteGuestDoseEnd.Nullable = true;
            this.dteGuestDoseEnd.NullButtonText = "Clear";
            this.dteGuestDoseEnd.Required = true;
            this.dteGuestDoseEnd.ShowNullButton = true;
            this.dteGuestDoseEnd.Size = new System.Drawing.Size(104, 20);
            this.dteGuestDoseEnd.TabIndex = 17;
            this.dteGuestDoseEnd.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            // 
            // cboClinic
            // 
            this.cboClinic.AssociatedLabel = this.lblClinic;
            this.cboClinic.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboClinic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClinic.FormattingEnabled = true;
            this.cboClinic.IsDirty = false;
            this.cboClinic.Location = new System.Drawing.Point(465, 12);
            this.cboClinic.Name = "cboClinic";
            this.cboClinic.Required = true;
            this.cboClinic.Size = new System.Drawing.Size(265, 21);
            this.cboClinic.TabIndex = 18;
            // 
            // dteGuestDoseStart
            // 
            this.dteGuestDoseStart.AssociatedLabel = this.lblStart;
            this.dteGuestDoseStart.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            this.dteGuestDoseStart.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteGuestDoseStart.DropDownCalendar.Name = "";
            this.dteGuestDoseStart.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteGuestDoseStart.DropDownCalendar.TabIndex = 0;
            this.dteGuestDoseStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            this.dteGuestDoseStart.IsDirty = false;
            this.dteGuestDoseStart.Location = new System.Drawing.Point(166, 13);
            this.dteGuestDoseStart.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteGuestDoseStart.Name = "dteGuestDoseStart";
            this.dteGuestDoseStart.Nullable = true;
            this.dteGuestDoseStart.NullButtonText = "Clear";
            this.dteGuestDoseStart.Required = true;
            this.dteGuestDoseStart.ShowNullButton = true;
            this.dteGuestDoseStart.Size = new System.Drawing.Size(104, 20);
            this.dteGuestDoseStart.TabIndex = 16;
            this.dteGuestDoseStart.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
            // 
            // GuestDoseSchedule
            // 
            this.Name = "GuestDoseSchedule";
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
            this.ResumeLayout(false);
        }
        #endregion

        #region Display
        /// <summary>
        /// Opens the form with string arguments, of which only the first, the patient id, is used.
        /// The order of the steps matters: InitForm sets the procedures and the column map,
        /// RetrieveData loads this patient's schedules with them, InitGrid builds the grid columns
        /// from columnInfo, and only then can the signed column's viewer and the cell click
        /// handlers be attached.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Both Display overloads push the same name, so a call-stack entry does not tell them
            // apart.
            string methodName = "Display()";
            try
            {
                //Set form invisible while adding controls
                this.pnlMain.Visible = false;

                // The form is shown before set-up while pnlMain is hidden. The finally block makes
                // the panel visible again even if loading fails.
                this.Show();

                // With no arguments, the PatientID already set on the form is used for the load.
                if (arguments.Length > 0)
                {
                    // Text that is not a number makes Convert.ToInt32 throw; the general catch
                    // below wraps that in a TortaraException for this method.
                    this.PatientID = Convert.ToInt32(arguments[0]);
                }

                this.InitForm();
                // Loads the grid data for the patient id just set, using the select procedure that
                // InitForm registered.
                base.RetrieveData(this.PatientID);
                base.InitGrid();
                // This has to come after InitGrid, which builds the "signed" column that the
                // viewer attaches to.
                this.grdDetails.Columns["signed"].CellViewer = cellImageViewer;
                // Runs after InitGrid because it walks the cells of the grid's row template, which
                // InitGrid builds.
                this.CaptureGridClickEvents();

                // Lets the base form respond to the current position of the freshly loaded data.
                base.cmPositionChanged();
            }
            catch(TortaraException netEx)
            {
                // This frame is pushed and the same exception object is rethrown, so the entries
                // pushed by deeper methods stay on its call stack and it grows by one entry per
                // level.
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch(SqlException sqlEx)
            {
                // Database errors and any other exceptions are both wrapped with this class and
                // method name, an empty message, and the original exception as the inner one.
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
            finally
            {
                // Shows the panel again whether loading succeeded or threw.
                this.pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// Opens the form with object arguments. When LoadedForBatchSigning is already set, the
        /// last two arguments are the record id and the main form, and the form opens read-only on
        /// that record. Otherwise the arguments are treated as in the string overload, with
        /// arguments[0] as the patient id.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string methodName = "Display()";
            // The record to select in batch signing; it stays 0 outside batch mode, and SelectRow
            // is not called then.
            int iID = 0;
            try
            {
                //Set form invisible while adding controls
                this.pnlMain.Visible = false;

                // In batch signing, the last two arguments are the main form and then the record
                // id. They are stripped off so that arguments[0] is still the patient id, as it is
                // in the normal path.
                if (this.LoadedForBatchSigning)
                {
                    //Batch guest dosing requests...
                    this.MainSDIForm = (MainForm)arguments[arguments.Length - 1];
                    // Batch mode needs at least two arguments. With fewer, these index reads
                    // throw, and the error is wrapped by the general catch below.
                    iID = Convert.ToInt32(arguments[arguments.Length - 2]);
                    // For example, the arguments { patientId, recordId, mainForm } become {
                    // patientId }.
                    object[] processedArgs = new object[(arguments.Length - 2)];
                    // Copies every argument except the last two. With exactly two arguments the
                    // new array is empty, so PatientID keeps the value it already had.
                    for (int i = 0; i < (arguments.Length - 2); i++)
                    {
                        processedArgs[i] = arguments[i];
                    }
                    arguments = processedArgs;
                }

                // The form is shown before it is set up while pnlMain is hidden, and the finally
                // block makes the panel visible again.
                this.Show();

                if (arguments.Length > 0)
                {
                    this.PatientID = Convert.ToInt32(arguments[0]);
                }

                this.InitForm();
                base.RetrieveData(this.PatientID);
                // InitGrid must run before the signed column's viewer is set on the next line,
                // because that column does not exist until the grid is built.
                base.InitGrid();
                this.grdDetails.Columns["signed"].CellViewer = cellImageViewer;
                // Unlike the string overload, here the position is handled before the click
                // handlers are wired; neither step reads the other's result.
                base.cmPositionChanged();
                this.CaptureGridClickEvents();

                //Batch guest dosing requests...
                if (this.LoadedForBatchSigning)
                {
                    //hide everything not needed
                    this.pnlGrid.Enabled = false;
                    // The grid and the details panel are disabled and Enter/Cancel is hidden, so
                    // in batch signing the record can be viewed but not changed or saved from this
                    // form.
                    this.pnlDetails.Enabled = false;
                    this.pnlEnterCancel.Visible = false;

                    //select it
                    this.SelectRow(iID);
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// If no row has the id, nothing is selected.
        /// </summary>
        private void SelectRow(int id)
        {
            // Scans the loaded rows in order and compares each row's id cell with the requested
            // id. The first match is added to the selection and made the current row, and the loop
            // stops there.
            foreach (Xceed.Grid.DataRow row in this.grdDetails.DataRows)
            {
                if (Convert.ToInt32(row.Cells["id"].Value) == id)
                {
                    this.grdDetails.SelectedRows.Add(row);
                    this.grdDetails.CurrentRow = row;
                    break;
                }
            }
        }
        #endregion

        #region Private Methods

        #region InitForm
        /// <summary>
        /// Prepares the base form before any data is read: report id, stored procedures, the
        /// signing permission and viewer, and one ColumnInfo entry per column that says how the
        /// column is shown, which control edits it and which save and delete parameter carries it.
        /// base.InitForm runs after all of this, and the clinic list is loaded last. Both Display
        /// overloads call this before RetrieveData and InitGrid, which depend on what it sets.
        /// </summary>
        protected override void InitForm()
        {
            string methodName = "InitForm()";
            try
            {
                // Used by PrintReportFile, both for fetching the global report parameters and for
                // choosing the report in PrintReportSelector.
                this.reportID = 38;
                this.IsDeleteAuditAware = true;

                // Hides the grid's group-by row, so the schedules are shown as a flat list.
                this.groupByRow1.Visible = false;

                // Batch signing loads one record for a given patient, so the form must not follow
                // changes to the globally selected patient.
                this.IsPatientAware = !this.LoadedForBatchSigning;

                #region Bind Data Columns
                //
                // Now, Bind the db fields to the grid.
                //
                this.commandObjects.cmdSelectProc = "guest_dose_schedule_retrieve_p";
                // Insert and update both go to guest_dose_schedule_save_p, so one procedure
                // handles new and edited rows; only deletion has a procedure of its own.
                this.commandObjects.cmdInsertProc = "guest_dose_schedule_save_p";
                this.commandObjects.cmdUpdateProc = "guest_dose_schedule_save_p";
                this.commandObjects.cmdDeleteProc = "guest_dose_schedule_delete_p";

                // This count must match the number of gridColumns members (13), because columnInfo
                // is indexed by that enum.
                this.gridColumnCount = 13;

                // The permission has to be read before InitCellImageViewer, because it decides
                // which cell viewer is built.
                this._hasEditSigningPermission = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(7, 52);

                // This placeholder viewer is replaced right away by InitCellImageViewer, once the
                // signing permission is known.
                this.cellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
                InitCellImageViewer();

                // One entry per enum member. Each block below writes its entry by enum index, so
                // the order of the blocks does not affect the result.
                this.columnInfo = new ColumnInfo[this.gridColumnCount];

                //BEGIN COLUMN SETUPS
                #region signed
                this.columnInfo[(int)gridColumns.colSigned].columnDBName = "signed";
                this.columnInfo[(int)gridColumns.colSigned].columnPrimaryKey = false;
                // Display index 0 puts the signed column first on screen, even though it is the
                // last enum member.
                this.columnInfo[(int)gridColumns.colSigned].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colSigned].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colSigned].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colSigned].columnLabel = "Signed";
                this.columnInfo[(int)gridColumns.colSigned].columnVisible = true;
                // No control is bound and no parameter is named, so the signed value is never sent
                // to the save procedure. On this form it is set only by NewRow, and otherwise it
                // comes from the select procedure.
                this.columnInfo[(int)gridColumns.colSigned].bindableControl = null;
                this.columnInfo[(int)gridColumns.colSigned].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colSigned].bindableDBParameter = "";
                this.columnInfo[(int)gridColumns.colSigned].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colSigned].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colSigned].parameterType = SqlDbType.Bit;
                this.columnInfo[(int)gridColumns.colSigned].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colSigned].columnDeleteIndex = 0;
                #endregion
                #region colGuestDoseStart
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnDBName = "guest_dose_start";
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnDisplayIndex = 1;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnDisplayWidth = 80;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnLabel = "Start Date";
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnVisible = true;
                // Bound through BindableValue, which ValidateDetails compares with DBNull to
                // detect an empty date and which clearFields sets to null.
                this.columnInfo[(int)gridColumns.colGuestDoseStart].bindableControl = this.dteGuestDoseStart;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].bindableProperty = "BindableValue";
                this.columnInfo[(int)gridColumns.colGuestDoseStart].bindableDBParameter = "@guest_dose_start";
                this.columnInfo[(int)gridColumns.colGuestDoseStart].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colGuestDoseStart].parameterType = SqlDbType.DateTime;
                // The save and delete indexes give parameter positions for the shared save and
                // delete procedures. A zero index appears to leave the column out of that call.
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnSaveIndex = 2;
                // Delete positions across the columns are id 1, modified_by 2, patient_id 3, then
                // this start date 4 and the end date 5, so the delete procedure receives the
                // schedule's dates as well as its key.
                this.columnInfo[(int)gridColumns.colGuestDoseStart].columnDeleteIndex = 4;
                #endregion
                #region colGuestDoseEnd
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnDBName = "guest_dose_end";
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnDisplayIndex = 2;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnDisplayWidth = 80;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnLabel = "End Date";
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnVisible = true;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].bindableControl = this.dteGuestDoseEnd;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].bindableProperty = "BindableValue";
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].bindableDBParameter = "@guest_dose_end";
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].parameterType = SqlDbType.DateTime;
                // Save positions across the columns are patient_id 1, start 2, end 3, clinic_id 4,
                // verified 5, modified_by 6, change_ctr 7 and id 8. A new column for the save
                // procedure needs a position that fits this sequence.
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnSaveIndex = 3;
                this.columnInfo[(int)gridColumns.colGuestDoseEnd].columnDeleteIndex = 5;
                #endregion
                #region colClinicName
                this.columnInfo[(int)gridColumns.colClinicName].columnDBName = "clinic_name";
                this.columnInfo[(int)gridColumns.colClinicName].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colClinicName].columnDisplayIndex = 3;
                this.columnInfo[(int)gridColumns.colClinicName].columnDisplayWidth = 0;
                // This is the only column with a percentage width, set to 100. The two date
                // columns use a fixed width of 80, and all other widths are 0.
                this.columnInfo[(int)gridColumns.colClinicName].columnDisplayWidthPercent = 100;
                this.columnInfo[(int)gridColumns.colClinicName].columnLabel = "Guest-Dosing at Site";
                this.columnInfo[(int)gridColumns.colClinicName].columnVisible = true;
                // The clinic combo is bound twice: Text goes to clinic_name and SelectedValue goes
                // to clinic_id.
                this.columnInfo[(int)gridColumns.colClinicName].bindableControl = this.cboClinic;
                this.columnInfo[(int)gridColumns.colClinicName].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colClinicName].bindableDBParameter = "@clinic_name";
                this.columnInfo[(int)gridColumns.colClinicName].parameterDirection = ParameterDirection.Input;
                // The 50 here is the parameter size for a VarChar. Because the save index is 0,
                // the save call is not what carries the name; the clinic is saved through
                // clinic_id.
                this.columnInfo[(int)gridColumns.colClinicName].parameterSize = 50;
                this.columnInfo[(int)gridColumns.colClinicName].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colClinicName].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colClinicName].columnDeleteIndex = 0;
                #endregion
                #region colVerified
                this.columnInfo[(int)gridColumns.colVerified].columnDBName = "verified";
                this.columnInfo[(int)gridColumns.colVerified].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colVerified].columnDisplayIndex = 4;
                this.columnInfo[(int)gridColumns.colVerified].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colVerified].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colVerified].columnLabel = "Verified";
                this.columnInfo[(int)gridColumns.colVerified].columnVisible = true;
                // The check box's Checked state is bound to the verified bit.
                this.columnInfo[(int)gridColumns.colVerified].bindableControl = this.chkVerified;
                this.columnInfo[(int)gridColumns.colVerified].bindableProperty = "Checked";
                this.columnInfo[(int)gridColumns.colVerified].bindableDBParameter = "@verified";
                this.columnInfo[(int)gridColumns.colVerified].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colVerified].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colVerified].parameterType = SqlDbType.Bit;
                this.columnInfo[(int)gridColumns.colVerified].columnSaveIndex = 5;
                this.columnInfo[(int)gridColumns.colVerified].columnDeleteIndex = 0;
                // Special type 1 with a default value supplies "false" when no value is bound.
                // colChangeCtr uses the same pair with "0".
                this.columnInfo[(int)gridColumns.colVerified].columnSpecialType = 1;
                this.columnInfo[(int)gridColumns.colVerified].columnDefaultValue = "false";
                #endregion
                #region colPatientID
                // Not shown in the grid. The patient id used for saving and deleting comes from
                // the Text of the base form's txtBasePatientID control.
                this.columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
                this.columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 5;
                this.columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
                this.columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colPatientID].bindableControl = this.txtBasePatientID;
                this.columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
                this.columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colPatientID].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 1;
                this.columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 3;
                #endregion
                #region colID
                this.columnInfo[(int)gridColumns.colID].columnDBName = "id";
                // The only primary-key column. Its value is what SelectRow, ValidateDetails,
                // SaveRow and btnDelete_Click read from the id cell.
                this.columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                this.columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                this.columnInfo[(int)gridColumns.colID].columnDisplayIndex = 6;
                this.columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                this.columnInfo[(int)gridColumns.colID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colID].bindableControl = null;
                this.columnInfo[(int)gridColumns.colID].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                // The id and change counter are InputOutput, so the save procedure can hand back a
                // new identity and a bumped counter for concurrency checks.
                this.columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[(int)gridColumns.colID].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colID].columnSaveIndex = 8;
                this.columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                #endregion
                #region colEntryDate
                // Named for save and delete but given position 0 in both, and bound to no control.
                this.columnInfo[(int)gridColumns.colEntryDate].columnDBName = "entry_date";
                this.columnInfo[(int)gridColumns.colEntryDate].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDisplayIndex = 7;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].columnLabel = "Entry Date";
                this.columnInfo[(int)gridColumns.colEntryDate].columnVisible = false;
                this.columnInfo[(int)gridColumns.colEntryDate].bindableControl = null;
                this.columnInfo[(int)gridColumns.colEntryDate].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colEntryDate].bindableDBParameter = "@entry_date";
                this.columnInfo[(int)gridColumns.colEntryDate].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colEntryDate].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].parameterType = SqlDbType.DateTime;
                this.columnInfo[(int)gridColumns.colEntryDate].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDeleteIndex = 0;
                #endregion
                #region colDisplayID
                // display_id and full_name are hidden, bound to no control, and have no parameter
                // name, so the form only reads them from the loaded data.
                this.columnInfo[(int)gridColumns.colDisplayID].columnDBName = "display_id";
                this.columnInfo[(int)gridColumns.colDisplayID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colDisplayID].columnDisplayIndex = 8;
                this.columnInfo[(int)gridColumns.colDisplayID].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDisplayID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDisplayID].columnLabel = "Patient ID";
                this.columnInfo[(int)gridColumns.colDisplayID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDisplayID].bindableControl = null;
                this.columnInfo[(int)gridColumns.colDisplayID].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colDisplayID].bindableDBParameter = "";
                this.columnInfo[(int)gridColumns.colDisplayID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colDisplayID].parameterSize = 12;
                this.columnInfo[(int)gridColumns.colDisplayID].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colDisplayID].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colDisplayID].columnDeleteIndex = 0;
                #endregion
                #region colFullName
                this.columnInfo[(int)gridColumns.colFullName].columnDBName = "full_name";
                this.columnInfo[(int)gridColumns.colFullName].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colFullName].columnDisplayIndex = 9;
                this.columnInfo[(int)gridColumns.colFullName].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colFullName].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colFullName].columnLabel = "Full Name";
                this.columnInfo[(int)gridColumns.colFullName].columnVisible = false;
                this.columnInfo[(int)gridColumns.colFullName].bindableControl = null;
                this.columnInfo[(int)gridColumns.colFullName].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colFullName].bindableDBParameter = "";
                this.columnInfo[(int)gridColumns.colFullName].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colFullName].parameterSize = 100;
                this.columnInfo[(int)gridColumns.colFullName].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colFullName].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colFullName].columnDeleteIndex = 0;
                #endregion
                #region colClinicID
                // Bound to the combo's SelectedValue, which LoadClinics fills from the id column
                // of clinics_retrieve_for_combos_p. Its parameter is a SmallInt.
                this.columnInfo[(int)gridColumns.colClinicID].columnDBName = "clinic_id";
                this.columnInfo[(int)gridColumns.colClinicID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colClinicID].columnDisplayIndex = 10;
                this.columnInfo[(int)gridColumns.colClinicID].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colClinicID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colClinicID].columnLabel = "Clinic ID";
                this.columnInfo[(int)gridColumns.colClinicID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colClinicID].bindableControl = this.cboClinic;
                this.columnInfo[(int)gridColumns.colClinicID].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colClinicID].bindableDBParameter = "@clinic_id";
                this.columnInfo[(int)gridColumns.colClinicID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colClinicID].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colClinicID].parameterType = SqlDbType.SmallInt;
                this.columnInfo[(int)gridColumns.colClinicID].columnSaveIndex = 4;
                this.columnInfo[(int)gridColumns.colClinicID].columnDeleteIndex = 0;
                #endregion
                #region colChangeCtr
                this.columnInfo[(int)gridColumns.colChangeCtr].columnDBName = "change_ctr";
                this.columnInfo[(int)gridColumns.colChangeCtr].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnDisplayIndex = 11;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnLabel = "Change Ctr";
                this.columnInfo[(int)gridColumns.colChangeCtr].columnVisible = false;
                this.columnInfo[(int)gridColumns.colChangeCtr].bindableControl = null;
                this.columnInfo[(int)gridColumns.colChangeCtr].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colChangeCtr].bindableDBParameter = "@change_ctr";
                // Together with the default value "0" set below, a new row sends 0 as its change
                // counter on its first save.
                this.columnInfo[(int)gridColumns.colChangeCtr].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[(int)gridColumns.colChangeCtr].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colChangeCtr].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnSaveIndex = 7;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnSpecialType = 1;
                this.columnInfo[(int)gridColumns.colChangeCtr].columnDefaultValue = "0";
                #endregion
                #region colModifiedBy
                // The user recorded as modifying the row is taken from the Text of the base form's
                // txtBaseUserID control, and it is sent on both save (position 6) and delete
                // (position 2).
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 12;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableControl = this.txtBaseUserID;
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 6;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;
                #endregion
                //END OF COLUMN SETUPS

                //ALWAYS LAST
                base.InitForm();
                // The combos are filled after the base set-up, and then the fields are cleared so
                // that no clinic or dates show by default.
                this.LoadListsAndCombos();

                #endregion
            }
            catch (TortaraException netEx)
            {
                // Errors from column setup, base.InitForm or the clinic load are rethrown to the
                // Display overload, which pushes its own frame and rethrows again.
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion
        #region LoadListsAndCombos
        /// <summary>
        /// Loads the clinic list and then blanks the detail fields. Errors are rethrown, so
        /// InitForm and then Display each add a frame on the way out.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string methodName = "LoadListsAndCombos()";
            try
            {
                //Get current selections
                int clinic = Convert.ToInt32(this.cboClinic.SelectedValue);
                // Refills cboClinic from the database. This is the only list this form loads.
                LoadClinics();

                // Runs after the reload so the freshly filled combo, the dates and the check box
                // all start empty.
                this.clearFields();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion
        #region RefreshScreen
        /// <summary>
        /// Reloads the schedules for the patient currently selected on the main form.
        /// ManageSignatures sets NeedsPatientRefresh just before calling this so that the reload
        /// goes past the guard.
        /// </summary>
        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen";
            try
            {
                // Nothing is refreshed while the form is locked for an edit, so that unsaved input
                // is not thrown away when the patient changes.
                if (!base.IsLocked && this.NeedsPatientRefresh)
                {
                    // The fields are cleared first, so that a patient with no schedules does not
                    // show the previous patient's dates or site.
                    this.clearFields();
                    // The patient id is taken from the main form before the base refresh and
                    // reload, which both depend on it.
                    this.PatientID = this.MainSDIForm.CurrentPatientID;
                    base.RefreshScreen();
                    // Loads with the patient id set two lines above, so the grid follows the main
                    // form's selection.
                    base.RetrieveData(this.PatientID);
                    base.cmPositionChanged();
                    // Redraws the grid so the reloaded rows, including their signed images, are
                    // painted.
                    this.grdDetails.Refresh();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion
        #region ClearFields()
        /// <summary>
        /// This method just sets our comboBoxes to SelectedIndex(-1) so they 
        /// are not displaying the default value.
        /// </summary>
        private void clearFields()
        {
            // The combo is not the only thing reset here: both dates are set to null and the
            // Verified box is unticked, so a blank form shows no schedule.
            string methodName = "clearFields";
            try
            {
                this.dteGuestDoseEnd.BindableValue = null;
                this.dteGuestDoseStart.BindableValue = null;
                // Index -1 leaves the combo showing no item instead of the first site in the list.
                this.cboClinic.SelectedIndex = -1;
                this.chkVerified.Checked = false;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Clinic_Click
        /// <summary>
        /// Opens the site information screen so that sites can be added or changed, then refills
        /// the clinic combo from the database. As an event handler with no caller to pass errors
        /// to, it shows them to the user instead of rethrowing.
        /// </summary>
        private void cmdClinic_Click(object sender, EventArgs e)
        {
            string methodName = "cmdClinic_Click";
            try
            {
                this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ClinicInformation", "Enter Site Information", 55, false, 0, 0);
                // The list is reloaded after the dialog call returns, so a site added there
                // becomes available in the combo.
                this.LoadClinics();
                // The selection is reset after the reload, because the site list may have changed
                // in the dialog.
                this.cboClinic.SelectedValue = -1;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                // The exception is shown here, which ends its travel; the form stays open.
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region LoadClinics
        /// <summary>
        /// Runs clinics_retrieve_for_combos_p on the main form's server and fills cboClinic,
        /// passing site_name and id as the column names. It is called at start-up through
        /// LoadListsAndCombos and again after the site dialog.
        /// </summary>
        private void LoadClinics()
        {

            string methodName = "LoadClinics";
            try
            {
                //
                // Update LooseClinic combo box with any changes.
                //
                CommonMethods.FillBoundCombo(this.cboClinic, this.MainSDIForm.Server, "clinics_retrieve_for_combos_p", "site_name", "id");
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region ValidateDetails
        /// <summary>
        /// Returns false, after showing a message box, for the first problem found, in this order:
        /// the base checks, a missing date, an end before the start, and overlap with another
        /// schedule in the grid. requiredFieldIsNull is set with each failure found here. Only the
        /// rows loaded in the grid are compared, which are the schedules retrieved for this
        /// patient.
        /// </summary>
        protected override bool ValidateDetails()
        {
            string methodName = "ValidateDetails";

            try
            {
                // The base checks run first, and this form's own checks only run when they pass.
                bool allOK = base.ValidateDetails();

                if (allOK)
                {
                    //Make sure the guest dose end date and guest dose start date are valid.
                    if ((this.dteGuestDoseEnd.BindableValue == System.DBNull.Value) || (this.dteGuestDoseStart.BindableValue == System.DBNull.Value))
                    {
                        allOK = false;
                        this.requiredFieldIsNull = true;

                        System.Windows.Forms.MessageBox.Show("You must enter a valid start AND end date before saving", "Invalid Date");
                    }
                    else if (Convert.ToDateTime(this.dteGuestDoseEnd.BindableValue) < Convert.ToDateTime(this.dteGuestDoseStart.BindableValue))
                    {
                        allOK = false;
                        this.requiredFieldIsNull = true;

                        System.Windows.Forms.MessageBox.Show("Schedule End date cannot be less than the Start Date", "Invalid Date Order");
                    }
                    else
                    {
                        //Make sure that nobody can overlap guest dosing...  Just check -EVERYTHING-
                        foreach (Xceed.Grid.DataRow row in this.grdDetails.DataRows)
                        {
                            // Overlap check, part one: fails when the new start falls inside
                            // another row's range, with both ends inclusive. The row being edited
                            // is skipped by matching ids, so a schedule never overlaps itself.
                            // Each part only runs while allOK is still true, so the user sees at
                            // most one overlap message for each row checked.
                            if (
                                    (Convert.ToInt32(row.Cells["id"].Value) != Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value))
                                &&  (Convert.ToDateTime(this.dteGuestDoseStart.BindableValue) >= Convert.ToDateTime(row.Cells["guest_dose_start"].Value))
                                &&  (Convert.ToDateTime(this.dteGuestDoseStart.BindableValue) <= Convert.ToDateTime(row.Cells["guest_dose_end"].Value))
                                )
                            {
                                // Ranges that only touch count as overlapping. For example, with
                                // an existing row from the 5th to the 10th, a new schedule from
                                // the 10th to the 15th fails here, because its start of the 10th
                                // is at least the 5th and at most the 10th.
                                allOK = false;
                                this.requiredFieldIsNull = true;

                                System.Windows.Forms.MessageBox.Show("This schedule would overlap with an already existing schedule.", "Schedule Overlap");

                            }

                            if (allOK)
                            {
                                if (Convert.ToInt32(row.Cells["id"].Value) != Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value))
                                {
                                    // Overlap check, part two: fails when the new end falls inside
                                    // another row's range. The upper bound here is strict (<). So
                                    // an end date equal to another row's end passes this test, and
                                    // it is part three that catches that case.
                                    if ((Convert.ToDateTime(this.dteGuestDoseEnd.BindableValue) >= Convert.ToDateTime(row.Cells["guest_dose_start"].Value))
                                    && (Convert.ToDateTime(this.dteGuestDoseEnd.BindableValue) < Convert.ToDateTime(row.Cells["guest_dose_end"].Value)))
                                    {
                                        // For example, with an existing row from the 5th to the
                                        // 10th, a new schedule from the 1st to the 5th fails here:
                                        // the end of the 5th is at least the 5th and before the
                                        // 10th.
                                        allOK = false;
                                        this.requiredFieldIsNull = true;

                                        System.Windows.Forms.MessageBox.Show("This schedule would overlap with an already existing schedule.", "Schedule Overlap");
                                    }
                                }
                            }

                            if (allOK)
                            {
                                if (Convert.ToInt32(row.Cells["id"].Value) != Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value))
                                {
                                    // Overlap check, part three: fails when the new range starts
                                    // on or before another row and ends inside it, end bound
                                    // included. For example, a new range of 1st to 10th against a
                                    // row of 5th to 10th fails here.
                                    if (
                                        (Convert.ToDateTime(this.dteGuestDoseStart.BindableValue) <= Convert.ToDateTime(row.Cells["guest_dose_start"].Value))
                                        && (Convert.ToDateTime(this.dteGuestDoseEnd.BindableValue) <= Convert.ToDateTime(row.Cells["guest_dose_end"].Value))
                                        && (Convert.ToDateTime(this.dteGuestDoseEnd.BindableValue) >= Convert.ToDateTime(row.Cells["guest_dose_start"].Value))
                                        )
                                    {
                                        allOK = false;
                                        this.requiredFieldIsNull = true;

                                        System.Windows.Forms.MessageBox.Show("This schedule would overlap with an already existing schedule.", "Schedule Overlap");
                                    }
                                }
                            }
                            if (allOK)
                            {
                                if (Convert.ToInt32(row.Cells["id"].Value) != Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value))
                                {
                                    // Overlap check, part four: fails when the new range fully
                                    // covers another row. For example, a new range of 1st to 31st
                                    // against a row of 10th to 12th fails here.
                                    if (
                                        (Convert.ToDateTime(this.dteGuestDoseStart.BindableValue) <= Convert.ToDateTime(row.Cells["guest_dose_start"].Value))
                                        && (Convert.ToDateTime(this.dteGuestDoseEnd.BindableValue) >= Convert.ToDateTime(row.Cells["guest_dose_end"].Value))
                                        )
                                    {
                                        // With all four parts in place, a new schedule from the
                                        // 11th to the 20th passes against a row from the 5th to
                                        // the 10th: it starts after that row's end, so none of the
                                        // four conditions holds.
                                        allOK = false;
                                        this.requiredFieldIsNull = true;

                                        System.Windows.Forms.MessageBox.Show("This schedule would overlap with an already existing schedule.", "Schedule Overlap");
                                    }
                                }

                            }
                        }
                    }
                }

                // True only when the base checks, the date checks and every overlap comparison
                // have passed.
                return allOK;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        /// <summary>
        /// Runs the base save and, only when it succeeds, voids the signatures if btnSave_Click
        /// asked for that, offers to print the request, and reloads the patient's schedules. The
        /// result of the base save is returned unchanged, and after a failed save none of these
        /// extra steps run.
        /// </summary>
        protected override bool SaveRow()
        {
            string methodName = "SaveRow";

            try
            {
                // The base save writes the row through the procedures and parameters set up in
                // InitForm.
                bool success = base.SaveRow();
                // The row view is refreshed after the base save so that printing and the report
                // queries see the values as saved.
                this.currentRowView = (System.Data.DataRowView)this.cm.Current;

                #region Save was successful
                if (success)
                {
                    //if we need to break the connection between the record and the signatures tied to it, we will have triggered it here.
                    if (this.bVoidSignatures)
                    {
                        // Signatures are voided only after the row has been saved. The id comes
                        // from the grid's current row, which for a new row is the id handed back
                        // by the @id InputOutput parameter.
                        DigitalSigning.VoidSignatures(this.MainSDIForm.Server, 0, (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.GuestDosingRequest, 0, Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value), base.UserID);
                        // Cleared straight after voiding, so a later save of a row that was not
                        // signed does not void anything.
                        this.bVoidSignatures = false;
                    }

                    // If printing throws, the exception is wrapped by this method's catch and
                    // rethrown, and the reload below does not run.
                    if (MessageBox.Show("Would you like to print a copy of this guest dosing request?", "Print guest dosing request", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.PrintReportFile();
                    }

                    // The data is fetched again after printing, because PrintReportFile reads
                    // currentRowView and a reload would replace it.
                    base.RetrieveData(this.PatientID);
                    // Brings the base form into line with the position of the reloaded data.
                    base.cmPositionChanged();
                    this.grdDetails.Refresh();
                }
                #endregion

                return success;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #region getReportDatasetParams
        /// <summary>
        /// Runs rpt_guest_dosing_request_retrieve_p with the patient's display id and the current
        /// row's start and end dates, and stores the resulting DataSet in _dsReportSignatureParams.
        /// currentRowView must point at a row with both dates set, because Convert.ToDateTime
        /// cannot convert DBNull.
        /// </summary>
        private void getReportDatasetParams()
        {
            string methodName = "getReportDatasetParams";
            try
            {
                // If the remote call fails, the field keeps this empty DataSet. The remote call
                // runs on the thread pool through Task.Run, so waiting on .Result does not need
                // the UI thread to finish it. A failure arrives as an AggregateException and is
                // caught by the general Exception handler.
                this._dsReportSignatureParams = new DataSet();
                // Blocks on the result of a remote call. The dates are sent as short date strings
                // in the current culture.
                this._dsReportSignatureParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_guest_dosing_request_retrieve_p", false,
                    Solsalio.Common.Common.GetClientDisplayId(this.MainSDIForm.Server, this.PatientID), Convert.ToDateTime(this.currentRowView["guest_dose_start"]).ToShortDateString(),
                    Convert.ToDateTime(this.currentRowView["guest_dose_end"]).ToShortDateString())).Result;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region btnPrint_Click
        /// <summary>
        /// Prints the request for the current row on demand. Errors are shown to the user instead
        /// of being rethrown.
        /// </summary>
        protected override void  btnPrint_Click(object sender, EventArgs e)
        {
            string methodName = "btnPrint_Click";
            try
            {
                this.PrintReportFile();
                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }

        }
        #endregion

        #region btnSave_Click
        /// <summary>
        /// Save entry point. For a record that was signed when editing began, the user is asked
        /// again, and the record's signatures are marked to be voided once the save succeeds. Then
        /// the base save runs, the main form is told that dose information changed, and the stop
        /// flag is replaced once the form has left edit mode. Errors are shown, not rethrown.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string methodName = "btnSave_Click";
            try
            {
                // An edited schedule's start date before the edit finds its stop flag. It is read
                // now, since the save reloads the grid and moves its current row.
                DateTime? editedStartDate = this.currentMode == modes.editMode ? Convert.ToDateTime(this.currentRowView.Row["guest_dose_start", DataRowVersion.Original]) : (DateTime?)null;

                // A status of zero or less, or PendingVoid, counts as unsigned, and the save goes
                // ahead without a prompt. The status is captured in btnEdit_Click, so it describes
                // the row as it was when editing began.
                if ((this._signedStatus <= 0) || (this._signedStatus == (int)DigitalSigning.enumSignNowOrDont.PendingVoid))
                {
                    // Unsigned or PendingVoid records are saved without a prompt, and their
                    // signatures are not marked to be voided.
                    base.btnSave_Click(sender, e);
                    // Called after the base save returns, whatever its outcome, as long as it did
                    // not throw.
                    this.MainSDIForm.OnDoseInfoChanged();

                    //Flags... only for a schedule saved (the save leaves the form's edit mode)
                    if (this.currentMode == modes.noneMode)
                        this.InsertStopFlag(editedStartDate);
                }
                else
                {
                    // A signed record being edited is confirmed twice: once when editing starts in
                    // btnEdit_Click and again here, before the save.
                    if (MessageBox.Show("This Guest Dosing Request is signed. If you edit this guest dosing request, it will need ALL required signatures again." +
                        " Do you want to continue with your edit?", "Edit Guest Dosing Request?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else
                    {
                        //mark the signatures to be voided
                        this.bVoidSignatures = true;

                        // The void request made just above is carried out by SaveRow during this
                        // save, after the row has been written.
                        base.btnSave_Click(sender, e);
                        this.MainSDIForm.OnDoseInfoChanged();
                        
                        //Flags... only for a schedule saved (the save leaves the form's edit mode)
                        if (this.currentMode == modes.noneMode)
                            this.InsertStopFlag(editedStartDate);
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region InsertStopFlag
        /// <summary>
        /// Replaces the stop-dose flag for this schedule with one built from the date controls.
        /// Errors are shown rather than rethrown, so a flag problem does not undo or block the save
        /// that has already finished.
        /// </summary>
        private void InsertStopFlag(DateTime? editedStartDate)
        {

            string methodName = "InsertStopFlag";
            try
            {
                // The stop-dose flag is only raised when the site preference is on.
                // btnDelete_Click checks the same preference before removing the flag.
                if (this.MainSDIForm.appObject.Preferences.GetBoolPreference("GenerateStopDoseFlagWithGuestDosingSchedule") == true)
                {
                    // For a new schedule editedStartDate is null, so the start date in the control
                    // is used. For example, editing a schedule whose start moves from the 3rd to
                    // the 5th looks up and removes the flag dated the 3rd, then creates one dated
                    // the 5th.
                    DateTime currentRowGuestDoseStartDate = editedStartDate ?? Convert.ToDateTime(this.dteGuestDoseStart.BindableValue);
                    // Any existing stop flag for this start date is removed before a new one is
                    // created, so that saving the same schedule again does not build up duplicate
                    // flags. For an edited schedule the lookup runs against its start date before
                    // the edit, not the date in the edit control.
                    if (this.FindFlagForPatient(currentRowGuestDoseStartDate) != null)
                    {
                        // DeleteFlagForPatient repeats the lookup itself, so the patient's flags
                        // are fetched a second time here.
                        this.DeleteFlagForPatient(currentRowGuestDoseStartDate);
                    }

                    // Casting to the Janus CalendarCombo gives access to its Value property. Each
                    // date is formatted as a short date in the current culture. Both dates are set
                    // here, since ValidateDetails required them before the save.
                    string tempFlagNote = this.stopDoseMessage.Replace("{{startDate}}", ((Janus.Windows.CalendarCombo.CalendarCombo)this.dteGuestDoseStart).Value.Date.ToShortDateString());
                    tempFlagNote = tempFlagNote.Replace("{{endDate}}", ((Janus.Windows.CalendarCombo.CalendarCombo)this.dteGuestDoseEnd).Value.Date.ToShortDateString());
                    // The flag is active from the schedule start date with no end
                    // (DateTime.MaxValue). The placeholders in the note are filled from the edit
                    // controls as they are now.
                    Flag newFlag = new Flag(0, this.MainSDIForm.CurrentPatientID, 1, tempFlagNote, (int)Solsalio.Common.MethEnumerators.FlagSeverity.Information, this.MainSDIForm.CurrentDate,
                        this.MainSDIForm.CurrentDate, Convert.ToDateTime(this.dteGuestDoseStart.BindableValue), DateTime.MaxValue, 0, 3, "Dosing", tempFlagNote, false, false, "SYSTEM", 0);
                    // The save runs as fire-and-forget. Exceptions from that task are not seen by
                    // the catch blocks below.
                    Task.Run(() => FlagsServiceWrapper.flagSave(newFlag));
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region FindFlagForPatient
        /// <summary>
        /// Fetches the information-severity flags of the main form's current patient through the
        /// flags service, passing the given date, and returns the first flag that starts on exactly
        /// that date and whose notes contain the stop-dose lead-in, or null. It has no catch of its
        /// own, so errors reach the caller's handler. The lead-in it takes from the template is
        /// "Patient scheduled for Guest Dosing", since IndexOf finds the first brace and the minus
        /// one drops the space before it.
        /// </summary>
        private Flag FindFlagForPatient(DateTime currentRowGuestDoseStartDate)
        {
            //Get patient flags

            FlagCollection pfc = Task.Run(() => FlagsServiceWrapper.GetFlags(this.MainSDIForm.CurrentPatientID, false, ((int)Solsalio.Common.MethEnumerators.FlagSeverity.Information).ToString(), currentRowGuestDoseStartDate)).Result;

            // This is the fixed lead-in of stopDoseMessage, cut off before the space that comes
            // before the first placeholder. Only that text is used to recognise flags created by
            // this screen, so the start of the message template must stay free of placeholders.
            string guestDoseScheduleStopMessage = this.stopDoseMessage.Substring(0, this.stopDoseMessage.IndexOf("{") - 1);

            // The start date is compared with DateTime equality, so a flag whose start differs
            // only in its time of day does not match.
            if (pfc.Count > 0)
            {
                // A flag matches only when its start date equals the schedule start exactly and
                // its notes contain the fixed lead-in. Any other information flags the patient has
                // are left alone.
                Flag someFlag = pfc.Where(f => (f.FlagStartDate == currentRowGuestDoseStartDate) && f.Notes.Contains(guestDoseScheduleStopMessage)).FirstOrDefault();
                if (someFlag != null)
                {
                    return someFlag;
                }
            }

            return null;
        }
        #endregion
        #region DeleteFlagForPatient
        /// <summary>
        /// Looks up the stop flag for the given start date and, if there is one, starts its
        /// deletion on the thread pool. Returns false when no flag matched or the lookup failed;
        /// errors are shown rather than rethrown.
        /// </summary>
        private bool DeleteFlagForPatient(DateTime currentRowGuestDoseStartDate)
        {
            string methodName = "DeleteFlagForPatient";
            bool wasDeleted = false;
            try
            {
                Flag existingFlag = FindFlagForPatient(currentRowGuestDoseStartDate);
                if (existingFlag != null)
                {
                    // The delete also runs as fire-and-forget, so wasDeleted only means a delete
                    // was started, not that it finished.
                    Task.Run(() => FlagsServiceWrapper.Delete(existingFlag.FlagId, 0, 0));
                    // Set when a matching flag was found and its delete was started.
                    wasDeleted = true;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
            return wasDeleted;
        }
        #endregion

        #region btnCancel_Click
        /// <summary>
        /// Runs the base cancel and then lets the base form resync the current position, but only
        /// when the form is still in a mode afterwards.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            string methodName = "btnCancel_Click";
            try
            {
                base.btnCancel_Click(sender, e);
                // The position is re-synced only if the base cancel left the form in a mode. After
                // a plain cancel, the fields keep whatever the base code set.
                if (this.currentMode != modes.noneMode)
                {
                    base.cmPositionChanged();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region InitCellImageViewer
        /// <summary>
        /// Chooses the viewer for the signed column: the edit variant for users with the
        /// edit-signing permission, the plain one otherwise. InitForm calls it right after reading
        /// that permission, and the Display overloads attach the result to the grid.
        /// </summary>
        private void InitCellImageViewer()
        {
            string methodName = "InitCellImageViewer";
            try
            {
                //initialize cell image viewer
                if (this._hasEditSigningPermission)
                {
                    this.cellImageViewer = Common.Forms.Common.InitSigningCellViewerWithEdit();
                }
                else
                {
                    this.cellImageViewer = Common.Forms.Common.InitSigningCellViewer();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region ManageSignatures
        /// <summary>
        /// Click handler for the signed cell. CaptureGridClickEvents attaches it only for users
        /// with the edit-signing permission. It works on currentRowView rather than on the clicked
        /// cell, so it acts on whichever row is current. It opens the Signature Manager for that
        /// record and then reloads the patient's schedules so the signed column shows any change.
        /// </summary>
        private void ManageSignatures(object sender, EventArgs e)
        {
            string methodName = "ManageSignatures";
            try
            {
                // The Signature Manager opens only for rows that carry some signature state.
                // NeedsPatientRefresh is set afterwards so that RefreshScreen reloads past its
                // guard.
                if ((int)this.currentRowView["signed"] != (int)DigitalSigning.enumSignNowOrDont.NoSignature)
                {
                    // The type GuestDosingRequest, subtype 0 and the row id used as the key are
                    // the same values that SaveRow and btnDelete_Click pass to VoidSignatures, so
                    // all three refer to the same signatures.
                    object[] parms = new object[1];
                    parms[0] = new SignableEntity
                    {
                        SignatureObjectType = SignatureObjectTypes.GuestDosingRequest
                        ,
                        ObjectSubtypeId = 0
                        ,
                        KeyId = (int)this.currentRowView["id"]
                    };

                    // The dialog receives the signable entity as its only argument.
                    this.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, parms);
                    this.NeedsPatientRefresh = true;
                    this.RefreshScreen();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region CaptureGridClickEvents
        /// <summary>
        /// Wires click handlers onto the grid's row-template cells, so that rows built from the
        /// template respond to them. The Display overloads call it after InitGrid.
        /// </summary>
        private void CaptureGridClickEvents()
        {
            string methodName = "CaptureGridClickEvents";
            try
            {
                foreach (Xceed.Grid.DataCell gridCell in this.grdDetails.DataRowTemplate.Cells)
                {
                    // Clicking the signed cell is wired up only for users with EDIT_SIGNING
                    // permission. Double-click to edit is wired for every cell.
                    if (gridCell.FieldName == "signed" && this._hasEditSigningPermission)
                    {
                        // The handler is removed before it is added, so that calling this method
                        // again, as both Display overloads do, never attaches a handler twice.
                        gridCell.Click -= new EventHandler(this.ManageSignatures);
                        gridCell.Click += new EventHandler(this.ManageSignatures);
                    }

                    // A double-click on any cell goes straight to btnEdit_Click, including its
                    // signed-record warning.
                    gridCell.DoubleClick -= new EventHandler(btnEdit_Click);
                    gridCell.DoubleClick += new EventHandler(btnEdit_Click);
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region btnDelete_Click
        /// <summary>
        /// Deletes the current schedule through the base form. If the row is then gone from the
        /// local table, it removes the schedule's stop flag, when the preference is on, and voids
        /// the record's signatures. Errors are shown rather than rethrown.
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            string methodName = "btnDelete_Click";
            try
            {

                // The id and start date are read before the base delete runs, since afterwards the
                // current row may have gone or moved. The flag cleanup and the signature void both
                // depend on these values.
                int id = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value);
                DateTime iGuestDoseScheduleStart = Convert.ToDateTime(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["guest_dose_start"].Value);

                // The base delete may ask for confirmation. Whether the row was really removed is
                // decided afterwards from the local table, not from a return value.
                base.btnDelete_Click(sender, e);

                // A declined prompt or a failed delete leaves the record in the data, and so its flag
                // and signatures stay.
                if (this.dataSet.Tables[0].Select("id = " + id).Length > 0)
                    return;

                if (this.MainSDIForm.appObject.Preferences.GetBoolPreference("GenerateStopDoseFlagWithGuestDosingSchedule") == true)
                {
                    this.DeleteFlagForPatient(iGuestDoseScheduleStart);
                }

                // Signatures are voided for each deleted schedule, whatever its signed status was.
                DigitalSigning.VoidSignatures(this.MainSDIForm.Server, 0, (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.GuestDosingRequest, 0, id, base.UserID);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region btnEdit_Click
        /// <summary>
        /// Called by the Edit button and by a double-click on any grid cell. It records the current
        /// row's signed status for btnSave_Click, warns when the record is signed and not
        /// PendingVoid, and enters edit mode through the base unless the user answers No.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string methodName = "btnEdit_Click";
            // The status is read before the try block, so a missing or non-int "signed" value
            // escapes this handler's error display.
            this._signedStatus = (int)this.currentRowView["signed"];
            try
            {
                // Only signed rows that are not PendingVoid get the warning. Answering No leaves
                // the form out of edit mode.
                if (this._signedStatus > 0 && this._signedStatus != (int)DigitalSigning.enumSignNowOrDont.PendingVoid)
                {
                    if (MessageBox.Show("This Guest Dosing Request is signed so, if you edit and save this guest dosing request, it will need ALL required signatures again.  " +
                        "Do you want to continue with your edit?", "Edit Signed Guest Dosing Request?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // Reached for unsigned and PendingVoid rows, and for signed rows once the user has
                // agreed.
                base.btnEdit_Click(sender, e);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region NewRow
        /// <summary>
        /// Adds a row through the base form and then gives it an unsigned status.
        /// </summary>
        protected override void NewRow()
        {
            string methodName = "NewRow";
            try
            {
                base.NewRow();
                // A new row starts as unsigned, so that btnEdit_Click, ManageSignatures and the
                // signed-column viewer have an int to read instead of DBNull.
                this.currentRowView["signed"] = (int)DigitalSigning.enumSignNowOrDont.NoSignature;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion
        #region PrintReportFile
        /// <summary>
        /// Prints report reportID for the current row. It starts from the site's global report
        /// parameters and adds three dynamic ones: the patient's display id and the row's start and
        /// end dates. The error name pushed here is "PrintReport".
        /// </summary>
        private void PrintReportFile()
        {
            string methodName = "PrintReport";
            try
            {
                List<ReportParameterInfo> parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(this.MainSDIForm.Server, this.MainSDIForm.appObject.SiteID, this.reportID, string.Empty);
                // Each dynamic parameter takes the next position after the global report
                // parameters.
                parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID), parameters.Count + 1));
                // Count grows after each Add. For example, if there are 4 global parameters, the
                // three dynamic ones get positions 5, 6 and 7.
                parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), this.currentRowView["guest_dose_start"], parameters.Count + 1));
                parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), this.currentRowView["guest_dose_end"], parameters.Count + 1));
                // Whether PDF printing is used follows the UsePDFPrintForReports preference. The
                // selector is disposed as soon as Print returns, because of the using block.
                using (PrintReportSelector printReportSelector = new PrintReportSelector(this.MainSDIForm, this.MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), this.reportID, 3 /* the printer type the report selector's callers pass */, parameters))
                {
                    printReportSelector.Print();
                }
            
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(this.CLASS_NAME, methodName);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }
        #endregion
        #endregion

	}
}
