/*
 * Lists one patient's other medications in a grid and edits a selected row in a details panel
 * holding drug and dose combos, units, frequency, frequency description and directions. Display
 * sets the patient id, shows the form, then runs InitForm, RetrieveData and InitGrid in that
 * order. InitForm sets the four procedure names, binds both combos from the code tables, and fills
 * one columnInfo entry per gridColumns member. Each entry links a database column to a grid
 * position, a bound control, and its place among the save and delete parameters. RefreshScreen
 * reloads the rows when another patient is chosen, clearing the details panel first. Each method
 * but Dispose and InitializeComponent labels errors with CLASS_NAME and its METHOD_NAME: most
 * rethrow them as TortaraException, while the New click handler shows them.
 */
namespace Solsalio.Client
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.Remote.Shared;
    using Tortara.Framework.WebAPI.Core.Shared;

    #endregion

    /// <summary>
    /// Summary description for OtherMedsInformation.
    /// </summary>
    public class OtherMedsInformation : BaseNewEditForm, ISolsalioForm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Currency-type numeric box with two decimal digits, limited to 0 through 32767 with no
        /// negatives, and marked Required; it feeds the units column.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtUnits;
        private Tortara.Framework.Controls.NLabel lblUnits;
        private Tortara.Framework.Controls.NLabel lblFrequencyDescription;
        /// <summary>
        /// Drop-down-list combo, so only listed drug types can be picked; it is Required and filled
        /// by LoadListsAndCombos.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;
        private Tortara.Framework.Controls.NLabel lblDrug;
        /// <summary>
        /// Second Required drop-down-list combo, filled the same way as cboDrugType but from its
        /// own code table.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboDoseType;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NLabel lblDirections;
        /// <summary>
        /// Optional free-text box whose Text is sent as the 500-character directions parameter.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtDirections;
        /// <summary>
        /// Optional free-text box whose Text is sent as the 50-character frequency description
        /// parameter.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtFrequencyDescription;
        /// <summary>
        /// Integer-type numeric box, limited to 0 through 1000 and Required, feeding the frequency
        /// column.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtFrequency;
        private Tortara.Framework.Controls.NLabel lblFrequency;
        /// <summary>
        /// Label placed in the details panel next to the frequency box; no column refers to it.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblDays;

        /// <summary>
        /// Member order is the index into columnInfo, so members must not be reordered or removed
        /// without moving the matching columnInfo block; each member's value follows from colID
        /// being 0.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Worked value: colUnits comes out as 6, matching the columnDisplayIndex set for units
            /// in InitForm.
            /// </summary>
            colID = 0,
            colPatientID,
            colDrugTypeId,
            colDrugTypeDescription,
            colDoseTypeId,
            colDoseTypeDescription,
            colUnits,
            colFrequency,
            colLastDateGiven,
            colLastDoseTypeID,
            colLastUnits,
            colDispense,
            colFrequencyDescription,
            colDirections,
            /// <summary>
            /// As the fifteenth member this is 14, the last valid index of a 15-entry columnInfo
            /// array.
            /// </summary>
            colModifiedBy
        }
        #endregion
        /// <summary>
        /// Paired with each method's METHOD_NAME when wrapping exceptions or pushing onto a
        /// TortaraException call stack.
        /// </summary>
        private string CLASS_NAME = "OtherMedsInformation";

        #region Constructor
        /// <summary>
        /// Constructor
        /// 
        /// </summary>
        public OtherMedsInformation()
        {
            // Only the designer controls are created here; columns, combos and data wait until
            // Display calls InitForm.
            InitializeComponent();

        }
        #endregion


        #region Init Form

        /// <summary>
        /// Initializes the form.
        /// 
        /// </summary>
        protected override void InitForm()
        {
            // Names this method in call-stack entries and wrapped exceptions from the catch blocks
            // below.
            string METHOD_NAME = "InitForm()";

            try
            {
                // Deletes on this form take part in the delete audit.
                this.IsDeleteAuditAware = true;

                // Patient awareness follows Tag: the form is tied to the selected patient only
                // when a Tag was given.
                if (this.Tag != null)
                {
                    // When Tag is null the form is set not patient aware; nothing else in this
                    // method reads Tag.
                    IsPatientAware = true;
                }
                else
                {
                    IsPatientAware = false;
                }


                // The group-by row is hidden and not offered on this form.
                groupByRow1.Visible = false;

                // Insert and update share one save procedure; the id parameter tells a new row
                // from an existing one.
                commandObjects.cmdSelectProc = "other_meds_information_retrieve_p";
                // Because insert and update name the same procedure, changing save behaviour means
                // changing one procedure for both paths.
                commandObjects.cmdInsertProc = "other_meds_information_save_p";
                commandObjects.cmdUpdateProc = "other_meds_information_save_p";
                // The delete procedure gets only the columns with a nonzero delete index: @id
                // first and @modified_by second.
                commandObjects.cmdDeleteProc = "other_meds_information_delete_p";

                // Code tables must be assigned before LoadListsAndCombos, which binds both combos
                // from them and does nothing when they are null.
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;
                // Both combos are bound before the columnInfo array is built, so the combos named
                // as bound controls below already hold their lists.
                LoadListsAndCombos();



                // The column count must equal the number of members in gridColumns, since every
                // entry is addressed by casting a member to int; adding a column means extending
                // the enum and this count together, or the indexing throws
                // IndexOutOfRangeException.
                this.gridColumnCount = 15;
                // A fresh array is made on each InitForm call, so any entry settings from an
                // earlier call are replaced, not merged.
                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[this.gridColumnCount];

                // The row id is kept hidden with zero width; it is carried for save and delete
                // rather than shown.
                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                // InputOutput lets the save procedure hand back the id of a newly inserted row, as
                // this is the auto-increment primary key.
                columnInfo[(int)gridColumns.colID].parameterDirection = System.Data.ParameterDirection.InputOutput;
                // With no bound control and an empty property name, the id is not read from any
                // field in the details panel.
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
                // The id is the first save parameter and also the first delete parameter, so save
                // and delete both identify the row by it.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                // The id is the only column marked as primary key and auto-increment.
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;

                columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
                columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
                // Patient id is hidden; every row in the grid belongs to the same patient, so
                // showing it would repeat one value.
                columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPatientID].parameterDirection = System.Data.ParameterDirection.Input;
                // The patient id comes from the base form's patient text box rather than the grid,
                // so every saved row belongs to the patient shown when Save runs.
                columnInfo[(int)gridColumns.colPatientID].bindableControl = this.txtBasePatientID;
                columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
                // Size 10 is given for an Int parameter, alongside an Int type.
                columnInfo[(int)gridColumns.colPatientID].parameterSize = 10;
                columnInfo[(int)gridColumns.colPatientID].parameterType = System.Data.SqlDbType.Int;
                // Patient id has no delete index, so deletes are made by id and user only.
                columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;

                // The drug type id stays hidden; users see the description column that reads the
                // same combo.
                columnInfo[(int)gridColumns.colDrugTypeId].columnDBName = "drug_type_id";
                columnInfo[(int)gridColumns.colDrugTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDrugTypeId].columnLabel = "Drug Type";
                columnInfo[(int)gridColumns.colDrugTypeId].columnVisible = false;
                // The id column and the description column below share cboDrugType: the id reads
                // SelectedValue and is saved, while the description reads Text and is only shown.
                columnInfo[(int)gridColumns.colDrugTypeId].bindableControl = this.cboDrugType;
                columnInfo[(int)gridColumns.colDrugTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colDrugTypeId].bindableDBParameter = "@drug_type_id";
                columnInfo[(int)gridColumns.colDrugTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                // Size 2 is given for this Int parameter; the dose type id below uses the same
                // size.
                columnInfo[(int)gridColumns.colDrugTypeId].parameterSize = 2;
                columnInfo[(int)gridColumns.colDrugTypeId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colDrugTypeId].columnSaveIndex = 3;
                // Delete index 0 here, as on the other non-key columns, keeps the column out of
                // the delete parameters.
                columnInfo[(int)gridColumns.colDrugTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDBName = "drug_type_description";
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDisplayIndex = 3;
                // Width 0 in pixels with a 50 percent share: the column's width is set by the
                // percentage field.
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDisplayWidth = 0;
                // The two visible description columns each take 50 percent, so together they fill
                // the grid width; the other visible column, units, has no percentage of its own.
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDisplayWidthPercent = 50;
                // CR 18-05-10 Change "Drug Type" to "Drug Name" for region version 2;

                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion") == 2)
                {
                    // Label chosen from the RegionVersion preference: a value of 2 gives "Drug
                    // Name", any other value, such as 1 or 3, gives "Drug Type".
                    columnInfo[(int)gridColumns.colDrugTypeDescription].columnLabel = "Drug Name";
                }
                else
                {
                    columnInfo[(int)gridColumns.colDrugTypeDescription].columnLabel = "Drug Type";
                }

                // End CR 18-05-10;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colDrugTypeDescription].bindableControl = this.cboDrugType;
                columnInfo[(int)gridColumns.colDrugTypeDescription].bindableProperty = "Text";
                // No database parameter and save index 0 mean this description is shown in the
                // grid but never sent on save; the stored value is the drug type id.
                columnInfo[(int)gridColumns.colDrugTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colDrugTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDrugTypeDescription].parameterSize = 0;
                // VarChar with size 0; no parameter is built from it, since it has no database
                // parameter and save index 0.
                columnInfo[(int)gridColumns.colDrugTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDoseTypeId].columnDBName = "dose_type_id";
                columnInfo[(int)gridColumns.colDoseTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDoseTypeId].columnLabel = "Dose Type";
                // Hidden like the drug type id; its visible partner is colDoseTypeDescription.
                columnInfo[(int)gridColumns.colDoseTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colDoseTypeId].bindableControl = this.cboDoseType;
                columnInfo[(int)gridColumns.colDoseTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colDoseTypeId].bindableDBParameter = "@dose_type_id";
                columnInfo[(int)gridColumns.colDoseTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDoseTypeId].parameterSize = 2;
                columnInfo[(int)gridColumns.colDoseTypeId].parameterType = System.Data.SqlDbType.Int;
                // Dose type id is the fourth save parameter, right after the drug type id.
                columnInfo[(int)gridColumns.colDoseTypeId].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDBName = "dose_type_description";
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDisplayWidthPercent = 50;
                // CR 18-05-10 Change "Dose Type" to "Dose Frm/Str" for region version 2;
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion") == 2)
                {
                    // The same RegionVersion preference is read again here; a value of 2 gives
                    // "Dose Frm/Str", others "Dose Type".
                    columnInfo[(int)gridColumns.colDoseTypeDescription].columnLabel = "Dose Frm/Str";
                }
                else
                {
                    columnInfo[(int)gridColumns.colDoseTypeDescription].columnLabel = "Dose Type";
                }
                // CR 18-05-10;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnVisible = true;
                // As with the drug columns, this one shows the combo's Text while colDoseTypeId
                // carries the SelectedValue that is saved.
                columnInfo[(int)gridColumns.colDoseTypeDescription].bindableControl = this.cboDoseType;
                columnInfo[(int)gridColumns.colDoseTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDoseTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colDoseTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDoseTypeDescription].parameterSize = 0;
                columnInfo[(int)gridColumns.colDoseTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDeleteIndex = 0;

                // Units is one of three visible grid columns, with the two description columns.
                columnInfo[(int)gridColumns.colUnits].columnDBName = "units";
                columnInfo[(int)gridColumns.colUnits].columnVisible = true;
                columnInfo[(int)gridColumns.colUnits].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colUnits].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colUnits].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colUnits].columnLabel = "Units";
                columnInfo[(int)gridColumns.colUnits].bindableControl = this.txtUnits;
                columnInfo[(int)gridColumns.colUnits].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colUnits].bindableDBParameter = "@units";
                columnInfo[(int)gridColumns.colUnits].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colUnits].parameterSize = 0;
                // Units is bound as Money, as a currency box is: its text ("$3.00") is read as the number.
                columnInfo[(int)gridColumns.colUnits].parameterType = System.Data.SqlDbType.Money;
                // Units is the fifth save parameter; no delete index is set for it.
                columnInfo[(int)gridColumns.colUnits].columnSaveIndex = 5;

                columnInfo[(int)gridColumns.colFrequency].columnDBName = "frequency";
                columnInfo[(int)gridColumns.colFrequency].columnVisible = false;
                columnInfo[(int)gridColumns.colFrequency].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colFrequency].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFrequency].columnDisplayWidthPercent = 0;
                // Frequency is hidden in the grid but still bound to txtFrequency and saved.
                columnInfo[(int)gridColumns.colFrequency].columnLabel = "Frequency";
                columnInfo[(int)gridColumns.colFrequency].bindableControl = this.txtFrequency;
                columnInfo[(int)gridColumns.colFrequency].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFrequency].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFrequency].bindableDBParameter = "@frequency";
                columnInfo[(int)gridColumns.colFrequency].parameterSize = 0;
                // Frequency is sent as Int, matching the integer type of the frequency box.
                columnInfo[(int)gridColumns.colFrequency].parameterType = System.Data.SqlDbType.Int;
                // Frequency is the sixth save parameter, taken from the text of the integer box.
                columnInfo[(int)gridColumns.colFrequency].columnSaveIndex = 6;

                // The last-given, last dose, last units and dispense columns are only filled from
                // the retrieve procedure; they have no bound control and no save index, so this
                // screen never writes them.
                columnInfo[(int)gridColumns.colLastDateGiven].columnDBName = "last_date_given";
                // Only database name, visibility and layout are set here; these columns carry no
                // label or parameter data.
                columnInfo[(int)gridColumns.colLastDateGiven].columnVisible = false;
                columnInfo[(int)gridColumns.colLastDateGiven].columnDisplayIndex = 8;
                columnInfo[(int)gridColumns.colLastDateGiven].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colLastDateGiven].columnDisplayWidthPercent = 0;

                // Hidden, with no bound control or parameter, like colLastDateGiven.
                columnInfo[(int)gridColumns.colLastDoseTypeID].columnDBName = "last_dose_type_id";
                columnInfo[(int)gridColumns.colLastDoseTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colLastDoseTypeID].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colLastDoseTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colLastDoseTypeID].columnDisplayWidthPercent = 0;

                // Hidden, with no bound control or parameter, like colLastDateGiven.
                columnInfo[(int)gridColumns.colLastUnits].columnDBName = "last_units";
                columnInfo[(int)gridColumns.colLastUnits].columnVisible = false;
                columnInfo[(int)gridColumns.colLastUnits].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colLastUnits].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colLastUnits].columnDisplayWidthPercent = 0;

                // Hidden, with no bound control or parameter, like colLastDateGiven.
                columnInfo[(int)gridColumns.colDispense].columnDBName = "dispense";
                columnInfo[(int)gridColumns.colDispense].columnVisible = false;
                columnInfo[(int)gridColumns.colDispense].columnDisplayIndex = 11;
                columnInfo[(int)gridColumns.colDispense].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDispense].columnDisplayWidthPercent = 0;

                // Its label is the raw column name, which never shows because the column is
                // hidden.
                columnInfo[(int)gridColumns.colFrequencyDescription].columnDBName = "frequency_description";
                columnInfo[(int)gridColumns.colFrequencyDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colFrequencyDescription].columnDisplayIndex = 12;
                columnInfo[(int)gridColumns.colFrequencyDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFrequencyDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFrequencyDescription].columnLabel = "frequency_description";
                columnInfo[(int)gridColumns.colFrequencyDescription].bindableControl = this.txtFrequencyDescription;
                columnInfo[(int)gridColumns.colFrequencyDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFrequencyDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFrequencyDescription].bindableDBParameter = "@frequency_description";
                // Frequency description and directions sizes of 50 and 500 set the VarChar
                // parameter lengths passed to the save procedure.
                columnInfo[(int)gridColumns.colFrequencyDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colFrequencyDescription].parameterType = System.Data.SqlDbType.VarChar;
                // Frequency description is the seventh save parameter.
                columnInfo[(int)gridColumns.colFrequencyDescription].columnSaveIndex = 7;

                columnInfo[(int)gridColumns.colDirections].columnDBName = "directions";
                columnInfo[(int)gridColumns.colDirections].columnVisible = false;
                columnInfo[(int)gridColumns.colDirections].columnDisplayIndex = 13;
                columnInfo[(int)gridColumns.colDirections].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDirections].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDirections].columnLabel = "Directions";
                columnInfo[(int)gridColumns.colDirections].bindableControl = this.txtDirections;
                columnInfo[(int)gridColumns.colDirections].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDirections].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDirections].bindableDBParameter = "@directions";
                columnInfo[(int)gridColumns.colDirections].parameterSize = 500;
                columnInfo[(int)gridColumns.colDirections].parameterType = System.Data.SqlDbType.VarChar;
                // Directions is the eighth save parameter; save indexes run 1 to 9 across the nine
                // saved columns with no gaps.
                columnInfo[(int)gridColumns.colDirections].columnSaveIndex = 8;

                // Modified-by is bound to the base form's user id text box, the same way patient
                // id uses the patient text box.
                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                // Display index 0 is shared with colID; both columns are hidden.
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "User ID";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = this.txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 50;
                // Sent as Int with a size of 50, while the default value below is the user id
                // converted to a string.
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.Int;
                // Save index 9 makes the user id the last of the nine save parameters.
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 9;
                // The user id is the second delete parameter, after the row id, so the delete is
                // recorded against the current user.
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;
                // As a DATABASE_USER column this value is filled from the signed-in user given in
                // columnDefaultValue, not typed in by staff.
                columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
                // The user id is read once, when the form is initialised, and stays the default
                // until InitForm runs again.
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID.ToString();

                // The base InitForm runs last because it needs the command procedures, code tables
                // and the full columnInfo array set above.
                base.InitForm();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                // A framework exception gets this method added to its call stack and is rethrown;
                // any other exception is wrapped with the class and method name, so callers only
                // see the framework type.
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The same TortaraException object is rethrown, carrying the call-stack entry just
                // pushed.
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                // SqlException is caught before Exception because C# rejects a catch for a derived
                // type placed after its base; both wrap with an empty message.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                // Any other failure, such as a null reference during column setup, is wrapped with
                // this class and method name.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion   //InitForm

        #region Screen Event Handlers
        /// <summary>
        /// Clears and opens fields and tabs for new data addition;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnNew_Click(object sender, System.EventArgs e)
        {
            // Names this handler in the call-stack entry or wrapped exception passed to
            // Error.Show.
            string METHOD_NAME = "btnNew_Click()";
            try
            {
                // The base handler clears and opens the details panel first; focus moves to the
                // drug combo only after that, as it is the first field to fill in.
                base.btnNew_Click(sender, e);
                // If the base handler throws, this line is skipped and focus stays where it was.
                cboDrugType.Focus(); // set focus to the first editable control;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // Errors are shown to the user here instead of rethrown, since this runs from a
                // button click with no caller to pass them to.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The exception reaches the user through Error.Show and does not leave the
                // handler.
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                // SQL errors are wrapped first so Error.Show always gets a TortaraException.
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                // Other exceptions get the same wrapping, so all three paths show one exception
                // type.
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        /// <summary>
        /// Fill in the combo boxes on this screen.
        /// 
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Names this method in error chains; as InitForm calls it, its entry appears under
            // InitForm's.
            string METHOD_NAME = "LoadListsAndCombos()";

            try
            {

                // When code tables are missing, both combos stay unbound and empty.
                if (ctCodeTables != null)
                {
                    // A new empty CodeTableItemCollection goes to each call, and the third
                    // argument picks the code table: 115 for the drug combo.
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugType, 115);
                    // Selected index -1 leaves the combo with no choice after binding, so a new
                    // entry does not start on the first drug or dose type in the list.
                    cboDrugType.SelectedIndex = -1;

                    // Same binding for the dose combo, with code table 116 and its own new
                    // collection.
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseType, 116);
                    cboDoseType.SelectedIndex = -1;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Rethrown to InitForm, which pushes its own entry, so the stack lists
                // LoadListsAndCombos then InitForm.
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Display
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // Names this method in error chains; a failure in InitForm, RetrieveData or InitGrid
            // surfaces with Display's entry added.
            string METHOD_NAME = "Display()";

            try
            {
                // The patient id is set before InitForm, which reads Tag and binds the patient
                // text box used for save.
                this.PatientID = MainSDIForm.CurrentPatientID;
                // The main panel is hidden while the form initialises, loads data and builds the
                // grid, and the finally block shows it again even when one of these steps throws.
                pnlMain.Visible = false;

                // Show comes before InitForm, so the form exists on screen when columns and combos
                // are set up.
                Show();
                // InitForm runs on every Display call, so a second Display rebuilds the columns
                // and rebinds both combos.
                InitForm();
                // Retrieve takes the current patient id followed by two nulls; data is loaded
                // before InitGrid so the grid is built over the rows just read.
                RetrieveData(new object[] { MainSDIForm.CurrentPatientID, null, null });
                // InitGrid is skipped if RetrieveData throws, since the catch blocks rethrow.
                InitGrid();

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                // The finally block runs after the catch blocks rethrow, so the panel is visible
                // again before the exception leaves Display.
                pnlMain.Visible = true;
            }
        }

        #region User Defined Functions

        /// <summary>
        /// Clear the controls in the details panel.
        /// 
        /// </summary>
        public void ClearControls()
        {
            // Names this method in error chains; RefreshScreen calls it, so its entries appear
            // under RefreshScreen's.
            string METHOD_NAME = "ClearControls()";

            try
            {
                //clear combos
                cboDrugType.SelectedIndex = -1;
                // Clearing the combo index also clears SelectedValue and Text, which the id and
                // description columns both read.
                cboDoseType.SelectedIndex = -1;

                //clear fields
                txtUnits.Text = "";
                // Both text boxes are not Required, so empty is a valid state for them after
                // clearing.
                txtFrequencyDescription.Text = "";
                txtDirections.Text = "";
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Called by the MainSDIForm when another patient has been selected.
        /// 
        /// </summary>
        public override void RefreshScreen()
        {
            // This name has no parentheses, unlike the other METHOD_NAME values, so its call-stack
            // entries read without them.
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // A locked form or one that does not need a patient refresh keeps its current
                // rows, so an edit under way is not lost when another patient is selected.
                if (IsLocked == false && NeedsPatientRefresh == true)
                {
                    // The base refresh runs before the local clear and reload; an exception from
                    // it skips both.
                    base.RefreshScreen();
                    // Controls are cleared before the reload, so no field from the previous
                    // patient stays in the details panel.
                    this.ClearControls();
                    // Only the data is reloaded here; columns and grid were set up once in
                    // Display.
                    base.RetrieveData(new object[] { MainSDIForm.CurrentPatientID, null, null });
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                // Errors from ClearControls or RetrieveData reach here already wrapped and gain
                // this method's entry.
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion
        /// <summary>
        /// Standard designer dispose: the components container, when present, is disposed before
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // a finaliser.
            if (disposing && (components != null))
            {
                // components starts null and InitializeComponent never assigns it, so this branch
                // runs only if other code sets it.
                components.Dispose();
            }
            // The base Dispose runs on every call, whether disposing is true or false and whether
            // or not components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the thirteen details-panel controls, applies localized resources to them and to
        /// the inherited panels, buttons, text boxes and grid, and adds all thirteen to pnlDetails.
        /// It sets Required on the two combos, the units box and the frequency box, and fixes the
        /// numeric ranges and types of the units and frequency boxes. Layout is suspended and the
        /// grid objects are put in BeginInit at the start; the matching ResumeLayout and EndInit
        /// calls at the end must stay paired with them, or layout and grid initialization are left
        /// unfinished.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherMedsInformation));
            this.txtUnits = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblUnits = new Tortara.Framework.Controls.NLabel();
            this.lblFrequencyDescription = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrug = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.lblDirections = new Tortara.Framework.Controls.NLabel();
            this.txtFrequencyDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtDirections = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtFrequency = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblFrequency = new Tortara.Framework.Controls.NLabel();
            this.lblDays = new Tortara.Framework.Controls.NLabel();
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
            // pnlEnterCancel
            // 
            resources.ApplyResources(this.pnlEnterCancel, "pnlEnterCancel");
            this.pnlEnterCancel.AccessibleDescription = null;
            this.pnlEnterCancel.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlEnterCancel, resources.GetString("pnlEnterCancel.ToolTip"));
            this.pnlEnterCancel.BackgroundImage = null;
            this.pnlEnterCancel.Font = null;
            // 
            // pnlNewEditDelete
            // 
            resources.ApplyResources(this.pnlNewEditDelete, "pnlNewEditDelete");
            this.pnlNewEditDelete.AccessibleDescription = null;
            this.pnlNewEditDelete.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlNewEditDelete, resources.GetString("pnlNewEditDelete.ToolTip"));
            this.pnlNewEditDelete.BackgroundImage = null;
            this.pnlNewEditDelete.Font = null;
            // 
            // pnlGrid
            // 
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.AccessibleDescription = null;
            this.pnlGrid.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlGrid, resources.GetString("pnlGrid.ToolTip"));
            this.pnlGrid.BackgroundImage = null;
            this.pnlGrid.Font = null;
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlTop, resources.GetString("pnlTop.ToolTip"));
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.AccessibleDescription = null;
            this.btnNew.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.btnNew, resources.GetString("btnNew.ToolTip"));
            this.btnNew.BackgroundImage = null;
            this.btnNew.Font = null;
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.AccessibleDescription = null;
            this.btnEdit.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.BackgroundImage = null;
            this.btnEdit.Font = null;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.AccessibleDescription = null;
            this.btnDelete.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.BackgroundImage = null;
            this.btnDelete.Font = null;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = null;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            // 
            // lblRequired
            // 
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.AccessibleDescription = null;
            this.lblRequired.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.lblRequired, resources.GetString("lblRequired.ToolTip"));
            this.lblRequired.Font = null;
            // 
            // lblPatientInfo
            // 
            resources.ApplyResources(this.lblPatientInfo, "lblPatientInfo");
            this.lblPatientInfo.AccessibleDescription = null;
            this.lblPatientInfo.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.lblPatientInfo, resources.GetString("lblPatientInfo.ToolTip"));
            this.lblPatientInfo.Font = null;
            // 
            // chkShowGroupByRow
            // 
            resources.ApplyResources(this.chkShowGroupByRow, "chkShowGroupByRow");
            this.chkShowGroupByRow.AccessibleDescription = null;
            this.chkShowGroupByRow.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.chkShowGroupByRow, resources.GetString("chkShowGroupByRow.ToolTip"));
            this.chkShowGroupByRow.BackgroundImage = null;
            this.chkShowGroupByRow.Font = null;
            // 
            // grdDetails
            // 
            resources.ApplyResources(this.grdDetails, "grdDetails");
            this.grdDetails.AccessibleDescription = null;
            this.grdDetails.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.grdDetails, resources.GetString("grdDetails.ToolTip"));
            this.grdDetails.BackgroundImage = null;
            this.grdDetails.ErrorVisualStyle.BackgroundImage = null;
            this.grdDetails.ErrorVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment")));
            this.grdDetails.ErrorVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle")));
            this.grdDetails.ErrorVisualStyle.Font = null;
            this.grdDetails.ErrorVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment")));
            this.grdDetails.ErrorVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment")));
            this.grdDetails.FixedColumnSplitter.BackgroundImage = null;
            this.grdDetails.FixedColumnSplitter.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grdDetails.FixedColumnSplitter.BackgroundImageAlignment")));
            this.grdDetails.FixedColumnSplitter.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("grdDetails.FixedColumnSplitter.BackgroundImageStyle")));
            this.grdDetails.FixedColumnSplitter.Font = null;
            this.grdDetails.FixedColumnSplitter.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("grdDetails.FixedColumnSplitter.HorizontalAlignment")));
            this.grdDetails.FixedColumnSplitter.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("grdDetails.FixedColumnSplitter.VerticalAlignment")));
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedColumnSplitter.Width = ((int)(resources.GetObject("grdDetails.FixedColumnSplitter.Width")));
            this.grdDetails.Font = null;
            this.grdDetails.InactiveSelectionVisualStyle.BackgroundImage = null;
            this.grdDetails.InactiveSelectionVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment1")));
            this.grdDetails.InactiveSelectionVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle1")));
            this.grdDetails.InactiveSelectionVisualStyle.Font = null;
            this.grdDetails.InactiveSelectionVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment1")));
            this.grdDetails.InactiveSelectionVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment1")));
            this.grdDetails.RowSelectorPane.BackgroundImage = null;
            this.grdDetails.RowSelectorPane.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grdDetails.RowSelectorPane.BackgroundImageAlignment")));
            this.grdDetails.RowSelectorPane.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("grdDetails.RowSelectorPane.BackgroundImageStyle")));
            this.grdDetails.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.CurrentImageIndex")));
            this.grdDetails.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.DefaultImageIndex")));
            this.grdDetails.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.EditImageIndex")));
            this.grdDetails.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.ErrorImageIndex")));
            this.grdDetails.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.InsertImageIndex")));
            this.grdDetails.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.SelectedImageIndex")));
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.RowSelectorPane.Width = ((int)(resources.GetObject("grdDetails.RowSelectorPane.Width")));
            this.grdDetails.SelectionVisualStyle.BackgroundImage = null;
            this.grdDetails.SelectionVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment2")));
            this.grdDetails.SelectionVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle2")));
            this.grdDetails.SelectionVisualStyle.Font = null;
            this.grdDetails.SelectionVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment2")));
            this.grdDetails.SelectionVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment2")));
            this.grdDetails.SideMargin.BackgroundImage = null;
            this.grdDetails.SideMargin.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grdDetails.SideMargin.BackgroundImageAlignment")));
            this.grdDetails.SideMargin.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("grdDetails.SideMargin.BackgroundImageStyle")));
            this.grdDetails.SideMargin.Width = ((int)(resources.GetObject("grdDetails.SideMargin.Width")));
            // 
            // groupByRow1
            // 
            this.groupByRow1.BackgroundImage = null;
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
            this.groupByRow1.CellFont = null;
            this.groupByRow1.Font = null;
            this.groupByRow1.HotVisualStyle.BackgroundImage = null;
            this.groupByRow1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment3")));
            this.groupByRow1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle3")));
            this.groupByRow1.HotVisualStyle.Font = null;
            this.groupByRow1.HotVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment3")));
            this.groupByRow1.HotVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment3")));
            this.groupByRow1.NoGroupText = null;
            this.groupByRow1.RowSelector.BackgroundImage = null;
            this.groupByRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageAlignment")));
            this.groupByRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageStyle")));
            this.groupByRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.CurrentImageIndex")));
            this.groupByRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.DefaultImageIndex")));
            this.groupByRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.EditImageIndex")));
            this.groupByRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.ErrorImageIndex")));
            this.groupByRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.InsertImageIndex")));
            this.groupByRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.SelectedImageIndex")));
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackgroundImage = null;
            resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
            this.columnManagerRow1.Font = null;
            this.columnManagerRow1.HotVisualStyle.BackgroundImage = null;
            this.columnManagerRow1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment4")));
            this.columnManagerRow1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle4")));
            this.columnManagerRow1.HotVisualStyle.Font = null;
            this.columnManagerRow1.HotVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment4")));
            this.columnManagerRow1.HotVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment4")));
            this.columnManagerRow1.RowSelector.BackgroundImage = null;
            this.columnManagerRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageAlignment")));
            this.columnManagerRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageStyle")));
            this.columnManagerRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.CurrentImageIndex")));
            this.columnManagerRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.DefaultImageIndex")));
            this.columnManagerRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.EditImageIndex")));
            this.columnManagerRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.ErrorImageIndex")));
            this.columnManagerRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.InsertImageIndex")));
            this.columnManagerRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.SelectedImageIndex")));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.BackgroundImage = null;
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
            this.dataRowTemplate1.Font = null;
            this.dataRowTemplate1.HotVisualStyle.BackgroundImage = null;
            this.dataRowTemplate1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment5")));
            this.dataRowTemplate1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle5")));
            this.dataRowTemplate1.HotVisualStyle.Font = null;
            this.dataRowTemplate1.HotVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment5")));
            this.dataRowTemplate1.HotVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment5")));
            this.dataRowTemplate1.RowSelector.BackgroundImage = null;
            this.dataRowTemplate1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageAlignment")));
            this.dataRowTemplate1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageStyle")));
            this.dataRowTemplate1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.CurrentImageIndex")));
            this.dataRowTemplate1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.DefaultImageIndex")));
            this.dataRowTemplate1.RowSelector.EditImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.EditImageIndex")));
            this.dataRowTemplate1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.ErrorImageIndex")));
            this.dataRowTemplate1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.InsertImageIndex")));
            this.dataRowTemplate1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.SelectedImageIndex")));
            // 
            // chkViewDeleted
            // 
            resources.ApplyResources(this.chkViewDeleted, "chkViewDeleted");
            this.chkViewDeleted.AccessibleDescription = null;
            this.chkViewDeleted.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.chkViewDeleted, resources.GetString("chkViewDeleted.ToolTip"));
            this.chkViewDeleted.BackgroundImage = null;
            this.chkViewDeleted.Font = null;
            // 
            // txtBasePatientID
            // 
            resources.ApplyResources(this.txtBasePatientID, "txtBasePatientID");
            this.txtBasePatientID.AccessibleDescription = null;
            this.txtBasePatientID.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.txtBasePatientID, resources.GetString("txtBasePatientID.ToolTip"));
            this.txtBasePatientID.BackgroundImage = null;
            this.txtBasePatientID.Font = null;
            // 
            // txtBaseUserID
            // 
            resources.ApplyResources(this.txtBaseUserID, "txtBaseUserID");
            this.txtBaseUserID.AccessibleDescription = null;
            this.txtBaseUserID.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.txtBaseUserID, resources.GetString("txtBaseUserID.ToolTip"));
            this.txtBaseUserID.BackgroundImage = null;
            this.txtBaseUserID.Font = null;
            // 
            // txtBaseSiteID
            // 
            resources.ApplyResources(this.txtBaseSiteID, "txtBaseSiteID");
            this.txtBaseSiteID.AccessibleDescription = null;
            this.txtBaseSiteID.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.txtBaseSiteID, resources.GetString("txtBaseSiteID.ToolTip"));
            this.txtBaseSiteID.BackgroundImage = null;
            this.txtBaseSiteID.Font = null;
            // 
            // txtBaseCompanyID
            // 
            resources.ApplyResources(this.txtBaseCompanyID, "txtBaseCompanyID");
            this.txtBaseCompanyID.AccessibleDescription = null;
            this.txtBaseCompanyID.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.txtBaseCompanyID, resources.GetString("txtBaseCompanyID.ToolTip"));
            this.txtBaseCompanyID.BackgroundImage = null;
            this.txtBaseCompanyID.Font = null;
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.AccessibleDescription = null;
            this.btnPrint.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.btnPrint, resources.GetString("btnPrint.ToolTip"));
            this.btnPrint.BackgroundImage = null;
            this.btnPrint.Font = null;
            // 
            // pnlDetails
            // 
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.AccessibleDescription = null;
            this.pnlDetails.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlDetails, resources.GetString("pnlDetails.ToolTip"));
            this.pnlDetails.BackgroundImage = null;
            this.pnlDetails.Controls.Add(this.lblDays);
            this.pnlDetails.Controls.Add(this.txtFrequency);
            this.pnlDetails.Controls.Add(this.lblFrequency);
            this.pnlDetails.Controls.Add(this.txtDirections);
            this.pnlDetails.Controls.Add(this.txtFrequencyDescription);
            this.pnlDetails.Controls.Add(this.lblDirections);
            this.pnlDetails.Controls.Add(this.txtUnits);
            this.pnlDetails.Controls.Add(this.lblUnits);
            this.pnlDetails.Controls.Add(this.cboDrugType);
            this.pnlDetails.Controls.Add(this.cboDoseType);
            this.pnlDetails.Controls.Add(this.lblFrequencyDescription);
            this.pnlDetails.Controls.Add(this.lblDoseType);
            this.pnlDetails.Controls.Add(this.lblDrug);
            this.pnlDetails.Font = null;
            // 
            // pnlLeftSizable
            // 
            resources.ApplyResources(this.pnlLeftSizable, "pnlLeftSizable");
            this.pnlLeftSizable.AccessibleDescription = null;
            this.pnlLeftSizable.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlLeftSizable, resources.GetString("pnlLeftSizable.ToolTip"));
            this.pnlLeftSizable.BackgroundImage = null;
            this.pnlLeftSizable.Font = null;
            // 
            // pnlRightSizable
            // 
            resources.ApplyResources(this.pnlRightSizable, "pnlRightSizable");
            this.pnlRightSizable.AccessibleDescription = null;
            this.pnlRightSizable.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlRightSizable, resources.GetString("pnlRightSizable.ToolTip"));
            this.pnlRightSizable.BackgroundImage = null;
            this.pnlRightSizable.Font = null;
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.AccessibleDescription = null;
            this.pnlMain.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
            this.pnlMain.BackgroundImage = null;
            this.pnlMain.Font = null;
            // 
            // pnlTopSizable
            // 
            resources.ApplyResources(this.pnlTopSizable, "pnlTopSizable");
            this.pnlTopSizable.AccessibleDescription = null;
            this.pnlTopSizable.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlTopSizable, resources.GetString("pnlTopSizable.ToolTip"));
            this.pnlTopSizable.BackgroundImage = null;
            this.pnlTopSizable.Font = null;
            // 
            // pnlBottomSizable
            // 
            resources.ApplyResources(this.pnlBottomSizable, "pnlBottomSizable");
            this.pnlBottomSizable.AccessibleDescription = null;
            this.pnlBottomSizable.AccessibleName = null;
            this.mainToolTip.SetToolTip(this.pnlBottomSizable, resources.GetString("pnlBottomSizable.ToolTip"));
            this.pnlBottomSizable.BackgroundImage = null;
            this.pnlBottomSizable.Font = null;
            // 
            // txtUnits
            // 
            resources.ApplyResources(this.txtUnits, "txtUnits");
            this.txtUnits.AllowNegative = false;
            this.txtUnits.AccessibleDescription = null;
            this.txtUnits.AccessibleName = null;
            this.txtUnits.AssociatedLabel = this.lblUnits;
            this.mainToolTip.SetToolTip(this.txtUnits, resources.GetString("txtUnits.ToolTip"));
            this.txtUnits.BackgroundImage = null;
            this.txtUnits.Font = null;
            this.txtUnits.ForceDecimals = false;
            this.txtUnits.HiddenText = "";
            this.txtUnits.IsDirty = false;
            this.txtUnits.MaxValue = 32767D;
            this.txtUnits.MinValue = 0D;
            this.txtUnits.Name = "txtUnits";
            this.txtUnits.NumberOfDecimalDigits = 2;
            this.txtUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtUnits.Required = true;
            this.txtUnits.ShowCutCopyPasteContextMenu = false;
            this.txtUnits.UnderlineYOffset = 0;
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.AccessibleDescription = null;
            this.lblUnits.AccessibleName = null;
            this.lblUnits.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblUnits, resources.GetString("lblUnits.ToolTip"));
            this.lblUnits.Font = null;
            this.lblUnits.IsDataLabel = false;
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Required = false;
            // 
            // lblFrequencyDescription
            // 
            resources.ApplyResources(this.lblFrequencyDescription, "lblFrequencyDescription");
            this.lblFrequencyDescription.AccessibleDescription = null;
            this.lblFrequencyDescription.AccessibleName = null;
            this.lblFrequencyDescription.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblFrequencyDescription, resources.GetString("lblFrequencyDescription.ToolTip"));
            this.lblFrequencyDescription.Font = null;
            this.lblFrequencyDescription.IsDataLabel = false;
            this.lblFrequencyDescription.Name = "lblFrequencyDescription";
            this.lblFrequencyDescription.Required = false;
            // 
            // cboDrugType
            // 
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.AccessibleDescription = null;
            this.cboDrugType.AccessibleName = null;
            this.cboDrugType.AssociatedLabel = this.lblDrug;
            this.mainToolTip.SetToolTip(this.cboDrugType, resources.GetString("cboDrugType.ToolTip"));
            this.cboDrugType.BackgroundImage = null;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.Font = null;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = true;
            // 
            // lblDrug
            // 
            resources.ApplyResources(this.lblDrug, "lblDrug");
            this.lblDrug.AccessibleDescription = null;
            this.lblDrug.AccessibleName = null;
            this.lblDrug.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblDrug, resources.GetString("lblDrug.ToolTip"));
            this.lblDrug.Font = null;
            this.lblDrug.IsDataLabel = false;
            this.lblDrug.Name = "lblDrug";
            this.lblDrug.Required = false;
            // 
            // cboDoseType
            // 
            resources.ApplyResources(this.cboDoseType, "cboDoseType");
            this.cboDoseType.AccessibleDescription = null;
            this.cboDoseType.AccessibleName = null;
            this.cboDoseType.AssociatedLabel = this.lblDoseType;
            this.mainToolTip.SetToolTip(this.cboDoseType, resources.GetString("cboDoseType.ToolTip"));
            this.cboDoseType.BackgroundImage = null;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.Font = null;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = true;
            // 
            // lblDoseType
            // 
            resources.ApplyResources(this.lblDoseType, "lblDoseType");
            this.lblDoseType.AccessibleDescription = null;
            this.lblDoseType.AccessibleName = null;
            this.lblDoseType.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblDoseType, resources.GetString("lblDoseType.ToolTip"));
            this.lblDoseType.Font = null;
            this.lblDoseType.IsDataLabel = false;
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            // 
            // lblDirections
            // 
            resources.ApplyResources(this.lblDirections, "lblDirections");
            this.lblDirections.AccessibleDescription = null;
            this.lblDirections.AccessibleName = null;
            this.lblDirections.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblDirections, resources.GetString("lblDirections.ToolTip"));
            this.lblDirections.Font = null;
            this.lblDirections.IsDataLabel = false;
            this.lblDirections.Name = "lblDirections";
            this.lblDirections.Required = false;
            // 
            // txtFrequencyDescription
            // 
            resources.ApplyResources(this.txtFrequencyDescription, "txtFrequencyDescription");
            this.txtFrequencyDescription.AccessibleDescription = null;
            this.txtFrequencyDescription.AccessibleName = null;
            this.txtFrequencyDescription.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.txtFrequencyDescription, resources.GetString("txtFrequencyDescription.ToolTip"));
            this.txtFrequencyDescription.BackgroundImage = null;
            this.txtFrequencyDescription.Font = null;
            this.txtFrequencyDescription.HiddenText = "";
            this.txtFrequencyDescription.IsDirty = false;
            this.txtFrequencyDescription.Name = "txtFrequencyDescription";
            this.txtFrequencyDescription.Required = false;
            this.txtFrequencyDescription.ShowCutCopyPasteContextMenu = false;
            this.txtFrequencyDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Name;
            this.txtFrequencyDescription.UnderlineYOffset = 0;
            // 
            // txtDirections
            // 
            resources.ApplyResources(this.txtDirections, "txtDirections");
            this.txtDirections.AccessibleDescription = null;
            this.txtDirections.AccessibleName = null;
            this.txtDirections.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.txtDirections, resources.GetString("txtDirections.ToolTip"));
            this.txtDirections.BackgroundImage = null;
            this.txtDirections.Font = null;
            this.txtDirections.HiddenText = "";
            this.txtDirections.IsDirty = false;
            this.txtDirections.Name = "txtDirections";
            this.txtDirections.Required = false;
            this.txtDirections.ShowCutCopyPasteContextMenu = false;
            this.txtDirections.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Name;
            this.txtDirections.UnderlineYOffset = 0;
            // 
            // txtFrequency
            // 
            resources.ApplyResources(this.txtFrequency, "txtFrequency");
            this.txtFrequency.AllowNegative = false;
            this.txtFrequency.AccessibleDescription = null;
            this.txtFrequency.AccessibleName = null;
            this.txtFrequency.AssociatedLabel = this.lblFrequency;
            this.mainToolTip.SetToolTip(this.txtFrequency, resources.GetString("txtFrequency.ToolTip"));
            this.txtFrequency.BackgroundImage = null;
            this.txtFrequency.Font = null;
            this.txtFrequency.ForceDecimals = false;
            this.txtFrequency.HiddenText = "";
            this.txtFrequency.IsDirty = false;
            this.txtFrequency.MaxValue = 1000;
            this.txtFrequency.MinValue = 0;
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.NumberOfDecimalDigits = 2;
            this.txtFrequency.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerNumber;
            this.txtFrequency.Required = true;
            this.txtFrequency.ShowCutCopyPasteContextMenu = false;
            this.txtFrequency.UnderlineYOffset = 0;
            // 
            // lblFrequency
            // 
            resources.ApplyResources(this.lblFrequency, "lblFrequency");
            this.lblFrequency.AccessibleDescription = null;
            this.lblFrequency.AccessibleName = null;
            this.lblFrequency.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblFrequency, resources.GetString("lblFrequency.ToolTip"));
            this.lblFrequency.Font = null;
            this.lblFrequency.IsDataLabel = false;
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Required = false;
            // 
            // lblDays
            // 
            resources.ApplyResources(this.lblDays, "lblDays");
            this.lblDays.AccessibleDescription = null;
            this.lblDays.AccessibleName = null;
            this.lblDays.AssociatedLabel = null;
            this.mainToolTip.SetToolTip(this.lblDays, resources.GetString("lblDays.ToolTip"));
            this.lblDays.Font = null;
            this.lblDays.IsDataLabel = false;
            this.lblDays.Name = "lblDays";
            this.lblDays.Required = false;
            // 
            // OtherMedsInformation
            // 
            resources.ApplyResources(this, "$this");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.BackgroundImage = null;
            this.mainToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Font = null;
            this.Name = "OtherMedsInformation";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
