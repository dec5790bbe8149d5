/*
 * Loads, shows, edits and deletes a single patient's grace period through the accounting
 * GracePeriodServiceWrapper, running each service call through Task.Run and blocking on .Result.
 * Display takes the patient id, fetches the record into gPeriod, copies it into four input
 * controls, locks them and sets the buttons. RefreshScreen repeats that fetch-and-fill step after
 * every save, delete and cancel. The editMode flag and gPeriod are the shared state: Edit sets the
 * flag, and Save validates the controls, writes them back into gPeriod and sends it. Close either
 * closes the host form or, while editing, throws away the changes. The private helpers wrap any
 * failure in a TortaraException and rethrow it, and the button handlers stop those exceptions and
 * show them through Error.Show.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Janus.Windows.GridEX;
using System.Data;
using PureComponents.NicePanel;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;


namespace Solsalio.Client
{
    /// <summary>
    /// Staff screen for one patient's grace period. It loads the record from the accounting
    /// service, shows it read-only, and switches to an edit mode for saving. Delete stays available
    /// from the read-only view.
    /// </summary>
    public class PatientGracePeriod : Solsalio.Client.MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Passed with each method's METHOD_NAME into every TortaraException and CallStack.Push, so
        /// an error report names this screen as well as the method.
        /// </summary>
        private string CLASS_NAME = "PatientGracePeriod";
        /// <summary>
        /// Holds the record from the most recent fetch and is replaced on each GetGracePeriod call.
        /// Save and Delete overwrite its fields from the controls before sending it. The code reads
        /// its members directly, so it relies on the service returning an object even when no grace
        /// period exists.
        /// </summary>
        public Tortara.Framework.WebAPI.Accounting.Shared.GracePeriod gPeriod;
        
        /// <summary>
        /// When true, the fields are editable, Save is offered and the Close button acts as Cancel.
        /// SetButtons, btnClose_Click and btnSave_Click all branch on this flag, so it must be set
        /// before SetButtons runs.
        /// </summary>
        private bool editMode = false;
        DataSet dsGracePeriod = new DataSet();
		
		#region Constructor
		/// <summary>
		/// Built only through the designer layout. InitializeComponent must run before Display,
		/// because every other method reads or writes the controls it creates.
		/// </summary>
		public PatientGracePeriod()
		{
			// Creates the group box, the three numeric boxes, the calendar, the labels and the
			// four buttons, and wires the Click handlers to them.
			InitializeComponent();
		}
        #endregion

        #region GridEXEventHandlers

        /// <summary>
        /// arguments[0] must hold the patient id in a form Convert.ToInt32 accepts. The order
        /// matters: the record is fetched before the fields are filled. SetButtons runs last
        /// because it reads the date control that LoadPatientInfo sets.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            // Paired with CLASS_NAME in the catch blocks, so the exception records which step of
            // the screen failed.
            string METHOD_NAME = "Display()";
            try
            {
                // For example, a boxed 42 or the string "42" both give 42. An empty arguments
                // array throws IndexOutOfRangeException, and the System.Exception branch below
                // wraps it.
                PatientID = Convert.ToInt32(arguments[0]);
                GetGracePeriod();
                LoadPatientInfo();
                // The screen always opens in view mode with the fields greyed out. Edit is the
                // only way to unlock them.
                SetControls(false);
                SetButtons();
            }
            #region Catch Block
            catch (Tortara.Framework.ExceptionManagement.TortaraException Ex)
            {
                // Adds this frame to the exception's own call stack before passing it up, so the
                // error shown later names each method it went through.
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                // This method wraps with an empty message, while the helper methods pass
                // Strings.DB_ERROR or Strings.APP_ERROR.
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                // Any other failure, including an AggregateException from a blocked service call
                // inside the helpers, is wrapped here and passed up to whoever called Display.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }
		#endregion

		#region User Functions

        /// <summary>
        /// Fetches the grace period for PatientID into gPeriod. It also shows or hides the "No
        /// Payment Info" label.
        /// </summary>
        private void GetGracePeriod()
        {
            // Each method keeps its own METHOD_NAME, so the pushed call stack reads as a chain of
            // method names from the outermost caller inwards.
            string METHOD_NAME = "GetGracePeriod()";
            try
            {
                // The finally block puts the default cursor back, so the wait cursor is cleared
                // even when the fetch throws.
                this.Cursor = Cursors.WaitCursor;              
                
                // The service call runs on a thread-pool task and is waited on with .Result. This
                // keeps the wait off the UI synchronization context but still blocks the screen
                // until the call returns. Failures arrive wrapped in an AggregateException, so
                // they reach the System.Exception branch below.
                gPeriod = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.GracePeriodServiceWrapper.GetGracePeriod(PatientID)).Result;
                // A patient id of 0 in the returned record means no grace period exists for this
                // patient.
                if (gPeriod.iPatientID == 0)
                {
                    lblNoInfo.Visible = true;
                }
                else
                {
                    // The label is reset on every fetch. After a save creates a record, the
                    // refresh that follows hides the label again.
                    lblNoInfo.Visible = false;
                }

            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                // A TortaraException that is already wrapped only gets this frame added. It is not
                // wrapped a second time.
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                // A SqlException is given the generic database message. Other exceptions get the
                // application message below.
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
            finally
            {
                // Runs on success and on every exception path, before the exception leaves the
                // method.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Copies gPeriod into the controls. When no record exists (patient id 0), the fields are
        /// emptied and the date is cleared.
        /// </summary>
        private void LoadPatientInfo()
        {
            // Must run after GetGracePeriod, because it only reads the gPeriod that call stored.
            string METHOD_NAME = "LoadPatientInfo()";
            try
            {
               
                    if (gPeriod.iPatientID == 0)
                    {
                        // With the fields emptied and the date set to DBNull, SetButtons disables
                        // Delete. If the user then saves without typing, ValidateDetails marks all
                        // four labels red.
                        ntbGracePeriodDays.Text = "";
                        ntbAmountToStart.Text = "";
                        ntbAmountToReverse.Text = "";
                        dteGracePeriodUntil.BindableValue = DBNull.Value;
                    }
                    else
                    {
                        // Whole days, for example 30 becomes "30". The integer box shows no
                        // decimals, because NumberOfDecimalDigits is 0 in the designer setup.
                        ntbGracePeriodDays.Text = gPeriod.iGraceDays.ToString();
                        ntbAmountToStart.Text = gPeriod.dblStartingAmount.ToString();
                        // The amount is turned to text, parsed back and formatted as currency. For
                        // example, 1250.5 becomes "1250.5" and then the formatted currency string.
                        // Save and Delete strip a leading '$' from this text before converting it
                        // back.
                        ntbAmountToStart.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(Convert.ToDouble(ntbAmountToStart.Text));
                        // Same round trip as the start amount. For example, 0 becomes "0" and then
                        // the formatted zero amount, and Save strips the leading '$' again.
                        ntbAmountToReverse.Text = gPeriod.dblReverseAmount.ToString();
                        ntbAmountToReverse.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(Convert.ToDouble(ntbAmountToReverse.Text));
                        // The end date is stored as a string. An empty string maps to DBNull,
                        // which leaves the calendar blank and keeps Delete disabled.
                        if (gPeriod.sEndGraceDate.Length > 0)
                        {
                            // Convert.ToDateTime parses with the current culture. Text that is not
                            // a date throws FormatException, which the System.Exception branch
                            // below reports with the application message.
                            dteGracePeriodUntil.BindableValue = Convert.ToDateTime(gPeriod.sEndGraceDate);
                        }
                        else
                        {
                            dteGracePeriodUntil.BindableValue = DBNull.Value;
                        }
                    }                

            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                // Frames pushed here appear beneath the caller's frame, which is either Display or
                // RefreshScreen.
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }

        /// <summary>
        /// Sets which buttons are enabled from the edit mode, the user's Patients-module
        /// permissions and whether an end date is present.
        /// </summary>
        private void SetButtons()
        {
            // Reads editMode and the calendar value, so both must already be up to date. Callers
            // set editMode and run LoadPatientInfo first.
            string METHOD_NAME = "SetButtons()";
            try
            {
                // Delete needs both a non-empty end date and delete permission.
                if (dteGracePeriodUntil.BindableValue == System.DBNull.Value)
                {
                    // With no end date, there is nothing for Delete to act on, whatever the user's
                    // permissions.
                    btnDelete.Enabled = false;
                }
                else if(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(Tortara.Framework.Common.Forms.SecurityModules.Client, this.SecurityObjectID))
                {
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnDelete.Enabled = false;
                }

                // In edit mode, Save depends on edit permission. Edit and Delete are always off,
                // and Close is relabelled Cancel.
                if (editMode)
                {
                    // Permissions are checked against the Client security module for this screen's
                    // SecurityObjectID, on each call, so a change in permissions takes effect the
                    // next time buttons are set.
                    if(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(Tortara.Framework.Common.Forms.SecurityModules.Client, this.SecurityObjectID))
                    {
                        btnSave.Enabled = true;
                    }
                    else
                    {
                        btnSave.Enabled = false;
                    }
                  
                    // Edit stays off while already editing. Delete is forced off here even if the
                    // first block enabled it, so deletion is only possible from view mode.
                    btnEdit.Enabled = false;               
                    btnDelete.Enabled = false;
                    // btnClose_Click treats this button as Cancel while editMode is true.
                    btnClose.Text = "&Cancel";
                }
                else
                {
                    // In view mode, Edit depends on edit permission, and the Delete rule is
                    // applied again. Save is always off.
                    if(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(Tortara.Framework.Common.Forms.SecurityModules.Client, this.SecurityObjectID))
                    {
                        // Edit is offered only to users with edit permission. Without it, the
                        // screen stays read-only.
                        btnEdit.Enabled = true;
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                    }
                    
                    
                    if (dteGracePeriodUntil.BindableValue == System.DBNull.Value)
                    {
                        btnDelete.Enabled = false;
                    }
                    else if(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(Tortara.Framework.Common.Forms.SecurityModules.Client, this.SecurityObjectID))
                    {
                        btnDelete.Enabled = true;
                    }
                    else
                    {
                        btnDelete.Enabled = false;
                    }
                    
                    // Save stays off in view mode, so btnSave_Click's editMode check is a second
                    // guard rather than the only one.
                    btnSave.Enabled = false;
                    // Puts the caption back after a save or cancel. While editing, SetButtons
                    // shows "&Cancel" instead.
                    btnClose.Text = "&Close";
                }

            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }

        /// <summary>
        /// Enables or disables all four input controls together. true is used for edit mode and
        /// false for view mode.
        /// </summary>
        private void SetControls(bool value)
        {
            string METHOD_NAME = "SetControls()";
            try
            {
                // Enabled false greys the fields out for viewing. The same value is applied to
                // every input, so the fields are never partly editable.
                ntbGracePeriodDays.Enabled = value;
                ntbAmountToStart.Enabled = value;
                ntbAmountToReverse.Enabled = value;
                dteGracePeriodUntil.Enabled = value;
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }

		#endregion

        #region Button Click Events

        #region btnMethoads_Click
        /// <summary>
        /// Saves only when validation passes and the screen is in edit mode. Afterwards it reloads
        /// from the service and returns to view mode.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Runs on the UI thread and blocks it during the save and the reload that follows.
            string METHOD_NAME = "btnSave_Click";

            try
            {
                // ValidateDetails shows its own message and marks labels when it fails. editMode
                // then stays true, so the user can correct the fields and press Save again.
                if (ValidateDetails())
                {
                    if (editMode)
                    {
                        // The record is keyed on the screen's PatientID, so saving an empty record
                        // creates one for this patient.
                        gPeriod.iPatientID = Convert.ToInt32(PatientID);
                        // Validation has already rejected an empty field. Text that is not a whole
                        // number still throws FormatException, and the System.Exception branch
                        // below reports it.
                        gPeriod.iGraceDays = Convert.ToInt32(ntbGracePeriodDays.Text);
                        gPeriod.dblStartingAmount = Convert.ToDouble(ntbAmountToStart.Text.TrimStart('$'));
                        gPeriod.dblReverseAmount = Convert.ToDouble(ntbAmountToReverse.Text.TrimStart('$'));
                        // The date goes back as the calendar value's string form. LoadPatientInfo
                        // reads it again with Convert.ToDateTime.
                        gPeriod.sEndGraceDate = dteGracePeriodUntil.BindableValue.ToString();

                        // The save is attributed to the signed-in user.
                        gPeriod.UserID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;

                        // Blocks the same way as the fetch. If the save throws, the steps below
                        // are skipped, editMode stays true and the typed values stay on screen.
                        var result = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.GracePeriodServiceWrapper.SaveGracePeriod(gPeriod)).Result;

                        // editMode is cleared before SetButtons so the buttons reflect view mode.
                        // RefreshScreen shows what the service now holds rather than what was
                        // typed.
                        editMode = false;
                        // Clears any red labels left by earlier failed validations.
                        ResetLabels();
                        this.RefreshScreen();
                        SetButtons();
                        // Locks the fields after the buttons are set, which reverses the order
                        // used in btnEdit_Click.
                        SetControls(false);
                    }
                }
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                // Event handlers are the top of the chain, so they show the error instead of
                // rethrowing. Otherwise the exception would reach the WinForms message loop.
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                // A SqlException reaching this point gets the generic database message before it
                // is shown.
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                Error.Show(uiException);
            }
            catch (System.Exception systemException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
                Error.Show(uiException);
            }
            #endregion
        }

        /// <summary>
        /// Asks for confirmation first, then deletes by patient id and user id, and reloads the
        /// screen.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // Delete is only enabled in view mode with an end date, so the screen is showing a
            // loaded record when this runs.
            string METHOD_NAME = "btnDelete_Click";

            try
            {
                // Choosing No leaves the record, the fields and the buttons untouched.
                if (MessageBox.Show("You are about to delete this patient's grace period.  Are you sure?", "Delete Grace Period?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // These fields are copied into gPeriod, but the service call below passes only
                    // the patient id and the user id.
                    gPeriod.iPatientID = Convert.ToInt32(PatientID);
                    // The end date is present, and LoadPatientInfo sets it only for an existing
                    // record, so these fields hold loaded text here rather than empty strings.
                    gPeriod.iGraceDays = Convert.ToInt32(ntbGracePeriodDays.Text);
                    // Trim removes '$' from both ends, while Save uses TrimStart, which removes
                    // leading ones only.
                    gPeriod.dblStartingAmount = Convert.ToDouble(ntbAmountToStart.Text.Trim('$'));
                    gPeriod.dblReverseAmount = Convert.ToDouble(ntbAmountToReverse.Text.Trim('$'));
                    gPeriod.sEndGraceDate = dteGracePeriodUntil.BindableValue.ToString();

                    // The user id is taken from the signed-in App object at the moment of the
                    // call.
                    var LResult = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.GracePeriodServiceWrapper.DeleteGracePeriod(gPeriod.iPatientID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result;
                    
                    // -1 is taken as a failed delete, and no success message is shown. The screen
                    // is refreshed either way.
                    if (LResult != -1)
                    {
                        MessageBox.Show("Deleted Successfully!", "Delete Successful", MessageBoxButtons.OK);
                        
                    }

                    // RefreshScreen fetches again, so the fields show whatever the service returns
                    // after the delete. If no record remains, they are emptied and SetButtons
                    // disables Delete.
                    RefreshScreen();
                    SetButtons();
                    // The screen stays in view mode after a delete.
                    SetControls(false);
                }
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                Error.Show(uiException);
            }
            catch (System.Exception systemException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
                Error.Show(uiException);
            }
            #endregion
        }

        /// <summary>
        /// Enters edit mode. Buttons are set before the controls are enabled.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // The handler shows its errors directly, like the other button handlers.
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                editMode = true;
                SetButtons();
                // The fields keep the loaded text, including the formatted currency strings, which
                // Save and ValidateDetails strip or parse back.
                SetControls(true);
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                Error.Show(uiException);
            }
            catch (System.Exception systemException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
                Error.Show(uiException);
            }
            #endregion
        }

        /// <summary>
        /// Outside edit mode this closes the parent form. In edit mode it cancels: it discards the
        /// typed values by reloading from the service, returns to view mode and clears the red
        /// labels.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";

            try
            {

                // In view mode the button closes the host form, which is this control's
                // ParentForm, and with it the whole window.
                if (editMode == false)
                {
                    (ParentForm).Close();
                }
                else
                {
                    // The flag is cleared before SetButtons, so the Close caption and view-mode
                    // buttons come back.
                    editMode = false;
                    // Fetching again throws away whatever was typed and shows the stored record.
                    RefreshScreen();
                    SetButtons();
                    SetControls(false);
                    // Labels turned red by a failed Save attempt are cleared on cancel.
                    ResetLabels();
                }
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                Error.Show(uiException);
            }
            catch (System.Exception systemException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException uiException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
                Error.Show(uiException);
            }
            #endregion
        }

        #endregion

        #region pnl_Paint
        private void pnlButtons_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
        #endregion

        #endregion

        #region RefreshScreen
        /// <summary>
        /// Reloads the record and refills the fields for the current PatientID. It does not change
        /// button or control state; callers do that afterwards.
        /// </summary>
        private void RefreshScreen()
        {
            // Shared by Save, Delete and Cancel. The sequence is the fetch-and-fill part of
            // Display without the button and control steps.
            string METHOD_NAME = "RefreshScreen()";
            try
            {               
                PatientID = PatientID;
                // The fetch must come before LoadPatientInfo, which only reads gPeriod.
                GetGracePeriod();
                LoadPatientInfo();
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }
       #endregion
       
		#region Validation

        /// <summary>
        /// Checks the four fields, marks each failing label red, and shows one message. Missing
        /// fields are reported first. Next comes a start amount of zero or less, and last a reverse
        /// amount that is not below the start amount.
        /// </summary>
        private bool ValidateDetails()
        {
            // Called only from btnSave_Click. Its message boxes are the user-facing result, and
            // the bool only tells Save whether to go on.
            string METHOD_NAME = "ValidateDetails()";
            try
            {
                // ValidInput tracks missing fields. invalidInput tracks a start amount that is
                // present but not positive. The two flags lead to different messages.
                bool ValidInput = true;
                bool invalidInput = false;
                // These stay 0 unless the fields parse below. The final comparison uses them.
                double amtToStart = 0;
                double amtToReverse = 0;

                #region Grace Period Days
                // Length is zero only for an empty box. Whitespace is not treated as empty here.
                if (ntbGracePeriodDays.Text.Length <= 0)
                {
                    // Firebrick marks the field's label. ResetLabels or a later passing check
                    // clears it.
                    ntbGracePeriodDays.AssociatedLabel.ForeColor = Color.Firebrick;
                    ValidInput = false;
                }
                else
                {
                    // Color.Empty lets the label fall back to its inherited colour.
                    ntbGracePeriodDays.AssociatedLabel.ForeColor = Color.Empty;
                }
                #endregion

                #region Amount To Start Financial Detox
                if (ntbAmountToStart.Text.Length <= 0)
                {
                    ntbAmountToStart.AssociatedLabel.ForeColor = Color.Firebrick;
                    ValidInput = false;
                } 
               else if (Convert.ToDouble(ntbAmountToStart.Text.TrimStart('$')) <= 0)
                {
                    ntbAmountToStart.AssociatedLabel.ForeColor = Color.Firebrick;
                    invalidInput = true;
                }
                else
                {
                    ntbAmountToStart.AssociatedLabel.ForeColor = Color.Empty;
                }
                #endregion

                #region Amount To Reverse Financial Detox
                // Only emptiness is checked for the reverse amount here. Its size is compared with
                // the start amount at the end.
                if (ntbAmountToReverse.Text.Length <= 0)
                {
                    ntbAmountToReverse.AssociatedLabel.ForeColor = Color.Firebrick;
                    ValidInput = false;
                }
                #endregion

                #region Grace Period Until
                // The calendar is Nullable, so a cleared date comes back as DBNull rather than a
                // DateTime.
                if (dteGracePeriodUntil.BindableValue == System.DBNull.Value)
                {
                    dteGracePeriodUntil.AssociatedLabel.ForeColor = Color.Firebrick;
                    ValidInput = false;
                }
                else
                {
                    dteGracePeriodUntil.AssociatedLabel.ForeColor = Color.Empty;
                }
                #endregion

                // A lone "." is skipped so double.Parse does not throw. The amount then stays 0.
                if (ntbAmountToStart.Text.Length > 0 && ntbAmountToStart.Text != ".")
                {
                    // NumberStyles.Currency accepts the formatted text, currency sign and
                    // thousands separators included.
                    amtToStart = double.Parse(ntbAmountToStart.Text, System.Globalization.NumberStyles.Currency);
                }

                if (ntbAmountToReverse.Text.Length > 0 && ntbAmountToReverse.Text != ".")
                {
                    // Parsed the same way as the start amount, so "$75.00" gives 75.
                    amtToReverse = double.Parse(ntbAmountToReverse.Text, System.Globalization.NumberStyles.Currency);
                }

                // Missing fields take priority. With an empty days box and a start of 0, both
                // labels turn red, but only this message appears.
                if (!ValidInput)
                {                   
                    MessageBox.Show("There are one or more fields that are invalid.", "Invalid Validation", MessageBoxButtons.OK);
                    return false;
                }

                // Reached only when every field is present, so the message is only about the value
                // of the start amount.
                if (invalidInput==true)
                {
                    MessageBox.Show("Amount to start must be greater than zero.", "Invalid Amount Field!", MessageBoxButtons.OK);
                    return false;
                }

                // The reverse amount must be strictly below the start amount. With a start of 100,
                // a reverse of 100 is rejected and a reverse of 99.99 passes. Because an empty
                // start leaves 0 here, it is caught by the missing-field check first.
                if (amtToReverse >= amtToStart)
                {
                    MessageBox.Show("'Amount to Reverse' must be less than the 'Amount to Start'.", "Invalid Reverse Amount Field!", MessageBoxButtons.OK);
                    return false;
                }
               
                // All four fields are present, the start amount is positive and the reverse amount
                // is below it.
                return true;
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                // A FormatException from the conversions above leaves through the System.Exception
                // branch as an APP_ERROR. btnSave_Click then shows it, and editMode stays true.
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }

        /// <summary>
        /// Returns all four field labels to their default colour after a save or cancel.
        /// </summary>
        private void ResetLabels()
        {
            // Called after a successful save and after a cancel, never from ValidateDetails.
            string METHOD_NAME = "ResetLabels()";
            try
            {

                #region Grace Period Days
                // Color.Empty removes the explicit colour, so the label falls back to the colour
                // it inherits.
                ntbGracePeriodDays.AssociatedLabel.ForeColor = Color.Empty;
                #endregion

                #region Amount To Start Financial Detox
                ntbAmountToStart.AssociatedLabel.ForeColor = Color.Empty;
                #endregion

                #region Amount To Reverse Financial Detox
                ntbAmountToReverse.AssociatedLabel.ForeColor = Color.Empty;
                #endregion

                #region Grace Period Until
                dteGracePeriodUntil.AssociatedLabel.ForeColor = Color.Empty;
                #endregion
            }
            #region Catch Block
            catch (TortaraException Ex)
            {
                Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.ExceptionManagement.TortaraException customException = new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.DB_ERROR, CLASS_NAME, METHOD_NAME, sqlException);
                throw customException;
            }
            catch (System.Exception systemException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(Tortara.Framework.Common.Strings.APP_ERROR, CLASS_NAME, METHOD_NAME, systemException);
            }
            #endregion
        }

        #endregion

		/// <summary>
		/// Disposes the designer components container, then the base class.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only when called through Dispose(). The managed container is
			// released only then, and never during finalization.
			if( disposing )
			{
				// Nothing in InitializeComponent assigns components, so it can still be null here.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class runs on both paths, so its own cleanup always happens.
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpGracePeriod = new Tortara.Framework.Controls.NGroupBox();
            this.dteGracePeriodUntil = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblGracePeriodUntil = new Tortara.Framework.Controls.NLabel();
            this.ntbAmountToReverse = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblAmountToReverse = new Tortara.Framework.Controls.NLabel();
            this.ntbAmountToStart = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblAmountToStart = new Tortara.Framework.Controls.NLabel();
            this.ntbGracePeriodDays = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblGracePeriodDays = new Tortara.Framework.Controls.NLabel();
            this.lblNoInfo = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlButtons = new Tortara.Framework.Controls.NPanel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.grpGracePeriod.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(0, 193);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(444, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(0, 193);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.grpGracePeriod);
            this.pnlMain.Location = new System.Drawing.Point(0, 1);
            this.pnlMain.Size = new System.Drawing.Size(444, 193);
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(444, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 194);
            this.pnlBottomSizable.Size = new System.Drawing.Size(444, 1);
            // 
            // grpGracePeriod
            // 
            this.grpGracePeriod.AssociatedLabel = null;
            this.grpGracePeriod.CanGrowHorizontally = false;
            this.grpGracePeriod.CanGrowVertically = false;
            this.grpGracePeriod.Controls.Add(this.dteGracePeriodUntil);
            this.grpGracePeriod.Controls.Add(this.ntbAmountToReverse);
            this.grpGracePeriod.Controls.Add(this.ntbAmountToStart);
            this.grpGracePeriod.Controls.Add(this.ntbGracePeriodDays);
            this.grpGracePeriod.Controls.Add(this.lblGracePeriodUntil);
            this.grpGracePeriod.Controls.Add(this.lblAmountToReverse);
            this.grpGracePeriod.Controls.Add(this.lblAmountToStart);
            this.grpGracePeriod.Controls.Add(this.lblGracePeriodDays);
            this.grpGracePeriod.FixedHeight = 0;
            this.grpGracePeriod.FixedWidth = 0;
            this.grpGracePeriod.HeightFactor = 1;
            this.grpGracePeriod.Location = new System.Drawing.Point(6, 3);
            this.grpGracePeriod.Name = "grpGracePeriod";
            this.grpGracePeriod.Required = false;
            this.grpGracePeriod.Size = new System.Drawing.Size(429, 140);
            this.grpGracePeriod.TabIndex = 0;
            this.grpGracePeriod.TabStop = false;
            this.grpGracePeriod.Text = "Grace Period";
            this.grpGracePeriod.WidthFactor = 1;
            // 
            // dteGracePeriodUntil
            // 
            this.dteGracePeriodUntil.AssociatedLabel = this.lblGracePeriodUntil;
            // 
            // 
            // 
            this.dteGracePeriodUntil.BindableValue = new System.DateTime(2006, 11, 3, 0, 0, 0, 0);
            this.dteGracePeriodUntil.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteGracePeriodUntil.DropDownCalendar.Name = "";
            this.dteGracePeriodUntil.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteGracePeriodUntil.DropDownCalendar.TabIndex = 0;
            this.dteGracePeriodUntil.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            this.dteGracePeriodUntil.IsDirty = false;
            this.dteGracePeriodUntil.Location = new System.Drawing.Point(270, 107);
            this.dteGracePeriodUntil.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteGracePeriodUntil.Name = "dteGracePeriodUntil";
            this.dteGracePeriodUntil.Nullable = true;
            this.dteGracePeriodUntil.Required = false;
            this.dteGracePeriodUntil.Size = new System.Drawing.Size(84, 20);
            this.dteGracePeriodUntil.TabIndex = 7;
            this.dteGracePeriodUntil.Value = new System.DateTime(2006, 11, 3, 0, 0, 0, 0);
            // 
            // lblGracePeriodUntil
            // 
            this.lblGracePeriodUntil.AssociatedLabel = null;
            this.lblGracePeriodUntil.AutoSize = true;
            this.lblGracePeriodUntil.Location = new System.Drawing.Point(63, 111);
            this.lblGracePeriodUntil.Name = "lblGracePeriodUntil";
            this.lblGracePeriodUntil.Required = false;
            this.lblGracePeriodUntil.Size = new System.Drawing.Size(96, 13);
            this.lblGracePeriodUntil.TabIndex = 3;
            this.lblGracePeriodUntil.Text = "Grace Period Until:";
            // 
            // ntbAmountToReverse
            // 
            this.ntbAmountToReverse.AllowNegative = false;
            this.ntbAmountToReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntbAmountToReverse.AssociatedLabel = this.lblAmountToReverse;
            this.ntbAmountToReverse.ForceDecimals = false;
            this.ntbAmountToReverse.HiddenText = "";
            this.ntbAmountToReverse.IsDirty = false;
            this.ntbAmountToReverse.Location = new System.Drawing.Point(270, 82);
            this.ntbAmountToReverse.MaxValue = 99999;
            this.ntbAmountToReverse.MinValue = 0;
            this.ntbAmountToReverse.Name = "ntbAmountToReverse";
            this.ntbAmountToReverse.NumberOfDecimalDigits = 2;
            this.ntbAmountToReverse.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.ntbAmountToReverse.Required = false;
            this.ntbAmountToReverse.ShowCutCopyPasteContextMenu = false;
            this.ntbAmountToReverse.Size = new System.Drawing.Size(84, 19);
            this.ntbAmountToReverse.TabIndex = 6;
            this.ntbAmountToReverse.UnderlineYOffset = 0;
            // 
            // lblAmountToReverse
            // 
            this.lblAmountToReverse.AssociatedLabel = null;
            this.lblAmountToReverse.AutoSize = true;
            this.lblAmountToReverse.Location = new System.Drawing.Point(63, 85);
            this.lblAmountToReverse.Name = "lblAmountToReverse";
            this.lblAmountToReverse.Required = false;
            this.lblAmountToReverse.Size = new System.Drawing.Size(181, 13);
            this.lblAmountToReverse.TabIndex = 2;
            this.lblAmountToReverse.Text = "Amount To Reverse Financial Detox:";
            // 
            // ntbAmountToStart
            // 
            this.ntbAmountToStart.AllowNegative = false;
            this.ntbAmountToStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntbAmountToStart.AssociatedLabel = this.lblAmountToStart;
            this.ntbAmountToStart.ForceDecimals = false;
            this.ntbAmountToStart.HiddenText = "";
            this.ntbAmountToStart.IsDirty = false;
            this.ntbAmountToStart.Location = new System.Drawing.Point(270, 57);
            this.ntbAmountToStart.MaxValue = 99999;
            this.ntbAmountToStart.MinValue = 0;
            this.ntbAmountToStart.Name = "ntbAmountToStart";
            this.ntbAmountToStart.NumberOfDecimalDigits = 2;
            this.ntbAmountToStart.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.ntbAmountToStart.Required = false;
            this.ntbAmountToStart.ShowCutCopyPasteContextMenu = false;
            this.ntbAmountToStart.Size = new System.Drawing.Size(84, 19);
            this.ntbAmountToStart.TabIndex = 5;
            this.ntbAmountToStart.UnderlineYOffset = 0;
            // 
            // lblAmountToStart
            // 
            this.lblAmountToStart.AssociatedLabel = null;
            this.lblAmountToStart.AutoSize = true;
            this.lblAmountToStart.Location = new System.Drawing.Point(63, 60);
            this.lblAmountToStart.Name = "lblAmountToStart";
            this.lblAmountToStart.Required = false;
            this.lblAmountToStart.Size = new System.Drawing.Size(159, 13);
            this.lblAmountToStart.TabIndex = 1;
            this.lblAmountToStart.Text = "Amount to Start Financial Detox:";
            // 
            // ntbGracePeriodDays
            // 
            this.ntbGracePeriodDays.AllowNegative = false;
            this.ntbGracePeriodDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntbGracePeriodDays.AssociatedLabel = this.lblGracePeriodDays;
            this.ntbGracePeriodDays.ForceDecimals = false;
            this.ntbGracePeriodDays.HiddenText = "";
            this.ntbGracePeriodDays.IsDirty = false;
            this.ntbGracePeriodDays.Location = new System.Drawing.Point(270, 32);
            this.ntbGracePeriodDays.MaxValue = 2147483647;
            this.ntbGracePeriodDays.MinValue = 0;
            this.ntbGracePeriodDays.Name = "ntbGracePeriodDays";
            this.ntbGracePeriodDays.NumberOfDecimalDigits = 0;
            this.ntbGracePeriodDays.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INT_NUMBER;
            this.ntbGracePeriodDays.Required = false;
            this.ntbGracePeriodDays.ShowCutCopyPasteContextMenu = false;
            this.ntbGracePeriodDays.Size = new System.Drawing.Size(38, 19);
            this.ntbGracePeriodDays.TabIndex = 4;
            this.ntbGracePeriodDays.UnderlineYOffset = 0;
            // 
            // lblGracePeriodDays
            // 
            this.lblGracePeriodDays.AssociatedLabel = null;
            this.lblGracePeriodDays.AutoSize = true;
            this.lblGracePeriodDays.Location = new System.Drawing.Point(63, 35);
            this.lblGracePeriodDays.Name = "lblGracePeriodDays";
            this.lblGracePeriodDays.Required = false;
            this.lblGracePeriodDays.Size = new System.Drawing.Size(105, 13);
            this.lblGracePeriodDays.TabIndex = 0;
            this.lblGracePeriodDays.Text = "Grace Period (Days):";
            // 
            // lblNoInfo
            // 
            this.lblNoInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblNoInfo.AssociatedLabel = null;
            this.lblNoInfo.ForeColor = System.Drawing.Color.Firebrick;
            this.lblNoInfo.Location = new System.Drawing.Point(3, 9);
            this.lblNoInfo.Name = "lblNoInfo";
            this.lblNoInfo.Required = false;
            this.lblNoInfo.Size = new System.Drawing.Size(114, 13);
            this.lblNoInfo.TabIndex = 9;
            this.lblNoInfo.Text = "* No Payment Info";
            this.lblNoInfo.Visible = false;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.Location = new System.Drawing.Point(3, 24);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(64, 13);
            this.lblRequired.TabIndex = 8;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(122, 11);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(76, 23);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(204, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(72, 23);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(282, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(72, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.lblNoInfo);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.lblRequired);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FixedHeight = 0;
            this.pnlButtons.FixedWidth = 0;
            this.pnlButtons.HeightFactor = 1;
            this.pnlButtons.Location = new System.Drawing.Point(0, 144);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(442, 47);
            this.pnlButtons.TabIndex = 13;
            this.pnlButtons.WidthFactor = 1;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(pnlButtons_Paint);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(360, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PatientGracePeriod
            // 
            this.Name = "PatientGracePeriod";
            this.Size = new System.Drawing.Size(444, 195);
            this.pnlMain.ResumeLayout(false);
            this.grpGracePeriod.ResumeLayout(false);
            this.grpGracePeriod.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-created controls. Their positions, limits and wiring are set in
        /// InitializeComponent.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox grpGracePeriod;
        private Tortara.Framework.Controls.NLabel lblGracePeriodUntil;
        private Tortara.Framework.Controls.NLabel lblAmountToReverse;
        private Tortara.Framework.Controls.NLabel lblAmountToStart;
        private Tortara.Framework.Controls.NLabel lblGracePeriodDays;
        /// <summary>
        /// Starts hidden. GetGracePeriod shows it whenever the fetched record has patient id 0.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblNoInfo;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnDelete;
        private Tortara.Framework.Controls.NButton btnEdit;
        /// <summary>
        /// Set up as an integer box with no decimals and no negatives, so Convert.ToInt32 in Save
        /// and Delete normally receives digits.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox ntbGracePeriodDays;
        /// <summary>
        /// Set up with Nullable true, which is what lets BindableValue hold DBNull. SetButtons and
        /// ValidateDetails both check for that.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dteGracePeriodUntil;
        /// <summary>
        /// A currency box with two decimals, no negatives and a maximum of 99999. The start amount
        /// box uses the same settings.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox ntbAmountToReverse;
        private Tortara.Framework.Controls.NNumericTextBox ntbAmountToStart;

        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Docked at the bottom of the main panel, holding the four buttons and both status labels.
        /// </summary>
        private Tortara.Framework.Controls.NPanel pnlButtons;
        /// <summary>
        /// Its caption switches between "&amp;Close" and "&amp;Cancel" in SetButtons.
        /// btnClose_Click decides what to do from editMode, not from the caption.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnClose;
    }
}
