/*
 * Shows a modal registration dialog. It displays system details passed in by the caller, plus a
 * SQL server name read from a stored procedure, and takes a registration key typed by the user.
 * Display fills the labels and then blocks in ShowDialog. While the dialog is open, Register finds
 * the db_version row whose version text equals the displayed app version and sends that row's id
 * and the typed key to an update procedure, reporting the outcome in a message box. Failures are
 * wrapped in TortaraException with this class and method pushed on its call stack. Display
 * rethrows them to its caller, while the click handlers show them through Error.Show.
 */
using System;
using System.Data;
using Solsalio.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using NFForms = Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using System.Windows.Forms;
using System.Threading.Tasks;
using Error = Tortara.Framework.Common.Error;

namespace Solsalio.Client
{
    public partial class Registration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Class name pushed onto TortaraException call stacks, together with each method's
        /// METHOD_NAME.
        /// </summary>
        string CLASS_NAME = "Registration";

        MainForm _mainForm;
        /// <summary>
        /// Holds the caller's form, cast to MainForm. It is assigned in Display before the dialog
        /// opens.
        /// </summary>
        protected MainForm MainSDIForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        public Registration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects the caller to have gathered every displayed value. pAppVersion matters beyond
        /// display, because Register matches it exactly against db_version rows.
        /// </summary>
        public void Display(NFForms.SdiForm SdiForm, string pOSVersion, string pAppVersion, string pServer, 
            string pDatabase, string pValidationKey, string pLastUpdated)
        {
            string METHOD_NAME = "Display()";

            try
            {
                // Casting through object lets any SdiForm be passed. If it is not a MainForm, an
                // InvalidCastException is thrown here and reaches the general catch, so no label
                // is filled and the dialog never opens.
                this.MainSDIForm = (MainForm)(object)SdiForm;

                // Set control values
                this.lblVersionText.Text = pOSVersion;
                // Register later reads this label back as the version to match, so the text must
                // equal a db_version value character for character.
                this.lblAppVersionText.Text = pAppVersion;
                this.lblServerText.Text = pServer;
                this.lblDatabaseText.Text = pDatabase;
                this.lblValidationKeyText.Text = pValidationKey;
                this.lblLastUpdatedText.Text = pLastUpdated;

                // Set the SQL description
                var service = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("SQLServerName_retrieve_p", false)).Result;
                // Only the first row is read. With no rows, the label keeps its empty designer
                // text. Table 0 must exist, or the indexer throws.
                if (service.Tables[0].Rows.Count > 0)
                {
                    this.lblSQLServerName.Text = service.Tables[0].Rows[0]["SQLServerName"].ToString();
                }


                //Set background image
                this.picBackground.BackgroundImage = ResourceManagment.GetImage("SolsalioRegistrationBackground");

                // Blocks until Exit closes the form, so Display returns only after the dialog is
                // dismissed.
                this.ShowDialog();
            }
            catch (TortaraException exception)
            {
                // Adds this frame to the exception's own call stack before passing it up to
                // Display's caller.
                exception.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exception;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                // A failure of Task.Run(...).Result arrives as an AggregateException, so it is
                // wrapped here rather than in the SqlException branch.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnExit_Click()";

            try
            {
                // Closing the modal form ends the ShowDialog call in Display.
                this.Close();
            }
            catch (TortaraException nEx)
            {
                // Event handlers have no caller to rethrow to, so errors are shown to the user
                // here instead.
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException csqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, csqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnRegister_Click()";

            try
            {
                // Validate the app version number
                var service = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("db_version_retrieve_p", false)).Result;

                // Zero acts as the "not found" marker, so only a matching row with a positive id
                // leads to an update.
                int versionRecordId = 0;
                foreach (DataRow row in service.Tables[0].Rows)
                {
                    // Uses an exact, case-sensitive comparison. For example, "5.2.1" matches only
                    // "5.2.1", not "5.2.1 " or "5.2". The first match wins.
                    if (row["version"].ToString().Equals(lblAppVersionText.Text))
                    {
                        // The id of the row we've been looking (needed for the update)
                        versionRecordId = Convert.ToInt32(row["id"]); ;
                        break;
                    }
                }

                // If we have the correct app version, update the db_version table with the new key
                if (versionRecordId>0)
                {
                    // The key is sent exactly as typed, with no trimming or format check in this
                    // method.
                    var registrationKey = this.txtRegistrationKey.Text;

                    // The stored procedure has 3 parameters:
                    //      ID - used to give the row update procedure the desired row to update.
                    //      Registration_key - the new text to update the registration in the selected row (versionRecordId)
                    //      Out parameter, returns 1 or 0 based on if the update statement updated anything,
                    //      1 if it updated a row, 0 if it failed.
                    if (Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("db_version_update_p",
                            versionRecordId, registrationKey, 0)).Result[0].Value) > 0)
                    //1 = SUCCESS, 0 = DB ERROR.
                    {
                        MessageBox.Show("The Registration Key has been updated. Please close your instance " +
                            "of " + "Solsalio" + " and re-login to access the system using the new key.",
                            "Registration Key Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else //DB IS DOWN OR SOMETHING HAPPENED.
                    {
                        MessageBox.Show("There was a problem updating the registry key. Please try again. If this is" +
                            " your second time attempting to update the key, please contact " +
                            "Solsalio" + " Support.", "Error Updating Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    //THERE IS NO MATCHING VERSION NUMBER IN THE DB -- FATAL
                    MessageBox.Show("There is no corresponding record in the database for the current version you are " +
                        "on. Please contact " +
                        "Solsalio" + " Support to resolve this issue.", "No matching Version Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException csqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, csqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }
    }
}
