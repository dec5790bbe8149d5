/*
 * The form lets a user pick a search type from a combo box filled by a remote stored procedure,
 * enter criteria in an embedded criteria control, run the search into a grid, and open a document
 * for the chosen result row. When the form opens, control runs Display, then InitForm, then
 * LoadListsAndCombos. Find Now runs BindGrid, which calls ResetGrid, UnbindControls and
 * RebindControls (with RefreshGridDisplay), then lays out the columns. The search-type row at the
 * combo's selected index drives titles, visibility, the fill column, the search procedure and the
 * menu to open. The active document's Key, split on ';', carries the search description in its
 * third field: Find Now writes it, New Search clears it and Close saves it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;


namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Hosted as an SDI child document. SdiParent, pnlMain and the Close(string) overload are not
	/// declared in this class, so they come from the base class.
	/// </summary>
	public class Search : CenteredSdiChildDoc
	{
		public Search()
		{
			// Builds the controls and wires their event handlers. This includes the combo's
			// SelectedValueChanged, which later fires when the combo is data-bound during loading.
			InitializeComponent();
		}

		/// <summary>
		/// Show comes before InitForm, so the form is visible while search types load. Every method
		/// here follows the same pattern: it pushes its name onto an existing TortaraException, or
		/// wraps any other exception in a new one with class and method names.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string CALLING_METHOD = "Display()";

			try
			{
				Show();
				InitForm();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		private void InitForm()
		{
			string CALLING_METHOD = "InitForm()";

			try
			{
				// Setting the combo's DataSource and SelectedIndex raises SelectedValueChanged.
				// While this flag is true, the handler skips NewSearch, so loading the list does
				// not reset the grid or the criteria control.
				bIsLoading = true;
				LoadListsAndCombos();
				bIsLoading = false;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		private void LoadListsAndCombos()
		{
			// This procedure loads the lists and combo boxes on the screen
			//
			string CALLING_METHOD = "LoadListsAndCombos()";

			try
			{
				// Runs the remote call on a thread-pool thread and blocks the UI thread on Result
				// until it finishes. A failure there surfaces as an AggregateException, which the
				// general catch below wraps.
				dsSearchTypes = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_search_types_retrieve_p", true)).Result;

				// Built over the same unsorted table the combo binds to, so row order matches the
				// combo's items. That is why cboSearchFor.SelectedIndex is used as a row index
				// into currentView throughout the form.
				currentView = new DataView(dsSearchTypes.Tables[0]);


				// DisplayMember and ValueMember are set before DataSource, so the binding uses
				// them as soon as the items appear. SelectedValue then yields the row's id.
				cboSearchFor.DisplayMember = "description";
				cboSearchFor.ValueMember = "id";
				cboSearchFor.DataSource = dsSearchTypes.Tables[0];
				// With no item selected, Find Now does nothing until the user picks a search type.
				cboSearchFor.SelectedIndex = -1;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		/// <summary>
		/// Copies layout settings from the selected search-type row into fields that BindGrid
		/// reads. iFillColumn is fill_to_width plus 3; for example, fill_to_width 2 gives
		/// iFillColumn 5, which BindGrid matches against its col5 branch and hands to
		/// Grid.ResizeGridColumns. Each column_N_description decides whether display column N is
		/// visible and what its title is. A SelectedIndex of -1 makes the DataView indexer throw,
		/// so callers check for a selection first; btnFindNow_Click does this before BindGrid.
		/// </summary>
		private void RefreshGridDisplay()
		{
			string CALLING_METHOD = "RefreshGridDisplay()";

			try
			{
				//set grid column
				iFillColumn = Convert.ToInt16(currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["fill_to_width"]) + 3;

				// A DBNull description converts to an empty string, so NULL and empty both hide
				// the column. The else branches leave the previous title in sColNTitle, which
				// BindGrid still assigns to the now hidden column.
				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_1_description"].ToString().Length > 0)
				{
					bcol1Visible = true;
					sCol1Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_1_description"].ToString();
				}
				else
				{
					bcol1Visible = false;
				}


				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_2_description"].ToString().Length > 0)
				{
					bcol2Visible = true;
					sCol2Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_2_description"].ToString();
				}
				else
				{
					bcol2Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_3_description"].ToString().Length > 0)
				{
					bcol3Visible = true;
					sCol3Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_3_description"].ToString();
				}
				else
				{
					bcol3Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_4_description"].ToString().Length > 0)
				{
					bcol4Visible = true;
					sCol4Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_4_description"].ToString();
				}
				else
				{
					bcol4Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_5_description"].ToString().Length > 0)
				{
					bcol5Visible = true;
					sCol5Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_5_description"].ToString();
				}
				else
				{
					bcol5Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_6_description"].ToString().Length > 0)
				{
					bcol6Visible = true;
					sCol6Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_6_description"].ToString();
				}
				else
				{
					bcol6Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_7_description"].ToString().Length > 0)
				{
					bcol7Visible = true;
					sCol7Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_7_description"].ToString();
				}
				else
				{
					bcol7Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_8_description"].ToString().Length > 0)
				{
					bcol8Visible = true;
					sCol8Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_8_description"].ToString();
				}
				else
				{
					bcol8Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_9_description"].ToString().Length > 0)
				{
					bcol9Visible = true;
					sCol9Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_9_description"].ToString();
				}
				else
				{
					bcol9Visible = false;
				}

				if (currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_10_description"].ToString().Length > 0)
				{
					bcol10Visible = true;
					sCol10Title = currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["column_10_description"].ToString();
				}
				else
				{
					bcol10Visible = false;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		/// <summary>
		/// The order matters. RefreshGridDisplay reads the type row before anything else, and the
		/// criteria control turns the user's input into the parameter array for the type's
		/// search_proc. The results are then bound to the grid, and a CurrencyManager for them
		/// tracks the current row.
		/// </summary>
		private void RebindControls()
		{
			string CALLING_METHOD = "RebindControls()";

			try
			{
				RefreshGridDisplay();

                object[] Params = ctrlSearchCriteria.CreateStoredProcedureParam();

                string searchProc = Convert.ToString(currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["search_proc"]);


                // Params and searchProc are captured by the lambda and passed unchanged to the
                // remote call. The call blocks on Result just as in LoadListsAndCombos.
                dsSearchResults = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(searchProc, true, Params)).Result;
				
                // Recreated over the same search-types table with default ordering, so
                // SelectedIndex still maps to the same rows as before.
                currentView = new DataView(dsSearchTypes.Tables[0]);

				// currentResults is the view that CreateDocParam reads by cm.Position. It must be
				// the same object given to the grid so the CurrencyManager's position matches its
				// rows.
				currentResults = new DataView(dsSearchResults.Tables[0]);

				grdItemSearchResults.DataSource = currentResults;

				cm = null;
				// Each search produces a new DataView, so BindingContext returns a CurrencyManager
				// for that view, and the position handler is attached to it.
				cm = (CurrencyManager)BindingContext[grdItemSearchResults.DataSource];
				cm.PositionChanged += new System.EventHandler(this.cm_PositionChanged);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		/// <summary>
		/// BeginInit batches the grid changes until EndInit. bGridInInit records whether an EndInit
		/// is still owed, so the finally block balances the call if anything throws before the
		/// normal EndInit.
		/// </summary>
		private void BindGrid()
		{
			string CALLING_METHOD = "BindGrid()";
			bool bGridInInit = false;

			try
			{
				grdItemSearchResults.BeginInit();
				bGridInInit = true;

				// ResetGrid nests its own BeginInit/EndInit pair inside this one.
				ResetGrid();

				UnbindControls();
				// RebindControls sets the grid's DataSource, from which the grid builds its
				// columns. The column settings below can only run after that.
				RebindControls();

				// Fourteen is four hidden key columns plus ten display columns, matching the
				// members of gridColumns. columnInfo is indexed by the enum's values.
				gridColumnCount = 14;

				columnInfo = new ColumnInfo[gridColumnCount];

				// The key columns carry the identifiers that CreateDocParam passes on. They stay
				// hidden with zero width and are never sized.
				columnInfo[(int)gridColumns.key1].columnDBName = "key1";
				columnInfo[(int)gridColumns.key1].columnVisible = false;
				columnInfo[(int)gridColumns.key1].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.key1].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.key1].columnDisplayWidth = 0;

				columnInfo[(int)gridColumns.key2].columnDBName = "key2";
				columnInfo[(int)gridColumns.key2].columnVisible = false;
				columnInfo[(int)gridColumns.key2].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.key2].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.key2].columnDisplayWidth = 0;

				columnInfo[(int)gridColumns.key3].columnDBName = "key3";
				columnInfo[(int)gridColumns.key3].columnVisible = false;
				columnInfo[(int)gridColumns.key3].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.key3].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.key3].columnDisplayWidth = 0;

				columnInfo[(int)gridColumns.key4].columnDBName = "key4";
				columnInfo[(int)gridColumns.key4].columnVisible = false;
				columnInfo[(int)gridColumns.key4].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.key4].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.key4].columnDisplayWidth = 0;

				columnInfo[(int)gridColumns.col1].columnDBName = "col1";
				columnInfo[(int)gridColumns.col1].columnVisible = bcol1Visible;
				columnInfo[(int)gridColumns.col1].columnDisplayIndex = 1;
				// Only the column whose number equals iFillColumn gets a width percent and width;
				// every other column gets percent 0. Here iFillColumn 1 gives col1 100 percent and
				// width 50.
				if (iFillColumn == 1)
				{
					columnInfo[(int)gridColumns.col1].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col1].columnDisplayWidth = 50;
				}
				else
				{
					columnInfo[(int)gridColumns.col1].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col2].columnDBName = "col2";
				columnInfo[(int)gridColumns.col2].columnVisible = bcol2Visible;
				columnInfo[(int)gridColumns.col2].columnDisplayIndex = 2;
				if (iFillColumn == 2)
				{
					columnInfo[(int)gridColumns.col2].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col2].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col2].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col3].columnDBName = "col3";
				columnInfo[(int)gridColumns.col3].columnVisible = bcol3Visible;
				columnInfo[(int)gridColumns.col3].columnDisplayIndex = 3;
				if (iFillColumn == 3)
				{
					columnInfo[(int)gridColumns.col3].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col3].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col3].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col4].columnDBName = "col4";
				columnInfo[(int)gridColumns.col4].columnVisible = bcol4Visible;
				columnInfo[(int)gridColumns.col4].columnDisplayIndex = 4;
				// The col4 branch sets a percent of 10 instead of the 100 used by most other
				// branches.
				if (iFillColumn == 4)
				{
					columnInfo[(int)gridColumns.col4].columnDisplayWidthPercent = 10;
					columnInfo[(int)gridColumns.col4].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col4].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col5].columnDBName = "col5";
				columnInfo[(int)gridColumns.col5].columnVisible = bcol5Visible;
				columnInfo[(int)gridColumns.col5].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.col5].columnDisplayWidthPercent = 0;
				// Percent is preset to 0 and then set again by this if/else; when iFillColumn is
				// 5, col5 gets 10 percent and width 10.
				if (iFillColumn == 5)
				{
					columnInfo[(int)gridColumns.col5].columnDisplayWidthPercent = 10;
					columnInfo[(int)gridColumns.col5].columnDisplayWidth = 10;
				}
				else
				{
					columnInfo[(int)gridColumns.col5].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col6].columnDBName = "col6";
				columnInfo[(int)gridColumns.col6].columnVisible = bcol6Visible;
				columnInfo[(int)gridColumns.col6].columnDisplayIndex = 6;
				if (iFillColumn == 6)
				{
					columnInfo[(int)gridColumns.col6].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col6].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col6].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col7].columnDBName = "col7";
				columnInfo[(int)gridColumns.col7].columnVisible = bcol7Visible;
				columnInfo[(int)gridColumns.col7].columnDisplayIndex = 7;
				if (iFillColumn == 7)
				{
					columnInfo[(int)gridColumns.col7].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col7].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col7].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col8].columnDBName = "col8";
				columnInfo[(int)gridColumns.col8].columnVisible = bcol8Visible;
				columnInfo[(int)gridColumns.col8].columnDisplayIndex = 8;
				if (iFillColumn == 8)
				{
					columnInfo[(int)gridColumns.col8].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col8].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col8].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col9].columnDBName = "col9";
				columnInfo[(int)gridColumns.col9].columnVisible = bcol9Visible;
				columnInfo[(int)gridColumns.col9].columnDisplayIndex = 9;
				if (iFillColumn == 9)
				{
					columnInfo[(int)gridColumns.col9].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col9].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col9].columnDisplayWidthPercent = 0;
				}

				columnInfo[(int)gridColumns.col10].columnDBName = "col10";
				columnInfo[(int)gridColumns.col10].columnVisible = bcol10Visible;
				columnInfo[(int)gridColumns.col10].columnDisplayIndex = 10;
				if (iFillColumn == 10)
				{
					columnInfo[(int)gridColumns.col10].columnDisplayWidthPercent = 100;
					columnInfo[(int)gridColumns.col10].columnDisplayWidth = 20;
				}
				else
				{
					columnInfo[(int)gridColumns.col10].columnDisplayWidthPercent = 0;
				}

				// Columns are addressed by enum position. The search procedure's result set must
				// therefore supply key1-key4 and then col1-col10 in this order, or titles and
				// visibility land on the wrong columns.
				grdItemSearchResults.Columns[(int)gridColumns.key1].Visible = false;
				grdItemSearchResults.Columns[(int)gridColumns.key2].Visible = false;
				grdItemSearchResults.Columns[(int)gridColumns.key3].Visible = false;
				grdItemSearchResults.Columns[(int)gridColumns.key4].Visible = false;

				grdItemSearchResults.Columns[(int)gridColumns.col1].Visible = bcol1Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col1].Title = sCol1Title;
				grdItemSearchResults.Columns[(int)gridColumns.col1].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col2].Visible = bcol2Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col2].Title = sCol2Title;
				grdItemSearchResults.Columns[(int)gridColumns.col2].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col3].Visible = bcol3Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col3].Title = sCol3Title;
				grdItemSearchResults.Columns[(int)gridColumns.col3].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col4].Visible = bcol4Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col4].Title = sCol4Title;
				grdItemSearchResults.Columns[(int)gridColumns.col4].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col5].Visible = bcol5Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col5].Title = sCol5Title;
				grdItemSearchResults.Columns[(int)gridColumns.col5].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col6].Visible = bcol6Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col6].Title = sCol6Title;
				grdItemSearchResults.Columns[(int)gridColumns.col6].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col7].Visible = bcol7Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col7].Title = sCol7Title;
				grdItemSearchResults.Columns[(int)gridColumns.col7].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col8].Visible = bcol8Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col8].Title = sCol8Title;
				grdItemSearchResults.Columns[(int)gridColumns.col8].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col9].Visible = bcol9Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col9].Title = sCol9Title;
				grdItemSearchResults.Columns[(int)gridColumns.col9].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				grdItemSearchResults.Columns[(int)gridColumns.col10].Visible = bcol10Visible;
				grdItemSearchResults.Columns[(int)gridColumns.col10].Title = sCol10Title;
				grdItemSearchResults.Columns[(int)gridColumns.col10].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				// EndInit comes before the resize so sizing works on the finished column set.
				// Clearing bGridInInit keeps the finally block from calling EndInit a second time.
				grdItemSearchResults.EndInit();
				bGridInInit = false;
				// Receives the ColumnInfo settings built above and the fill column taken from the
				// type row.
				Grid.ResizeGridColumns(columnInfo, grdItemSearchResults, iFillColumn);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
			finally
			{
				if (bGridInInit)
				{
					grdItemSearchResults.EndInit();
				}
			}
		}

		/// <summary>
		/// Clearing DataSource, Columns and GroupTemplates makes the next binding generate a fresh
		/// column set for a search type that may have different titles. ReadOnly is set to false
		/// here, although the designer sets the grid to true.
		/// </summary>
		private void ResetGrid()
		{
			string CALLING_METHOD = "ResetGrid()";

			try
			{
				grdItemSearchResults.BeginInit();

				grdItemSearchResults.DataSource = null;
				grdItemSearchResults.Columns.Clear();
				grdItemSearchResults.GroupTemplates.Clear();
				grdItemSearchResults.ReadOnly = false;
				columnManagerRow1.AllowSort = true;

				grdItemSearchResults.EndInit();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		/// <summary>
		/// Clears only the grid's property bindings; the DataSource is cleared separately by
		/// ResetGrid. It is virtual so a derived form can unbind its own controls too.
		/// </summary>
		public virtual void UnbindControls()
		{
			string CALLING_METHOD = "UnbindControls()";

			try
			{
				grdItemSearchResults.DataBindings.Clear();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}
		#region CurrencyManager methods
		/// <summary>
		/// Mirrors the CurrencyManager's position as the grid's single selected row. The range
		/// check skips a position of -1 or one at or beyond the data row count, which leaves the
		/// selection empty. As an event handler it shows errors instead of rethrowing them.
		/// </summary>
		protected void cm_PositionChanged(System.Object sender,
		  System.EventArgs e)
		{
			string CALLING_METHOD = "cm_PositionChanged()";

			try
			{
				// Clear current selection
				System.Console.WriteLine(cm.Position.ToString());
				grdItemSearchResults.SelectedRows.Clear();
				if ((cm.Position >= 0) && (grdItemSearchResults.DataRows.Count > 0) &&
				  (cm.Position < grdItemSearchResults.DataRows.Count))
					grdItemSearchResults.SelectedRows.Add(grdItemSearchResults.DataRows[cm.Position]);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
			}

		}
		#endregion

		#region Batch Functions

		/// <summary>
		/// Looks up the selected type's menu_id in the application's menu collection. If the id is
		/// absent, nothing opens and no error is shown. Otherwise the menu item's assembly,
		/// caption, id and lockable flag are passed, with the current row's keys, to the parent's
		/// ShowSearchDoc.
		/// </summary>
		public virtual void LaunchMenu()
		{
			string CALLING_METHOD = "LaunchMenu()";

			try
			{
				if (SdiParent.appObject.MenuItemCollection.Contains(Convert.ToInt32(currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["menu_id"])))
				{
					//return arguments
					Tortara.Framework.Common.Forms.MenuItem menuitem = SdiParent.appObject.MenuItemCollection[Convert.ToInt64(currentView[Convert.ToInt16(cboSearchFor.SelectedIndex)]["menu_id"])];

					object[] objDocParam = CreateDocParam();

					//post new window
					SdiParent.ShowSearchDoc(menuitem.Assembly, menuitem.MenuCaption, null, menuitem.ID.ToString(), menuitem.Lockable, false, false, objDocParam);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}

		/// <summary>
		/// Returns a four-slot array filled by StandardDocKeys position from the result row at
		/// cm.Position. cm must already be set by a search; if it is not, the null access is
		/// wrapped as a TortaraException. A database NULL comes back as DBNull.Value, which is not
		/// null, so it is copied into the slot as DBNull.
		/// </summary>
		public object[] CreateDocParam()
		{
			string CALLING_METHOD = "CreateDocParam()";

			try
			{
				object[] objDocParam = new object[4];

				if (currentResults[cm.Position]["key1"] != null)
				{ objDocParam[(int)StandardDocKeys.KEY1] = currentResults[cm.Position]["key1"]; }
				if (currentResults[cm.Position]["key2"] != null)
				{ objDocParam[(int)StandardDocKeys.KEY2] = currentResults[cm.Position]["key2"]; }
				if (currentResults[cm.Position]["key3"] != null)
				{ objDocParam[(int)StandardDocKeys.KEY3] = currentResults[cm.Position]["key3"]; }
				if (currentResults[cm.Position]["key4"] != null)
				{ objDocParam[(int)StandardDocKeys.KEY4] = currentResults[cm.Position]["key4"]; }

				return objDocParam;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// When the user picks another type, NewSearch clears the previous results and loads
		/// criteria for the new type. During form loading the flag suppresses this.
		/// </summary>
		private void cboSearchFor_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string CALLING_METHOD = "cboSearchFor_SelectedValueChanged()";

			try
			{
				if (!bIsLoading)
				{
					NewSearch();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
			}
		}


		/// <summary>
		/// Does nothing without a selected type. After the first search, the combo is disabled so
		/// that results, title and key stay tied to one type until New Search.
		/// </summary>
		private void btnFindNow_Click(object sender, System.EventArgs e)
		{
			string CALLING_METHOD = "btnFindNow_Click()";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (cboSearchFor.SelectedIndex > -1)
				{
					// Disable the combo box so it can't be changed after the first search
					cboSearchFor.Enabled = false;

					// iFindNowClick works as a 0/1 flag so the title suffix and key description
					// are added only once. NewSearch resets it to 0.
					if (iFindNowClick == 0)
					{
						// This is done so that when switching search tabs, the user can easily
						//  tell what they searched for before without having to actually hit the
						//  find now button
						SdiParent.dwManager.ActiveDocument.Text = SdiParent.dwManager.ActiveDocument.Text + " - " + cboSearchFor.Text;
						iFindNowClick = 1;

						// The 3rd element is the description of what we searched for
						string[] s = SdiParent.dwManager.ActiveDocument.Key.Split(new Char[] { ';' });
						// The key needs at least four ';'-separated fields, and any fields past
						// the fourth are dropped. For example, "a;b;;d" with the type "Orders"
						// becomes "a;b;Orders;d".
						SdiParent.dwManager.ActiveDocument.Key = s[0] + ";" + s[1] + ";" + cboSearchFor.Text + ";" + s[3];
					}
					BindGrid();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Also wired to the grid's MouseDoubleClick; MouseEventArgs derives from EventArgs, so the
		/// signature fits. It opens nothing when the grid has no data rows.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			string CALLING_METHOD = "btnSelect_Click()";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (grdItemSearchResults.DataRows.Count > 0)
				{
					LaunchMenu();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void btnNewSearch_Click(object sender, System.EventArgs e)
		{
			string CALLING_METHOD = "btnNewSearch_Click()";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				NewSearch();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Resets the grid inside an outer BeginInit/EndInit, restores the title and key,
		/// re-enables the combo, and reloads the criteria control for the selected type.
		/// </summary>
		public void NewSearch()
		{
			string CALLING_METHOD = "NewSearch()";

			try
			{
				grdItemSearchResults.BeginInit();
				ResetGrid();
				UnbindControls();
				grdItemSearchResults.EndInit();

				// Reset the key by removing the 3rd element (the description)				
				string[] s = SdiParent.dwManager.ActiveDocument.Key.Split(new Char[] { ';' });
				// Empties the third field and keeps the others, so "a;b;Orders;d" becomes
				// "a;b;;d".
				SdiParent.dwManager.ActiveDocument.Key = s[0] + ";" + s[1] + ";;" + s[3];

				// Reset the title by removing everything after and including the '-'
				string[] s2 = SdiParent.dwManager.ActiveDocument.Text.Split(new Char[] { '-' });
				// Keeps only the text before the first '-' and trims it, so "Search - Orders"
				// becomes "Search". A base title that itself contains a hyphen is also cut at that
				// hyphen.
				SdiParent.dwManager.ActiveDocument.Text = s2[0].Trim();

				iFindNowClick = 0;
				cboSearchFor.Enabled = true;
				// Convert.ToInt16 returns 0 for a null SelectedValue, so with no type selected the
				// criteria control receives 0.
				ctrlSearchCriteria.Display(Convert.ToInt16(cboSearchFor.SelectedValue), this.SdiParent);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, e);
			}
		}		

		/// <summary>
		/// With a Tag set, it writes the current combo text into the key's third field and passes
		/// the new key to the base Close overload. The assignment expression yields the assigned
		/// string, so that string is what gets passed. Without a Tag, it closes the parent form.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string CALLING_METHOD = "btnClose_Click()";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (this.Tag != null)
				{
					// The 3rd element is the description of what we searched for
					string[] s = SdiParent.dwManager.ActiveDocument.Key.Split(new Char[] { ';' });
					// Save the active tab key in order to keep track of what the user searched for
					// before, even after closing the application
					Close(SdiParent.dwManager.ActiveDocument.Key = s[0] + ";" + s[1] + ";" + cboSearchFor.Text + ";" + s[3]);
				}
				else
				{
					this.ParentForm.Close(); //cloase and release memory
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only for an explicit Dispose; the base class then
			// releases its own resources.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.ctrlSearchCriteria = new SearchCriteria();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.grdItemSearchResults = new NGrid();
			this.btnFindNow = new NButton();
			this.btnClose = new NButton();
			this.btnNewSearch = new NButton();
			this.btnSelect = new NButton();
			this.lblSearchForDisplay = new NLabel();
			this.cboSearchFor = new NStandardCombo();
			((Control)this.pnlMain).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdItemSearchResults)).BeginInit();

			this.SuspendLayout();
			// 
			// pnlMain
			//
			((Control)this.pnlMain).Controls.Add(this.ctrlSearchCriteria);
			((Control)this.pnlMain).Controls.Add(this.grdItemSearchResults);
			((Control)this.pnlMain).Controls.Add(this.btnFindNow);
			((Control)this.pnlMain).Controls.Add(this.btnClose);
			((Control)this.pnlMain).Controls.Add(this.btnNewSearch);
			((Control)this.pnlMain).Controls.Add(this.btnSelect);
			((Control)this.pnlMain).Controls.Add(this.lblSearchForDisplay);
			((Control)this.pnlMain).Controls.Add(this.cboSearchFor);

			// 
			// groupByRow1
			//
			this.groupByRow1.Visible = false;

            // 
            // ctrlSearchCriteria
            // 
            ctrlSearchCriteria.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            ctrlSearchCriteria.BackColor = Color.Transparent;
            ctrlSearchCriteria.Location = new System.Drawing.Point(5, 31);
            ctrlSearchCriteria.Name = "ctrlSearchCriteria";
            ctrlSearchCriteria.Size = new System.Drawing.Size(775, 194);
            ctrlSearchCriteria.TabIndex = 23;
            
			// 
			// grdItemSearchResults
			//
			this.grdItemSearchResults.AllowCellNavigation = false;
			this.grdItemSearchResults.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Right)));
			this.grdItemSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdItemSearchResults.DataRowTemplate = this.dataRowTemplate1;
			this.grdItemSearchResults.FixedHeaderRows.Add(this.groupByRow1);
			this.grdItemSearchResults.FixedHeaderRows.Add(this.columnManagerRow1);
			grdItemSearchResults.Location = new System.Drawing.Point(7, 255);
			this.grdItemSearchResults.Name = "grdItemSearchResults";
			this.grdItemSearchResults.ReadOnly = true;
			this.grdItemSearchResults.RowSelectorPane.Visible = false;
			this.grdItemSearchResults.SelectionMode = System.Windows.Forms.SelectionMode.One;
			grdItemSearchResults.Size = new System.Drawing.Size(769, 205);
			grdItemSearchResults.TabIndex = 22;
			grdItemSearchResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_Click);
			// 
			// btnFindNow
			// 
			btnFindNow.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			btnFindNow.AssociatedLabel = null;
			btnFindNow.ButtonFunction = NButton.ButtonType.Cancel;
			btnFindNow.Location = new System.Drawing.Point(620, 225);
			btnFindNow.Name = "btnFindNow";
			btnFindNow.Required = false;
			btnFindNow.Size = new System.Drawing.Size(75, 23);
			btnFindNow.TabIndex = 21;
			btnFindNow.Text = "&Find Now";
			btnFindNow.UseVisualStyleBackColor = true;
			btnFindNow.Click += new System.EventHandler(this.btnFindNow_Click);
			// 
			// btnClose
			// 
			btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			btnClose.AssociatedLabel = null;
			btnClose.ButtonFunction = NButton.ButtonType.Cancel;
			btnClose.Location = new System.Drawing.Point(701, 464);
			btnClose.Name = "btnClose";
			btnClose.Required = false;
			btnClose.Size = new System.Drawing.Size(75, 23);
			btnClose.TabIndex = 20;
			btnClose.Text = "&Close";
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnNewSearch
			// 
			btnNewSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			btnNewSearch.AssociatedLabel = null;
			btnNewSearch.ButtonFunction = NButton.ButtonType.Cancel;
			btnNewSearch.Location = new System.Drawing.Point(7, 225);
			btnNewSearch.Name = "btnNewSearch";
			btnNewSearch.Required = false;
			btnNewSearch.Size = new System.Drawing.Size(75, 23);
			btnNewSearch.TabIndex = 19;
			btnNewSearch.Text = "&New Search";
			btnNewSearch.UseVisualStyleBackColor = true;
			btnNewSearch.Click += new System.EventHandler(this.btnNewSearch_Click);
			// 
			// btnSelect
			// 
			btnSelect.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			btnSelect.AssociatedLabel = null;
			btnSelect.ButtonFunction = NButton.ButtonType.Cancel;
			btnSelect.Location = new System.Drawing.Point(701, 225);
			btnSelect.Name = "btnSelect";
			btnSelect.Required = false;
			btnSelect.Size = new System.Drawing.Size(75, 23);
			btnSelect.TabIndex = 18;
			btnSelect.Text = "&Select";
			btnSelect.UseVisualStyleBackColor = true;
			btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// lblSearchForDisplay
			// 
			lblSearchForDisplay.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			lblSearchForDisplay.AssociatedLabel = null;
			lblSearchForDisplay.AutoSize = true;
			lblSearchForDisplay.Location = new System.Drawing.Point(13, 12);
			lblSearchForDisplay.Name = "lblSearchForDisplay";
			lblSearchForDisplay.Required = false;
			lblSearchForDisplay.Size = new System.Drawing.Size(62, 13);
			lblSearchForDisplay.TabIndex = 17;
			lblSearchForDisplay.Text = "Search For:";
			// 
			// cboSearchFor
			// 
			cboSearchFor.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			cboSearchFor.AssociatedLabel = null;
			cboSearchFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboSearchFor.FormattingEnabled = true;
			cboSearchFor.IsDirty = false;
			cboSearchFor.Location = new System.Drawing.Point(85, 9);
			cboSearchFor.Name = "cboSearchFor";
			cboSearchFor.Required = false;
			cboSearchFor.Size = new System.Drawing.Size(227, 21);
			cboSearchFor.TabIndex = 16;
			cboSearchFor.SelectedValueChanged += new System.EventHandler(this.cboSearchFor_SelectedValueChanged);
			// 
			// Search
			//
			this.Name = "Search";
			((Control)this.pnlMain).ResumeLayout(false);
			((Control)this.pnlMain).PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdItemSearchResults)).EndInit();

			this.ResumeLayout(false);
		}
		#endregion

        #region Declarations
        /// <summary>
        /// Member order fixes both the grid column index and the columnInfo index: key1-key4 are
        /// 0-3 and col1-col10 are 4-13.
        /// </summary>
        private enum gridColumns : int
		{
			key1, key2, key3, key4, col1, col2, col3, col4, col5, col6, col7, col8, col9, col10
		}
        private Parameters parameters;		
		#endregion

		#region Declarations

		/// <summary>
		/// Used as the class name in every TortaraException created here and in every call-stack
		/// push.
		/// </summary>
		private string
			CLASS_NAME = "Search",
			// ----
			// To the screen designer of this program - these are the information headings that are-
			// displayed above the appropriate search result columns.
			// ----
			sCol1Title = "",
			sCol2Title = "",
			sCol3Title = "",
			sCol4Title = "",
			sCol5Title = "",
			sCol6Title = "",
			sCol7Title = "",
			sCol8Title = "",
			sCol9Title = "",
			sCol10Title = "";

		private bool
			//----
			// bIsLoading is used as a flag to not have the SelectedValueChanged event start a new search while this-
			// application is populating the search list on form load.
			//----
			bIsLoading = false;

		/// <summary>
		/// currentView is indexed by the combo's SelectedIndex over the search types.
		/// currentResults holds the latest search results and is indexed by cm.Position.
		/// </summary>
		private DataView
			currentView,
			currentResults;

		/// <summary>
		/// Null until the first search binds results. CreateDocParam and cm_PositionChanged both
		/// read it.
		/// </summary>
		protected CurrencyManager cm;
		/// <summary>
		/// Holds fill_to_width plus 3, set by RefreshGridDisplay and compared against column
		/// numbers in BindGrid.
		/// </summary>
		private int iFillColumn;
		/// <summary>
		/// 0 until Find Now first tags the title and key, then 1 until NewSearch.
		/// </summary>
		private int iFindNowClick = 0;
		/// <summary>
		/// Starts as an empty DataSet and is replaced by the remote result in LoadListsAndCombos.
		/// </summary>
		private DataSet dsSearchTypes = new DataSet();
		private DataSet dsSearchResults;

		/// <summary>
		/// Size of columnInfo, set to 14 in BindGrid.
		/// </summary>
		protected int gridColumnCount = 0;
		private ColumnInfo[] columnInfo;

		//variables to store the visible attributes of each column
		private bool
			bcol1Visible = false,
			bcol2Visible = false,
			bcol3Visible = false,
			bcol4Visible = false,
			bcol5Visible = false,
			bcol6Visible = false,
			bcol7Visible = false,
			bcol8Visible = false,
			bcol9Visible = false,
			bcol10Visible = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private SearchCriteria ctrlSearchCriteria;
		/// <summary>
		/// The designer wires its MouseDoubleClick to btnSelect_Click, so a double-click opens the
		/// selected result.
		/// </summary>
		private NGrid grdItemSearchResults;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private NButton btnFindNow;
		private NButton btnClose;
		private NButton btnNewSearch;
		private NButton btnSelect;
		private NLabel lblSearchForDisplay;
		private NStandardCombo cboSearchFor;
		#endregion
	}
}
