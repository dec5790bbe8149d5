/*
 * Maintains the preselected treatment plan items of five kinds (problems, goals, methods, outcomes
 * and interventions) on a grid-and-details form, showing one kind at a time as chosen in
 * cboTxPlanItem. InitForm maps each grid column to a database column, a bound control and a
 * parameter of the retrieve, save and delete procedures. The type combo's handler rewrites those
 * column defaults and the captions, then reloads the grid. A checked list shows the parent-kind
 * items a row links to; its checks live in the row's related_item_ids string and are re-applied on
 * every position change. The bIsLoading flag is raised around loads, saves and new rows so the two
 * combo handlers stay quiet while the base form rebinds, and deletes first ask a stored procedure
 * whether the item is in use.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared;

using Xceed.Grid;
using Xceed.Grid.Collections;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public class TxPlanPreselectedItems : BaseNewEditForm, ISolsalioForm
	{
        #region ENUMS

        /// <summary>
        /// Each member's value is its ColumnInfo slot in InitForm, and btnNew_Click also uses
        /// colItemTypeID as a column ordinal of the current row, so the order here must match both;
        /// the member count, 9, sizes columnInfo.
        /// </summary>
        private enum gridColumns
		{
            colItemID           =   0,
            colItemText         =   1,
            colRelatedItemIDs   =   2,
            colRelatedItemText  =   3,
            colItemTypeDesc     =   4,
            colItemTypeID       =   5,
            colLevel            =   6,
            colPreselectedItemTypeId = 7,
            colModBy            =   8
		}
        #endregion

        #region variables
        /// <summary>
        /// Raised while the form loads or rebinds data. The type and level combo handlers do
        /// nothing while it is true, so selections made by code during loading, New and Save don't
        /// reload captions or the related list.
        /// </summary>
        private bool bIsLoading;
        private System.ComponentModel.IContainer components;
        private NStandardCombo cboTxPlanItem;
		private NLabel lblItemType;
		private NSimpleTextBox txtItemText;
		private NCheckedListBox chklstRelatedItems;
		private NLabel lblItemText;
		private NLabel lblRelatedTo;
		private NStandardCombo cboInterventionLevel;
		private NLabel lblInterventionLevel;
		/// <summary>
		/// Class name given to every TortaraException and pushed on its call stack together with
		/// the method name, so a caught error records each method it passed through.
		/// </summary>
		string CLASS_NAME = "TxPlanPreselectedItems";

		#endregion variables

		#region class functions

		public TxPlanPreselectedItems()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets up data access before anything is shown: security and audit settings, the four
		/// stored procedures, the per-column mapping in columnInfo, then the base setup and the
		/// combo contents, all with bIsLoading raised.
		/// </summary>
		protected override void InitForm()
		{
			string strMethodName = "InitForm()";

			try
			{
				bIsLoading = true;
				SecurityObjectID = 143;
				IsPatientAware = false;
				IsDeleteAuditAware = true;
				groupByRow1.Visible = false;
				// Inserts and updates both call the one save procedure, so the save parameter list
				// given by the save indices below serves both.
				commandObjects.cmdSelectProc = "tx_plan_preselected_items_retrieve_p";
				commandObjects.cmdInsertProc = "tx_plan_preselected_items_save_p";
				commandObjects.cmdUpdateProc = "tx_plan_preselected_items_save_p";
				commandObjects.cmdDeleteProc = "tx_plan_preselected_items_delete_p";
				// Number of enum members, 9, so columnInfo has one entry per gridColumns value; a
				// member added to the enum without its own block below keeps that entry's default
				// settings.
				gridColumnCount = Enum.GetNames(typeof(gridColumns)).Length;
				columnInfo = new ColumnInfo[gridColumnCount];

                // Each block fills the slot of one enum member, so the order of the blocks does
                // not matter. Across all blocks the nonzero save indices run 1 to 7 with no gaps:
                // type id 1, text 2, related ids 3, item id 4, level 5, preselected type 6,
                // modified by 7. Delete indices are nonzero only for type id (1) and item id (2).
                columnInfo[(int)gridColumns.colItemID].columnDBName = "item_id";
                columnInfo[(int)gridColumns.colItemID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colItemID].columnAutoIncrement = true;
                columnInfo[(int)gridColumns.colItemID].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colItemID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colItemID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colItemID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colItemID].columnVisible = false;
                columnInfo[(int)gridColumns.colItemID].bindableControl = null;
                columnInfo[(int)gridColumns.colItemID].bindableProperty = "";
                columnInfo[(int)gridColumns.colItemID].bindableDBParameter = "@item_id";
                columnInfo[(int)gridColumns.colItemID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colItemID].parameterSize = 0;
                columnInfo[(int)gridColumns.colItemID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colItemID].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colItemID].columnDeleteIndex = 2;

                columnInfo[(int)gridColumns.colItemText].columnDBName = "item_text";
                columnInfo[(int)gridColumns.colItemText].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colItemText].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colItemText].columnDisplayWidth = 100;
                columnInfo[(int)gridColumns.colItemText].columnDisplayWidthPercent = 100;
                columnInfo[(int)gridColumns.colItemText].columnLabel = "Item Text";
                columnInfo[(int)gridColumns.colItemText].columnVisible = true;
                columnInfo[(int)gridColumns.colItemText].bindableControl = txtItemText;
                columnInfo[(int)gridColumns.colItemText].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colItemText].bindableDBParameter = "@item_text";
                columnInfo[(int)gridColumns.colItemText].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colItemText].parameterSize = 5000;
                columnInfo[(int)gridColumns.colItemText].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colItemText].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colItemText].columnDeleteIndex = 0;

                // Level is bound to the intervention level combo's SelectedValue and sent as
                // @parent_type_id; for the other four types btnSave_Click writes it directly as
                // the type index plus two.
                columnInfo[(int)gridColumns.colLevel].columnDBName = "level";
                columnInfo[(int)gridColumns.colLevel].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colLevel].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colLevel].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colLevel].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colLevel].columnLabel = "Intervention Level";
                columnInfo[(int)gridColumns.colLevel].columnVisible = false;
                columnInfo[(int)gridColumns.colLevel].bindableControl = cboInterventionLevel;
                columnInfo[(int)gridColumns.colLevel].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colLevel].bindableDBParameter = "@parent_type_id";
                columnInfo[(int)gridColumns.colLevel].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colLevel].parameterSize = 0;
                columnInfo[(int)gridColumns.colLevel].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colLevel].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colLevel].columnDeleteIndex = 0;

                // Related parent ids travel as one delimited string of up to 4000 characters. With
                // no bound control, btnSave_Click copies the string from the check list, and
                // cmPositionChanged and LoadRelatedItemsListBox copy it back.
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnDBName = "related_item_ids";
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnLabel = "Related Item IDs";
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnVisible = false;
                columnInfo[(int)gridColumns.colRelatedItemIDs].bindableControl = null;
                columnInfo[(int)gridColumns.colRelatedItemIDs].bindableProperty = "";
                columnInfo[(int)gridColumns.colRelatedItemIDs].bindableDBParameter = "@related_item_ids";
                columnInfo[(int)gridColumns.colRelatedItemIDs].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colRelatedItemIDs].parameterSize = 4000;
                columnInfo[(int)gridColumns.colRelatedItemIDs].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colRelatedItemIDs].columnDeleteIndex = 0;
                    
                // Output direction with no parameter name, so this value is only read from
                // retrieved rows and never sent; the column is also hidden.
                columnInfo[(int)gridColumns.colRelatedItemText].columnDBName = "related_items_text";
                columnInfo[(int)gridColumns.colRelatedItemText].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colRelatedItemText].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colRelatedItemText].columnDisplayWidth = 300;
                columnInfo[(int)gridColumns.colRelatedItemText].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colRelatedItemText].columnLabel = "Related To";
                columnInfo[(int)gridColumns.colRelatedItemText].columnVisible = false;
                columnInfo[(int)gridColumns.colRelatedItemText].bindableControl = null;
                columnInfo[(int)gridColumns.colRelatedItemText].bindableProperty = "";
                columnInfo[(int)gridColumns.colRelatedItemText].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colRelatedItemText].parameterDirection = ParameterDirection.Output;
                columnInfo[(int)gridColumns.colRelatedItemText].parameterSize = 5000;
                columnInfo[(int)gridColumns.colRelatedItemText].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colRelatedItemText].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colRelatedItemText].columnDeleteIndex = 0;

                // Visible Type column; with Item Text it is one of only two visible columns, and
                // by display index Type comes before Item Text.
                columnInfo[(int)gridColumns.colItemTypeDesc].columnDBName = "item_type_desc";
                columnInfo[(int)gridColumns.colItemTypeDesc].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colItemTypeDesc].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colItemTypeDesc].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colItemTypeDesc].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colItemTypeDesc].columnLabel = "Type";
                columnInfo[(int)gridColumns.colItemTypeDesc].columnVisible = true;
                columnInfo[(int)gridColumns.colItemTypeDesc].bindableControl = null;
                columnInfo[(int)gridColumns.colItemTypeDesc].bindableProperty = "";
                columnInfo[(int)gridColumns.colItemTypeDesc].bindableDBParameter = "@item_type_desc";
                columnInfo[(int)gridColumns.colItemTypeDesc].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colItemTypeDesc].parameterSize = 50;
                columnInfo[(int)gridColumns.colItemTypeDesc].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colItemTypeDesc].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colItemTypeDesc].columnDeleteIndex = 0;

                // Item type id, sent as @tx_plan_item_type_id and used as the first delete
                // parameter. Its default "0" matches the combo's first entry, Problems; the type
                // handler replaces it with the selected index, 0 to 4.
                columnInfo[(int)gridColumns.colItemTypeID].columnDBName = "item_type_id";
                columnInfo[(int)gridColumns.colItemTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colItemTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colItemTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colItemTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colItemTypeID].columnLabel = "Item Type ID";
                columnInfo[(int)gridColumns.colItemTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colItemTypeID].bindableControl = null;
                columnInfo[(int)gridColumns.colItemTypeID].bindableProperty = "";
                columnInfo[(int)gridColumns.colItemTypeID].bindableDBParameter = "@tx_plan_item_type_id";
                columnInfo[(int)gridColumns.colItemTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colItemTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colItemTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colItemTypeID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colItemTypeID].columnDeleteIndex = 1;
                columnInfo[(int)gridColumns.colItemTypeID].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colItemTypeID].columnDefaultValue = "0";

                // Preselected item type defaults run two above the item type: "2" here for
                // Problems, up to "6" for Interventions in the type handler.
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDBName = "preselected_item_type_id";
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnLabel = "Preselected Item Type ID";
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].bindableControl = null;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].bindableProperty = "";
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].bindableDBParameter = "@preselected_item_type_id";
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].parameterSize = 0;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnSaveIndex = 6;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDefaultValue = "2";

                // Modified-by is bound to the hidden user id box and defaults to the signed-in
                // user's id as read when the form initializes.
                columnInfo[(int)gridColumns.colModBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModBy].columnLabel = "Mod by";
                columnInfo[(int)gridColumns.colModBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModBy].bindableControl = txtBaseUserID;
                columnInfo[(int)gridColumns.colModBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModBy].parameterSize = 4;
                columnInfo[(int)gridColumns.colModBy].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colModBy].columnSaveIndex = 7;
                columnInfo[(int)gridColumns.colModBy].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colModBy].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colModBy].columnDefaultValue = ((App)MainSDIForm.appObject).UserID.ToString();

                // Every columnInfo slot is set by now. LoadListsAndCombos runs while bIsLoading is
                // still true, so its SelectedIndex = 0 does not reach the type handler.
                base.InitForm();
                LoadListsAndCombos();
                bIsLoading = false;
			}
			catch (TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				throw ce;
			}
			catch(SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, e);
			}
		}

		/// <summary>
		/// Fills the type combo, the intervention level combo and the related check list. The type
		/// combo's entries fix the indices 0 to 4 that every switch in this form relies on.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string strMethodName = "LoadListsAndCombos()";

			try
			{
				// Order matters: index 0 is Problems and index 4 is Interventions, and
				// CheckItemInUse matches these exact strings.
				cboTxPlanItem.Items.AddRange(new object[] 
				{
					"Problems", "Goals", "Methods", "Outcomes", "Interventions"
				});

				cboTxPlanItem.SelectedIndex = 0;
				// Level combo values come from a code table. LoadRelatedItemsListBox maps values 2
				// to 5 to the problems, goals, methods and outcomes tables, and any other value
				// gets the 'No Items Available' entry.
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboInterventionLevel, 123);
				LoadRelatedItemsListBox();
			}
			catch (TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				throw ce;
			}
			catch(SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, e);
			}
		}

		/// <summary>
		/// Builds and shows the form with pnlMain hidden, so the grid fills out of sight; the
		/// finally block shows the panel again even if a step throws. The level controls start
		/// hidden because the first type, Problems, has no level.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string strMethodName =	"Display()";
		
			try 
			{
				pnlMain.Visible = false;

				lblInterventionLevel.Visible = false;
				cboInterventionLevel.Visible = false;

				// Order: the form is shown, InitForm maps the columns and fills the combos, then
				// the rows of the selected type (index 0 after InitForm) are retrieved and the
				// grid is built.
				Show();
				InitForm();
				RetrieveData(cboTxPlanItem.SelectedIndex);
				InitGrid();

				// Only with rows is there a current row for the details and related checks to
				// follow.
				if (grdDetails.DataRows.Count > 0)
				{
                    cmPositionChanged();
				}
				// The first type's captions (<Item>, <Parent Items>) are set by its change, which the
				// selection made while loading skipped.
				cboTxPlanItem_SelectedIndexChanged(cboTxPlanItem, EventArgs.Empty);
                return;
			}
			catch(TortaraException ce) 
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				throw ce;
			}
			catch(SqlException sqlException)
			{
				throw new TortaraException(null, CLASS_NAME, strMethodName, sqlException);
			}
			catch(Exception e)
			{
				throw new TortaraException(null, CLASS_NAME, strMethodName, e);
			}
			finally
			{
                pnlMain.Visible = true;
			}

		}

		/// <summary>
		/// Reloads only when NeedsRefreshing was set, as the type handler and btnSave_Click do just
		/// before calling it. bIsLoading is raised during the retrieve so rebinding does not
		/// trigger the combo handlers, and the cleared flag makes a repeat call with no new change
		/// do nothing.
		/// </summary>
		public override void RefreshScreen()
		{
			string strMethodName =	"RefreshScreen";

			try
			{
				if (NeedsRefreshing)
				{
					base.RefreshScreen();
					bIsLoading = true;
					RetrieveData(cboTxPlanItem.SelectedIndex);
					NeedsRefreshing = false;
					bIsLoading = false;
                    // Re-syncs the details and the related checks with the row that is current
                    // after the reload.
                    cmPositionChanged();
                }
			}
			catch(TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				throw ce;
			}
			catch(SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
			}
			catch(Exception e)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, e);
			}
		}

        /// <summary>
        /// We are using a combo to hold tx plan item types, as well as the grid for entering details.
        /// This event handler is used to handle changing which type is active based on combo selection.
        /// </summary>
        private void cboTxPlanItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while bIsLoading is set. Otherwise both captions are rebuilt from their
            // placeholder templates on every change, because the previous selection's Replace
            // removed the placeholders. Then the per-type column defaults are set, the type's rows
            // reload, the first row is selected and the related list is refilled. Errors are shown
            // here rather than thrown, since nothing above an event handler would catch them.
            string strMethodName = "cboTxPlanItem_SelectedIndexChanged";

            try
            {
                if (!bIsLoading) 
                {
                    // Problems (index 0) have no parent kind, so the related caption is hidden;
                    // its placeholder is left unreplaced but is not seen.
                    lblRelatedTo.Visible = cboTxPlanItem.SelectedIndex > 0;
                    lblRelatedTo.Text = "This item is related to the following <Parent Items> (Select all that apply):";

                    lblItemText.Text = "Please enter the text for this <Item>:";

                    lblInterventionLevel.Visible = false;
                    cboInterventionLevel.Visible = false;

                    // Example, Goals (index 1): item type default "1", preselected type "3",
                    // captions read 'Goal' and 'Problems', and the related list then comes from
                    // the problems table. Only Interventions show the level combo.
                    switch(cboTxPlanItem.SelectedIndex)
                    {
                        case 0:
                            columnInfo[(int)gridColumns.colItemTypeID].columnDefaultValue = "0";
                            columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDefaultValue = "2";
                            lblItemText.Text = lblItemText.Text.Replace("<Item>", "Problem");
                            break;
                        case 1:
                            columnInfo[(int)gridColumns.colItemTypeID].columnDefaultValue = "1";
                            lblItemText.Text = lblItemText.Text.Replace("<Item>", "Goal");
                            lblRelatedTo.Text = lblRelatedTo.Text.Replace("<Parent Items>", "Problems");
                            columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDefaultValue = "3";
                            break;
                        case 2:
                            columnInfo[(int)gridColumns.colItemTypeID].columnDefaultValue = "2";
                            columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDefaultValue = "4";
                            lblItemText.Text = lblItemText.Text.Replace("<Item>", "Method");
                            lblRelatedTo.Text = lblRelatedTo.Text.Replace("<Parent Items>", "Goals");
                            break;
                        case 3:
                            columnInfo[(int)gridColumns.colItemTypeID].columnDefaultValue = "3";
                            columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDefaultValue = "5";
                            lblItemText.Text = lblItemText.Text.Replace("<Item>", "Outcome");
                            lblRelatedTo.Text = lblRelatedTo.Text.Replace("<Parent Items>", "Goals");
                            break;
                        case 4:
                            columnInfo[(int)gridColumns.colItemTypeID].columnDefaultValue = "4";
                            columnInfo[(int)gridColumns.colPreselectedItemTypeId].columnDefaultValue = "6";
                            lblItemText.Text = lblItemText.Text.Replace("<Item>", "Intervention");
                            lblRelatedTo.Text = lblRelatedTo.Text.Replace("<Parent Items>", "Methods");
                            lblInterventionLevel.Visible = true;
                            cboInterventionLevel.Visible = true;
                            break;
                    }

                    // Sets the flag so RefreshScreen gets past its check and reloads the grid with
                    // the new type's rows.
                    NeedsRefreshing = true;
                    this.RefreshScreen();

                    Grid.ResizeGridColumns(columnInfo, this.grdDetails);

                    // Makes the first row the selected and current row; with no rows this step is
                    // skipped.
                    if (grdDetails.DataRows.Count > 0)
                    {
                        this.grdDetails.SelectedRows.Clear();
                        this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[0]);

                        cmPositionChanged();
                    }
                    
                    // Runs after the first row is current, so the refilled list is checked from
                    // that row's related_item_ids.
                    LoadRelatedItemsListBox();

                }
            }
            catch (TortaraException ce)
            {
                ce.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(ce);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strMethodName, e1));
            }
        }

        /// <summary>
        /// Fills the related check list with the parent kind of the selected type and checks the
        /// current row's related ids, then leaves the list disabled; only New, Edit and a level
        /// change enable it for input. Goals relate to problems, methods and outcomes relate to
        /// goals, and interventions relate to whatever table their level names.
        /// </summary>
        private void LoadRelatedItemsListBox()
        {
            string strMethodName = "LoadRelatedItemsListBox()";
            string strTableName = "";

            try
            {
                chklstRelatedItems.Enabled = true;

                if (cboTxPlanItem.SelectedIndex > 0)
                {
                    switch (cboTxPlanItem.SelectedIndex)
                    {
                        case 1:
                            strTableName = "tx_plan_preselected_problems_t";
                            break;
                        case 2:
                        case 3:
                            strTableName = "tx_plan_preselected_goals_t";
                            break;
                        case 4:
                            // With no level chosen (index -1), no table is picked and the list
                            // keeps its current contents.
                            if (cboInterventionLevel.SelectedIndex > -1)
                            {
                                // SelectedValue is cast straight to int, so the code table must
                                // bind integer values.
                                switch ((int)cboInterventionLevel.SelectedValue)
                                {
                                    case 2:
                                        strTableName = "tx_plan_preselected_problems_t";
                                        break;
                                    case 3:
                                        strTableName = "tx_plan_preselected_goals_t";
                                        break;
                                    case 4:
                                        strTableName = "tx_plan_preselected_methods_t";
                                        break;
                                    case 5:
                                        strTableName = "tx_plan_preselected_outcomes_t";
                                        break;
                                    // Any other level gets a single unchecked placeholder entry
                                    // and no table name, so the fill below is skipped.
                                    default:
                                        this.ClearCheckListBinding();
                                        this.chklstRelatedItems.Items.Add("No Items Available", false);
                                        this.chklstRelatedItems.Refresh();
                                        break;
                                }
                            }
                            break;
                    }

                    if (strTableName != "")
                    {
                        // Fills the list from the chosen table's id and description columns
                        // through the server set on the main form.
                        CommonMethods.FillBoundListControl(MainSDIForm.Server, "id", "description", 
                            strTableName, chklstRelatedItems);

                        // Without a current row, the checks are not set from any row.
                        if (currentRowView != null)
                        {
                            chklstRelatedItems.SelectedIndicesList = currentRowView["related_item_ids"].ToString();
                        }
                    }
                }
                else
                {
                    // Problems have no parents, so the list is unbound and emptied.
                    ClearCheckListBinding();
                }

                // Disabled whichever path ran, including after the placeholder entry was added.
                chklstRelatedItems.Enabled = false;
            }
            catch (TortaraException ce)
            {
                ce.CallStack.Push(CLASS_NAME, strMethodName);
                throw ce;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, e);
            }
        }
        
        /// <summary>
        /// Unbinds and empties the check list. A list control's Items can't be changed while
        /// DataSource is set, so the bindings and source are dropped first; the level switch's
        /// default case relies on this when it adds its placeholder.
        /// </summary>
        private void ClearCheckListBinding()
        {
            string strMethodName = "ClearCheckListBinding";
            
            try
            {
                this.chklstRelatedItems.DataBindings.Clear();
                this.chklstRelatedItems.DataSource = null;
                this.chklstRelatedItems.Items.Clear();
                this.chklstRelatedItems.Refresh();
            }
            catch (TortaraException ce)
            {
                ce.CallStack.Push(CLASS_NAME, strMethodName);
                throw ce;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, e);
            }
        }

        /// <summary>
        /// Passes straight to the base with the same call-stack wrapping as the other methods;
        /// nothing type-specific happens on a new row here.
        /// </summary>
        protected override void NewRow()
		{
			string strMethodName =	"NewRow";
 
			try
            {
                base.NewRow();
            }
			catch(TortaraException ce) 
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				throw ce;
			}
			catch(SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
			}
			catch(Exception e)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, e);
			}
        }

        /// <summary>
        /// Called after the current row moves. Besides the base work, it re-checks the related list
        /// from the new row's related_item_ids, which has no bound control to follow the row by
        /// itself.
        /// </summary>
        public override void cmPositionChanged()
        {
            string strMethodName = "cmPositionChanged";

            try
            {
                base.cmPositionChanged();

                if (currentRowView != null)
                {
                    chklstRelatedItems.SelectedIndicesList = currentRowView["related_item_ids"].ToString();
                }
            }
            catch (TortaraException ce)
            {
                ce.CallStack.Push(CLASS_NAME, strMethodName);
                throw ce;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, e);
            }
        }

        /// <summary>
        /// Event form of the position change; as an event handler it shows errors instead of
        /// throwing them.
        /// </summary>
        protected override void cm_PositionChanged(object sender, System.EventArgs e)
		{
			string strMethodName = "cm_PositionChanged";

			try
			{
				base.cm_PositionChanged(sender, e);
			}
			catch(TortaraException ce) 
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(ce);
			}
			catch(SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
			}
			catch(Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, exc));
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Before the base save, fills the row values that have no bound control: the level for
		/// types other than Interventions and the related ids for types other than Problems. After
		/// a save with no missing required field, it reloads the grid and the related list.
		/// </summary>
		protected override void btnSave_Click(object sender, System.EventArgs e)
		{
			string strMethodName	= "btnSave_Click";
	
			try
			{            
                // The level combo is required only while it is visible, that is for Interventions,
                // so a hidden empty level never blocks saving another type.
                if (cboInterventionLevel.Visible)
                {   
                    cboInterventionLevel.Required = true;
                }
                else
                {
                    cboInterventionLevel.Required = false;
                }

                // Example: Outcomes (index 3) stores level 5. Interventions skip this step because
                // their level comes from the bound level combo; the values 2 to 5 are the ones
                // LoadRelatedItemsListBox reads as problems through outcomes.
                if (Convert.ToInt32(cboTxPlanItem.SelectedIndex) != 4)
                {

                    switch (cboTxPlanItem.SelectedIndex)
				    {
					    case 0:
						    currentRowView["level"] = 2;
						    break;
					    case 1:
						    currentRowView["level"] = 3;
						    break;
					    case 2:
						    currentRowView["level"] = 4;
						    break;
					    case 3:
						    currentRowView["level"] = 5;
						    break;
				    }
                }

				// Problems keep whatever related ids the row already had, since they have no
				// parent list.
				if (cboTxPlanItem.SelectedIndex > 0)
				{
					currentRowView["related_item_ids"] = chklstRelatedItems.SelectedIndicesList;
				}
				// Suppresses the level combo's change handler while the base saves, as while New creates the row: the
				// save's reload takes out the new row currentRowView names and rebinds the grid, which moves to its first
				// row; the combo shows that row's level before the position handler changes currentRowView.
				bIsLoading = true;
				base.btnSave_Click(sender, e);
				bIsLoading = false;
				
				// When requiredFieldIsNull is true after the base save, no refresh runs and the
				// entered values stay on screen.
				if (!requiredFieldIsNull)
				{
					NeedsRefreshing = true;
					RefreshScreen();
					// The related list of the current row's level, which the suppressed level handler did not load.
					LoadRelatedItemsListBox();
				}
			}
			catch(TortaraException ce) 
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(ce);
			}
			catch(SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, e1));
			}
		}

		protected override void btnEdit_Click(object sender, EventArgs e)
		{
			string strMethodName = "btnEdit_Click";
	
			try
			{
                // The related list is enabled after the base enters edit mode, because
                // LoadRelatedItemsListBox always leaves it disabled.
                base.btnEdit_Click(sender, e);

                chklstRelatedItems.Enabled = true;

			}
			catch (TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(ce);
			}
			catch (SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, e1));
			}
		}
		#endregion

		private void chklstRelatedItems_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void cboInterventionLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the user picks another level, the list is refilled from that level's table and
			// all checks are cleared, since ids checked for the old table would name items of
			// another kind. Skipped while bIsLoading is raised, as during New, Save and refreshes.
			string strMethodName = "cboInterventionLevel_SelectedIndexChanged";

			try
			{
				if (!bIsLoading)
				{
					LoadRelatedItemsListBox();

                    chklstRelatedItems.Enabled = true;
                    chklstRelatedItems.SelectedIndicesList = "";
                    chklstRelatedItems.Enabled = true;
				}
			}
            catch (TortaraException ce)
            {
                ce.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(ce);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strMethodName, e1));
            }
		}

		private void grdDetails_SelectedRowsChanged(object sender, EventArgs e)
		{

		}
		
		protected override void btnNew_Click(object sender, EventArgs e)
		{
			string strMethodName = "";
	
			try
			{
				// bIsLoading keeps the level handler quiet while the base creates and binds the
				// new row.
				bIsLoading = true;

				base.btnNew_Click(sender, e);

				bIsLoading = false;
				// Cleared with the flag down, so if the index changes the level handler runs: it
				// refills the list for Goals, Methods and Outcomes, empties it for Problems, and
				// clears the checks.
				cboInterventionLevel.SelectedIndex = -1;
				// Sets the item type by ordinal colItemTypeID (5), which relies on the row's
				// columns following the enum's order.
				currentRowView[(int)gridColumns.colItemTypeID] = Convert.ToInt32(cboTxPlanItem.SelectedIndex);

                // An intervention has no parent table until a level is picked, so its list stays
                // disabled until the level handler enables it.
                if (cboTxPlanItem.SelectedIndex == 4)
                {
                    chklstRelatedItems.Enabled = false;
                }
                else
                {
                    chklstRelatedItems.Enabled = true;
                }
			}
			catch (TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(ce);
			}
			catch (SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, e1));
			}
		}

        protected override void btnDelete_Click(object sender, EventArgs e)
		{
			string strMethodName = "btnDelete_Click";
	
			try
			{
                // Deletes only when CheckItemInUse returns true. The user id is written to both
                // the hidden user box and the current row's modified_by first, so the delete
                // carries who removed the row; afterwards the list is disabled.
                if (CheckItemInUse())
                {
                    txtBaseUserID.Text = ((App)(MainSDIForm.appObject)).UserID.ToString();
                    ((DataRowView)cm.Current)["modified_by"] = ((App)(MainSDIForm.appObject)).UserID.ToString();
                    

                    base.btnDelete_Click(sender, e);
                    chklstRelatedItems.Enabled = false;
                }
			}
			catch (TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(ce);
			}
			catch (SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlException));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, e1));
			}
		}

		private bool CheckItemInUse()
		{
			// Returns true only when a row is current and the check procedure reports it not in
			// use. No selection or no current row returns false, and an in-use item shows a
			// message and also returns false.
			string strMethodName = "CheckItemInUse";

			try
			{
                int preselectedItemType;
                int preselectedItemID;

                if (cboTxPlanItem.SelectedIndex > -1 && currentRowView != null)
                {
                    preselectedItemID = (int)currentRowView["item_id"];
                    // Type numbers here are keyed by the combo's text and run one above the
                    // selected index, Problems 1 to Interventions 5; text that matches none of
                    // these sends 0.
                    switch (this.cboTxPlanItem.Text)
                    {
                        case "Problems":
                            preselectedItemType = 1;
                            break;
                        case "Goals":
                            preselectedItemType = 2;
                            break;
                        case "Methods":
                            preselectedItemType = 3;
                            break;
                        case "Outcomes":
                            preselectedItemType = 4;
                            break;
                        case "Interventions":
                            preselectedItemType = 5;
                            break;
                        default:
                            preselectedItemType = 0;
                            break;
                    }

                    // Runs the remote call on a pool thread and blocks on Result until the output
                    // values arrive; the arguments are the type, the item id and null for the
                    // third parameter.
                    NetSqlParameterCollection returnObject = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("tx_plan_preselected_item_check_in_use_p",
                            new object[] { preselectedItemType, preselectedItemID, null })).Result;

                    // A return value of 1 means an existing treatment plan record uses the item.
                    if (Convert.ToInt32(returnObject["@returnValue"].Value) == 1)
                    {
                        System.Windows.Forms.MessageBox.Show("The Preselected Item you have selected is currently in use by an existing Treatment Plan record. In-use Items cannot be deleted.",
                            "In-Use Item Cannot Be Deleted", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
			}
			catch (TortaraException ce)
			{
				ce.CallStack.Push(CLASS_NAME, strMethodName);
				throw ce;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlException);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, e);
			}
		}
        #region Component Designer generated code
		
        /// <summary>
        /// Releases the designer container's components when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
        /// Lays out the type combo in the top panel and the item text, level combo and related list
        /// in the details panel. It wires the three SelectedIndexChanged handlers and the grid's
        /// SelectedRowsChanged, sets the related list's delimiter to ',' for SelectedIndicesList,
        /// and marks the item text and level combo as required.
        /// </summary>
        private void InitializeComponent()
        {
			this.cboTxPlanItem = new Tortara.Framework.Controls.NStandardCombo();
			this.lblItemType = new Tortara.Framework.Controls.NLabel();
			this.chklstRelatedItems = new Tortara.Framework.Controls.NCheckedListBox();
			this.txtItemText = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblItemText = new Tortara.Framework.Controls.NLabel();
			this.lblRelatedTo = new Tortara.Framework.Controls.NLabel();
			this.cboInterventionLevel = new Tortara.Framework.Controls.NStandardCombo();
			this.lblInterventionLevel = new Tortara.Framework.Controls.NLabel();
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
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 248);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 240);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblItemType);
			this.pnlTop.Controls.Add(this.cboTxPlanItem);
			this.pnlTop.Controls.SetChildIndex(this.chkViewDeleted, 0);
			this.pnlTop.Controls.SetChildIndex(this.lblPatientInfo, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBasePatientID, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBaseUserID, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBaseSiteID, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBaseCompanyID, 0);
			this.pnlTop.Controls.SetChildIndex(this.chkShowGroupByRow, 0);
			this.pnlTop.Controls.SetChildIndex(this.cboTxPlanItem, 0);
			this.pnlTop.Controls.SetChildIndex(this.lblItemType, 0);
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 216);
			this.grdDetails.SelectedRowsChanged += new System.EventHandler(this.grdDetails_SelectedRowsChanged);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.lblInterventionLevel);
			this.pnlDetails.Controls.Add(this.lblItemText);
			this.pnlDetails.Controls.Add(this.lblRelatedTo);
			this.pnlDetails.Controls.Add(this.txtItemText);
			this.pnlDetails.Controls.Add(this.cboInterventionLevel);
			this.pnlDetails.Controls.Add(this.chklstRelatedItems);
			this.pnlDetails.Location = new System.Drawing.Point(8, 288);
			this.pnlDetails.Size = new System.Drawing.Size(768, 168);
			// 
			// cboTxPlanItem
			// 
			this.cboTxPlanItem.AssociatedLabel = null;
			this.cboTxPlanItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTxPlanItem.FormattingEnabled = true;
			this.cboTxPlanItem.IsDirty = false;
			this.cboTxPlanItem.Location = new System.Drawing.Point(176, 0);
			this.cboTxPlanItem.Name = "cboTxPlanItem";
			this.cboTxPlanItem.Required = false;
			this.cboTxPlanItem.Size = new System.Drawing.Size(127, 21);
			this.cboTxPlanItem.TabIndex = 59;
			this.cboTxPlanItem.SelectedIndexChanged += new System.EventHandler(this.cboTxPlanItem_SelectedIndexChanged);
			// 
			// lblItemType
			// 
			this.lblItemType.AssociatedLabel = null;
			this.lblItemType.AutoSize = true;
			this.lblItemType.IsDataLabel = false;
			this.lblItemType.Location = new System.Drawing.Point(3, 3);
			this.lblItemType.Name = "lblItemType";
			this.lblItemType.Required = false;
			this.lblItemType.Size = new System.Drawing.Size(165, 13);
			this.lblItemType.TabIndex = 60;
			this.lblItemType.Text = "Select Treatment Plan Item Type:";
			// 
			// chklstRelatedItems
			// 
			this.chklstRelatedItems.AssociatedLabel = this.lblItemType;
			this.chklstRelatedItems.CheckOnClick = true;
			this.chklstRelatedItems.Delimiter = ",";
			this.chklstRelatedItems.FormattingEnabled = true;
			this.chklstRelatedItems.IsDirty = false;
			this.chklstRelatedItems.Location = new System.Drawing.Point(6, 79);
			this.chklstRelatedItems.Name = "chklstRelatedItems";
			this.chklstRelatedItems.Required = false;
			this.chklstRelatedItems.SelectedIndicesList = "";
			this.chklstRelatedItems.Size = new System.Drawing.Size(755, 79);
			this.chklstRelatedItems.TabIndex = 1;
			this.chklstRelatedItems.SelectedIndexChanged += new System.EventHandler(this.chklstRelatedItems_SelectedIndexChanged);
			// 
			// txtItemText
			// 
			this.txtItemText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtItemText.AssociatedLabel = this.lblItemText;
			this.txtItemText.HiddenText = "";
			this.txtItemText.IsDirty = false;
			this.txtItemText.Location = new System.Drawing.Point(6, 21);
			this.txtItemText.MaxLength = 250;
			this.txtItemText.Multiline = true;
			this.txtItemText.Name = "txtItemText";
			this.txtItemText.Required = true;
			this.txtItemText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtItemText.ShowCutCopyPasteContextMenu = false;
			this.txtItemText.Size = new System.Drawing.Size(624, 32);
			this.txtItemText.TabIndex = 0;
			this.txtItemText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Memo;
			this.txtItemText.UnderlineYOffset = 0;
			// 
			// lblItemText
			// 
			this.lblItemText.AssociatedLabel = null;
			this.lblItemText.AutoSize = true;
			this.lblItemText.IsDataLabel = false;
			this.lblItemText.Location = new System.Drawing.Point(3, 4);
			this.lblItemText.Name = "lblItemText";
			this.lblItemText.Required = false;
			this.lblItemText.Size = new System.Drawing.Size(176, 13);
			this.lblItemText.TabIndex = 3;
			this.lblItemText.Text = "Please enter the text for this <Item>:";
			// 
			// lblRelatedTo
			// 
			this.lblRelatedTo.AssociatedLabel = null;
			this.lblRelatedTo.AutoSize = true;
			this.lblRelatedTo.IsDataLabel = false;
			this.lblRelatedTo.Location = new System.Drawing.Point(3, 58);
			this.lblRelatedTo.Name = "lblRelatedTo";
			this.lblRelatedTo.Required = false;
			this.lblRelatedTo.Size = new System.Drawing.Size(346, 13);
			this.lblRelatedTo.TabIndex = 2;
			this.lblRelatedTo.Text = "This item is related to the following <Parent Items> (Select all that apply):";
			// 
			// cboInterventionLevel
			// 
			this.cboInterventionLevel.AssociatedLabel = this.lblInterventionLevel;
			this.cboInterventionLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInterventionLevel.FormattingEnabled = true;
			this.cboInterventionLevel.IsDirty = false;
			this.cboInterventionLevel.Location = new System.Drawing.Point(636, 21);
			this.cboInterventionLevel.Name = "cboInterventionLevel";
			this.cboInterventionLevel.Required = true;
			this.cboInterventionLevel.Size = new System.Drawing.Size(125, 21);
			this.cboInterventionLevel.TabIndex = 4;
			this.cboInterventionLevel.SelectedIndexChanged += new System.EventHandler(this.cboInterventionLevel_SelectedIndexChanged);
			// 
			// lblInterventionLevel
			// 
			this.lblInterventionLevel.AssociatedLabel = null;
			this.lblInterventionLevel.AutoSize = true;
			this.lblInterventionLevel.IsDataLabel = false;
			this.lblInterventionLevel.Location = new System.Drawing.Point(633, 4);
			this.lblInterventionLevel.Name = "lblInterventionLevel";
			this.lblInterventionLevel.Required = false;
			this.lblInterventionLevel.Size = new System.Drawing.Size(95, 13);
			this.lblInterventionLevel.TabIndex = 5;
			this.lblInterventionLevel.Text = "Intervention Level:";
			// 
			// TxPlanPreselectedItems
			// 
			this.Name = "TxPlanPreselectedItems";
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
        #endregion
    }
}
