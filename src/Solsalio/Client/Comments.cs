/*
 * Shows a patient's comments in a grid, with a detail panel for adding or editing one comment, and
 * can narrow both to one or two comment types. InitForm describes each of the 13 grid columns to
 * the base form: the database column, the bound control, the stored-procedure parameter and the
 * save slot. It then loads the comment-type combo. Display and RefreshScreen choose the patient,
 * and Display also sets the type filter held in comment_type_id1 and comment_type_id2. Those two
 * fields shape the combo list and the four-value argument array passed to RetrieveData. Display
 * has to set them before it calls InitForm, and after a successful save the grid is fetched again
 * with the same filter.
 */
#region Namespaces

#region Using Directives

using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

using Xceed.Grid;

#endregion

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Hands the base form a columnInfo description in InitForm and then relies on the base
    /// RetrieveData, InitGrid, RefreshScreen and button handlers. On top of those, this class adds
    /// the comment-type filter and the choice of patient.
    /// </summary>
    public class Comments : BaseNewEditForm
    {
        #region Fields and Properties

        private NPanel pnlTopUnder;
        private NPanel pnlBottom;
        private NSimpleTextBox txtComment;
        private NLabel lblComment;
        private NPanel pnlRight;
        /// <summary>
        /// Filled through binding from the entered_by_display_id column, so the detail panel shows
        /// who entered the selected comment.
        /// </summary>
        private NLabel lblEnteredByUser;
        private NLabel lblEnteredBy;
        private NPanel pnlLeft;
        private NLabel lblCommentType;
        /// <summary>
        /// Filled from the code table in LoadListsAndCombos and possibly narrowed to the filter
        /// types. It is required, and btnEdit_Click disables it.
        /// </summary>
        private NStandardCombo cboCommentType;
        /// <summary>
        /// Filled through binding from the hidden mod_by_user_name column.
        /// </summary>
        private NLabel lblModifiedBy;
        private NLabel lblModified;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// The comment type the form is limited to, where 0 means no first filter. Only Display
        /// assigns it, and only when arguments[0] and arguments[1] are both given, so a later
        /// Display call without them keeps the earlier value.
        /// </summary>
        private int comment_type_id1;
		/// <summary>
		/// An optional second comment type taken from arguments[2], where 0 means none. When
		/// comment_type_id1 is 0 it still narrows the retrieve but not the combo, because
		/// LoadListsAndCombos filters only on a nonzero comment_type_id1.
		/// </summary>
		private int comment_type_id2;
        /// <summary>
        /// Pushed onto, or stored in, every TortaraException raised here, together with each
        /// method's FUNCTION_NAME.
        /// </summary>
        private string CLASS_NAME = "Comments";

        #region enums

        /// <summary>
        /// Each member's value is its slot in columnInfo, so this order must match the 13 entries
        /// InitForm fills and the gridColumnCount of 13. The value of colComment (4) is also reused
        /// as a save index.
        /// </summary>
        private enum gridColumns{
            colID,
            colCommentType,
            colPatientID,
            colCommentDate,
            colComment,
            colModifiedBy,
            colPatientName,
            colModifiedByDisplayID,
            colModifiedByUserName,
            colDisplayID,
            colCommentTypeDesc,
            colEnteredBy,
            colEnteredByDisplayID
        }

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Comments()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
        }

        /// <summary>
        /// Initializes all bindable controls
        /// </summary>
        protected override void InitForm()
        {
            // Each method keeps its own name in a local so that errors record both this class and
            // the method.
            string FUNCTION_NAME = "InitForm()";

            try
            {
                IsPatientAware = true;
                this.groupByRow1.Visible = false;

                // Set Procedures
                this.commandObjects.cmdSelectProc = "common_retrieve_comment_p";
                // New and edited comments go to the same procedure. The id parameter is
                // InputOutput, so ADO.NET reads its value back after the call.
                this.commandObjects.cmdInsertProc = "common_insert_comment_p";
                this.commandObjects.cmdUpdateProc = "common_insert_comment_p";

                // Set array length
                this.gridColumnCount = 13;

                // Initialize Column Objects
                this.columnInfo = new ColumnInfo[gridColumnCount];

                // Primary Key
                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                // The id is the hidden primary key, flagged auto-increment, with width 0 so it
                // never takes space in the grid.
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@comment_id";
                columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colID].parameterSize = 4;
                columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                // Save indexes set each parameter's place in the save call: comment type 1,
                // patient 2, comment text 3, modified by 4, date 5, id 6, entered by 7. Every
                // column left at save index 0 also has an empty parameter name.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 6;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 0;

                // Comment Type
                columnInfo[(int)gridColumns.colCommentType].columnDBName = "comment_type";
                columnInfo[(int)gridColumns.colCommentType].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCommentType].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colCommentType].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCommentType].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCommentType].columnLabel = "Comment Type";
                // Hidden in the grid, where the comment_type_description column shows instead. The
                // value moves in and out through the combo's SelectedValue.
                columnInfo[(int)gridColumns.colCommentType].columnVisible = false;
                columnInfo[(int)gridColumns.colCommentType].bindableControl = cboCommentType;
                columnInfo[(int)gridColumns.colCommentType].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colCommentType].bindableDBParameter = "@comment_type_id";
                columnInfo[(int)gridColumns.colCommentType].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCommentType].parameterSize = 0;
                // Sent as TinyInt, so any type ID coming from the combo must fall in the range 0
                // to 255.
                columnInfo[(int)gridColumns.colCommentType].parameterType = SqlDbType.TinyInt;
                columnInfo[(int)gridColumns.colCommentType].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colCommentType].columnDeleteIndex = 0;

                // PatientID
                columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
                columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
                columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
                // Bound to the base form's patient ID text box, so a saved comment carries
                // whatever patient that box holds.
                columnInfo[(int)gridColumns.colPatientID].bindableControl = this.txtBasePatientID;
                columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
                columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientID].parameterSize = 0;
                columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 0;

                // Comment Date
                columnInfo[(int)gridColumns.colCommentDate].columnDBName = "comment_date";
                columnInfo[(int)gridColumns.colCommentDate].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCommentDate].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colCommentDate].columnDisplayWidth = 70;
                columnInfo[(int)gridColumns.colCommentDate].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCommentDate].columnLabel = "Date";
                columnInfo[(int)gridColumns.colCommentDate].columnVisible = true;
                // No control is bound, so nothing in the detail panel edits the date, though it is
                // still passed as @comment_date at save slot 5.
                columnInfo[(int)gridColumns.colCommentDate].bindableControl = null;
                columnInfo[(int)gridColumns.colCommentDate].bindableProperty = "";
                columnInfo[(int)gridColumns.colCommentDate].bindableDBParameter = "@comment_date";
                columnInfo[(int)gridColumns.colCommentDate].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCommentDate].parameterSize = 20;
                columnInfo[(int)gridColumns.colCommentDate].parameterType = SqlDbType.DateTime;
                columnInfo[(int)gridColumns.colCommentDate].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colCommentDate].columnDeleteIndex = 0;

                // Comment
                columnInfo[(int)gridColumns.colComment].columnDBName = "comment";
                columnInfo[(int)gridColumns.colComment].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colComment].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colComment].columnDisplayWidth = 300;
                // The widest column at 300, and the only one with a nonzero width percent.
                columnInfo[(int)gridColumns.colComment].columnDisplayWidthPercent = 100;
                columnInfo[(int)gridColumns.colComment].columnLabel = "Comment";
                columnInfo[(int)gridColumns.colComment].columnVisible = true;
                columnInfo[(int)gridColumns.colComment].bindableControl = txtComment;
                columnInfo[(int)gridColumns.colComment].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colComment].bindableDBParameter = "@comment_text";
                columnInfo[(int)gridColumns.colComment].parameterDirection = ParameterDirection.Input;
                // 2000 matches txtComment.MaxLength.
                columnInfo[(int)gridColumns.colComment].parameterSize = 2000;
                columnInfo[(int)gridColumns.colComment].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colComment].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colComment].columnDeleteIndex = 0;

                // Modified By
                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = null;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@user_id";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 4;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                // Special type 1 is paired with a default of the signed-in user's ID. The
                // entered_by column uses the same pair.
                columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                // This cast throws InvalidCastException if appObject is not an App, and the
                // catch-all below wraps it. The user ID is read again on every InitForm call,
                // including each call from Display.
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = ((App)MainSDIForm.appObject).UserID.ToString();
                // (int)gridColumns.colComment is 4 because colComment is the fifth enum member, so
                // @user_id takes save slot 4, between the comment text at 3 and the date at 5.
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = (int)gridColumns.colComment;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;

                // Patient Name
                columnInfo[(int)gridColumns.colPatientName].columnDBName = "patient_name";
                columnInfo[(int)gridColumns.colPatientName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPatientName].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colPatientName].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPatientName].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPatientName].columnLabel = "Pt Name";
                columnInfo[(int)gridColumns.colPatientName].columnVisible = false;
                columnInfo[(int)gridColumns.colPatientName].bindableControl = null;
                columnInfo[(int)gridColumns.colPatientName].bindableProperty = "";
                // With no parameter name and save index 0, patient_name is only carried in the
                // retrieved rows and is hidden in the grid.
                columnInfo[(int)gridColumns.colPatientName].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colPatientName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientName].parameterSize = 100;
                columnInfo[(int)gridColumns.colPatientName].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colPatientName].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colPatientName].columnDeleteIndex = 0;

                // Modified By Display ID
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDBName = "mod_by_display_id";
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].bindableControl = null;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].bindableProperty = "";
                columnInfo[(int)gridColumns.colModifiedByDisplayID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colModifiedByDisplayID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].parameterSize = 20;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDeleteIndex = 0;

                // Modified By User Name
                columnInfo[(int)gridColumns.colModifiedByUserName].columnDBName = "mod_by_user_name";
                columnInfo[(int)gridColumns.colModifiedByUserName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedByUserName].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedByUserName].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedByUserName].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedByUserName].columnLabel = "Modified By User Name";
                columnInfo[(int)gridColumns.colModifiedByUserName].columnVisible = false;
                // Hidden in the grid but bound to lblModifiedBy, so the detail panel shows who
                // last changed the selected comment.
                columnInfo[(int)gridColumns.colModifiedByUserName].bindableControl = lblModifiedBy;
                columnInfo[(int)gridColumns.colModifiedByUserName].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedByUserName].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colModifiedByUserName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedByUserName].parameterSize = 100;
                columnInfo[(int)gridColumns.colModifiedByUserName].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colModifiedByUserName].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colModifiedByUserName].columnDeleteIndex = 0;

                // Entered By User Display ID
                columnInfo[(int)gridColumns.colDisplayID].columnDBName = "display_id";
                columnInfo[(int)gridColumns.colDisplayID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDisplayID].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colDisplayID].columnDisplayWidth = 60;
                columnInfo[(int)gridColumns.colDisplayID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDisplayID].columnLabel = "Patient ID";
                // The visible column labelled Patient ID reads display_id and appears in place of
                // the hidden numeric patient_id.
                columnInfo[(int)gridColumns.colDisplayID].columnVisible = true;
                columnInfo[(int)gridColumns.colDisplayID].bindableControl = null;
                columnInfo[(int)gridColumns.colDisplayID].bindableProperty = "";
                columnInfo[(int)gridColumns.colDisplayID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colDisplayID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDisplayID].parameterSize = 100;
                columnInfo[(int)gridColumns.colDisplayID].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDisplayID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colDisplayID].columnDeleteIndex = 0;

                // Comment Type Description
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnDBName = "comment_type_description";
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnPrimaryKey = false;
                // The visible type description column. It shares display index 3 with the hidden
                // comment_type and entered_by columns.
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnDisplayWidth = 100;
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnLabel = "Comment Type";
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnVisible = true;
                columnInfo[(int)gridColumns.colCommentTypeDesc].bindableControl = null;
                columnInfo[(int)gridColumns.colCommentTypeDesc].bindableProperty = "";
                columnInfo[(int)gridColumns.colCommentTypeDesc].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colCommentTypeDesc].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCommentTypeDesc].parameterSize = 100;
                columnInfo[(int)gridColumns.colCommentTypeDesc].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colCommentTypeDesc].columnDeleteIndex = 0;

                // Entered By
                columnInfo[(int)gridColumns.colEnteredBy].columnDBName = "entered_by";
                columnInfo[(int)gridColumns.colEnteredBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colEnteredBy].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colEnteredBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colEnteredBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEnteredBy].columnLabel = "Entered By";
                columnInfo[(int)gridColumns.colEnteredBy].columnVisible = false;
                // Bound to the base form's user ID text box. Its default value is also the current
                // user's ID.
                columnInfo[(int)gridColumns.colEnteredBy].bindableControl = this.txtBaseUserID;
                columnInfo[(int)gridColumns.colEnteredBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colEnteredBy].bindableDBParameter = "@entered_by";
                columnInfo[(int)gridColumns.colEnteredBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colEnteredBy].parameterSize = 4;
                columnInfo[(int)gridColumns.colEnteredBy].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colEnteredBy].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colEnteredBy].columnDefaultValue = ((App)MainSDIForm.appObject).UserID.ToString();
                columnInfo[(int)gridColumns.colEnteredBy].columnSaveIndex = 7;
                columnInfo[(int)gridColumns.colEnteredBy].columnDeleteIndex = 0;

                // Entered By User Display ID
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDBName = "entered_by_display_id";
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDisplayWidth = 69;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnLabel = "Entered By";
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnVisible = true;
                // Shown in the grid with width 69 and also bound to lblEnteredByUser in the detail
                // panel.
                columnInfo[(int)gridColumns.colEnteredByDisplayID].bindableControl = lblEnteredByUser;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colEnteredByDisplayID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colEnteredByDisplayID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].parameterSize = 4;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colEnteredByDisplayID].columnDeleteIndex = 0;

                // All 13 columnInfo entries are filled before the base initialisation runs. The
                // combo is loaded only after it returns.
                base.InitForm();

                // Reads comment_type_id1 and comment_type_id2 as they stand now, so Display sets
                // both before calling InitForm.
                this.LoadListsAndCombos();

            }
            catch (TortaraException ex)
            {
                // Adds this method to the exception's call stack and passes the same exception on,
                // so the record lists each method the error went through.
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SQL and other errors are wrapped so callers only ever see TortaraException
                // from this method.
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                // Any other failure, such as the App cast above, comes out wrapped in the same
                // way.
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// This method loads the list controls and combos.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string FUNCTION_NAME = "LoadListsAndCombos()";
            try
            {
                // Fills the combo from the code table using a new, empty collection. The cast
                // below assumes that DataSource now holds a CodeTableItemCollection.
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboCommentType, 8);
                // Only a nonzero first type narrows the list. When comment_type_id1 is 0, every
                // type stays in the combo even if comment_type_id2 is set.
                if(comment_type_id1 != 0)
                {
                    CodeTableItemCollection cmdCollection = (CodeTableItemCollection)cboCommentType.DataSource;
                    int counter = cmdCollection.Count;
                    // The items to drop are first gathered into an array of the same length.
                    // Removing them inside this loop would shift the indexes being walked and skip
                    // entries.
                    CodeTableItem[] temp = new CodeTableItem[counter];

                    for (int i = 0; i < counter; i++)
                    {
                        // Slots for the two allowed types stay null. Example: IDs [1, 2, 3, 4]
                        // with comment_type_id1 = 2 and comment_type_id2 = 0 give temp [1, null,
                        // 3, 4], so only type 2 is left after the removal pass.
                        if(cmdCollection[i].ID != comment_type_id1 && cmdCollection[i].ID != this.comment_type_id2)
                        {
                            temp[i] = cmdCollection[i];
                        }
                    }
                    // This second pass removes each gathered item, and the null slots mark the
                    // types that are kept.
                    for(int i = 0;i< temp.Length;i++)
                    {
                        if(temp[i]!=null)
                        {
                            cmdCollection.Remove(temp[i]);
                        }
                    }
                    // Setting DataSource to null and clearing Items before assigning the shrunken
                    // collection makes the combo build its list again. DisplayMember and
                    // ValueMember are then set on the new binding.
                    cboCommentType.DataSource = null;
                    cboCommentType.Items.Clear();
                    CodeTableItem ct = new CodeTableItem();
                    cboCommentType.DataSource = cmdCollection;
                    cboCommentType.DisplayMember = "Description";
                    cboCommentType.ValueMember = "ID";
                }
                // Both paths end with no type selected, so the required combo starts empty until
                // the user picks one.
                cboCommentType.SelectedIndex = -1;

            }
            catch (TortaraException ex)
            {
                // Same error handling as InitForm: TortaraException gets this method pushed and is
                // passed on, and everything else is wrapped.
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Refresh the data on the form.
        /// </summary>
        public override void RefreshScreen()
        {
            // Nothing here runs while the base form reports IsLocked.
            string FUNCTION_NAME = "RefreshScreen";

            try
            {
                // If the user is in a New, Edit, Delete don't allow a refresh
                if (!IsLocked)
                {
                    // Reloads only when NeedsPatientRefresh is set. The detail controls are
                    // cleared first so no values from the previous patient remain.
                    if (NeedsPatientRefresh)
                    {
                        clearForm();
                        // Takes the patient and display name from the main window, not from any
                        // Display arguments.
                        PatientID = MainSDIForm.CurrentPatientID;
                        lblPatientInfo.Text = MainSDIForm.CurrentPatientDisplayName;
                        // The base refresh runs before the filtered retrieve.
                        base.RefreshScreen();

                        // Builds the four-slot argument array: [0] always null, [1] the patient,
                        // [2] the first type or null, [3] the second type or null. Example:
                        // comment_type_id1 = 0 and comment_type_id2 = 5 fall to the last branch
                        // and send {null, PatientID, null, 5}. The (object) cast lets that
                        // conditional yield either a boxed int or null.
                        if(comment_type_id1 == 0 && comment_type_id2 == 0)
                            base.RetrieveData(new object[] { null, PatientID, null, null});
                        else if(comment_type_id1 != 0 && comment_type_id2 == 0)
                            base.RetrieveData(new object[] {null, PatientID, comment_type_id1, null });
                        else
                            base.RetrieveData(new object[] {null, PatientID, comment_type_id1 != 0 ? (object)comment_type_id1 : null, comment_type_id2 });
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

		/// <summary>
		/// Display function for Search
		/// </summary>
		/// <param name="arguments"></param>
		public override void Display(params string[] arguments)
		{
			// Expected arguments: [0] patient id, [1] first comment type, [2] optional second
			// comment type. At least two entries are needed, because [1] is read as soon as [0] is
			// not null. Fewer entries throw, and the error comes back wrapped in
			// TortaraException.
			string FUNCTION_NAME = "Display()";
			try
			{
				// The main panel stays hidden while the form is set up. The finally block shows it
				// again, even when setup throws.
				this.pnlMain.Visible = false;
				this.Show();

                // The first type is taken only when a patient is also given, and a non-numeric
                // value throws FormatException, which is wrapped below.
                if (arguments[0] != null && arguments[1] != null)
                {
                    this.comment_type_id1 = Convert.ToInt32(arguments[1]);
                }

                // The second type has no matching patient check. Convert.ToInt32 on a null string
                // returns 0, so a null arguments[2] means no second type.
                if(arguments.Length > 2)
                    this.comment_type_id2 = Convert.ToInt32(arguments[2]);

                // Runs after both type fields are set so the combo is narrowed. It rebuilds
                // columnInfo and rebinds the combo on every Display call.
                InitForm();

                // With no filter, rows come from the form's PatientID. With a filter, the patient
                // comes from arguments[0] when it is given, else from PatientID. That is why [0]
                // has to be a number whenever [1] is given.
                if(this.comment_type_id1 == 0 && this.comment_type_id2 == 0)
                    base.RetrieveData(new object[] { null, PatientID, null, null });
                else if(this.comment_type_id1 != 0 && this.comment_type_id2 == 0)
                    base.RetrieveData(new object[] {null, Convert.ToInt32(arguments[0]), comment_type_id1, null });
                else
                    base.RetrieveData(new object[] {null, arguments[0] != null ? Convert.ToInt32(arguments[0]) : PatientID, comment_type_id1 != 0 ? (object)comment_type_id1 : null, comment_type_id2 });

                // The grid is initialised after the rows have been requested.
                base.InitGrid();

			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
			}
			finally
			{
				this.pnlMain.Visible = true;
			}
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only when disposing is true, while the base
			// Dispose always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Intercepts the New button click and performs the necessary initialization
        /// of the form for the New state.  (Override)
        /// </summary>
        /// <param name="sender">The button that triggered the event</param>
        /// <param name="e">The event</param>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "btnNew_Click";

            try
            {
                // The base prepares the New state first, and focus then moves to the comment type,
                // the first field to fill.
                base.btnNew_Click(sender, e);
                this.cboCommentType.Focus();
            }
            catch (TortaraException ex)
            {
                // Click handlers end the error chain: errors are shown through Error.Show rather
                // than rethrown to the caller.
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Intercepts the Edit button click and performs the necessary initialization
        /// of the form for the Edit state.  (Override)
        /// </summary>
        /// <param name="sender">The button that triggered the event</param>
        /// <param name="e">The event</param>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "btnEdit_Click";

            try
            {
                base.btnEdit_Click(sender, e);
                // Runs after the base enables editing, so an edited comment keeps its existing
                // type.
                this.cboCommentType.Enabled = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Action to take method when the "OK" button is clicked.  This will finish
        /// the edit/new/delete function and save the data off to the database if valid.
        /// </summary>
        /// <param name="sender">The button that triggered the event</param>
        /// <param name="e">The event</param>
        protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            string FUNCTION_NAME = "btnSave_Click";

            try
            {
                // requiredFieldIsNull is read only after the base save has run.
                base.btnSave_Click(sender, e);

                // When a required field is empty, the grid is not fetched again.
                if (!requiredFieldIsNull)
                {
                    // Uses the same filter branches as RefreshScreen. The patient always comes
                    // from PatientID here, never from the arguments[0] that Display may have used.
                    if (comment_type_id1 == 0 && comment_type_id2 == 0)
                        base.RetrieveData(new object[] { null, PatientID, null, null });
                    else if (comment_type_id1 != 0 && comment_type_id2 == 0)
                        base.RetrieveData(new object[] { null, PatientID, comment_type_id1, null });
                    else
                        base.RetrieveData(new object[] { null, PatientID, comment_type_id1 != 0 ? (object)comment_type_id1 : null, comment_type_id2 });
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlTopUnder = new Tortara.Framework.Controls.NPanel();
            this.pnlRight = new Tortara.Framework.Controls.NPanel();
            this.lblModifiedBy = new Tortara.Framework.Controls.NLabel();
            this.lblModified = new Tortara.Framework.Controls.NLabel();
            this.lblEnteredByUser = new Tortara.Framework.Controls.NLabel();
            this.lblEnteredBy = new Tortara.Framework.Controls.NLabel();
            this.pnlLeft = new Tortara.Framework.Controls.NPanel();
            this.cboCommentType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCommentType = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTopUnder.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.Size = new System.Drawing.Size(471, 24);
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 20);
            this.chkShowGroupByRow.Location = new System.Drawing.Point(589, 1);
            // 
            // grdDetails
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.Location = new System.Drawing.Point(477, 3);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.pnlTopUnder);
            this.pnlDetails.Controls.Add(this.pnlBottom);
            // 
            // pnlTopUnder
            // 
            this.pnlTopUnder.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopUnder.CanGrowHorizontally = false;
            this.pnlTopUnder.CanGrowVertically = false;
            this.pnlTopUnder.Controls.Add(this.pnlRight);
            this.pnlTopUnder.Controls.Add(this.pnlLeft);
            this.pnlTopUnder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopUnder.FixedHeight = 0;
            this.pnlTopUnder.FixedWidth = 0;
            this.pnlTopUnder.HeightFactor = 1;
            this.pnlTopUnder.Location = new System.Drawing.Point(0, 0);
            this.pnlTopUnder.Name = "pnlTopUnder";
            this.pnlTopUnder.Size = new System.Drawing.Size(768, 52);
            this.pnlTopUnder.TabIndex = 3;
            this.pnlTopUnder.WidthFactor = 1;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.CanGrowHorizontally = true;
            this.pnlRight.CanGrowVertically = false;
            this.pnlRight.Controls.Add(this.lblModifiedBy);
            this.pnlRight.Controls.Add(this.lblModified);
            this.pnlRight.Controls.Add(this.lblEnteredByUser);
            this.pnlRight.Controls.Add(this.lblEnteredBy);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.FixedHeight = 0;
            this.pnlRight.FixedWidth = 0;
            this.pnlRight.HeightFactor = 1;
            this.pnlRight.Location = new System.Drawing.Point(384, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(384, 52);
            this.pnlRight.TabIndex = 5;
            this.pnlRight.WidthFactor = 1;
            // 
            // lblModifiedBy
            // 
            this.lblModifiedBy.AssociatedLabel = this.lblModified;
            this.lblModifiedBy.ForeColor = System.Drawing.Color.Black;
            this.lblModifiedBy.Location = new System.Drawing.Point(94, 33);
            this.lblModifiedBy.Name = "lblModifiedBy";
            this.lblModifiedBy.Required = false;
            this.lblModifiedBy.Size = new System.Drawing.Size(102, 16);
            this.lblModifiedBy.TabIndex = 3;
            // 
            // lblModified
            // 
            this.lblModified.AssociatedLabel = null;
            this.lblModified.Location = new System.Drawing.Point(6, 33);
            this.lblModified.Name = "lblModified";
            this.lblModified.Required = false;
            this.lblModified.Size = new System.Drawing.Size(113, 16);
            this.lblModified.TabIndex = 2;
            this.lblModified.Text = "Last Modified By:";
            // 
            // lblEnteredByUser
            // 
            this.lblEnteredByUser.AssociatedLabel = this.lblEnteredBy;
            this.lblEnteredByUser.ForeColor = System.Drawing.Color.Black;
            this.lblEnteredByUser.Location = new System.Drawing.Point(94, 6);
            this.lblEnteredByUser.Name = "lblEnteredByUser";
            this.lblEnteredByUser.Required = false;
            this.lblEnteredByUser.Size = new System.Drawing.Size(248, 16);
            this.lblEnteredByUser.TabIndex = 1;
            // 
            // lblEnteredBy
            // 
            this.lblEnteredBy.AssociatedLabel = null;
            this.lblEnteredBy.Location = new System.Drawing.Point(6, 6);
            this.lblEnteredBy.Name = "lblEnteredBy";
            this.lblEnteredBy.Required = false;
            this.lblEnteredBy.Size = new System.Drawing.Size(72, 16);
            this.lblEnteredBy.TabIndex = 0;
            this.lblEnteredBy.Text = "Entered By:";
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.CanGrowHorizontally = false;
            this.pnlLeft.CanGrowVertically = false;
            this.pnlLeft.Controls.Add(this.cboCommentType);
            this.pnlLeft.Controls.Add(this.lblCommentType);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.FixedHeight = 0;
            this.pnlLeft.FixedWidth = 0;
            this.pnlLeft.HeightFactor = 1;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(384, 52);
            this.pnlLeft.TabIndex = 4;
            this.pnlLeft.WidthFactor = 1;
            // 
            // cboCommentType
            // 
            this.cboCommentType.AssociatedLabel = this.lblCommentType;
            this.cboCommentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommentType.FormattingEnabled = true;
            this.cboCommentType.IsDirty = false;
            this.cboCommentType.Location = new System.Drawing.Point(113, 16);
            this.cboCommentType.Name = "cboCommentType";
            this.cboCommentType.Required = true;
            this.cboCommentType.Size = new System.Drawing.Size(263, 21);
            this.cboCommentType.TabIndex = 1;
            // 
            // lblCommentType
            // 
            this.lblCommentType.AssociatedLabel = null;
            this.lblCommentType.Location = new System.Drawing.Point(24, 19);
            this.lblCommentType.Name = "lblCommentType";
            this.lblCommentType.Required = false;
            this.lblCommentType.Size = new System.Drawing.Size(88, 16);
            this.lblCommentType.TabIndex = 0;
            this.lblCommentType.Text = "Comment Type:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = true;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.txtComment);
            this.pnlBottom.Controls.Add(this.lblComment);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0;
            this.pnlBottom.FixedWidth = 0;
            this.pnlBottom.HeightFactor = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 52);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(768, 96);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.WidthFactor = 1;
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.AssociatedLabel = this.lblComment;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(113, 10);
            this.txtComment.MaxLength = 2000;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = true;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(640, 75);
            this.txtComment.TabIndex = 6;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.None;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            this.lblComment.Location = new System.Drawing.Point(24, 12);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(64, 16);
            this.lblComment.TabIndex = 5;
            this.lblComment.Text = "Comment:";
            // 
            // Comments
            // 
            this.Name = "Comments";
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
            this.pnlTopUnder.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region Private Methods

        /// <summary>
        /// Clears all the controls in the form.
        /// </summary>
        private void clearForm()
        {

			string FUNCTION_NAME = "clearForm";

			try
			{
                // Empties both bound labels and the edit fields. RefreshScreen calls this before
                // it loads another patient's comments.
                lblEnteredByUser.Text = "";
                lblModifiedBy.Text = "";
                // Index -1 leaves the combo with no selection, matching the state
                // LoadListsAndCombos leaves.
                cboCommentType.SelectedIndex = -1; 
                txtComment.Text = "";

			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
			}
        }

        #endregion

    }
}
