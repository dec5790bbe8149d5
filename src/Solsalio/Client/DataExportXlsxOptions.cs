/*
 * Edits an export OutputOptions object in a modal dialog. The constructor adopts the caller's
 * options instance, or keeps a fresh default, and stamps the template id on it. It then loads the
 * subtype list from the server and copies the option values into the controls. The Save click
 * copies the control values back into that same instance, and the OK dialog result then closes the
 * form, so the caller reads the public options field afterwards. Every method wraps failures in a
 * TortaraException tagged with this class name.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client
{
    public partial class DataExportXlsxOptions : Form
    {
        #region Private Fields
        /// <summary>
        /// Server that InitControls passes to the combo fill; it must be set before InitControls
        /// runs.
        /// </summary>
        private string remoteServer = "";
        /// <summary>
        /// Pushed with a method name onto each TortaraException's call stack.
        /// </summary>
        private string CLASS_NAME = "DataExportXlsxOptions";
        #endregion Private Fields

        #region Public Fields
        /// <summary>
        /// Result holder the caller reads after the dialog closes. Cancel skips the Save handler,
        /// so only SourceId changes in that case.
        /// </summary>
        public Tortara.Framework.WebAPI.Shared.DataExport.OutputOptions options = new Tortara.Framework.WebAPI.Shared.DataExport.OutputOptions();
        #endregion Public Fields

        #region Constructors

        public DataExportXlsxOptions()
        {
        }

        public DataExportXlsxOptions(string sdiServer, Tortara.Framework.WebAPI.Shared.DataExport.OutputOptions outputOptions, int templateId)
        {
            string strMethodName = "CustomerProfileForm";
            try
            {
                InitializeComponent();

                if (outputOptions != null)
                {
                    // The passed instance is kept rather than copied, so edits made by Save land
                    // directly in the caller's options.
                    options = outputOptions;
                }
                // Set whether or not outputOptions was null, so even a default options object
                // carries the template id.
                options.SourceId = templateId;

                this.remoteServer = sdiServer;

                // Must come after InitializeComponent, which creates the controls, and after
                // options and remoteServer are assigned, since InitControls reads both.
                InitControls();
            }
            catch (TortaraException ex)
            {
                // Exceptions that are already TortaraException get this class and method added to
                // their call stack and are rethrown. Any other exception is wrapped in a new one
                // with an empty message.
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, exception);
            }
        }
        #endregion Constructors

        #region Private Methods

        private void InitControls()
        {
            string strMethodName = "LoadData";
            try
            {
                // The list is filled before any SelectedValue is assigned below, because a bound
                // combo can only select a value that is already in its list.
                CommonMethods.FillBoundCombo(
                    cboDefaultSubtype,
                    remoteServer,
                    "document_subtypes_retrieve_p",
                    "description",
                    "id",
                    false,
                    true,
                    true,
                    9000);

                if (options != null)
                {
                    chkIncludeColumnHeader.Checked = options.IncludeColumnHeader;
                    chkAppendDate.Checked = options.AppendDate;
                    chkAppendTime.Checked = options.AppendTime;
                    chkPrependDate.Checked = options.PrependDate;
                    chkPrependTime.Checked = options.PrependTime;
                    // Zero means no default subtype, so the combo keeps whatever initial selection
                    // the fill left.
                    if (options.DefaultDocumentSubtypeId != 0)
                    {
                        cboDefaultSubtype.SelectedValue = options.DefaultDocumentSubtypeId;
                    }
                    else
                    {
                        options.DefaultDocumentSubtypeId = 0;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, exception);
            }
        }

        #endregion Private Methods

        #region Event Handlers


        /// <summary>
        /// Runs before the form closes, because btnSave carries DialogResult.OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnSave_Click";
            try
            {
                options.IncludeColumnHeader = chkIncludeColumnHeader.Checked;
                options.AppendDate = chkAppendDate.Checked;
                options.AppendTime = chkAppendTime.Checked;
                options.PrependDate = chkPrependDate.Checked;
                options.PrependTime = chkPrependTime.Checked;
                // A DBNull selection is stored as 0, which InitControls reads back as no default.
                // For example, a selected id of 7 is saved as 7 and reselected on the next open.
                if (cboDefaultSubtype.SelectedValue != DBNull.Value)
                {
                    options.DefaultDocumentSubtypeId = Convert.ToInt32(cboDefaultSubtype.SelectedValue);
                }
                else
                {
                    options.DefaultDocumentSubtypeId = 0;
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, exception);
            }
        }
        #endregion Event Handlers

    }
}
