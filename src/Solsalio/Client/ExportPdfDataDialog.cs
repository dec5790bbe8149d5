/*
 * Collects export filter criteria. On load it fills the document-subtype and patient combos from
 * the App object's server and sets the date range to the last three months. On OK it copies the
 * user's choices into public properties, which the caller reads once the dialog returns OK. Helper
 * methods push their class and method name onto a TortaraException's call stack, or wrap any other
 * exception, and rethrow. Event handlers sit at the top of each call chain, so they show the error
 * instead.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class ExportPdfDataDialog : Form
    {
        #region Private Members

        /// <summary>
        /// Recorded with the method name in every pushed or wrapped TortaraException, so an error
        /// shows which class it passed through.
        /// </summary>
        private String CLASS_NAME = "ExportPdfDataDialog";

        #endregion

        #region Public Properties

        /// <summary>
        /// Supplies the Server that BindControls passes to FillBoundCombo; only the constructor
        /// sets it.
        /// </summary>
        private Solsalio.Common.Forms.App AppObject { get; set; }

        /// <summary>
        /// This and the properties below are outputs that only btnOkay_Click writes, so they keep
        /// their defaults until OK is clicked.
        /// </summary>
        public Int32 DocumentSubtypeID { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public Int32 PatientID { get; set; }

        public Boolean IsExcluded { get; set; }

        #endregion

        #region Constructor

        public ExportPdfDataDialog(Solsalio.Common.Forms.App appObject)
        {
            String methodName = "ExportPdfDataDialog";

            try
            {
                this.InitializeComponent();
                // The designer builds this combo as a drop-down list. Switching to DropDown with
                // SuggestAppend lets the user type a patient name and have it completed from the
                // combo's items.
                this.cboPatientSearch.DropDownStyle = ComboBoxStyle.DropDown;
                this.cboPatientSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                AppObject = appObject;
            }
            catch (TortaraException error)
            {
                // The existing exception keeps its cause and gains this frame, while the other
                // exception types are wrapped in a new TortaraException.
                error.CallStack.Push(CLASS_NAME, methodName);
                throw error;
            }
            catch (SqlException error)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, error);
            }
            catch (Exception error)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, error);
            }
        }

        #endregion

        #region Private Methods

        private void BindControls()
        {
            string methodName = "BindControls";

            try
            {
                // Both combos show the description column and keep the id column as SelectedValue,
                // which btnOkay_Click unboxes as an int.
                CommonMethods.FillBoundCombo(this.cboDocSubtype, AppObject.Server, "document_subtypes_retrieve_p",
                    "description", "id", false, true, 10005);

                CommonMethods.FillBoundCombo(this.cboPatientSearch, AppObject.Server, "retrieve_patient_list_for_combo_p",
                    "description", "id", true, 1, 0);

                // Replaces the designer's fixed dates so the range starts as the last three
                // months. AddMonths clamps to the month's end, so on the 31st with a 30-day target
                // month the start becomes the 30th.
                this.dteFromDate.Value = DateTime.Today.AddMonths(-3);
                this.dteToDate.Value = DateTime.Today;

                this.cboPatientSearch.Focus();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, methodName);
                throw error;
            }
            catch (SqlException error)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, error);
            }
            catch (Exception error)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, error);
            }
        }

        private void Cancel()
        {
            String methodName = "Cancel";

            try
            {
                // Setting Cancel before Close makes a ShowDialog caller see a cancelled result.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, methodName);
                throw error;
            }
            catch (SqlException error)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, error);
            }
            catch (Exception error)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, error);
            }
        }

        #endregion

        #region Event Handlers

        private void ExportPdfDataDialog_Load(object sender, EventArgs e)
        {
            string methodName = "ExportPdfDataDialog_Load";

            try
            {
                // Failures here are shown, not rethrown, and the dialog stays open with whatever
                // controls were filled before the error.
                this.BindControls();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(error);
            }
            catch (SqlException error)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, error));
            }
            catch (Exception error)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, error));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            String methodName = "btnCancel_Click";

            try
            {
                this.Cancel();
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(error);
            }
            catch (SqlException error)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, error));
            }
            catch (Exception error)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, error));
            }
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            String methodName = "btnOkay_Click";

            try
            {
                // Unboxing needs an int, so a null SelectedValue with no subtype chosen throws,
                // and the error is shown by the handler below.
                this.DocumentSubtypeID = (int)this.cboDocSubtype.SelectedValue;
                // Empty date text widens the range: FromDate falls back to DateTime.MinValue and
                // ToDate below to DateTime.MaxValue, so a blank bound filters nothing out.
                if (this.dteFromDate.BindableValue.ToString().Length == 0)
                {
                    this.FromDate = DateTime.MinValue;
                }
                else
                {
                    this.FromDate = (DateTime)this.dteFromDate.BindableValue;
                }
                if (this.dteToDate.BindableValue.ToString().Length == 0)
                {
                    this.ToDate = DateTime.MaxValue;
                }
                else
                {
                    this.ToDate = (DateTime)this.dteToDate.BindableValue;
                }
                // Convert.ToString turns a null SelectedValue into an empty string, so having no
                // patient chosen gives -1 instead of a failed cast.
                if (Convert.ToString(this.cboPatientSearch.SelectedValue).Length == 0)
                {
                    this.PatientID = -1;
                }
                else
                {
                    this.PatientID = (int)this.cboPatientSearch.SelectedValue;
                }
                // Mirrors the checkbox, which the designer starts checked, so extra fields are
                // excluded unless the user clears it.
                if (this.chkIsExcluded.Checked == true)
                {
                    this.IsExcluded = true;
                }
                else
                {
                    this.IsExcluded = false;
                }
                // The OK button's own DialogResult is Cancel, and the form takes that value before
                // this handler runs. Setting OK once every value is read is what makes the caller
                // see a confirmed dialog; a value that fails to read leaves Cancel.
                this.DialogResult = DialogResult.OK;
            }
            catch (TortaraException error)
            {
                error.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(error);
            }
            catch (SqlException error)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, error));
            }
            catch (Exception error)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, error));
            }
        }

        #endregion
    }
}
