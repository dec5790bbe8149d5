/*
 * Maintains the items of one code table type at a time in an editable grid with a detail panel.
 * The user first picks a type from a combo that holds only the types this user can access. The
 * combo's change handler, ChangeCodeTableType, does most of the work: it fetches the type's
 * metadata row into dsCodeTableType, reloads the grid, turns that row into flags in
 * RefreshGridDisplay, and rebuilds the column map and bindings through InitGridOverride. It then
 * builds the extra-field control from a Parameters collection in AddControl and sets New, Edit and
 * Delete from the type's can_* columns. Saves and deletes call remote stored procedures on
 * Task.Run and block on Result, then reload the type, clear the application's cached code tables
 * and publish a bus message. The flag and title fields are shared state, so RefreshGridDisplay
 * must run before the InitGridOverride and RebindControls pass that reads them.
 */
namespace Tortara.Framework.Forms
{
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.CodeTables;
    using Tortara.Framework.WebAPI.Core.Shared;
    using Tortara.Framework.WebAPI.Core.Shared.Security;
    using Tortara.Framework.WebAPI.Shared.Classes.CodeTables;
    using Xceed.Grid;
    using Xceed.SmartUI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
    using CodeTableItem = Tortara.Framework.WebAPI.Shared.Classes.CodeTables.CodeTableItem;

    /// <summary>
    /// CodeTables
    /// </summary>
    public class CodeTables : BaseEditForm
    {
        /// <summary>
        /// Enum for grid columns
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Each member's ordinal is a position in both columnInfo and currentRowView, so the
            /// order must match the columns returned by the retrieve procedure; for example
            /// colCanAdd is 9, and the position handler reads currentRowView[9] to enable New.
            /// </summary>
            colID,
            colDescription,
            colCodeTableTypeId,
            colExtraFieldValue,
            colExtraFieldDesc,
            colExtraFieldDatatype,
            colCodeValue,
            colSystemValue,
            colActiveValue,
            colCanAdd,
            colCanUpdate,
            colCanDelete,
            colSystemValueColumn,
            colActiveValueColumn,
            colCodeColumnDesc,
            colIncludeInactiveByDefault,
            colModifiedBy,
            /// <summary>
            /// colSassGuid is the last of the 18 members (ordinal 17), so gridColumnCount = 18 in
            /// InitGridOverride covers every member of this enum.
            /// </summary>
            colSassGuid
        }
        /// <summary>
        /// Class Name
        /// </summary>
        private string CLASS_NAME = "CodeTables";

        /// <summary>
        /// Parameters
        /// </summary>
        private Parameters parameters;

        /// <summary>
        /// Control Array for Code Table Code Column
        /// </summary>
        private System.Windows.Forms.Control[] controlArray = new System.Windows.Forms.Control[10];

        /// <summary>
        /// Label Array
        /// </summary>
        private Tortara.Framework.Controls.NLabel[] labelArray = new Tortara.Framework.Controls.NLabel[10];

        /// <summary>
        /// Panel Array
        /// </summary>
        private Tortara.Framework.Controls.NPanel[] panelArray = new Tortara.Framework.Controls.NPanel[10];
        
        /// <summary>
        /// Holds the checked-item count of the checked list box being read in
        /// CreateStoredProcedureParam; it tells the join loop when it has reached the last item, so
        /// no comma follows it.
        /// </summary>
        private int maxItems = 0;
        /// <summary>
        /// Taken from extra_field_desc. It becomes the extra grid column's label and, with ": "
        /// appended, the text of lblExtraField.
        /// </summary>
        private string sColExtraValueTitle = "";
        /// <summary>
        /// True when the selected type has a non-empty extra_field_desc. It controls the extra grid
        /// column's visibility and whether RebindControls(true) builds the extra-field binding.
        /// </summary>
        private bool bColExtraValue;
        /// <summary>
        /// Name of the control property that the extra-field binding targets. AddControl sets it to
        /// "Checked" for check boxes and checked list boxes and to "Text" for every other control
        /// type, before it calls RebindControls(true).
        /// </summary>
        private string sExtraFieldBindingType = "";
        private string sCodeColumnBindingType = "";
        private bool bColCodeColumnValue;
        /// <summary>
        /// Label for the code value grid column and detail label. It falls back to "Code Value"
        /// when the type names a code column but gives no description for it.
        /// </summary>
        public string sColCodeValueTitle = "";
        /// <summary>
        /// True when the selected type's code_column is non-empty. It shows txtCodeValue and its
        /// label and binds the box to code_value.
        /// </summary>
        private bool bColCodeValue;
        /// <summary>
        /// Set while LoadListsAndCombos fills the type combo. SelectedIndexChanged events raised
        /// during binding then reach ChangeCodeTableType with this flag set, so they do not fetch a
        /// type.
        /// </summary>
        private bool bIsLoading;
        /// <summary>
        /// True when system_value_column is non-empty for the type. The system check box is shown
        /// and bound only when this is true and the user is a system user.
        /// </summary>
        private bool bSystemValue;
        /// <summary>
        /// True when active_value_column is non-empty for the type. The active check box and its
        /// grid column are shown only in that case.
        /// </summary>
        private bool bActiveValue;

        /// <summary>
        /// These bindings are kept as fields because RebindControls creates them and other methods
        /// attach them: InitGridOverride(1) for the fixed controls, AddControl for the extra one.
        /// Each one is added only after the target control's DataBindings has been cleared.
        /// </summary>
        private System.Windows.Forms.Binding txtCodeTableValueBinding;
        private System.Windows.Forms.Binding chkActiveValueBinding;
        private System.Windows.Forms.Binding chkSystemValueBinding;
        private System.Windows.Forms.Binding txtCodeValueBinding;
        private System.Windows.Forms.Binding objExtraValueBinding;

        /// <summary>
        /// Result of common_code_tables_type_retrieve_p for the selected type. Flags, titles, can_*
        /// permissions and the extra field datatype are all read from Tables[0].Rows[0], and
        /// SetButtonSecurity and RebindControls read that row without checking the row count.
        /// </summary>
        private DataSet dsCodeTableType;

        private Tortara.Framework.Controls.NLabel lblCodeDescription;
        private Tortara.Framework.Controls.NSimpleTextBox txtCodeTableDesc;
        private IContainer components;
        private Tortara.Framework.Controls.NLabel lblCodeTableType;
        private Tortara.Framework.Controls.NStandardCombo cboCodeTableType;
        private Tortara.Framework.Controls.NLabel lblExtraField;
        private Tortara.Framework.Controls.NSimpleTextBox txtCodeValue;
        private Tortara.Framework.Controls.NLabel lblCodeValue;
        private Tortara.Framework.Controls.NCheckBox chkActiveValue;
        private Tortara.Framework.Controls.NCheckBox chkSystemValue;



