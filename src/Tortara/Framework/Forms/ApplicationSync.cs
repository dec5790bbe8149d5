/*
 * Maintains per-user credential rows for outside applications in a grid-and-detail edit form built
 * on BaseEditForm, configured here through a columnInfo map and four stored-procedure names.
 * Display shows the form, then InitForm builds the map and fills the user and application combos,
 * RetrieveData loads the rows and InitGrid lays them out. Passwords are kept encrypted in the
 * data. Editing decrypts the current row in place, saving encrypts the password box before the
 * base save, and cancelling rejects all pending dataset changes. Both directions use a key fetched
 * from the server through RemoteServices, passed to the CryptoService routines.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Remote.Client;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Edit form for per-user credentials in outside applications. Each grid column is described by
    /// one columnInfo entry, which ties the column to a dataset field, an edit control and a
    /// stored-procedure parameter.
    /// </summary>
    public class ApplicationSync : BaseEditForm
    {
        #region Control Declarations and Variables

        /// <summary>
        /// Passed with each method name to TortaraException and its call stack, so logged errors
        /// name this form.
        /// </summary>
        private string CLASS_NAME = "ApplicationSync";

        /// <summary>
        /// Member order doubles as the index into columnInfo, so adding or reordering members
        /// changes which slot each column block fills.
        /// </summary>
        private enum gridColumns { colID, colCommonUserID, colCommonUserDisplayID, colCommonUserName, colApplicationTypeID, colApplicationName, colApplicationUserName, colApplicationPassword, colModifiedBy };

        private NLabel lblApplicationType;
        private NSimpleTextBox txtApplicationUserID;
        private NLabel lblApplicationID;
        private NStandardCombo cboCommonUser;
        private NLabel lblCommonUser;
        private NStandardCombo cboApplications;
        private NLabel lblApplicationPassword;
        private NSimpleTextBox txtApplicationPassword;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Builds only the designer controls. The column map, procedures and data are set up later,
        /// when Display calls InitForm and RetrieveData.
        /// </summary>
        public ApplicationSync()
        {
            // The base constructor has already run, so the inherited panels that this method
            // suspends and fills already exist.
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the column map and procedure names, then fills the lookup combos. Display calls
        /// this before RetrieveData, so the select procedure is set before any data is fetched.
        /// </summary>
        protected override void InitForm()
        {
            string METHOD_NAME = "InitForm()";            //used for exception-handling & call-stack loggings

            // Every catch chain in this class follows one pattern. A TortaraException gets this
            // class and method pushed onto its call stack, and any other exception is wrapped in a
            // new TortaraException that names them. Here the result is rethrown to the caller.
            try
            {
                groupByRow1.Visible = false;

                // The same save procedure is used for insert and update. Whether a row is new is
                // decided by @id.
                commandObjects.cmdSelectProc = "common_application_sync_retrieve_p";
                commandObjects.cmdInsertProc = "common_application_sync_save_p";
                commandObjects.cmdUpdateProc = "common_application_sync_save_p";
                commandObjects.cmdDeleteProc = "common_application_sync_delete_p";

                // Must equal the number of gridColumns members (9). A smaller value makes the
                // indexed writes below throw.
                gridColumnCount = 9;

                // The blocks below fill the slots in a different order from the enum, with the
                // application columns before the user ones. Each write goes by enum index, so the
                // order of the blocks has no effect.
                columnInfo = new ColumnInfo[gridColumnCount];

                //The ID
                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                // This is the only column marked as primary key, and the only block that assigns
                // columnAutoIncrement.
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                // Visible columns get display indexes 1 to 3. Most hidden ones, including this
                // one, use 0 and zero widths.
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                // InputOutput lets the save procedure hand back the id it assigns to a newly
                // inserted row.
                columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                // Size 0 for an Int parameter, as with @modified_by. The two VarChar parameters
                // are the ones given a length of 500.
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                // Save indexes 1 to 6 give the parameter order for the save procedure. Delete
                // indexes 1 and 2 pick @id and @modified_by for the delete procedure, and 0 leaves
                // a column out.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1; // from procedure  @id   
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1; // from procedure  @id               

				// The Application Name/Type
				columnInfo[(int)gridColumns.colApplicationTypeID].columnDBName = "application_type_id";
				// Hidden key behind the Application column. The grid shows the combo text, while
				// this column holds the selected id that is saved.
				columnInfo[(int)gridColumns.colApplicationTypeID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colApplicationTypeID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colApplicationTypeID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colApplicationTypeID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colApplicationTypeID].columnLabel = "Application Type ID";
				columnInfo[(int)gridColumns.colApplicationTypeID].columnVisible = false;
				columnInfo[(int)gridColumns.colApplicationTypeID].bindableControl = cboApplications;
				columnInfo[(int)gridColumns.colApplicationTypeID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colApplicationTypeID].bindableDBParameter = "@application_type_id";
				columnInfo[(int)gridColumns.colApplicationTypeID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colApplicationTypeID].parameterSize = 10;
				columnInfo[(int)gridColumns.colApplicationTypeID].parameterType = SqlDbType.Int;
				// Second in the save procedure's parameter list, right after @id.
				columnInfo[(int)gridColumns.colApplicationTypeID].columnSaveIndex = 2; // from procedure     
                columnInfo[(int)gridColumns.colApplicationTypeID].columnDeleteIndex = 0; 

				// Shares cboApplications with the block above. The id goes to the procedure
				// through SelectedValue, and the name shown in the grid comes from Text.
				columnInfo[(int)gridColumns.colApplicationName].columnDBName = "application_name";
				columnInfo[(int)gridColumns.colApplicationName].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colApplicationName].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colApplicationName].columnDisplayWidth = 0;
				// Visible grid widths add up to 100 percent: Application 25, User 25 and
				// Application User ID 50. The password column's 25 is left out of that sum because
				// the column is hidden.
				columnInfo[(int)gridColumns.colApplicationName].columnDisplayWidthPercent = 25;
				columnInfo[(int)gridColumns.colApplicationName].columnLabel = "Application";
				columnInfo[(int)gridColumns.colApplicationName].columnVisible = true;
				// Display-only column bound to the combo text. With a null parameter it is shown
				// in the grid but never sent to a procedure.
				columnInfo[(int)gridColumns.colApplicationName].bindableControl = cboApplications;
				columnInfo[(int)gridColumns.colApplicationName].bindableProperty = "Text";
				// No parameter, so the parameterType given for this column is not used when
				// saving.
				columnInfo[(int)gridColumns.colApplicationName].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colApplicationName].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colApplicationName].parameterSize = 0;
				columnInfo[(int)gridColumns.colApplicationName].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colApplicationName].columnSaveIndex = 0; // from procedure     
				columnInfo[(int)gridColumns.colApplicationName].columnDeleteIndex = 0;


				// User ID
				columnInfo[(int)gridColumns.colCommonUserID].columnDBName = "common_user_id";
                columnInfo[(int)gridColumns.colCommonUserID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCommonUserID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCommonUserID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCommonUserID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCommonUserID].columnLabel = "Common User ID";
                columnInfo[(int)gridColumns.colCommonUserID].columnVisible = false;
                columnInfo[(int)gridColumns.colCommonUserID].bindableControl = cboCommonUser;
                columnInfo[(int)gridColumns.colCommonUserID].bindableProperty = "SelectedValue";
                // Supplies the user half of the user-and-application pair that ValidateDetails
                // checks against existing rows.
                columnInfo[(int)gridColumns.colCommonUserID].bindableDBParameter = "@common_user_id";
                columnInfo[(int)gridColumns.colCommonUserID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCommonUserID].parameterSize = 10;
                columnInfo[(int)gridColumns.colCommonUserID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colCommonUserID].columnSaveIndex = 3; // from procedure     
                columnInfo[(int)gridColumns.colCommonUserID].columnDeleteIndex = 0; 
 
				// User Name
				columnInfo[(int)gridColumns.colCommonUserName].columnDBName = "common_user_name";
				columnInfo[(int)gridColumns.colCommonUserName].columnPrimaryKey = false;
				// Display index 2 places the User column after Application and before Application
				// User ID.
				columnInfo[(int)gridColumns.colCommonUserName].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colCommonUserName].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colCommonUserName].columnDisplayWidthPercent = 25;
				columnInfo[(int)gridColumns.colCommonUserName].columnLabel = "User";
				columnInfo[(int)gridColumns.colCommonUserName].columnVisible = true;
				columnInfo[(int)gridColumns.colCommonUserName].bindableControl = cboCommonUser;
				columnInfo[(int)gridColumns.colCommonUserName].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colCommonUserName].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colCommonUserName].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCommonUserName].parameterSize = 0;
				columnInfo[(int)gridColumns.colCommonUserName].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colCommonUserName].columnSaveIndex = 0; // from procedure     
				columnInfo[(int)gridColumns.colCommonUserName].columnDeleteIndex = 0;

				// Filled from the select result only: it has no bound control and no parameter.
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnDBName = "common_user_display_id";
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnLabel = "User DisplayID";
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnVisible = false;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].bindableControl = null;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].bindableProperty = "";
				columnInfo[(int)gridColumns.colCommonUserDisplayID].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].parameterSize = 0;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnSaveIndex = 0; // from procedure     
				columnInfo[(int)gridColumns.colCommonUserDisplayID].columnDeleteIndex = 0;


				// Application User ID
				columnInfo[(int)gridColumns.colApplicationUserName].columnDBName = "application_user_id";
                columnInfo[(int)gridColumns.colApplicationUserName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colApplicationUserName].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colApplicationUserName].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colApplicationUserName].columnDisplayWidthPercent = 50;
                columnInfo[(int)gridColumns.colApplicationUserName].columnLabel = "Application User ID";
                columnInfo[(int)gridColumns.colApplicationUserName].columnVisible = true;
                columnInfo[(int)gridColumns.colApplicationUserName].bindableControl = txtApplicationUserID;
                columnInfo[(int)gridColumns.colApplicationUserName].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colApplicationUserName].bindableDBParameter = "@application_user_ID";
                columnInfo[(int)gridColumns.colApplicationUserName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colApplicationUserName].parameterSize = 500;
                columnInfo[(int)gridColumns.colApplicationUserName].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colApplicationUserName].columnSaveIndex = 4; 
                columnInfo[(int)gridColumns.colApplicationUserName].columnDeleteIndex = 0; 

                // Application Password
                columnInfo[(int)gridColumns.colApplicationPassword].columnDBName = "application_password";
                columnInfo[(int)gridColumns.colApplicationPassword].columnPrimaryKey = false;
                // Display index 3 is also used by the Application User ID column. This one is
                // hidden, so only one visible column sits at 3.
                columnInfo[(int)gridColumns.colApplicationPassword].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colApplicationPassword].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colApplicationPassword].columnDisplayWidthPercent = 25;
                columnInfo[(int)gridColumns.colApplicationPassword].columnLabel = "Application Password";
                // Kept out of the grid. In the detail panel the box masks the value with '*'.
                columnInfo[(int)gridColumns.colApplicationPassword].columnVisible = false;
                columnInfo[(int)gridColumns.colApplicationPassword].bindableControl = txtApplicationPassword;
                columnInfo[(int)gridColumns.colApplicationPassword].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colApplicationPassword].bindableDBParameter = "@application_password";
                columnInfo[(int)gridColumns.colApplicationPassword].parameterDirection = ParameterDirection.Input;
                // Sent as 500-character VarChar, so the encrypted form of the password must fit in
                // that length, not just the typed text.
                columnInfo[(int)gridColumns.colApplicationPassword].parameterSize = 500;
                columnInfo[(int)gridColumns.colApplicationPassword].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colApplicationPassword].columnSaveIndex = 5; // from procedure     
                columnInfo[(int)gridColumns.colApplicationPassword].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                // Bound to the signed-in user's id, so every save and delete records who made the
                // change.
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 0;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                // Last in the save order. The full list is @id, @application_type_id,
                // @common_user_id, @application_user_ID, @application_password, @modified_by.
                // Delete index 2 makes it the second and last delete parameter, after @id.
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 6; // from procedure     
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;

                // columnInfo is fully populated before the base initialisation runs.
                base.InitForm();

                // Load Lookup Lists here
                LoadListsAndCombos();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
        }

        /// <summary>
        /// Decrypts the stored password first, so the edit starts from the readable value instead
        /// of ciphertext.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEdit_Click";
            try
            {
                // If fetching the key or decrypting throws, the base edit handler is skipped and
                // the error is shown. The row is left unchanged because the write-back had not
                // happened yet.
                decryptPassword();

                base.btnEdit_Click(sender, e);

                // Focus moves only if the base edit handler did not throw. Any error is shown to
                // the operator, not rethrown.
                txtApplicationUserID.Focus();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                Error.Show(nEx);
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                Error.Show(nEx);
            }
        }

        /// <summary>
        /// Replaces the ciphertext in the current row with the plaintext. This marks the row as
        /// changed in the dataset until it is saved or its changes are rejected.
        /// </summary>
        private void decryptPassword()
        {
            string METHOD_NAME = "decryptPassword";
            try
            {
                // The key is fetched from the server on every call and is not cached. A failure to
                // get it surfaces as a wrapped exception.
                byte[] key = RemoteServices.GetEncryptionKey(MainSDIForm.Server);
                // A DBNull password becomes an empty string through ToString before decryption.
                string values = CryptoService.Decrypt(key, currentRowView.Row["application_password"].ToString());
                // Decrypt takes the key first and the ciphertext second, the same order that
                // encryptPassword passes to Encrypt. If currentRowView is null, the row lookup
                // throws and is wrapped by the general catch below.
                currentRowView.Row["application_password"] = values;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
        }

        /// <summary>
        /// Runs the base cancel first, then discards all pending dataset changes. This puts back
        /// the ciphertext that decryptPassword overwrote during editing.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";
            try
            {
                base.btnCancel_Click(sender, e);

                // DataSet.RejectChanges rolls every table and row back to its last accepted
                // values. Other unsaved edits in the dataset are dropped too, not only the
                // decrypted password.
                dataSet.RejectChanges();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                Error.Show(nEx);
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                Error.Show(nEx);
            }
        }

        /// <summary>
        /// Returns true when no existing row matches, including when the table is empty. It stops
        /// at the first conflict and shows only one message.
        /// </summary>
        private bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails";
            try
            {
                bool passed = true;
                // Only the first table is checked. Each row is compared with the current combo and
                // text box values, not with other rows.
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    // object.Equals compares boxed values, so the combo's SelectedValue must have
                    // the same runtime type as the column value to count as a match.
                    if (object.Equals(dataRow["common_user_id"], cboCommonUser.SelectedValue) && object.Equals(dataRow["application_type_id"], cboApplications.SelectedValue))
                    {
                        // The pair check comes first, so a row that matches both the pair and the
                        // user id produces only this message.
                        MessageBox.Show("This user already has a user name and password for the selected application!",
                            "User already exists!", MessageBoxButtons.OK);
                        passed = false;
                        break;
                    }

                    // Exact, case-sensitive text match against every row, including the row being
                    // edited.
                    if (dataRow["application_user_id"].ToString() == txtApplicationUserID.Text)
                    {
                        // Also reached when both sides are empty: a DBNull application_user_id
                        // gives an empty string, which equals an empty text box.
                        MessageBox.Show("This user name is already defined!  Please edit existing row or modify the Application User Name!", "User already exists");
                        passed = false;
                        break;
                    }
                }
                // A false result means a message has already been shown, so a caller has no
                // conflict left to report.
                return passed;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                // The plaintext is kept so it can be put back if the base save stops on a missing
                // required field. Otherwise the box would keep ciphertext, and the next save would
                // encrypt it a second time.
                string password = txtApplicationPassword.Text;
                // A blank or whitespace-only password blocks the save. A non-blank password is
                // encrypted untrimmed, with its spaces kept.
                if (password.Trim().Length > 0)
                {
                    // Encrypting before the base save means the box already holds ciphertext when
                    // the save runs.
                    encryptPassword();
                    base.btnSave_Click(sender, e);
                    // requiredFieldIsNull is read right after the base save, so it reflects that
                    // save's required-field check. When it is false, the box keeps the ciphertext.
                    if (requiredFieldIsNull)
                    {
                        txtApplicationPassword.Text = password;
                    }
                }
                else
                {
                    MessageBox.Show("You must enter a password for this user", "Please enter a password");
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                Error.Show(nEx);
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                Error.Show(nEx);
            }
        }

        /// <summary>
        /// Overwrites the text box with ciphertext, using the same server key that decryptPassword
        /// uses.
        /// </summary>
        private void encryptPassword()
        {
            string METHOD_NAME = "encryptPassword";
            try
            {
                // Same call as in decryptPassword, so each direction uses whatever key the server
                // returns at the time of that call.
                byte[] key = RemoteServices.GetEncryptionKey(MainSDIForm.Server);
                string values = CryptoService.Encrypt(key, txtApplicationPassword.Text);
                txtApplicationPassword.Text = values;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
        }

        /// <summary>
        /// Both combos bind id as the value and a text column for display. Users are limited to
        /// rows where active_user = 1.
        /// </summary>
        public void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";

            try
            {
                // Application Name
                CommonMethods.FillBoundCombo(MainSDIForm.Server,
                    "id",
                    "description",
                    "common_applications_t",
                    cboApplications, null, false, false);

                // Load Users
                CommonMethods.FillBoundCombo(MainSDIForm.Server,
                    "id",
                    "full_name",
                    "common_user_profile_v",
                    cboCommonUser, " active_user = 1", false, false);
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
        }

        /// <summary>
        /// The main panel stays hidden while the form loads, and the finally block shows it again
        /// even if loading fails. Order matters: InitForm sets the procedures, RetrieveData uses
        /// them, and InitGrid lays out the data that was retrieved.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                pnlMain.Visible = false;
                // Show comes before InitForm, so the window appears with its main panel hidden
                // while the rest of the sequence runs.
                this.Show();
                // Calling Display again repeats the whole sequence, which rebuilds columnInfo and
                // refills both combos from the server.
                this.InitForm();
                this.RetrieveData();
                this.InitGrid();
                // Only this overload calls cmPositionChanged after the grid is built. The object[]
                // overload does not.
                cmPositionChanged();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Same load sequence as the string overload, but without the final cmPositionChanged call.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                pnlMain.Visible = false;
                this.Show();
                this.InitForm();
                this.RetrieveData();
                this.InitGrid();
            }
            catch (TortaraException nEx)
            {
                // As in the string overload, errors go back to the caller wrapped, not shown here.
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, SqlEx);
                throw nEx;
            }
            catch (Exception ex)
            {
                TortaraException nEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nEx;
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Attached to the inherited lblPatientInfo's Click in InitializeComponent. With an empty
        /// body, a click has no effect.
        /// </summary>
        private void lblPatientInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attached to pnlGrid's Paint in InitializeComponent. The body is empty, so it adds
        /// nothing to the panel's own painting.
        /// </summary>
        private void pnlGrid_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, not from the finalizer. The
        /// base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the detail panel. The four label-and-input pairs go into pnlDetails, with
        /// labels at x 25 and 423 and inputs at 94 and 544. Tab order runs 0 to 7, from Application
        /// through Application Password, and each input names its label through AssociatedLabel.
        /// Both combos use DropDownList, so only listed items can be chosen. The inherited panels
        /// are suspended first and resumed at the end, so the changes are laid out together.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblApplicationType = new Tortara.Framework.Controls.NLabel();
            this.cboApplications = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCommonUser = new Tortara.Framework.Controls.NLabel();
            this.cboCommonUser = new Tortara.Framework.Controls.NStandardCombo();
            this.lblApplicationID = new Tortara.Framework.Controls.NLabel();
            this.txtApplicationUserID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblApplicationPassword = new Tortara.Framework.Controls.NLabel();
            this.txtApplicationPassword = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(8, 11);
            this.pnlGrid.Size = new System.Drawing.Size(768, 322);
            this.pnlGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlGrid_Paint);
            this.pnlGrid.Controls.SetChildIndex(this.grdDetails, 0);
            this.pnlGrid.Controls.SetChildIndex(this.pnlTop, 0);
            // 
            // grdDetails
            // 
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.Size = new System.Drawing.Size(768, 322);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(768, 10);
            this.pnlTop.Visible = false;
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.Size = new System.Drawing.Size(482, 10);
            this.lblPatientInfo.Click += new System.EventHandler(this.lblPatientInfo_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.txtApplicationPassword);
            this.pnlDetails.Controls.Add(this.lblApplicationPassword);
            this.pnlDetails.Controls.Add(this.txtApplicationUserID);
            this.pnlDetails.Controls.Add(this.lblApplicationID);
            this.pnlDetails.Controls.Add(this.cboCommonUser);
            this.pnlDetails.Controls.Add(this.lblCommonUser);
            this.pnlDetails.Controls.Add(this.cboApplications);
            this.pnlDetails.Controls.Add(this.lblApplicationType);
            this.pnlDetails.Size = new System.Drawing.Size(768, 80);
            this.pnlDetails.Location = new System.Drawing.Point(8, 370);
            // 
            // lblApplicationType
            // 
            this.lblApplicationType.AssociatedLabel = null;
            this.lblApplicationType.AutoSize = true;
            this.lblApplicationType.IsDataLabel = false;
            this.lblApplicationType.Location = new System.Drawing.Point(25, 19);
            this.lblApplicationType.Name = "lblApplicationType";
            this.lblApplicationType.Required = false;
            this.lblApplicationType.Size = new System.Drawing.Size(62, 13);
            this.lblApplicationType.TabIndex = 0;
            this.lblApplicationType.Text = "Application:";
            // 
            // cboApplications
            // 
            this.cboApplications.AssociatedLabel = this.lblApplicationType;
            this.cboApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplications.FormattingEnabled = true;
            this.cboApplications.IsDirty = false;
            this.cboApplications.Location = new System.Drawing.Point(94, 16);
            this.cboApplications.Name = "cboApplications";
            this.cboApplications.Required = false;
            this.cboApplications.Size = new System.Drawing.Size(193, 21);
            this.cboApplications.TabIndex = 1;
            // 
            // lblCommonUser
            // 
            this.lblCommonUser.AssociatedLabel = null;
            this.lblCommonUser.AutoSize = true;
            this.lblCommonUser.IsDataLabel = false;
            this.lblCommonUser.Location = new System.Drawing.Point(25, 46);
            this.lblCommonUser.Name = "lblCommonUser";
            this.lblCommonUser.Required = false;
            this.lblCommonUser.Size = new System.Drawing.Size(32, 13);
            this.lblCommonUser.TabIndex = 2;
            this.lblCommonUser.Text = "User:";
            // 
            // cboCommonUser
            // 
            this.cboCommonUser.AssociatedLabel = this.lblCommonUser;
            this.cboCommonUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommonUser.FormattingEnabled = true;
            this.cboCommonUser.IsDirty = false;
            this.cboCommonUser.Location = new System.Drawing.Point(94, 43);
            this.cboCommonUser.Name = "cboCommonUser";
            this.cboCommonUser.Required = false;
            this.cboCommonUser.Size = new System.Drawing.Size(193, 21);
            this.cboCommonUser.TabIndex = 3;
            // 
            // lblApplicationID
            // 
            this.lblApplicationID.AssociatedLabel = null;
            this.lblApplicationID.AutoSize = true;
            this.lblApplicationID.IsDataLabel = false;
            this.lblApplicationID.Location = new System.Drawing.Point(423, 19);
            this.lblApplicationID.Name = "lblApplicationID";
            this.lblApplicationID.Required = false;
            this.lblApplicationID.Size = new System.Drawing.Size(76, 13);
            this.lblApplicationID.TabIndex = 4;
            this.lblApplicationID.Text = "Application ID:";
            // 
            // txtApplicationUserID
            // 
            this.txtApplicationUserID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApplicationUserID.AssociatedLabel = this.lblApplicationID;
            this.txtApplicationUserID.HiddenText = "";
            this.txtApplicationUserID.IsDirty = false;
            this.txtApplicationUserID.Location = new System.Drawing.Point(544, 16);
            this.txtApplicationUserID.Name = "txtApplicationUserID";
            this.txtApplicationUserID.Required = false;
            this.txtApplicationUserID.ShowCutCopyPasteContextMenu = false;
            this.txtApplicationUserID.Size = new System.Drawing.Size(163, 19);
            this.txtApplicationUserID.TabIndex = 5;
            this.txtApplicationUserID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TYPE_NORMAL;
            this.txtApplicationUserID.UnderlineYOffset = 0;
            // 
            // lblApplicationPassword
            // 
            this.lblApplicationPassword.AssociatedLabel = null;
            this.lblApplicationPassword.AutoSize = true;
            this.lblApplicationPassword.IsDataLabel = false;
            this.lblApplicationPassword.Location = new System.Drawing.Point(423, 46);
            this.lblApplicationPassword.Name = "lblApplicationPassword";
            this.lblApplicationPassword.Required = false;
            this.lblApplicationPassword.Size = new System.Drawing.Size(111, 13);
            this.lblApplicationPassword.TabIndex = 6;
            this.lblApplicationPassword.Text = "Application Password:";
            // 
            // txtApplicationPassword
            // 
            this.txtApplicationPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApplicationPassword.AssociatedLabel = this.lblApplicationPassword;
            this.txtApplicationPassword.HiddenText = "";
            this.txtApplicationPassword.IsDirty = false;
            this.txtApplicationPassword.Location = new System.Drawing.Point(544, 43);
            this.txtApplicationPassword.Name = "txtApplicationPassword";
            this.txtApplicationPassword.PasswordChar = '*';
            this.txtApplicationPassword.Required = false;
            this.txtApplicationPassword.ShowCutCopyPasteContextMenu = false;
            this.txtApplicationPassword.Size = new System.Drawing.Size(163, 19);
            this.txtApplicationPassword.TabIndex = 7;
            this.txtApplicationPassword.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TYPE_NORMAL;
            this.txtApplicationPassword.UnderlineYOffset = 0;
            // 
            // ApplicationSync
            // 
            this.Name = "ApplicationSync";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
