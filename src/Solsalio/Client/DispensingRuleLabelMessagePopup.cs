/*
 * Lets a user view and edit three label texts (multi-dose instructions, special dosing
 * instructions and a warning message) for one dispensing rule, then save them or delete them. The
 * constructor stores the rule and main form, fetches any existing messages through the service
 * wrapper, and copies them into the text boxes. Save either deletes the stored messages, when
 * Clear was used and every box is blank, or validates the required boxes and sends one record to
 * be saved. Each service call runs on a worker task, and the UI thread waits on Result until it
 * finishes.
 */
using Solsalio.Common;
using Solsalio.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Dispensing_Rules;
using Tortara.Framework.WebAPI.Shared.Inventory.Dispensing_Rules;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class DispensingRuleLabelMessagePopup : Form
    {
        #region Attributes

        private const string CLASS_NAME = "DispensingRuleLabelMessagePopup";
        /// <summary>
        /// Set to true only by Clear and never set back to false. Once it is true, a Save with all
        /// three boxes blank or whitespace deletes the stored messages. If text was typed again
        /// after Clear, Save goes on to validate and save instead.
        /// </summary>
        private bool _allowSaveEmpty = false;

        #endregion

        #region Properties

        public int RuleID { get; set; }
        public string DrugTypeDesc { get; set; }
        public string DoseTypeDesc { get; set; }
        public MainForm MainSDIForm { get; set; }
        /// <summary>
        /// Holds what RetrieveData fetched and may be null. On save, its ID is sent back, and 0 is
        /// sent when nothing was loaded.
        /// </summary>
        public InventoryDispenseLabelMessages LabelMessages { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The order matters: RetrieveData reads MainSDIForm.Server and RuleID, so both must be set
        /// first. BindControls then needs LabelMessages to be filled.
        /// </summary>
        public DispensingRuleLabelMessagePopup(MainForm main, string drugTypeDesc, string doseTypeDesc, int dispensingRuleID)
        {
            InitializeComponent();
            this.RuleID = dispensingRuleID;
            this.DrugTypeDesc = drugTypeDesc;
            this.DoseTypeDesc = doseTypeDesc;
            this.MainSDIForm = main;
            this.RetrieveData();
            this.BindControls();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the two descriptions and loads the three boxes from LabelMessages. When no record
        /// was fetched, the boxes are emptied instead.
        /// </summary>
        private void BindControls()
        {
            string METHOD_NAME = "BindControls";

            try
            {
                lnkLblDoseType.Text = DoseTypeDesc;

                lnkLblDrugType.Text = DrugTypeDesc;

                if (LabelMessages != null)
                {
                    txtMultiDoseInstructions.Text = LabelMessages.MultiDoseInstructions;
                    txtSpecialInstructions.Text = LabelMessages.SpecialDosingInstructions;
                    txtWarningMsg.Text = LabelMessages.WarningMessage;
                }
                else
                    ClearWarnings();
            }
            catch (TortaraException ex)
            {
                // TortaraException is tagged with this class and method and passed on. Any other
                // exception is wrapped in a new TortaraException. The constructor's callers
                // receive these, because nothing here shows them.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Empties only the three text boxes. The drug and dose labels and the save-empty flag are
        /// not touched.
        /// </summary>
        private void ClearWarnings()
        {
            txtMultiDoseInstructions.Text = null;
            txtSpecialInstructions.Text = null;
            txtWarningMsg.Text = null;
        }
        private void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";

            try
            {
                // Result blocks until GetWarnings returns. A failure inside the task comes out
                // wrapped in an AggregateException, so it reaches the general Exception catch.
                LabelMessages = Task.Run(() =>
                {
                    return DispensingRuleLabelMessageServiceWrapper.GetWarnings(this.MainSDIForm.Server, this.RuleID);
                }).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";

            try
            {
                // Example: the user presses Clear and then Save with all boxes empty, so the
                // stored messages are deleted and the popup closes. The return skips
                // ValidateDetails, which would otherwise stop the save, because all three boxes
                // are marked Required in the designer.
                if (this._allowSaveEmpty
                    && string.IsNullOrWhiteSpace(txtMultiDoseInstructions.Text)
                    && string.IsNullOrWhiteSpace(txtSpecialInstructions.Text)
                    && string.IsNullOrWhiteSpace(txtWarningMsg.Text)
                    )
                {
                    var isDone = Task.Run(() =>
                    {
                        return DispensingRuleLabelMessageServiceWrapper.DeleteDispensingRuleWarnings(this.MainSDIForm.Server, this.RuleID);
                    }).Result;

                    MessageBox.Show("Warning messages have been cleared.");
                    this.Close();
                    return;
                }

                // When validation fails, the popup stays open and nothing is sent.
                if (ValidateDetails())
                {
                    var labelID = Task.Run(() =>
                    {
                        // The record carries the loaded ID, or 0, together with the current rule
                        // ID and the text of all three boxes, including any that are blank.
                        return DispensingRuleLabelMessageServiceWrapper.SaveDispensingRuleWarnings(this.MainSDIForm.Server, new InventoryDispenseLabelMessages()
                        {
                            ID = LabelMessages is not null ? LabelMessages.ID : 0,
                            InventoryDispensingRuleID = this.RuleID,
                            MultiDoseInstructions = txtMultiDoseInstructions.Text,
                            SpecialDosingInstructions = txtSpecialInstructions.Text,
                            WarningMessage = txtWarningMsg.Text
                        });
                    }).Result;

                    MessageBox.Show("Warning messages saved successfully.");
                    Close();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Click handlers show errors to the user instead of rethrowing, so the popup stays
                // usable after a failed call.
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Returns true only when CommonMethods.ResetLabel returns false. When it returns true, the
        /// user sees a message box and the red required-fields note. RestoreLabels runs first with
        /// Color.Empty, so marking left over from an earlier attempt does not stay on screen.
        /// </summary>
        private bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails";

            try
            {
                CommonMethods.RestoreLabels(this, Color.Empty);

                if (CommonMethods.ResetLabel(this, Color.Firebrick))
                {
                    MessageBox.Show("One or more required fields were not provided.", "Required Fields");
                    lblRequiredFields.Visible = true;

                    return false;
                }

                // Hides the note left visible by a failed earlier attempt.
                lblRequiredFields.Visible = false;

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Closes without saving. Any edits, Clear or defaults made in this session are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";

            try
            {
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Fills the boxes from three application preferences, and a missing preference becomes an
        /// empty string. Nothing is saved until Save is pressed. The save-empty flag is not
        /// changed, so defaults that are all blank after a Clear would still lead to a delete.
        /// </summary>
        private void btnDefaults_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnDefaults_Click";

            try
            {
                var dispenseLabelMultiDoseInst = this.MainSDIForm.appObject.Preferences.GetPreference("DoseLabelMultiDoseInst") ?? string.Empty;
                var dispenseLabelSpecialInst = this.MainSDIForm.appObject.Preferences.GetPreference("DoseLabelSpecialInst") ?? string.Empty;
                var dispenseLabelWarningMsg = this.MainSDIForm.appObject.Preferences.GetPreference("DoseLabelWarningMsg") ?? string.Empty;

                txtMultiDoseInstructions.Text = dispenseLabelMultiDoseInst;
                txtSpecialInstructions.Text = dispenseLabelSpecialInst;
                txtWarningMsg.Text = dispenseLabelWarningMsg;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Clear only empties the boxes and arms the delete path. The stored messages are removed
        /// only if Save follows while every box is still blank.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClear_Click";

            try
            {
                this.ClearWarnings();
                this._allowSaveEmpty = true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion
    }
}