        /// <summary>
        /// Constructor
        /// </summary>
        public CodeTables()
        {
            // Only builds the designer controls. Loading data and setting up the grid wait until
            // Display is called.
            InitializeComponent();
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/>.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose. The base form's
            // Dispose runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The InitForm.
        /// </summary>
        protected override void InitForm()
        {
            // strProcName names this method on the TortaraException call stack. Every method here
            // follows the same three-catch pattern.
            string strProcName = "InitForm()";
            try
            {
                // The group-by row is hidden so the item grid shows as a flat list.
                groupByRow1.Visible = false;

                
                HasSoftDeletes = false;
                // Stored Procedures
                commandObjects.cmdSelectProc = "common_code_table_items_retrieve_p";
                commandObjects.cmdInsertProc = "common_code_table_save_p";
                commandObjects.cmdUpdateProc = "common_code_table_save_p";
                commandObjects.cmdDeleteProc = "common_code_table_delete_p";

                // Initialize base form and include commandObjects from derived classes
                base.InitForm();
            }
            catch (TortaraException nEx)
            {
                // An exception that is already a TortaraException gets this class and method
                // pushed onto its call stack and is thrown again, so the trail grows as it passes
                // up through each caller.
                nEx.CallStack.Push(CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors and all other exceptions are wrapped in a TortaraException with an
                // empty message, carrying this class and method and keeping the original as the
                // inner exception.
                throw new TortaraException(String.Empty, CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The InitGridOverride.
        /// </summary>
        /// <param name="iCount">The iCount<see cref="int"/>.</param>
        private void InitGridOverride(int iCount)
        {
            // Rebuilds the 18-entry column map and the control bindings for the current grid data.
            // iCount = 0 is a light pass that only builds the map and the Binding objects; iCount
            // = 1 also runs base.InitGrid and attaches the bindings to the detail controls.
            string strProcName = "InitGridOverride()";
            try
            {
                // BeginInit suspends grid updates while the columns are redefined; the matching
                // EndInit is at the end of the try block.
                grdDetails.BeginInit();

                // Existing bindings are removed before new Binding objects are created against the
                // current DataSource. Bindings that still pointed at a replaced data source would
                // otherwise stay attached.
                UnbindControls();

                // Passing false skips the extra-field binding, which AddControl creates separately
                // with RebindControls(true) once it knows the property name to bind.
                RebindControls(false);

                // The count equals the number of gridColumns members. Any column added to the enum
                // needs this number raised to match, or the enum-indexed writes below go out of
                // range.
                gridColumnCount = 18;
                // A new array is allocated on each call, so nothing set up for a previous type is
                // carried over.
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];
                // The code table type id is a hidden column that the form sets from the combo. Its
                // columnSaveIndex of 1 puts it first among the numbered save columns.
                columnInfo[2].columnDBName = "code_table_type_id";
                columnInfo[2].columnVisible = false;
                columnInfo[2].bindableDBParameter = "@code_table_type_id";
                columnInfo[2].columnSaveIndex = 1;

                // id is the hidden, zero-width key. It is an InputOutput int parameter so a value
                // can come back from the database, and it has delete index 1.
                columnInfo[0].columnDBName = "id";
                columnInfo[0].columnPrimaryKey = true;
                columnInfo[0].columnAutoIncrement = true;
                columnInfo[0].columnDisplayIndex = 0;
                columnInfo[0].columnDisplayWidth = 0;
                columnInfo[0].columnDisplayWidthPercent = 0;
                columnInfo[0].columnLabel = "ID";
                columnInfo[0].columnVisible = false;
                columnInfo[0].bindableControl = null;
                columnInfo[0].bindableProperty = "";
                columnInfo[0].bindableDBParameter = "@id";
                columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[0].parameterSize = 4;
                columnInfo[0].parameterType = SqlDbType.Int;
                columnInfo[0].columnSaveIndex = 2;
                columnInfo[0].columnDeleteIndex = 1;

                // code_column_desc is carried as a hidden column and mapped to the
                // @description_value parameter.
                columnInfo[(int)gridColumns.colCodeColumnDesc].columnDBName = "code_column_desc";
                columnInfo[(int)gridColumns.colCodeColumnDesc].columnVisible = false;
                columnInfo[(int)gridColumns.colCodeColumnDesc].bindableDBParameter = "@description_value";
                columnInfo[(int)gridColumns.colCodeColumnDesc].columnSaveIndex = 3;

                // The label and visibility come from the type flags. ChangeCodeTableType calls
                // InitGridOverride(0) before RefreshGridDisplay, so that first pass sees the
                // previous type's flags, and the later InitGridOverride(1) applies the new ones.
                columnInfo[3].columnDBName = "extra_field_value";
                columnInfo[3].columnLabel = sColExtraValueTitle;
                columnInfo[3].columnVisible = bColExtraValue;
                columnInfo[3].bindableDBParameter = "@extra_field_value";
                columnInfo[3].columnSaveIndex = 4;

                // The code value column's title and visibility come from sColCodeValueTitle and
                // bColCodeValue, which RefreshGridDisplay sets from code_column and
                // code_column_desc.
                columnInfo[6].columnDBName = "code_value";
                columnInfo[6].columnLabel = sColCodeValueTitle;
                columnInfo[6].columnVisible = bColCodeValue;
                columnInfo[6].bindableDBParameter = "@code_value";
                columnInfo[6].columnSaveIndex = 5;

                // system_value is a Boolean column tied to chkSystemValue.Checked. It is sent as a
                // bit and defaults to the text "False".
                columnInfo[7].columnDBName = "system_value";
                columnInfo[7].columnVisible = bSystemValue;
                columnInfo[7].columnLabel = "System Value";
                columnInfo[7].columnSpecialType = Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.ColumnType.ctBoolean;
                columnInfo[7].columnDefaultValue = "False";
                columnInfo[7].bindableProperty = "Checked";
                columnInfo[7].bindableControl = chkSystemValue;
                columnInfo[7].bindableDBParameter = "@system_value";
                columnInfo[7].parameterType = SqlDbType.Bit;
                columnInfo[7].columnSaveIndex = 6;

                // active_value is set up the same way and tied to chkActiveValue. It is visible
                // only when the type defines an active value column.
                columnInfo[8].columnDBName = "active_value";
                columnInfo[8].columnVisible = bActiveValue;
                columnInfo[8].columnLabel = "Active Value";
                columnInfo[8].columnSpecialType = Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.ColumnType.ctBoolean;
                columnInfo[8].columnDefaultValue = "False";
                columnInfo[8].bindableProperty = "Checked";
                columnInfo[8].bindableControl = chkActiveValue;
                columnInfo[8].bindableDBParameter = "@active_value";
                columnInfo[8].parameterType = SqlDbType.Bit;
                columnInfo[7].columnSaveIndex = 7;

                // modified_by is hidden, and its default is the signed-in user's id converted to
                // text.
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.ColumnType.ctBoolean;
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 8;

                // saas_guid is hidden and sent as nvarchar(100). SaveData reuses it for existing
                // rows and creates a new GUID for new ones.
                columnInfo[(int)gridColumns.colSassGuid].columnDBName = "saas_guid"; 
                columnInfo[(int)gridColumns.colSassGuid].columnVisible = false;
                columnInfo[(int)gridColumns.colSassGuid].columnLabel = "Sass Guid";
                columnInfo[(int)gridColumns.colSassGuid].bindableControl = null;
                columnInfo[(int)gridColumns.colSassGuid].bindableDBParameter = "@saas_guid";
                columnInfo[(int)gridColumns.colSassGuid].columnSaveIndex = 9;
                columnInfo[(int)gridColumns.colSassGuid].parameterSize = 100;
                columnInfo[(int)gridColumns.colSassGuid].parameterType = SqlDbType.NVarChar;

                // The extra field's description and datatype are per-row metadata and are hidden.
                // The datatype is checked for "Money" to pick currency formatting.
                columnInfo[(int)gridColumns.colExtraFieldDesc].columnDBName = "extra_field_desc";
                columnInfo[(int)gridColumns.colExtraFieldDesc].columnVisible = false;

                columnInfo[(int)gridColumns.colExtraFieldDatatype].columnDBName = "extra_field_datatype";
                columnInfo[(int)gridColumns.colExtraFieldDatatype].columnVisible = false;

                // The can_add, can_update and can_delete columns are hidden. They sit at ordinals
                // 9 to 11, which the position handler reads to enable the buttons for each row.
                columnInfo[(int)gridColumns.colCanAdd].columnDBName = "can_add";
                columnInfo[(int)gridColumns.colCanAdd].columnVisible = false;

                columnInfo[(int)gridColumns.colCanUpdate].columnDBName = "can_update";
                columnInfo[(int)gridColumns.colCanUpdate].columnVisible = false;

                columnInfo[(int)gridColumns.colCanDelete].columnDBName = "can_delete";
                columnInfo[(int)gridColumns.colCanDelete].columnVisible = false;

                // The system and active column names are hidden; RefreshGridDisplay reads the same
                // names from the type row.
                columnInfo[(int)gridColumns.colSystemValueColumn].columnDBName = "system_value_column";
                columnInfo[(int)gridColumns.colSystemValueColumn].columnVisible = false;

                columnInfo[(int)gridColumns.colActiveValueColumn].columnDBName = "active_value_column";
                columnInfo[(int)gridColumns.colActiveValueColumn].columnVisible = false;

                // The description is the only column that is always visible, and it takes the full
                // grid width.
                columnInfo[1].columnDBName = "description";
                columnInfo[1].columnVisible = true;
                columnInfo[1].columnLabel = "Code Description";
                columnInfo[1].columnDisplayWidthPercent = 100;

                // include_inactive_by_default is loaded but kept hidden.
                columnInfo[(int)gridColumns.colIncludeInactiveByDefault].columnDBName = "include_inactive_by_default";
                columnInfo[(int)gridColumns.colIncludeInactiveByDefault].columnVisible = false;

                // The Money check looks only at the first loaded row, and it is guarded so that a
                // null data set or an empty table leaves the format unchanged.
                if (dataSet != null && dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["extra_field_datatype"].ToString() == "Money")
                {
                    // "c" is the .NET currency format specifier, so a stored 12.5 is shown in the
                    // current culture's currency form, such as 12.50 with a currency symbol.
                    grdDetails.Columns["extra_field_value"].FormatSpecifier = "c";
                }

                // Only the full pass builds the grid and attaches the bindings. With iCount = 0
                // the Binding objects exist but no control is bound to them.
                if (iCount == 1)
                {
                    base.InitGrid();

                    // Each control's bindings are cleared before one is added, because WinForms
                    // throws if two bindings in a control's collection target the same property.
                    txtCodeTableDesc.DataBindings.Clear();
                    txtCodeTableDesc.DataBindings.Add(txtCodeTableValueBinding);

                    chkActiveValue.DataBindings.Clear();
                    // The active check box stays unbound when the type has no active column,
                    // matching RebindControls, which hides it in that case.
                    if (bActiveValue)
                    {
                        chkActiveValue.DataBindings.Add(chkActiveValueBinding);
                    }

                    chkSystemValue.DataBindings.Clear();
                    // The same test as in RebindControls applies here. A non-system user gets no
                    // system binding even when the type has a system column.
                    if (bSystemValue && MainSDIForm.appObject.IsSystemUser)
                    {
                        chkSystemValue.DataBindings.Add(chkSystemValueBinding);
                    }

                    txtCodeValue.DataBindings.Clear();
                    // txtCodeValue is bound only when the type names a code column; otherwise
                    // RebindControls has already hidden it.
                    if (bColCodeValue)
                    {
                        txtCodeValue.DataBindings.Add(txtCodeValueBinding);
                    }
                }

                // Ends the BeginInit block so the grid applies the new columns and bindings.
                grdDetails.EndInit();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }

        }
        /// <summary>
        /// The ResetGrid.
        /// </summary>
        private void ResetGrid()
        {
            // Empties the grid: the data source, columns and group templates are cleared, and
            // editing and column sorting are turned back on, inside one BeginInit/EndInit block.
            string strProcName = "ResetGrid()";
            try
            {
                grdDetails.BeginInit();
                grdDetails.DataSource = null;
                grdDetails.Columns.Clear();
                grdDetails.GroupTemplates.Clear();
                grdDetails.ReadOnly = false;
                columnManagerRow1.AllowSort = true;
                grdDetails.EndInit();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// Defers to the base form to remove the bindings and adds only this class's entry to the
        /// call stack when that fails.
        /// </summary>
        public override void UnbindControls()
        {
            string strProcName = "UnbindControls()";
            try
            {
                base.UnbindControls();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The Display.
        /// </summary>
        /// <param name="arguments">The arguments<see cref="string[]"/>.</param>
        public override void Display(params string[] arguments)
        {
            // Entry point that opens the form. The order sets up the base form, fills the type
            // combo, registers the procedure names and only then shows the window.
            string strProcName = "Display()";
            try
            {
                // The Print button is hidden for this form.
                btnPrint.Visible = false;

                // base.InitForm runs here, and it runs again inside this class's InitForm once the
                // procedure names are set.
                base.InitForm();
                // The type combo is filled while bIsLoading is set, so no code table type is
                // loaded before the user picks one.
                LoadListsAndCombos();

                InitForm();

                // The form is shown only after the combo and the command objects are ready.
                this.Show();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The RebindControls.
        /// </summary>
        /// <param name="bExtraValueBind">The bExtraValueBind<see cref="bool"/>.</param>
        private void RebindControls(bool bExtraValueBind)
        {
            // Creates the Binding objects and sets visibility and label text from the current
            // flags, but attaches nothing itself; InitGridOverride(1) and AddControl add the
            // bindings to the controls. It reads grdDetails.DataSource, so it must run after the
            // grid's data source has been set.
            string strProcName = "RebindControls()";
            try
            {
                #region Bind Controls
                // The system check box needs both a system value column on the type and a system
                // user. For anyone else it is hidden and no new binding is created.
                if (bSystemValue && MainSDIForm.appObject.IsSystemUser)
                {
                    chkSystemValue.Visible = true;
                    // FormatHandler turns a DBNull system_value into false, because Checked cannot
                    // take DBNull.
                    chkSystemValueBinding = new Binding("Checked",
                        grdDetails.DataSource, "system_value");
                    chkSystemValueBinding.Format +=
                        new ConvertEventHandler(FormatHandler);
                }
                else
                {
                    chkSystemValue.Visible = false;
                }

                // The active check box follows bActiveValue alone; no user check applies to it.
                if (bActiveValue)
                {
                    chkActiveValue.Visible = true;
                    chkActiveValueBinding = new Binding("Checked",
                        grdDetails.DataSource, "active_value");
                    chkActiveValueBinding.Format +=
                        new ConvertEventHandler(FormatHandler);
                }
                else
                {
                    chkActiveValue.Visible = false;
                }

                // The label gets the column title plus ": ", so the default title gives "Code
                // Value: ".
                if (bColCodeValue)
                {
                    lblCodeValue.Text = sColCodeValueTitle + ": ";
                    lblCodeValue.Visible = true;
                    txtCodeValue.Visible = true;
                    txtCodeValueBinding = new Binding("Text",
                        grdDetails.DataSource, "code_value");
                }
                else
                {
                    lblCodeValue.Visible = false;
                    txtCodeValue.Visible = false;
                }

                // The extra binding is built only when the type has an extra field and the caller
                // asks for it. sExtraFieldBindingType must already name the property, which
                // AddControl sets just before calling this with true.
                if (bColExtraValue && bExtraValueBind)
                {
                    lblExtraField.Text = sColExtraValueTitle + ": ";
                    lblExtraField.Visible = true;
                    objExtraValueBinding = new Binding(sExtraFieldBindingType,
                           grdDetails.DataSource,
                           "extra_field_value");
                    // A bound check box goes through FormatHandler, so a null extra value shows as
                    // unchecked.
                    if (sExtraFieldBindingType ==
                        "Checked")
                    {
                        objExtraValueBinding.Format +=
                            new ConvertEventHandler(FormatHandler);
                    }
                    else
                    {
                        // For a Money extra field, currency parse and format handlers are
                        // attached. The datatype is read from the type's first row, so it must
                        // have at least one row here.
                        if (dsCodeTableType.Tables[0].Rows[0]["extra_field_datatype"].ToString() ==
                            "Money")
                        {
                            objExtraValueBinding.Parse +=
                               new ConvertEventHandler(ParseHandlerCurrency);
                            objExtraValueBinding.Format +=
                                new ConvertEventHandler(FormatHandlerCurrency);
                        }
                    }
                }
                else
                {
                    // Without an extra field the label is hidden; the extra control itself stays
                    // in the panel until ClearControls removes it.
                    lblExtraField.Visible = false;
                }
                // The description binding is recreated on every call, since the Binding objects
                // hold on to the DataSource that was current when they were built.
                txtCodeTableValueBinding = new Binding("Text",
                        grdDetails.DataSource, "description");
                #endregion

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// Removes from pnlDetails every control that AddControl placed in controlArray, so the
        /// controls for a new type do not pile up on top of the old ones.
        /// </summary>
        private void ClearControls()
        {
            string strProcName = "ClearControls()";
            try
            {
                // Clear the Panel for new one to be added
                for (int iCount = 0; iCount < panelArray.Length; iCount++)
                {
                    // The loop uses panelArray.Length, which is 10, the same length as
                    // controlArray. The array slots keep their references until AddControl
                    // overwrites them.
                    this.pnlDetails.Controls.Remove(controlArray[iCount]);
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// Builds one control for each parameter marked for display, choosing the type by the end
        /// of its full type name, and sets it up from the parameter's defaults, data type and fill
        /// source. Each control is placed at the same fixed spot in pnlDetails, starts disabled and
        /// is bound to extra_field_value.
        /// </summary>
        private void AddControl()
        {
            string strProcName = "AddControl()";
            try
            {
                // parameters is rebuilt by ChangeCodeTableType for the selected type just before
                // this runs.
                for (int iCount = 0; iCount < parameters.Count; iCount++)
                {
                    // Parameters that are not marked for display get no control.
                    // CreateStoredProcedureParam then uses their default values.
                    if (parameters[iCount].DisplayParameter == true)
                    {
                        Assembly SecondControlAssembly = Assembly.GetExecutingAssembly();
                        // ControlType is a full type name that is created from this assembly,
                        // which holds the framework controls. A name the assembly does not contain gives null, and the
                        // property sets below then throw.
                        controlArray[parameters[iCount].Location] = (System.Windows.Forms.Control)SecondControlAssembly.CreateInstance(parameters[iCount].ControlType);
                        // The control name is "myControl" plus the parameter's position in the
                        // collection, so the first parameter gives "myControl0".
                        controlArray[parameters[iCount].Location].Name = "myControl" + iCount.ToString();
                        // Every displayed parameter is forced to Required, so every Required
                        // branch below ties its control to lblExtraField.
                        parameters[iCount].Required = true;

                        if (parameters[iCount].ControlType.EndsWith("NStandardCombo"))
                        {
                            // This cast stores the same object back in its slot. It only confirms
                            // the type, throwing InvalidCastException if the created control is of
                            // another type.
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iCount].Location];
                            // A stored procedure fills the combo when one is named. Otherwise a
                            // table name is used with the where clause "1=1", which matches every
                            // row. With neither, the combo stays empty.
                            if (parameters[iCount].ProcName != "")
                            {
                                CommonMethods.FillBoundCombo((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iCount].Location],
                                    SdiParent.Server,
                                    parameters[iCount].ProcName,
                                    parameters[iCount].DisplayColumn,
                                    parameters[iCount].ValueColumn);
                            }
                            else if (parameters[iCount].TableName != "")
                            {
                                CommonMethods.FillBoundCombo(SdiParent.Server,
                                    parameters[iCount].ValueColumn,
                                    parameters[iCount].DisplayColumn,
                                    parameters[iCount].TableName,
                                    (Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iCount].Location],
                                    "1=1",
                                    true,
                                    false);
                            }
                            // Combos bind their Text to the extra field value.
                            sExtraFieldBindingType = "Text";
                        }
                        else if (parameters[iCount].ControlType.EndsWith("NCheckBox"))
                        {
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NCheckBox)controlArray[parameters[iCount].Location];
                            // A default is applied only for DataType "bool". Convert.ToBoolean
                            // accepts "True" or "false" in any case and throws FormatException on
                            // any other text.
                            if (parameters[iCount].DefaultValue != "" && parameters[iCount].DataType == "bool")
                            {
                                ((Tortara.Framework.Controls.NCheckBox)controlArray[parameters[iCount].Location]).Checked =
                                    System.Convert.ToBoolean(parameters[iCount].DefaultValue);
                            }

                            ((Tortara.Framework.Controls.NCheckBox)controlArray[parameters[iCount].Location]).Required =
                                parameters[iCount].Required;
                            // Required controls get lblExtraField as their associated label.
                            if (parameters[iCount].Required)
                            {
                                ((Tortara.Framework.Controls.NCheckBox)controlArray[parameters[iCount].Location]).AssociatedLabel = this.lblExtraField;
                            }
                            // Check boxes bind Checked, so RebindControls adds FormatHandler to
                            // turn a null value into false.
                            sExtraFieldBindingType = "Checked";
                        }
                        else if (parameters[iCount].ControlType.EndsWith("NListBox"))
                        {
                            // List boxes are filled from a procedure or a table in the same way as
                            // combos, and they bind Text.
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NListBox)controlArray[parameters[iCount].Location];
                            if (parameters[iCount].ProcName != "")
                            {
                                CommonMethods.FillBoundListControl((Tortara.Framework.Controls.NListBox)controlArray[parameters[iCount].Location],
                                    SdiParent.Server,
                                    parameters[iCount].ProcName,
                                    parameters[iCount].DisplayColumn,
                                    parameters[iCount].ValueColumn);
                            }
                            else if (parameters[iCount].TableName != "")
                            {
                                CommonMethods.FillBoundListControl(SdiParent.Server,
                                    parameters[iCount].ValueColumn,
                                    parameters[iCount].DisplayColumn,
                                    parameters[iCount].TableName,
                                    (Tortara.Framework.Controls.NListBox)controlArray[parameters[iCount].Location]);
                            }
                            sExtraFieldBindingType = "Text";
                        }
                        else if (parameters[iCount].ControlType.EndsWith("NCheckedListBox"))
                        {
                            // Checked list boxes bind Checked. CreateStoredProcedureParam builds
                            // their saved value separately, as a comma-joined list of the checked
                            // items' values.
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iCount].Location];
                            if (parameters[iCount].ProcName != "")
                            {
                                CommonMethods.FillBoundListControl((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iCount].Location],
                                    SdiParent.Server,
                                    parameters[iCount].ProcName,
                                    parameters[iCount].DisplayColumn,
                                    parameters[iCount].ValueColumn);
                            }
                            else if (parameters[iCount].TableName != "")
                            {
                                CommonMethods.FillBoundListControl(SdiParent.Server,
                                    parameters[iCount].ValueColumn,
                                    parameters[iCount].DisplayColumn,
                                    parameters[iCount].TableName,
                                    (Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iCount].Location]);
                            }
                            sExtraFieldBindingType = "Checked";
                        }
                        else if (parameters[iCount].ControlType.EndsWith("NSimpleTextBox"))
                        {
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NSimpleTextBox)controlArray[parameters[iCount].Location];
                            // A non-empty default is copied only when DataType is "string". An
                            // empty default clears the box.
                            if (parameters[iCount].DefaultValue != "")
                            {
                                if (parameters[iCount].DataType == "string")
                                {
                                    controlArray[parameters[iCount].Location].Text = parameters[iCount].DefaultValue;
                                }
                            }
                            else
                            {
                                controlArray[parameters[iCount].Location].Text = "";
                            }
                            ((Tortara.Framework.Controls.NSimpleTextBox)controlArray[parameters[iCount].Location]).Required = parameters[iCount].Required;
                            if (parameters[iCount].Required)
                            {
                                ((Tortara.Framework.Controls.NSimpleTextBox)controlArray[parameters[iCount].Location]).AssociatedLabel = this.lblExtraField;
                            }
                            sExtraFieldBindingType = "Text";
                        }
                        else if (parameters[iCount].ControlType.EndsWith("NNumericTextBox"))
                        {
                            // Numeric boxes start empty and bind Text. A "float" parameter gets
                            // two decimal places, negatives allowed and a minimum of -100000000.
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NNumericTextBox) controlArray[parameters[iCount].Location];
                            controlArray[parameters[iCount].Location].Text = "";
                            sExtraFieldBindingType = "Text";
                            if (parameters[iCount].DataType == "float")
                            {
                                ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).NumericTextBoxType =
                                    Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
                                ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).NumberOfDecimalDigits = 2;
                                ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).AllowNegative = true;
                                ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).MinValue = -100000000;
                            }
                            // This check comes after the float settings, so a Money extra field
                            // switches the box to the Money type even for a float parameter. It
                            // reads dataSet.Tables[0] with no null check.
                            if (dataSet.Tables[0].Rows.Count > 0 &&
                                dataSet.Tables[0].Rows[0]["extra_field_datatype"].ToString() == "Money")
                            {
                                ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Money;
                            }
                            ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).Required = parameters[iCount].Required;
                            if (parameters[iCount].Required)
                            {
                                ((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iCount].Location]).AssociatedLabel = this.lblExtraField;
                            }
                        }
                        else if (parameters[iCount].ControlType.EndsWith("NJanusCalendar"))
                        {
                            // Calendars accept no value and show a button for clearing one.
                            controlArray[parameters[iCount].Location] = (Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location];
                            ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Nullable = true;
                            ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).ShowNullButton = true;
                            if (parameters[iCount].DefaultValue != "")
                            {
                                // Only these keywords are handled by name. Any other non-empty
                                // default is read with Convert.ToDateTime and shown in MMDDYY
                                // format.
                                if (parameters[iCount].DataType == "DateTime" &&
                                    (parameters[iCount].DefaultValue == "DateTime.Now" ||
                                    parameters[iCount].DefaultValue == "Null" ||
                                    parameters[iCount].DefaultValue == "Today" ||
                                    parameters[iCount].DefaultValue == "Tomorrow" ||
                                    parameters[iCount].DefaultValue == "Begin Current Month" ||
                                    parameters[iCount].DefaultValue == "End Current Month" ||
                                    parameters[iCount].DefaultValue == "Begin Last Month" ||
                                    parameters[iCount].DefaultValue == "End Last Month"))
                                {
                                    // "DateTime.Now" and "Today" both set DateTime.Now, so the
                                    // value includes the current time of day.
                                    if (parameters[iCount].DefaultValue == "DateTime.Now" || 
                                        parameters[iCount].DefaultValue == "Today")
                                    {
                                       ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = System.Convert.ToDateTime(System.DateTime.Now);
                                    }
                                    else if (parameters[iCount].DefaultValue == "Null")
                                    {
                                        // "Null" only rewrites the stored default string. The
                                        // calendar's value is not set in this branch.
                                        parameters[iCount].DefaultValue = System.DBNull.Value.ToString();
                                    }
                                    else if (parameters[iCount].DefaultValue == "Tomorrow")
                                    {
                                        // "Tomorrow" is today at midnight plus one day, and the
                                        // parameter's stored default is replaced by the text of
                                        // that date.
                                        DateTime tomorrow = System.DateTime.Today;
                                        tomorrow = tomorrow.AddDays(1);
                                        parameters[iCount].DefaultValue = tomorrow.ToString();
                                        ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = tomorrow;
                                    }
                                    else if (parameters[iCount].DefaultValue == "Begin Current Month")
                                    {
                                        DateTime newDate;
                                        int month = System.DateTime.Today.Month;
                                        int year = System.DateTime.Today.Year;
                                        // The first day of the current month, at midnight.
                                        newDate = new DateTime(year, month, 1);
                                        ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = newDate;
                                    }
                                    else if (parameters[iCount].DefaultValue == "End Current Month")
                                    {
                                        DateTime newDate;
                                        int month = System.DateTime.Today.Month;
                                        int year = System.DateTime.Today.Year;
                                        // DaysInMonth gives the last day: 28 or 29 in month 2
                                        // depending on leap years, and 30 or 31 for the others.
                                        newDate = new DateTime(year, month ,System.DateTime.DaysInMonth(year, month));
                                        ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = newDate;
                                    }
                                    else if (parameters[iCount].DefaultValue == "Begin Last Month")
                                    {
                                        DateTime newDate;
                                        int month = System.DateTime.Today.Month;
                                        int year = System.DateTime.Today.Year;
                                        // In month 1 the previous month is month 12 of the year
                                        // before; in any other month the month number just drops
                                        // by one, so month 5 gives month 4.
                                        if (month == 1)
                                        {   
                                            month = 12;
                                            year = year - 1;
                                        }
                                        else
                                        {
                                            month = month - 1;
                                        }
                                        // The first day of the previous month worked out above.
                                        newDate = new DateTime(year, month, 1);
                                        ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = newDate;
                                    }
                                    else if (parameters[iCount].DefaultValue == "End Last Month")
                                    {
                                        DateTime newDate;
                                        int month = System.DateTime.Today.Month;
                                        int year = System.DateTime.Today.Year;
                                        // The same wrap rule as for "Begin Last Month", so running
                                        // in month 1 gives month 12 of the previous year.
                                        if (month == 1)
                                        {
                                            month = 12;
                                            year = year - 1;
                                        }
                                        else
                                        {
                                            month = month - 1;
                                        }
                                        // In month 3 the previous month is month 2, so the day is
                                        // 28 or 29 depending on whether the year is a leap year.
                                        newDate = new DateTime(year, month, System.DateTime.DaysInMonth(year, month));
                                        ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = newDate;
                                    }

                                }
                                else
                                {
                                    ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).DateFormat = Janus.Windows.CalendarCombo.DateFormat.MMDDYY;
                                    ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = System.Convert.ToDateTime(parameters[iCount].DefaultValue);
                                }
                            }
                            else
                            {
                                ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Value = System.Convert.ToDateTime(null);
                                ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).IsNullDate = true;
                            }
                            ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).Required = parameters[iCount].Required;
                            // Required calendars also get lblExtraField as their associated label.
                            if (parameters[iCount].Required)
                            {
                                ((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iCount].Location]).AssociatedLabel = this.lblExtraField;
                            }
                            // Calendars bind Text to the extra field value.
                            sExtraFieldBindingType = "Text";
                        }
                        // Width and height come from the parameter. Every extra control is placed
                        // at (122, 86), below the code value row at y 61 and beside lblExtraField
                        // at y 89.
                        controlArray[parameters[iCount].Location].Width = parameters[iCount].Width;
                        controlArray[parameters[iCount].Location].Height = parameters[iCount].Height;
                        controlArray[parameters[iCount].Location].Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        controlArray[parameters[iCount].Location].Location = new Point(122, 86);
                        // The control starts disabled like the other detail fields.
                        controlArray[parameters[iCount].Location].Enabled = false;
                        this.pnlDetails.Controls.Add(controlArray[parameters[iCount].Location]);
                        // Bindings are cleared before the new one is added, so the control ends up
                        // with just the extra-field binding.
                        controlArray[parameters[iCount].Location].DataBindings.Clear();
                        // This runs after sExtraFieldBindingType has been set for this control, so
                        // the new objExtraValueBinding targets the right property. It also
                        // recreates the other Binding objects without attaching them.
                        RebindControls(true);
                        // Every displayed parameter's control is bound to the same
                        // extra_field_value column.
                        controlArray[parameters[iCount].Location].DataBindings.Add(objExtraValueBinding);
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The RefreshGridDisplay.
        /// </summary>
        private void RefreshGridDisplay()
        {
            // Turns the type's metadata row into the shared flags and titles. With no row, nothing
            // changes and the previous type's values stay in place.
            string strProcName = "RefreshGridDisplay()";
            try
            {
                if (dsCodeTableType.Tables[0].Rows.Count > 0)
                {
                    // The type has a system value column only when its name is not empty.
                    if (dsCodeTableType.Tables[0].Rows[0]["system_value_column"].ToString().Length > 0)
                    {
                        bSystemValue = true;
                    }
                    else
                    {
                        bSystemValue = false;
                    }
                    if (dsCodeTableType.Tables[0].Rows[0]["active_value_column"].ToString().Length > 0)
                    {
                        bActiveValue = true;
                    }
                    else
                    {
                        bActiveValue = false;
                    }
                    // The extra column's title is replaced only when a description exists. With
                    // none, bColExtraValue is false and the old title is simply not used.
                    if (dsCodeTableType.Tables[0].Rows[0]["extra_field_desc"].ToString().Length > 0)
                    {
                        bColExtraValue = true;
                        sColExtraValueTitle = dsCodeTableType.Tables[0].Rows[0]["extra_field_desc"].ToString();
                    }
                    else
                    {
                        bColExtraValue = false;
                    }
                    // A code column name turns on the code value field. Its title is the column's
                    // description, or "Code Value" when that is empty.
                    if (dsCodeTableType.Tables[0].Rows[0]["code_column"].ToString().Length > 0)
                    {
                        bColCodeValue = true;
                        if (dsCodeTableType.Tables[0].Rows[0]["code_column_desc"].ToString().Length > 0)
                        {
                            sColCodeValueTitle = dsCodeTableType.Tables[0].Rows[0]["code_column_desc"].ToString();
                        }
                        else
                        {
                            sColCodeValueTitle = "Code Value";
                        }
                    }
                    else
                    {
                        bColCodeValue = false;
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The cm_PositionChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void cm_PositionChanged(object sender, EventArgs e)
        {
            // Grid position changes are sent to the per-row button logic, which the type combo's
            // handler also calls.
            string strProcName = "cm_PositionChanged()";
            try
            {
                cmPositionChanged_CodeTables();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The cmPositionChanged_CodeTables.
        /// </summary>
        private void cmPositionChanged_CodeTables()
        {
            // Runs the base position logic first, then narrows the buttons for the current row
            // using its own can_add, can_update and can_delete values at ordinals 9, 10 and 11.
            string strProcName = "cmPositionChanged_CodeTables()";
            try
            {
                base.cmPositionChanged();
                // The per-row flags are skipped in new mode, so a row being added keeps the
                // buttons the base form set for new mode.
                if (cm.Position >= 0 && this.currentRowView != null && this.currentMode != BaseEditForm.modes.newMode)
                {
                    btnNew.Enabled = Convert.ToBoolean(currentRowView[9]);
                    btnEdit.Enabled = Convert.ToBoolean(currentRowView[10]);
                    btnDelete.Enabled = Convert.ToBoolean(currentRowView[11]);
                }
                // Rows marked as system values cannot be deleted by a non-system user, even when
                // can_delete allows it. DBNull is checked first because Convert.ToBoolean throws
                // on DBNull.
                if (bSystemValue && currentRowView != null && 
                    currentRowView[7] != System.DBNull.Value && Convert.ToBoolean(currentRowView[7]) && 
                    !MainSDIForm.appObject.IsSystemUser)
                {
                    btnDelete.Enabled = false;
                }
             
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The LoadListsAndCombos.
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Fills the type combo with the types this user can access, with bIsLoading set for
            // the whole time so no type is loaded yet.
            string strProcName = "LoadListsAndCombos()";
            try
            {
                bIsLoading = true;

                // The literal first and third arguments are passed to the procedure as they are;
                // the second is the current user id.
                object[] Initialparamaters = new object[3];
                Initialparamaters[0] = 2;
                Initialparamaters[1] = this.UserID;         //-- Current Userid 
                Initialparamaters[2] = 3;
                // The remote call runs on the thread pool and Result blocks the UI thread until it
                // returns. A remote failure arrives as an AggregateException, which the general
                // catch wraps.
                Task<DataSet> task = Task.Run(()=> RemoteDataAccessServiceWrapper.GetData("common_security_retrieve_full_permissions_list_p", false, Initialparamaters));
                DataSet dsViaRemote = task.Result;
                // Rows the user may not access are removed from the same DataSet before it is
                // bound.
                SetUserAccessPermissions(ref dsViaRemote);
                /*
				 * Code Table Types
				 */
                DataView dv = new DataView(dsViaRemote.Tables[0]);
                dv.Sort = "caption asc";
                cboCodeTableType.DataSource = dv;
                cboCodeTableType.DisplayMember = "caption";
                cboCodeTableType.ValueMember = "object_id";
                // The value is set to -1 while bIsLoading is still true, so any
                // SelectedIndexChanged raised here goes to ChangeCodeTableType's loading branch,
                // which only disables the buttons when the index is -1.
                cboCodeTableType.SelectedValue = -1;

                bIsLoading = false;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The SetUserAccessPermissions.
        /// </summary>
        /// <param name="ds">The ds<see cref="DataSet"/>.</param>
        private void SetUserAccessPermissions(ref DataSet ds)
        {
            // Removes every row the user has no access to: a row is dropped when no security entry
            // exists for its object_id under the common model category, or when that entry denies
            // access.
            string strProcName = "SetUserAccessPermissions()";
            try
            {
                // ParentForm must be an SdiForm, because the security collection and the user id
                // are read from its appObject.
                SdiForm sdiParent = (SdiForm)ParentForm;
                // Walking backwards keeps removals from skipping rows: with 3 rows, removing row 2
                // and then row 1 leaves row 0 where it was.
                for (int iCount = ds.Tables[0].Rows.Count - 1; iCount >= 0; iCount--)
                {
                    System.Data.DataRow dr = ds.Tables[0].Rows[iCount];
                    // object_id is converted to Int16, so a value outside the short range throws
                    // OverflowException, which the general catch wraps.
                    UserGroupSecurityAccess ugsa = sdiParent.appObject.SecurityAccessCollection[(short)CommonEnumerators.BaseSecurityObjectsCatagory.CommonModel, Convert.ToInt16(dr["object_id"]), sdiParent.appObject.UserID, CommonEnumerators.GroupLevelType.Model];
                    if (ugsa != null)
                    {
                        if (!ugsa.HasAccessPremission())
                        {
                            ds.Tables[0].Rows.Remove(dr);
                        }
                    }
                    else
                    {
                        ds.Tables[0].Rows.Remove(dr);
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// Designer layout. pnlDetails holds the description at y 9, the system and active check
        /// boxes at y 38, the code value at y 61 and the extra label at y 89. The code value, the
        /// extra label and both check boxes start hidden until RebindControls shows them, Save
        /// starts hidden and Cancel reads "&amp;Close". The only event wired here is the combo's
        /// SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCodeDescription = new Tortara.Framework.Controls.NLabel();
            this.txtCodeTableDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCodeTableType = new Tortara.Framework.Controls.NLabel();
            this.cboCodeTableType = new Tortara.Framework.Controls.NStandardCombo();
            this.txtCodeValue = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCodeValue = new Tortara.Framework.Controls.NLabel();
            this.lblExtraField = new Tortara.Framework.Controls.NLabel();
            this.chkSystemValue = new Tortara.Framework.Controls.NCheckBox();
            this.chkActiveValue = new Tortara.Framework.Controls.NCheckBox();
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
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 300);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 292);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblCodeTableType);
            this.pnlTop.Controls.SetChildIndex(this.txtBasePatientID, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBaseUserID, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBaseSiteID, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBaseCompanyID, 0);
            this.pnlTop.Controls.SetChildIndex(this.chkShowGroupByRow, 0);
            this.pnlTop.Controls.SetChildIndex(this.chkViewDeleted, 0);
            this.pnlTop.Controls.SetChildIndex(this.lblPatientInfo, 0);
            this.pnlTop.Controls.SetChildIndex(this.lblCodeTableType, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "&Close";
            // 
            // btnSave
            // 
            this.btnSave.Visible = false;
            // 
            // grdDetails
            // 
            // 
            // 
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            // 
            // 
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 268);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.chkActiveValue);
            this.pnlDetails.Controls.Add(this.chkSystemValue);
            this.pnlDetails.Controls.Add(this.lblExtraField);
            this.pnlDetails.Controls.Add(this.txtCodeValue);
            this.pnlDetails.Controls.Add(this.lblCodeValue);
            this.pnlDetails.Controls.Add(this.txtCodeTableDesc);
            this.pnlDetails.Controls.Add(this.lblCodeDescription);
            this.pnlDetails.Location = new System.Drawing.Point(8, 340);
            this.pnlDetails.Size = new System.Drawing.Size(768, 110);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cboCodeTableType);
            this.pnlMain.Controls.SetChildIndex(this.pnlEnterCancel, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlDetails, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlNewEditDelete, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
            this.pnlMain.Controls.SetChildIndex(this.cboCodeTableType, 0);
            // 
            // lblCodeDescription
            // 
            this.lblCodeDescription.AssociatedLabel = null;
            this.lblCodeDescription.IsDataLabel = false;
            this.lblCodeDescription.Location = new System.Drawing.Point(11, 12);
            this.lblCodeDescription.Name = "lblCodeDescription";
            this.lblCodeDescription.Required = false;
            this.lblCodeDescription.Size = new System.Drawing.Size(105, 13);
            this.lblCodeDescription.TabIndex = 0;
            this.lblCodeDescription.Text = "Code Description:";
            // 
            // txtCodeTableDesc
            // 
            this.txtCodeTableDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCodeTableDesc.AssociatedLabel = this.lblCodeDescription;
            this.txtCodeTableDesc.HiddenText = "";
            this.txtCodeTableDesc.IsDirty = false;
            this.txtCodeTableDesc.Location = new System.Drawing.Point(122, 9);
            this.txtCodeTableDesc.Name = "txtCodeTableDesc";
            this.txtCodeTableDesc.Required = true;
            this.txtCodeTableDesc.ShowCutCopyPasteContextMenu = false;
            this.txtCodeTableDesc.Size = new System.Drawing.Size(631, 19);
            this.txtCodeTableDesc.TabIndex = 1;
            this.txtCodeTableDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtCodeTableDesc.UnderlineYOffset = 0;
            // 
            // lblCodeTableType
            // 
            this.lblCodeTableType.AssociatedLabel = null;
            this.lblCodeTableType.IsDataLabel = false;
            this.lblCodeTableType.Location = new System.Drawing.Point(14, 3);
            this.lblCodeTableType.Name = "lblCodeTableType";
            this.lblCodeTableType.Required = false;
            this.lblCodeTableType.Size = new System.Drawing.Size(112, 15);
            this.lblCodeTableType.TabIndex = 59;
            this.lblCodeTableType.Text = "Code Table Type:";
            // 
            // cboCodeTableType
            // 
            this.cboCodeTableType.AssociatedLabel = null;
            this.cboCodeTableType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCodeTableType.FormattingEnabled = true;
            this.cboCodeTableType.IsDirty = false;
            this.cboCodeTableType.Location = new System.Drawing.Point(118, 7);
            this.cboCodeTableType.Name = "cboCodeTableType";
            this.cboCodeTableType.Required = false;
            this.cboCodeTableType.Size = new System.Drawing.Size(216, 21);
            this.cboCodeTableType.TabIndex = 60;
            this.cboCodeTableType.SelectedIndexChanged += new System.EventHandler(this.cboCodeTableType_SelectedIndexChanged);
            // 
            // txtCodeValue
            // 
            this.txtCodeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCodeValue.AssociatedLabel = this.lblCodeValue;
            this.txtCodeValue.HiddenText = "";
            this.txtCodeValue.IsDirty = false;
            this.txtCodeValue.Location = new System.Drawing.Point(122, 61);
            this.txtCodeValue.Name = "txtCodeValue";
            this.txtCodeValue.Required = false;
            this.txtCodeValue.ShowCutCopyPasteContextMenu = false;
            this.txtCodeValue.Size = new System.Drawing.Size(198, 19);
            this.txtCodeValue.TabIndex = 3;
            this.txtCodeValue.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtCodeValue.UnderlineYOffset = 0;
            this.txtCodeValue.Visible = false;
            // 
            // lblCodeValue
            // 
            this.lblCodeValue.AssociatedLabel = null;
            this.lblCodeValue.IsDataLabel = false;
            this.lblCodeValue.Location = new System.Drawing.Point(11, 64);
            this.lblCodeValue.Name = "lblCodeValue";
            this.lblCodeValue.Required = false;
            this.lblCodeValue.Size = new System.Drawing.Size(105, 13);
            this.lblCodeValue.TabIndex = 2;
            this.lblCodeValue.Text = "Code Value:";
            this.lblCodeValue.Visible = false;
            // 
            // lblExtraField
            // 
            this.lblExtraField.AssociatedLabel = null;
            this.lblExtraField.IsDataLabel = false;
            this.lblExtraField.Location = new System.Drawing.Point(11, 89);
            this.lblExtraField.Name = "lblExtraField";
            this.lblExtraField.Required = false;
            this.lblExtraField.Size = new System.Drawing.Size(105, 13);
            this.lblExtraField.TabIndex = 4;
            this.lblExtraField.Text = "Extra:";
            this.lblExtraField.Visible = false;
            // 
            // chkSystemValue
            // 
            this.chkSystemValue.AssociatedLabel = null;
            this.chkSystemValue.AutoSize = true;
            this.chkSystemValue.IsDirty = false;
            this.chkSystemValue.Location = new System.Drawing.Point(122, 38);
            this.chkSystemValue.Name = "chkSystemValue";
            this.chkSystemValue.Required = false;
            this.chkSystemValue.Size = new System.Drawing.Size(90, 17);
            this.chkSystemValue.TabIndex = 6;
            this.chkSystemValue.Text = "System Value";
            this.chkSystemValue.UseVisualStyleBackColor = true;
            this.chkSystemValue.Visible = false;
            // 
            // chkActiveValue
            // 
            this.chkActiveValue.AssociatedLabel = null;
            this.chkActiveValue.AutoSize = true;
            this.chkActiveValue.IsDirty = false;
            this.chkActiveValue.Location = new System.Drawing.Point(234, 38);
            this.chkActiveValue.Name = "chkActiveValue";
            this.chkActiveValue.Required = false;
            this.chkActiveValue.Size = new System.Drawing.Size(86, 17);
            this.chkActiveValue.TabIndex = 7;
            this.chkActiveValue.Text = "Active Value";
            this.chkActiveValue.UseVisualStyleBackColor = true;
            this.chkActiveValue.Visible = false;
            // 
            // CodeTables
            // 
            this.Name = "CodeTables";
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
        #region Event Handlers
        /// <summary>
        /// The cboCodeTableType_SelectedIndexChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void cboCodeTableType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is the top of a UI event, so errors are shown to the user with Error.Show
            // instead of being thrown again.
            string strProcName = "cboCodeTableType_SelectedIndexChanged()";
            try
            {
                // Loading the type sets the type-level buttons through SetButtonSecurity before
                // any row-level adjustment runs.
                ChangeCodeTableType();
                // The per-row button logic runs only when SelectedIndex is above 0; for the first
                // entry the type-level button state from SetButtonSecurity stays in place.
                if (cboCodeTableType.SelectedIndex > 0)
                {
                    cmPositionChanged_CodeTables();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc));
            }
        }
        /// <summary>
        /// The ChangeCodeTableType.
        /// </summary>
        private void ChangeCodeTableType()
        {
            // Reloads everything for the selected type: metadata, grid rows, flags, column map,
            // bindings, extra controls and buttons. SaveData and DeleteRow also call it after a
            // successful write to refresh the grid.
            string strProcName = "ChangeCodeTableType()";
            try
            {
                // While the combo is being filled, no type is loaded; the buttons are only
                // disabled when nothing is selected.
                if (!bIsLoading)
                {
                    // SelectedValue is unboxed straight to int, so the object_id column must hold
                    // boxed Int32 values or this throws InvalidCastException.
                    int type = (int)cboCodeTableType.SelectedValue;
                    // The type row is fetched on the thread pool and Result blocks until it
                    // arrives; dsCodeTableType is replaced in full.
                    Task<DataSet> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetDataJsonSerialize("common_code_tables_type_retrieve_p", false, new object[] { type }));
                    dsCodeTableType = task.Result;

                    // The light pass runs before RetrieveData and still uses the previous type's
                    // flags; the pass after RefreshGridDisplay applies the new ones.
                    InitGridOverride(0);
                    // The grid rows for the type are loaded with the current user id and the
                    // literal arguments as given.
                    RetrieveData(cboCodeTableType.SelectedValue, MainSDIForm.appObject.UserID, 1, null);

                    DataView dv = dataSet.Tables[0].DefaultView;
                    DataRowView drv = currentRowView;

                    // Flags must be refreshed before InitGridOverride(1), which reads them to set
                    // column visibility and bindings.
                    RefreshGridDisplay();

                    InitGridOverride(1);

                    // The extra-field parameter set is rebuilt for the new type id; the literal
                    // last argument is passed as it is.
                    parameters = new Parameters(SdiParent.Server, (int)(Convert.ToInt16(cboCodeTableType.SelectedValue)), 3);
                    // Old extra controls are removed before new ones are added, because every one
                    // is placed at the same spot.
                    ClearControls();
                    AddControl();

                    // Buttons are set last, from the type's can_add, can_update and can_delete,
                    // after the rebuilt grid has raised its own events.
                    SetButtonSecurity();
                }
                else
                {
                    // When no type is selected (index -1), New, Edit and Delete are all disabled.
                    if (Convert.ToInt16(cboCodeTableType.SelectedIndex) == -1)
                    {
                        btnNew.Enabled = false;
                        btnEdit.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The SetButtonSecurity.
        /// </summary>
        private void SetButtonSecurity()
        {
            // Sets New, Edit and Delete from the type-level permissions in the first metadata row.
            // It does nothing before any type has been loaded, while dsCodeTableType is still
            // null.
            string strProcName = "SetButtonSecurity()";
            try
            {
                if (dsCodeTableType != null)
                {
                    // Convert.ToBoolean throws InvalidCastException on DBNull, so these permission
                    // columns must hold values.
                    if (Convert.ToBoolean(dsCodeTableType.Tables[0].Rows[0]["can_add"]))
                    {
                        btnNew.Enabled = true;
                    }
                    else
                    {
                        btnNew.Enabled = false;
                    }
                    if (Convert.ToBoolean(dsCodeTableType.Tables[0].Rows[0]["can_update"]))
                    {
                        btnEdit.Enabled = true;
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                    }
                    if (Convert.ToBoolean(dsCodeTableType.Tables[0].Rows[0]["can_delete"]))
                    {
                        btnDelete.Enabled = true;
                    }
                    else
                    {
                        btnDelete.Enabled = false;
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The FormatHandler.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="ConvertEventArgs"/>.</param>
        private void FormatHandler(object sender, ConvertEventArgs e)
        {
            // Binding Format handler used by the system, active and check-box extra bindings. A
            // DBNull value becomes false, and any other value passes through unchanged.
            string strProcName = "FormatHandler()";
            try
            {
                //format null to false
                if (e.Value == System.DBNull.Value)
                {
                    e.Value = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        #endregion

        /// <summary>
        /// The SaveRow.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        protected override bool SaveRow()
        {
            // Validates and saves the current row, then locks the details, restores the grid
            // position, updates the buttons and publishes the saved item. It returns false when
            // validation fails or an error is shown.
            string strProcName = "SaveRow()";
            // The position is captured first, because SaveData reloads the type through
            // ChangeCodeTableType and the reload moves the position.
            int iTempPosition = currentRowPosition;
            bool bReturn = false;
            try
            {
                // The wait cursor is put back in the finally block, whether the save succeeds or
                // not.
                this.Cursor = Cursors.WaitCursor;
                // Detail labels get their normal color back before ValidateDetails marks any
                // missing required fields again.
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;

                // When validation fails, nothing is written and the method returns false.
                if (ValidateDetails())
                {
                    // EndCurrentEdit pushes the bound control values into the DataRow, so
                    // dataSet.GetChanges in SaveData can see the edit.
                    cm.EndCurrentEdit();

                    SaveData(currentMode);

                    // The detail controls are locked again and the grid re-enabled, leaving edit
                    // mode.
                    CommonMethods.LockControls(pnlDetails, true);
                    grdDetails.Enabled = true;

                    currentMode = BaseEditForm.modes.noneMode;
                    // Setting Position puts the user back on the row they saved. CurrencyManager
                    // clamps a value past the end to the last row.
                    if (iTempPosition > -1)
                    {
                        cm.Position = iTempPosition;
                    }

                    // The item is built from the current row once the position has been restored
                    // after SaveData reloaded the type. It is then published on a background task
                    // that is never awaited, so a failure to publish is not seen here and does not
                    // undo the save.
                    CodeTableItem codeTableItem = CurrentRowToWebAPISharedCodeTableItem();
                    // Button state is refreshed after the mode has been reset to none.
                    SetButtonState();

                    bReturn = true;

                    // Publish Bus Message to make sure user sees updates updated on all their workstations
                    Task.Run(() => CodeTableServiceWrapper.PublishCodeTableItemSavedToBus(codeTableItem));
                }
                else
                {
                    bReturn = false;
                }
                // The return inside the try block ends the method; the final return is reached
                // only after a caught exception, when bReturn is still false.
                return bReturn;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return bReturn; 
        }
        /// <summary>
        /// Copies the current row into a CodeTableItem by enum ordinal, so the ordinals must stay
        /// in line with the retrieved columns. DBNull fields become false, an empty string or 0;
        /// the type id comes from the combo and ModifiedBy from the signed-in user.
        /// </summary>
        private CodeTableItem CurrentRowToWebAPISharedCodeTableItem()
        {
            string strProcName = "CurrentRowViewToWebAPISharedCodeTableItem";
            try
            {
                // saas_guid is read with Guid.Parse, which throws FormatException on text that is
                // not a GUID; the general catch wraps that.
                return (new CodeTableItem()
                {
                    Active = currentRowView[8] != System.DBNull.Value ? System.Convert.ToBoolean(currentRowView[8]) : false,
                    CanAdd = currentRowView[9] != System.DBNull.Value ? System.Convert.ToBoolean(currentRowView[9]) : false,
                    CanDelete = currentRowView[11] != System.DBNull.Value ? System.Convert.ToBoolean(currentRowView[11]) : false,
                    CanUpdate = currentRowView[10] != System.DBNull.Value ? System.Convert.ToBoolean(currentRowView[10]) : false,
                    CodeTableTypeID = cboCodeTableType.SelectedValue != System.DBNull.Value ? System.Convert.ToInt32(cboCodeTableType.SelectedValue) : 0,
                    CodeValue = currentRowView[6] != System.DBNull.Value ? System.Convert.ToString(currentRowView[6]) : "",
                    Description = currentRowView[1] != System.DBNull.Value ? System.Convert.ToString(currentRowView[1]) : "",
                    ExtraFieldDatatype = currentRowView[5] != System.DBNull.Value ? System.Convert.ToString(currentRowView[5]) : "",
                    ExtraFieldDesc = currentRowView[4] != System.DBNull.Value ? System.Convert.ToString(currentRowView[4]) : "",
                    ExtraFieldValue = currentRowView[3] != System.DBNull.Value ? System.Convert.ToString(currentRowView[3]) : "",
                    ID = currentRowView[0] != System.DBNull.Value ? System.Convert.ToInt32(currentRowView[0]) : 0,
                    ModifiedBy = MainSDIForm.appObject.UserID,
                    System = currentRowView[7] != System.DBNull.Value ? System.Convert.ToBoolean(currentRowView[7]) : false,
                    SaasGuid = currentRowView[(int)gridColumns.colSassGuid] != System.DBNull.Value && currentRowView[(int)gridColumns.colSassGuid] != null ? Guid.Parse(currentRowView[(int)gridColumns.colSassGuid].ToString()) : System.Guid.Empty
                });
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
        }
        /// <summary>
        /// The SaveData.
        /// </summary>
        /// <param name="saveMode">The saveMode<see cref="BaseEditForm.modes"/>.</param>
        protected override void SaveData(BaseEditForm.modes saveMode)
        {
            // Writes the current row through the shared save procedure when the data set has
            // changes, then reloads the type and clears the application's cached code tables.
            // SetButtonState runs in finally whether the save succeeds or not.
            string strProcName = "SaveData(modes)";

            try
            {
                string ExtraValue = "";
                // Without pending changes the save is skipped and nothing is sent.
                if (dataSet.GetChanges() != null)
                {
                    // The extra value is element 0 of the parameter array. Convert.ToString turns
                    // null or DBNull into an empty string, so the extra field is sent as "" in
                    // those cases.
                    if (parameters.Count > 0)
                    {
                        object[] Params = CreateStoredProcedureParam();
                        ExtraValue = Convert.ToString(Params[0]);
                    }
                    int type = Convert.ToInt32(cboCodeTableType.SelectedValue);
                    // The id comes from the row at the CurrencyManager position, which is assumed
                    // to match the same index in dataSet.Tables[0].
                    int id = Convert.ToInt32(dataSet.Tables[0].Rows[cm.Position]["id"]);
                    // Each apostrophe is doubled before the text is sent, so it's becomes it''s.
                    string desc = txtCodeTableDesc.Text.Replace("'", "''");
                    string codeVal = txtCodeValue.Text.Replace("'", "''");
                    // The check box states are read even when the boxes are hidden; btnNew_Click
                    // resets both to false for a new row.
                    bool isSystem = chkSystemValue.Checked;
                    bool isActive = chkActiveValue.Checked;
                    // The user id is parsed from the hidden base user id box, so that text must be
                    // numeric or a FormatException is wrapped and thrown.
                    int userID = Convert.ToInt32(this.txtBaseUserID.Text);

                    Guid saasGuid;
                    // An id above zero is an existing row and keeps its stored saas_guid; any
                    // other id counts as new and gets a fresh GUID.
                    if (id > 0)
                    {
                        saasGuid =  this.currentRowView["saas_guid"] != System.DBNull.Value && this.currentRowView["saas_guid"] != null ? System.Guid.Parse(this.currentRowView["saas_guid"].ToString()) : System.Guid.Empty;
                    }
                    else
                    {
                        saasGuid = System.Guid.NewGuid();
                    }

                    // The nine arguments go in procedure order: type, id, description, extra
                    // value, code value, system, active, user and GUID. The extra value also has
                    // its apostrophes doubled here.
                    Task<NetSqlParameterCollection> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(commandObjects.cmdInsertProc, new object[] { type, id, desc, ExtraValue.Replace("'", "''"), codeVal, isSystem, isActive, userID, saasGuid }));
                    NetSqlParameterCollection array = task.Result;
                    // The first output parameter reports the result: 0 only writes a failure
                    // message to the status bar, and anything else reloads the type.
                    if (Int32.Parse(array[0].Value.ToString() ?? "") == 0)
                    {
                        MainSDIForm.Status.Text = "The database updated failed with errors.";
                    }
                    else
                    {
                        // The reload rebuilds the grid, flags, extra controls and buttons, and the
                        // application's code table cache is cleared so later reads fetch current
                        // data.
                        ChangeCodeTableType();
                        SdiParent.appObject.CodeTables.Clear();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
            finally
            {
                // The buttons are refreshed even when the save throws.
                SetButtonState();
            }
        }
        /// <summary>
        /// Builds an array sized to the parameter count from the extra controls' current values or
        /// the parameters' defaults. Every branch writes element 0, so the last parameter matched
        /// in the loop decides the value SaveData uses.
        /// </summary>
        public object[] CreateStoredProcedureParam()
        {
            string strProcName = "CreateStoredProcedureParam()";
            object[] intParams;
            try
            {
                intParams = new object[parameters.Count];

                int iParamIndex = 0;
                // Parameters are looked up by the text of each number from "0" up to the count
                // itself; a key that is not found gives a negative index and is skipped.
                for (int iCount = 0; iCount <= parameters.Count; iCount++)
                {
                    iParamIndex = parameters.IndexOf(iCount.ToString());
                    if (iParamIndex >= 0)
                    {
                        if (parameters[iParamIndex].ControlType.EndsWith("NStandardCombo"))
                        {
                            if (parameters[iParamIndex].DataType == "int")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // An int combo sends DBNull when nothing bound is selected;
                                    // otherwise the selected value is converted to Int32. A hidden
                                    // parameter sends null.
                                    if (((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue == System.DBNull.Value)
                                    {
                                        intParams[0] = System.DBNull.Value;
                                    }
                                    else
                                    {
                                        intParams[0] = System.Convert.ToInt32(((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue);
                                    }
                                }
                                else
                                {
                                    intParams[0] = null;
                                }
                            }
                            else if (parameters[iParamIndex].DataType == "short")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // Short combos convert SelectedValue directly, with no check
                                    // for DBNull.
                                    intParams[0] = System.Convert.ToInt16(((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue);
                                }
                                else
                                {
                                    intParams[0] = null;
                                }
                            }
                            else if (parameters[iParamIndex].DataType == "float")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // Float combos round to two decimal places, so 3.456 is sent
                                    // as 3.46.
                                    intParams[0] = System.Math.Round(System.Convert.ToDecimal(((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue), 2);
                                }
                                else
                                {
                                    intParams[0] = null;
                                }
                            }
                            else if (parameters[iParamIndex].DataType == "string")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // String combos send null when nothing is selected and the
                                    // selected value as text otherwise.
                                    if (((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue == null || ((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue == System.DBNull.Value)
                                    {
                                        intParams[0] = null;
                                    }
                                    else
                                    {
                                        intParams[0] = System.Convert.ToString(((Tortara.Framework.Controls.NStandardCombo)controlArray[parameters[iParamIndex].Location]).SelectedValue);
                                    }
                                }
                                else
                                {
                                    intParams[0] = null;
                                }
                            }
                        }
                        else if (parameters[iParamIndex].ControlType.EndsWith("NCheckBox"))
                        {
                            if (parameters[iParamIndex].DisplayParameter)
                            {
                                // A non-null default means the box's Checked state is sent. A null
                                // default goes to Convert.ToBoolean(null), which returns false. A
                                // hidden parameter sends DBNull.
                                if (parameters[iParamIndex].DefaultValue != null)
                                {
                                    intParams[0] = System.Convert.ToBoolean(((Tortara.Framework.Controls.NCheckBox)controlArray[parameters[iParamIndex].Location]).Checked);
                                }
                                else
                                {
                                    intParams[0] = System.Convert.ToBoolean(parameters[iParamIndex].DefaultValue);
                                }
                            }
                            else
                            {
                                intParams[0] = System.DBNull.Value;
                            }
                        }
                        else if (parameters[iParamIndex].ControlType.EndsWith("NListBox"))
                        {
                        }
                        else if (parameters[iParamIndex].ControlType.EndsWith("NCheckedListBox"))
                        {
                            // The values of the checked items are joined with commas, and the last
                            // item gets no trailing comma: three checked items with values 4, 7
                            // and 9 give "4,7,9".
                            string strMessage = "";
                            int iItemCount = 1;
                            object[] iCheckedItems = new object[((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).CheckedItems.Count];
                            maxItems = ((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).CheckedItems.Count;
                            // With nothing checked, DBNull is sent.
                            if (maxItems == 0)
                            {
                                intParams[0] = System.DBNull.Value;
                            }
                            else if (parameters[iParamIndex].DataType == "string")
                            {
                                int iIndex;
                                // If the parameter is not displayed, the joined string stays empty
                                // and "" is sent.
                                if (parameters[iParamIndex].DisplayParameter && parameters[iParamIndex].DisplayParameter)
                                {
                                    ((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).CheckedItems.CopyTo(iCheckedItems, 0);
                                    foreach (object item in iCheckedItems)
                                    {
                                        // Each checked item is selected in turn to read its
                                        // SelectedValue, so the list is left with its last checked
                                        // item selected.
                                        iIndex = ((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).Items.IndexOf(item);
                                        ((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).SelectedIndex = iIndex;
                                        if (iItemCount == maxItems)
                                        {
                                            strMessage = strMessage + ((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).SelectedValue.ToString();
                                        }
                                        else
                                        {
                                            strMessage = strMessage + ((Tortara.Framework.Controls.NCheckedListBox)controlArray[parameters[iParamIndex].Location]).SelectedValue.ToString() + ",";
                                        }
                                        iItemCount++;
                                    }
                                }
                                intParams[0] = strMessage.ToString();
                            }
                        }
                        else if (parameters[iParamIndex].ControlType.EndsWith("NSimpleTextBox"))
                        {
                            if (parameters[iParamIndex].DisplayParameter)
                            {
                                // Text boxes send null when empty. A hidden parameter sends its
                                // default text instead.
                                if (((Tortara.Framework.Controls.NSimpleTextBox)controlArray[parameters[iParamIndex].Location]).Text != null && ((Tortara.Framework.Controls.NSimpleTextBox)controlArray[parameters[iParamIndex].Location]).Text != "")
                                {
                                    intParams[0] = System.Convert.ToString(((Tortara.Framework.Controls.NSimpleTextBox)controlArray[parameters[iParamIndex].Location]).Text);
                                }
                                else
                                {
                                    intParams[0] = null;
                                }
                            }
                            else
                            {
                                intParams[0] = System.Convert.ToString(parameters[iParamIndex].DefaultValue);
                            }
                        }
                        else if (parameters[iParamIndex].ControlType.EndsWith("NNumericTextBox"))
                        {
                            if (parameters[iParamIndex].DataType == "int")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // Int boxes send DBNull when empty. A hidden parameter sends
                                    // DBNull for an empty default, or the default parsed as Int32.
                                    if (((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iParamIndex].Location]).Text.Length > 0)
                                    {
                                        intParams[0] = System.Convert.ToInt32(((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iParamIndex].Location]).Text);
                                    }
                                    else
                                    {
                                        intParams[0] = System.DBNull.Value;
                                    }
                                }
                                else if (parameters[iParamIndex].DefaultValue == "")
                                {
                                    intParams[0] = System.DBNull.Value;
                                }
                                else
                                {
                                    intParams[0] = System.Convert.ToInt32(parameters[iParamIndex].DefaultValue);
                                }
                            }
                            else if (parameters[iParamIndex].DataType == "short")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // Short values are converted with Convert.ToInt16, which
                                    // throws on empty text or text outside the short range.
                                    intParams[0] = System.Convert.ToInt16(((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iParamIndex].Location]).Text);
                                }
                                else
                                {
                                    intParams[0] = System.Convert.ToInt16(parameters[iParamIndex].DefaultValue);
                                }
                            }
                            else if (parameters[iParamIndex].DataType == "float")
                            {
                                if (parameters[iParamIndex].DisplayParameter)
                                {
                                    // Float values have their currency formatting removed before
                                    // they are sent; a hidden parameter sends its default text as
                                    // it is.
                                    intParams[0] = Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(((Tortara.Framework.Controls.NNumericTextBox)controlArray[parameters[iParamIndex].Location]).Text);
                                }
                                else
                                {
                                    intParams[0] = parameters[iParamIndex].DefaultValue;
                                }
                            }
                        }
                        else if (parameters[iParamIndex].ControlType.EndsWith("NJanusCalendar"))
                        {
                            if (parameters[iParamIndex].DisplayParameter)
                            {
                                if (((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iParamIndex].Location]).Value.ToString().Length > 0)
                                {
                                    // A calendar value in year 1800 is sent as null; any other
                                    // value is sent as a DateTime.
                                    if (((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iParamIndex].Location]).Value.Year != 1800)
                                    {
                                        intParams[0] = System.Convert.ToDateTime((((Tortara.Framework.Controls.NJanusCalendar)controlArray[parameters[iParamIndex].Location]).Value.ToString()));
                                    }
                                    else
                                    {
                                        intParams[0] = null;
                                    }
                                }
                                else
                                {
                                    intParams[0] = null;
                                }
                            }
                            else
                            {
                                intParams[0] = null;
                            }
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
            // Slots that no branch wrote stay null in the returned array.
            return intParams;
        }
        /// <summary>
        /// The DeleteRow.
        /// </summary>
        protected override void DeleteRow()
        {
            // Checks whether the item is in use, asks the user to confirm, deletes through the
            // delete procedure, then publishes the deleted item and reloads the type.
            // SetButtonState runs in finally.
            string strProcName = "DeleteRow()";

            try
            {
                // Arguments for the usage check are the row's type id and id, plus a 0 in the
                // third slot, whose output value is read afterwards.
                object[] parms = new object[3];
                parms[0] = System.Convert.ToInt32(dataSet.Tables[0].Rows[cm.Position]["code_table_type_id"]);
                parms[1] = System.Convert.ToInt32(dataSet.Tables[0].Rows[cm.Position]["id"]);
                parms[2] = 0;

                Task<NetSqlParameterCollection> taskGetOutputParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_code_table_service_check_p", parms));
                NetSqlParameterCollection serviceCheck = taskGetOutputParams.Result;
                // An output value above 0 at index 2 means the item is in use; a message is shown
                // and nothing is deleted.
                if (Int32.Parse(serviceCheck[2].Value.ToString()) > 0)
                {
                    MessageBox.Show("This code table item is in use and cannot be deleted at this time.",
                        "Delete Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    string strDeleteMessage;
                    string strDeleteMessageTitle;
                    // The button caption chooses Delete or Restore wording for the prompt; either
                    // answer of Yes calls the same delete procedure.
                    if (btnDelete.Text == "&Delete")
                    {
                        strDeleteMessage = "Are you sure you want to Delete this record?";
                        strDeleteMessageTitle = "Delete this Record?";
                    }
                    else
                    {
                        strDeleteMessage = "Are you sure you want to Restore this record?";
                        strDeleteMessageTitle = "Restore this Record?";
                    }
                    DialogResult result = MessageBox.Show(strDeleteMessage,
                        strDeleteMessageTitle, MessageBoxButtons.YesNo);
                    // Any answer other than Yes leaves the row untouched.
                    if (result == DialogResult.Yes)
                    {
                        // The type comes from the combo and the id and description from the row at
                        // the current position; the user id is parsed from the hidden base box.
                        int type = System.Convert.ToInt32(cboCodeTableType.SelectedValue);
                        int id = System.Convert.ToInt32(dataSet.Tables[0].Rows[cm.Position]["id"]);
                        int userID = System.Convert.ToInt32(txtBaseUserID.Text.ToString());
                        string desc = dataSet.Tables[0].Rows[cm.Position]["description"].ToString();



                        Task<NetSqlParameterCollection> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(commandObjects.cmdDeleteProc, new object[] { type, id, userID, desc }));
                        NetSqlParameterCollection array = task.Result;
                        // A 0 in the first output parameter only writes a failure message to the
                        // status bar.
                        if (Int32.Parse(array[0].Value.ToString() ?? "") == 0)
                        {
                            MainSDIForm.Status.Text = "The database updated failed with errors.";
                        }
                        else
                        {
                            // Publish Bus Message to make sure user sees updates updated on all their workstations
                            CodeTableItem codeTableItem = CurrentRowToWebAPISharedCodeTableItem();
                            // The item is built before ChangeCodeTableType reloads the grid, so it
                            // still describes the deleted row. The publish runs on a task that is
                            // not awaited.
                            Task.Run(() => CodeTableServiceWrapper.PublishCodeTableItemDeletedToBus(codeTableItem));
                            
                            // The reload drops the deleted row from the grid, and the cached code
                            // tables are cleared.
                            ChangeCodeTableType();
                            SdiParent.appObject.CodeTables.Clear();
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                throw nEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc);
            }
            finally
            {
                // Buttons are refreshed whether or not the delete went ahead.
                SetButtonState();
            }
        }
        /// <summary>
        /// The btnSave_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // SaveRow shows its own errors. The combo is enabled again and the type-level buttons
            // restored whether or not the save succeeded.
            string strProcName = "btnSave_Click()";
            try
            {
                SaveRow();
                cboCodeTableType.Enabled = true;
                // SetButtonSecurity resets the buttons to the type-level permissions; a later grid
                // position change can narrow them again.
                SetButtonSecurity();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc));
            }
        }
        /// <summary>
        /// The btnNew_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            // After the base form starts a new row, the fixed detail controls are cleared and the
            // type combo is locked so the type cannot change during entry.
            string strProcName = "btnNew_Click()";
            try
            {
                base.btnNew_Click(sender, e);
                txtCodeTableDesc.Text = "";
                // Both check boxes start unchecked, which SaveData then sends as false unless the
                // user changes them.
                chkActiveValue.Checked = false;
                chkSystemValue.Checked = false;
                txtCodeValue.Text = "";
                cboCodeTableType.Enabled = false;
                txtCodeTableDesc.Focus();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc));
            }
        }
        /// <summary>
        /// The btnEdit_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Starts an edit and locks the type combo. For a row marked as a system value, a
            // non-system user also cannot change its active flag, code value or the extra control
            // in slot 1.
            string strProcName = "btnEdit_Click()";
            try
            {
                base.btnEdit_Click(sender, e);
                cboCodeTableType.Enabled = false;
                if (bSystemValue)
                {
                    // When no row view is current yet, the CurrencyManager's current item is used
                    // instead.
                    if (currentRowView == null)
                    {
                        currentRowView = (DataRowView)cm.Current;
                    }
                    // DBNull is checked first because Convert.ToBoolean throws on it.
                    if (currentRowView[7] != System.DBNull.Value &&
                        Convert.ToBoolean(currentRowView[7]) && !MainSDIForm.appObject.IsSystemUser)
                    {
                        chkActiveValue.Enabled = false;
                        if (bColExtraValue)
                        {
                            // Only controlArray slot 1 is disabled, so this covers the extra
                            // control whose parameter Location is 1.
                            controlArray[1].Enabled = false;
                        }
                        if (bColCodeValue)
                        {
                            txtCodeValue.Enabled = false;
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc));
            }
        }
        /// <summary>
        /// The btnCancel_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // After the base cancel, the type combo is enabled again and the buttons go back to
            // the type-level permissions.
            string strProcName = "btnCancel_Click()";
            try
            {
                base.btnCancel_Click(sender, e);
                cboCodeTableType.Enabled = true;
                SetButtonSecurity();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nEx)
            {
                nEx.CallStack.Push(this.CLASS_NAME, strProcName);
                Error.Show(nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(String.Empty, this.CLASS_NAME, strProcName, exc));
            }
        }
    }
}
