/*
 * Binds the dose records of a dataset to the doses grid and sets which columns show, with their
 * titles, order, sort and date formats. It also keeps the grid's selected row in step with the
 * form's currency manager. BindControls needs dsDoseRecords loaded first. It hooks
 * cm_PositionChanged to the currency manager, so later position moves re-select the matching grid
 * row and refresh currentRowView. ValidateDetails colours missing required inputs, shows a message
 * and returns false when any is missing. Each method wraps failures in TortaraException, adding
 * its class and method name to the call stack of one that is already a TortaraException.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using System.Resources;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
	public partial class DosingExceptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Configures the grid between BeginInit and EndInit, builds the columnInfo sizing table,
		/// then takes the currency manager for the bound table and selects the grid row at its
		/// current position.
		/// </summary>
		private void BindControls()
		{

			string methodName = "BindControls";
            try
            {
               
                    // BeginInit pairs with EndInit further down so the column changes below are
                    // applied as one batch rather than one redraw per property.
                    grdDoses.BeginInit();
                     groupByRow1.Visible = false;

                     // Clearing existing data bindings before setting DataSource keeps a second
                     // call from layering bindings on the grid.
                     grdDoses.DataBindings.Clear();
                     grdDoses.AllowCellNavigation = false;
                     // The grid's columns come from this table, so every Columns["name"] lookup
                     // below needs a table column of that exact name.
                     grdDoses.DataSource = dsDoseRecords.Tables[0];

                     #region ColumnInfo

                     // columnInfo is passed to Grid.ResizeGridColumns after EndInit; its size must
                     // be at least one more than the highest index assigned below.
                     gridColumnCount = 21;
                     columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];



                     columnInfo[0].columnDBName = "patient_id";
                     columnInfo[0].columnVisible = false;


                     columnInfo[1].columnDBName = "dosed_date";
                     columnInfo[1].columnVisible = true;
                     columnInfo[1].columnDisplayIndex = 0;
                     columnInfo[1].columnDisplayWidth = 150;
                     columnInfo[1].columnLabel = "Dose Date";


                     columnInfo[2].columnDBName = "take_on_date";
                     columnInfo[2].columnVisible = true;
                     columnInfo[2].columnDisplayIndex = 0;
                     columnInfo[2].columnDisplayWidth = 150;
                     columnInfo[2].columnLabel = "Take On Date";


                     columnInfo[3].columnDBName = "dose_number";
                     columnInfo[3].columnVisible = true;
                     columnInfo[3].columnDisplayIndex = 0;
                     columnInfo[3].columnDisplayWidth = 100;
                     columnInfo[3].columnLabel = "Dose #";

                     columnInfo[4].columnDBName = "drug_type_desc";
                     columnInfo[4].columnVisible = false;

                     columnInfo[5].columnDBName = "dose_type_desc";
                     columnInfo[5].columnVisible = true;
                     columnInfo[5].columnDisplayIndex = 2;
                     columnInfo[5].columnDisplayWidth = 100;
                     columnInfo[5].columnLabel = "Dose Type";

                     columnInfo[6].columnDBName = "inv_unit_type_desc";
                     columnInfo[6].columnVisible = true;
                     columnInfo[6].columnDisplayIndex = 2;
                     columnInfo[6].columnDisplayWidth = 100;
                     columnInfo[6].columnLabel = "Inv. Type";

                     columnInfo[7].columnDBName = "current_phase";
                     columnInfo[7].columnVisible = false;

                     columnInfo[8].columnDBName = "dose_amount";
                     columnInfo[8].columnVisible = true;
                     columnInfo[8].columnDisplayIndex = 3;
                     columnInfo[8].columnDisplayWidth = 100;
                     columnInfo[8].columnLabel = "Amount";


                     columnInfo[9].columnDBName = "doses_returned";
                     columnInfo[9].columnVisible = false;

                     columnInfo[10].columnDBName = "empties_returned";
                     columnInfo[10].columnVisible = false;

                     columnInfo[11].columnDBName = "special_takeout";
                     columnInfo[11].columnVisible = false;

                     columnInfo[12].columnDBName = "dosed_by";
                     columnInfo[12].columnVisible = false;

                     columnInfo[13].columnDBName = "is_takeout";
                     columnInfo[13].columnVisible = false;

                     columnInfo[13].columnDBName = "take_on_date_short";
                     columnInfo[13].columnVisible = false;

                     columnInfo[14].columnDBName = "drug_type_id";
                     columnInfo[14].columnVisible = false;

                     columnInfo[15].columnDBName = "primary_dose_type_id";
                     columnInfo[15].columnVisible = false;

                     columnInfo[16].columnDBName = "inv_unit_type_id";
                     columnInfo[16].columnVisible = false;

                     columnInfo[17].columnDBName = "void";
                     columnInfo[17].columnVisible = false;

                     columnInfo[18].columnDBName = "split_dose";
                     columnInfo[18].columnVisible = false;

                     columnInfo[19].columnDBName = "exception_type_id";
                     columnInfo[19].columnVisible = false;

                     // Visibility is set on the grid columns directly by name here; a table column
                     // not named in this list or the sections below is not hidden by this method.
                     grdDoses.Columns["patient_id"].Visible = false;
                     grdDoses.Columns["drug_type_desc"].Visible = false;
                     grdDoses.Columns["current_phase"].Visible = false;
                     grdDoses.Columns["doses_returned"].Visible = false;
                     grdDoses.Columns["empties_returned"].Visible = false;
                     grdDoses.Columns["special_takeout"].Visible = false;
                     grdDoses.Columns["dosed_by"].Visible = false;
                     grdDoses.Columns["is_takeout"].Visible = false;
                     grdDoses.Columns["take_on_date_short"].Visible = false;
                     grdDoses.Columns["drug_type_id"].Visible = false;
                     grdDoses.Columns["primary_dose_type_id"].Visible = false;
                     grdDoses.Columns["inv_unit_type_id"].Visible = false;
                     grdDoses.Columns["void"].Visible = false;
                     grdDoses.Columns["split_dose"].Visible = false;
                     grdDoses.Columns["exception_type_id"].Visible = false;
                     #endregion
                     #region Dose Date Settings
                     grdDoses.Columns["dosed_date"].Visible = true;
                     grdDoses.Columns["dosed_date"].Title = "Dose Date";
                     grdDoses.Columns["dosed_date"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                     grdDoses.Columns["dosed_date"].VisibleIndex = 0;
                     // Exception type 1 shows the dose date with the current culture's full
                     // date-and-time pattern; any other type shows only the short date, "d".
                     if (ExceptionType == 1)
                     {
                         grdDoses.Columns["dosed_date"].FormatSpecifier = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern;
                     }
                     else
                     {
                         grdDoses.Columns["dosed_date"].FormatSpecifier = "d";
                     }
                     #endregion

                     #region Take On Date Settings
                     grdDoses.Columns["take_on_date"].Visible = true;
                     grdDoses.Columns["take_on_date"].Title = "Take On Date";
                     grdDoses.Columns["take_on_date"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                     grdDoses.Columns["take_on_date"].VisibleIndex = 1;
                     // Descending sort on take-on date puts the most recent take-on rows at the
                     // top.
                     grdDoses.Columns["take_on_date"].SortDirection = Xceed.Grid.SortDirection.Descending;
                     // Supplying the current culture's date format makes "d" render in the local
                     // short-date pattern.
                     grdDoses.Columns["take_on_date"].FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                     grdDoses.Columns["take_on_date"].FormatSpecifier = "d";
                     #endregion

                     #region Dose Number
                     grdDoses.Columns["dose_number"].Visible = true;
                     grdDoses.Columns["dose_number"].Title = "Dose #";
                     grdDoses.Columns["dose_number"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                     grdDoses.Columns["dose_number"].VisibleIndex = 2;
                     #endregion

                     #region Dose Type
                     grdDoses.Columns["dose_type_desc"].Visible = true;
                     grdDoses.Columns["dose_type_desc"].Title = "Dose Type";
                     grdDoses.Columns["dose_type_desc"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                     grdDoses.Columns["dose_type_desc"].VisibleIndex = 3;
                     #endregion

                     #region Inventory Type
                     grdDoses.Columns["inv_unit_type_desc"].Visible = true;
                     grdDoses.Columns["inv_unit_type_desc"].Title = "Inv. Type";
                     grdDoses.Columns["inv_unit_type_desc"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                     grdDoses.Columns["inv_unit_type_desc"].VisibleIndex = 4;
                     #endregion

                     #region Amount

                     grdDoses.Columns["dose_amount"].Visible = true;
                     grdDoses.Columns["dose_amount"].Title = "Dose Amount";
                     grdDoses.Columns["dose_amount"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                     grdDoses.Columns["dose_amount"].VisibleIndex = 5;
                     #endregion

                     grdDoses.EndInit();
                     // Column sizing runs after EndInit so it works on the finished column set and
                     // titles.
                     Grid.ResizeGridColumns(columnInfo, grdDoses, 1);

                     // The currency manager comes from this form's BindingContext for the same
                     // table object the grid uses, so its Position is shared with any other
                     // control bound to that table on this form.
                     cm = (CurrencyManager)BindingContext[dsDoseRecords.Tables[0]];
                     cm.PositionChanged += new EventHandler(cm_PositionChanged);
                // cm.Position is used as an index into the grid's DataRows, so the two lists are
                // treated as being in the same order; with no rows, nothing is selected and
                // currentRowView keeps its earlier value.
                if (grdDoses.DataRows.Count > 0)
                {
                    grdDoses.SelectedRows.Clear();
                    grdDoses.SelectedRows.Add(grdDoses.DataRows[cm.Position]);
                    if ((cm.Position >= 0) && (grdDoses.DataRows.Count > 0) && (cm.Position < grdDoses.DataRows.Count))
                    {
                        grdDoses.SelectedRows.Add(grdDoses.DataRows[cm.Position]);
                    }
                    if (cm != null)
                    {
                        if (cm.Position >= 0)
                        {
                            // A position of -1 means there is no current item, so currentRowView
                            // is set only for a non-negative position.
                            this.currentRowView = (DataRowView)cm.Current;
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                // Pushing this method onto the call stack before rethrowing lets a
                // TortaraException record each method it passed through.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                // Database errors are wrapped with an empty message, keeping the SqlException as
                // the inner exception together with the class and method name.
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped the same way, so callers only need to catch
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

		}
        /// <summary>
        /// Runs on each currency manager position change and mirrors the new position as the single
        /// selected grid row. With 5 rows, positions 0 through 4 re-select and refresh
        /// currentRowView, while -1 or 5 leaves both untouched.
        /// </summary>
        protected void cm_PositionChanged(object sender, System.EventArgs e)
        {
            string methodName = "cm_PositionChanged()";
            try
            {
                if ((cm.Position >= 0) && (grdDoses.DataRows.Count > 0) && (cm.Position < grdDoses.DataRows.Count))
                {
                    // Clearing first keeps exactly one row selected after the move.
                    grdDoses.SelectedRows.Clear();
                    grdDoses.SelectedRows.Add(grdDoses.DataRows[cm.Position]);
                    currentRowView = (DataRowView)cm.Current;
                }
            }
            catch (TortaraException ne)
            {
                // Adds this handler to the exception's call stack before passing it on.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                // Wraps a database error with this handler's name.
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                // Wraps any other error with this handler's name.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Returns true only when every required input is filled; it is virtual, so a derived form
        /// can replace the check.
        /// </summary>
        protected virtual bool ValidateDetails()
        {
            string methodName = "ValidateDetails()";
            try
            {
                // ResetLabel's result seeds requiredFieldIsNull and is coloured with Firebrick;
                // the comment check below can only turn the flag on, never off.
                this.requiredFieldIsNull = CommonMethods.ResetLabel(this, Color.Firebrick);            
                // The required-fields label reflects only the ResetLabel result, because it is set
                // before the comment check, so an empty comment alone does not show it.
                this.lblRequired.Visible = this.requiredFieldIsNull;

                // Only a zero-length comment counts as missing; text made only of spaces passes.
                if (this.txtAdditionalComments.Text.Length == 0)
                {
                    this.grpComment.ForeColor = Color.Firebrick;
                    this.requiredFieldIsNull = true;
                }
                else
                {
                    // Color.Empty lets the comment group fall back to its inherited colour after
                    // an earlier failed attempt turned it red.
                    this.grpComment.ForeColor = Color.Empty;
                }
                
                if (this.requiredFieldIsNull)
                {
                        // The message appears once per failed validation, whichever fields caused
                        // it.
                        MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                }

                // The return value is the inverse of the flag, so callers go ahead with saving
                // only on true.
                return (!this.requiredFieldIsNull);
            }
            catch (TortaraException ne)
            {
                // Adds this method to the call stack of an existing TortaraException before
                // rethrowing it.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                // Wraps a database error with this method's name.
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                // Wraps any other error with this method's name.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
    }
}
