/*
 * Provides a modal two-grid picker: the left grid lists items from an available collection, the
 * right grid lists the selected ones, and buttons or double-clicks move one item or all items
 * between them. Display stores the caller's two collections and snapshots the selected one into
 * savedCollection. It then runs the virtual setup hooks and column-layout methods in a fixed order
 * and shows the form modally. BindAvailableGrid uses the snapshot to pull already-chosen items out
 * of the available list, then binds both grids through CurrencyManagers, which Add and Remove use
 * to find the current row. Each move edits the two collections in place and then rebinds both
 * grids, so the caller sees the final selection in its own selectedValues object. Helper methods
 * rethrow errors as TortaraException with a call-stack frame, and the event handlers end that
 * chain by showing the error.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Xceed.Grid;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Base form displaying two grids. The available values and the selected values grids.
	/// </summary>
	public class BaseSelectionForm : System.Windows.Forms.Form
	{
		protected NPanel pnlTop;
		protected NPanel pnlBottom;
		protected NPanel pnlMiddle;
		protected NButton btnOK;
		protected NButton btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Items the user can still pick, bound to grdAvailable; Add and AddAll take items out of
		/// it, and Remove and RemoveAll may put them back.
		/// </summary>
		protected SelectionFormCollection AvailableCollection;
		/// <summary>
		/// This is the caller's selectedValues object itself, not a copy, so every add or remove
		/// here changes the collection the caller holds.
		/// </summary>
		protected SelectionFormCollection selectedCollection;

		/// <summary>
		/// Starts as a clone of selectedValues taken in Display, and BindAvailableGrid reads it to
		/// strip already-chosen items from the available list. Remove later points it at
		/// selectedCollection itself, after which both names refer to one object.
		/// </summary>
		protected SelectionFormCollection savedCollection;
		/// <summary>
		/// Per-column layout settings, indexed by the AvailableGridColumn and selectedGridColumn
		/// values. The Init methods fill them and the Bind methods apply them, so Init must run
		/// first or the Bind methods index a null array.
		/// </summary>
		private ColumnInfo[] AvailableGridColumnInfo;
		private ColumnInfo[] selectedGridColumnInfo;
		// Number of columns being used in the grid
		private int AvailableGridColumnCount;
		private int selectedGridColumnCount;
		/// <summary>
		/// The default enum values make colDescription 0, colKey 1 and colID 2; they are indexes
		/// into the column info arrays, not grid positions, which come from columnDisplayIndex.
		/// </summary>
		protected enum AvailableGridColumn
		{
			colDescription,
			colKey,
			colID,
		};
		/// <summary>
		/// Same index values as AvailableGridColumn, used only with selectedGridColumnInfo.
		/// </summary>
		protected enum selectedGridColumn
		{
			colDescription,
			colKey,
			colID,
		};
		/// <summary>
		/// Taken from BindingContext for each collection, their Position and Current tell Add and
		/// Remove which row is current. Both stay null until a bind step runs, and every rebind
		/// replaces them.
		/// </summary>
		protected System.Windows.Forms.CurrencyManager cmAvailable;
		protected System.Windows.Forms.CurrencyManager cmSelected;
		/// <summary>
		/// Set from Display's parent argument; its appObject supplies ctCodeTables.
		/// </summary>
		protected SdiForm parentForm;
		/// <summary>
		/// Pushed onto TortaraException call stacks together with each method's METHOD_NAME, so
		/// rethrown errors show the path through this form.
		/// </summary>
		private string CLASS_NAME = "BaseSelectionForm";
		protected NGroupBox grpGrid;
		protected NGrid grdSelected;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		protected NGrid grdAvailable;
		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle3;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle4;
		private Xceed.Grid.ColumnManagerRow columnManagerRow3;
		protected NLabel lblSelected;
		protected NLabel lblAvailable;
		private NButton btnRemoveAll;
		private NButton btnRemove;
		private NButton btnAddAll;
		private NButton btnAdd;
		protected NPanel pnlDetail;
		/// <summary>
		/// Filled in Display before any setup hook runs, so an override of LoadListsAndCombos can
		/// already read it.
		/// </summary>
		protected CodeTable ctCodeTables;
		
		/// <summary>
		/// Default constructor to satisfy VS Form designer component
		/// </summary>
		public BaseSelectionForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only the designer container is released here when disposing is true; the base
				// Form handles its own controls.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Method to display the form
		/// </summary>
		/// <param name="psFormTitle">Title of the form</param>
		/// <param name="parent">Reference to the parent for messages</param>
		/// <param name="AvailableValues"></param>
		/// <param name="selectedValues"></param>
		/// <returns></returns>
		public virtual System.Windows.Forms.DialogResult Display(string psFormTitle, SdiForm parent, SelectionFormCollection AvailableValues, SelectionFormCollection selectedValues)
		{
			string METHOD_NAME = "Display()";
			
			try
			{
				this.Text = psFormTitle;
				parentForm = parent;
				// parentForm must be set first. A null parent makes this line throw, and the error
				// leaves Display as a TortaraException.
				ctCodeTables = parentForm.appObject.CodeTables;
				
				// Both collections are kept by reference; only the snapshot below is a separate
				// object.
				selectedCollection = selectedValues;
				AvailableCollection = AvailableValues;
				// The snapshot is taken before any hook or bind step runs, so it reflects the
				// selection exactly as the caller passed it.
				savedCollection = (SelectionFormCollection) selectedValues.Clone();
				// The order matters: the two hooks come first, the Init methods fill the column
				// info that any bind step reads, and LoadAvailableGrid runs last. In this class
				// the hooks and LoadAvailableGrid have empty bodies, and no method here calls
				// BindAvailableGrid.
				LoadListsAndCombos();
				SetCombosEventWiring();
				InitAvailableGrid();
				InitSelectedGrid();
				
				LoadAvailableGrid();
				// The owner handed to ShowDialog is this.Parent, not the parent argument. The call
				// blocks until the form closes and returns the DialogResult that OK or Cancel set.
				return this.ShowDialog(this.Parent);
			}
			catch (TortaraException e)
			{
				// Errors that are already TortaraException get this method added to their call
				// stack. Any other exception is wrapped with an empty message, so the first frame
				// records where it came from.
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				// SqlException has its own branch but is wrapped the same way as any other
				// exception.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to loads the form display fields when form is being displayed
		/// </summary>
		protected virtual void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos()";

			// The body is empty here; an override replaces it, and the wrapper around it records
			// this frame for any failure the override raises.
			try
			{
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to wire combo box change events
		/// </summary>
		protected virtual void SetCombosEventWiring()
		{
			string METHOD_NAME = "SetCombosEventWiring()";

			// Empty in this class, like LoadListsAndCombos; Display calls it after the lists are
			// loaded, so an override can wire events to controls those lists filled.
			try
			{
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to initialize the available data grid columns
		/// </summary>
		protected virtual void InitAvailableGrid()
		{
			string METHOD_NAME = "InitAvailableGrid()";

			try
			{
				// Three entries, one per enum member; the count must cover every enum value, or
				// the indexed assignments below go out of range.
				AvailableGridColumnCount = 3;
				AvailableGridColumnInfo = new ColumnInfo[AvailableGridColumnCount];
			
				// Set up information about the Key for each column
				AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnDBName = "Key";
				// The visible order for this grid is Key 1, ID 2, Description 3, with Key hidden,
				// so the user sees ID followed by Description.
				AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnDisplayIndex = 1;
				AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnDisplayWidth = 0;
				AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnDisplayWidthPercent = 0;
				AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnLabel = "Key";
				AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnVisible = false;
			
				// Set up information about the ID for each column
				AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnDBName = "DisplayId";
				AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnDisplayIndex = 2;
				AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnLabel = "ID";
				AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnVisible = true;
			
				// Set up information about the Description for each column
				AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnDBName = "Description";
				AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnDisplayIndex = 3;
				// Description is the only column given a 100 percent share; the bind code sizes it
				// from the grid width instead.
				AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnDisplayWidthPercent = 100;
				AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnLabel = "Description";
				AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnVisible = true;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to bind the available grid
		/// </summary>
		protected virtual void BindAvailableGrid()
		{
			int index;
			string METHOD_NAME = "BindAvailableGrid()";

			try
			{
				// Walks the snapshot, and for each saved item looks for an available item with the
				// same combined Key + DisplayId value.
				for(index = 0; index < savedCollection.Count; index++)
				{
					SelectionFormItem itemToRemove;
					// SingleOrDefault gives null when there is no match and throws when two or
					// more available items share the value; that failure leaves as a
					// TortaraException.
					SelectionFormItem match = AvailableCollection
						.Where(t => t.Key + t.DisplayId == savedCollection[index].Key + savedCollection[index].DisplayId)
						.SingleOrDefault();
					if (match != null)
					{
						itemToRemove = match;
						// A match leaves the available list and is added to selectedCollection
						// unless Contains reports its Key already there. Example: the snapshot
						// holds item K, and available holds K plus two others; after the loop,
						// available has two rows.
						AvailableCollection.Remove(itemToRemove);
						if (!selectedCollection.Contains(itemToRemove.Key))
						{
							selectedCollection.Add(itemToRemove);
						}
					}
				}
				// BeginInit and EndInit bracket the data source change and the column setup, so
				// the grid applies them together.
				grdAvailable.BeginInit();
				grdAvailable.DataSource = this.AvailableCollection;
				// The CurrencyManager comes from the form's BindingContext for the same collection
				// object, so it tracks the rows the grid now shows.
				cmAvailable = (CurrencyManager)this.BindingContext[this.AvailableCollection];
				cmAvailable.Refresh();
				
				// The grid columns are addressed by the fixed names Key, DisplayId and
				// Description; the info array supplies only their visibility, title and order.
				grdAvailable.Columns["Key"].Visible = AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnVisible;
				grdAvailable.Columns["Key"].Title = AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnLabel;
				grdAvailable.Columns["Key"].VisibleIndex = AvailableGridColumnInfo[(int) AvailableGridColumn.colKey].columnDisplayIndex;
				
				grdAvailable.Columns["DisplayId"].Visible = AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnVisible;
				grdAvailable.Columns["DisplayId"].Title = AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnLabel;
				grdAvailable.Columns["DisplayId"].VisibleIndex = AvailableGridColumnInfo[(int) AvailableGridColumn.colID].columnDisplayIndex;
				
				grdAvailable.Columns["Description"].Visible = AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnVisible;
				grdAvailable.Columns["Description"].Title = AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnLabel;
				grdAvailable.Columns["Description"].VisibleIndex = AvailableGridColumnInfo[(int) AvailableGridColumn.colDescription].columnDisplayIndex;
				
				grdAvailable.EndInit();
				
				// Widths are set after EndInit, once the columns hold data to fit. DisplayId takes
				// its fitted width and Description takes the rest minus 19: with a grid 272 wide
				// and a fitted width of 60, Description gets 272 - 19 - 60 = 193.
				grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
				grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
				
				// The selected grid is bound only here, after the available grid, because
				// BindSelectedGrid compares its DisplayId width with the available grid's.
				BindSelectedGrid();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to clear the available grid binding so the rows and rebound
		/// </summary>
		protected void ClearAvailableGridBinding()
		{
			string METHOD_NAME = "ClearAvailableGridBinding";

			try
			{
				// Clears only the control's DataBindings list; DataSource and cmAvailable are left
				// as they were.
				grdAvailable.DataBindings.Clear();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to load the data grid for the first time.  This will determine what array will be 
		/// loaded into he data grid.
		/// </summary>
		protected virtual void LoadAvailableGrid()
		{
			string METHOD_NAME = "LoadAvailableGrid()";

			// Empty here, so after Display the grids stay unbound unless an override binds them.
			try
			{
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to initialize the selected grid columns
		/// </summary>
		private void InitSelectedGrid()
		{
			string METHOD_NAME = "InitSelectedGrid()";

			try
			{
				selectedGridColumnCount = 3;
				selectedGridColumnInfo = new ColumnInfo[selectedGridColumnCount];
			
				// Set up information about the Key for each column
				selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnDisplayIndex = 2;
				selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnDisplayWidth = 0;
				selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnDisplayWidthPercent = 0;
				selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnLabel = "Key";
				selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnVisible = false;
				selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnDBName = "Key";

				// Set up information about the ID for each column
				selectedGridColumnInfo[(int) selectedGridColumn.colID].columnDisplayIndex = 1;
				selectedGridColumnInfo[(int) selectedGridColumn.colID].columnDisplayWidth = 100;
				selectedGridColumnInfo[(int) selectedGridColumn.colID].columnDisplayWidthPercent = 0;
				selectedGridColumnInfo[(int) selectedGridColumn.colID].columnLabel = "ID";
				selectedGridColumnInfo[(int) selectedGridColumn.colID].columnVisible = true;
				selectedGridColumnInfo[(int) selectedGridColumn.colID].columnDBName = "DisplayId";

				// Set up information about the Description for each column
				selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnDisplayIndex = 3;
				selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnDisplayWidth = 10;
				selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnDisplayWidthPercent = 100;
				selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnLabel = "Description";
				selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnVisible = true;
				selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnDBName = "Description";
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to bind the selected grid
		/// </summary>
		private void BindSelectedGrid()
		{
			string METHOD_NAME = "BindSelectedGrid()";

			try
			{
				grdSelected.BeginInit();
				// Binds the caller's own collection object, so rows reflect every in-place change
				// once the grid is rebound.
				grdSelected.DataSource = this.selectedCollection;
				cmSelected = (CurrencyManager)this.BindingContext[this.selectedCollection];
				cmSelected.Refresh();
				
				grdSelected.Columns["Key"].Visible = selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnVisible;
				grdSelected.Columns["Key"].Title = selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnLabel;
				grdSelected.Columns["Key"].VisibleIndex = selectedGridColumnInfo[(int) selectedGridColumn.colKey].columnDisplayIndex;
				
				grdSelected.Columns["DisplayId"].Visible = selectedGridColumnInfo[(int) selectedGridColumn.colID].columnVisible;
				grdSelected.Columns["DisplayId"].Title = selectedGridColumnInfo[(int) selectedGridColumn.colID].columnLabel;
				grdSelected.Columns["DisplayId"].VisibleIndex = selectedGridColumnInfo[(int) selectedGridColumn.colID].columnDisplayIndex;
				
				grdSelected.Columns["Description"].Visible = selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnVisible;
				grdSelected.Columns["Description"].Title = selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnLabel;
				grdSelected.Columns["Description"].VisibleIndex = selectedGridColumnInfo[(int) selectedGridColumn.colDescription].columnDisplayIndex;
				
				grdSelected.EndInit();

				// This step only widens: the selected DisplayId column takes the available grid's
				// width when that is larger, and a wider selected column is left alone. It reads
				// grdAvailable, so the available grid must be bound first.
				if (grdAvailable.Columns["DisplayId"].Width > grdSelected.Columns["DisplayId"].Width)
				{
					grdSelected.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].Width;
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Windows Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlTop = new NPanel();
			this.pnlBottom = new NPanel();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.pnlMiddle = new NPanel();
			this.grpGrid = new NGroupBox();
			this.grdSelected = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate2 = new Xceed.Grid.DataRow();
			this.visualGridElementStyle1 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.grdAvailable = new Tortara.Framework.Controls.NGrid();
			this.dataRow1 = new Xceed.Grid.DataRow();
			this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
			this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
			this.lblSelected = new Tortara.Framework.Controls.NLabel();
			this.lblAvailable = new Tortara.Framework.Controls.NLabel();
			this.btnRemoveAll = new Tortara.Framework.Controls.NButton();
			this.btnRemove = new Tortara.Framework.Controls.NButton();
			this.btnAddAll = new Tortara.Framework.Controls.NButton();
			this.btnAdd = new Tortara.Framework.Controls.NButton();
			this.pnlDetail = new NPanel();
			this.pnlBottom.SuspendLayout();
			this.pnlMiddle.SuspendLayout();
			this.grpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.FixedHeight = 0F;
			this.pnlTop.FixedWidth = 0F;
			this.pnlTop.HeightFactor = 1F;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(693, 58);
			this.pnlTop.TabIndex = 1;
			this.pnlTop.WidthFactor = 1F;
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.FixedHeight = 0F;
			this.pnlBottom.FixedWidth = 0F;
			this.pnlBottom.HeightFactor = 1F;
			this.pnlBottom.Location = new System.Drawing.Point(0, 294);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(693, 32);
			this.pnlBottom.TabIndex = 11;
			this.pnlBottom.WidthFactor = 1F;
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
			this.btnCancel.Location = new System.Drawing.Point(608, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.AssociatedLabel = null;
			this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
			this.btnOK.Location = new System.Drawing.Point(527, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlMiddle
			// 
			this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
			this.pnlMiddle.CanGrowHorizontally = false;
			this.pnlMiddle.CanGrowVertically = false;
			this.pnlMiddle.Controls.Add(this.grpGrid);
			this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlMiddle.FixedHeight = 0F;
			this.pnlMiddle.FixedWidth = 0F;
			this.pnlMiddle.HeightFactor = 1F;
			this.pnlMiddle.Location = new System.Drawing.Point(0, 58);
			this.pnlMiddle.Name = "pnlMiddle";
			this.pnlMiddle.Size = new System.Drawing.Size(693, 232);
			this.pnlMiddle.TabIndex = 3;
			this.pnlMiddle.WidthFactor = 1F;
			// 
			// grpGrid
			// 
			this.grpGrid.AssociatedLabel = null;
			this.grpGrid.BackColor = System.Drawing.Color.Transparent;
			this.grpGrid.CanGrowHorizontally = false;
			this.grpGrid.CanGrowVertically = false;
			this.grpGrid.Controls.Add(this.btnRemoveAll);
			this.grpGrid.Controls.Add(this.btnRemove);
			this.grpGrid.Controls.Add(this.btnAddAll);
			this.grpGrid.Controls.Add(this.btnAdd);
			this.grpGrid.Controls.Add(this.grdSelected);
			this.grpGrid.Controls.Add(this.grdAvailable);
			this.grpGrid.Controls.Add(this.lblSelected);
			this.grpGrid.Controls.Add(this.lblAvailable);
			this.grpGrid.FixedHeight = 0F;
			this.grpGrid.FixedWidth = 0F;
			this.grpGrid.HeightFactor = 1F;
			this.grpGrid.Location = new System.Drawing.Point(10, 5);
			this.grpGrid.Name = "grpGrid";
			this.grpGrid.Required = false;
			this.grpGrid.Size = new System.Drawing.Size(673, 221);
			this.grpGrid.TabIndex = 0;
			this.grpGrid.TabStop = false;
			this.grpGrid.WidthFactor = 1F;
			// 
			// grdSelected
			// 
			this.grdSelected.AllowCellNavigation = false;
			this.grdSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.grdSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdSelected.DataRowTemplate = this.dataRowTemplate2;
			this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle1);
			this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle2);
			this.grdSelected.FixedHeaderRows.Add(this.columnManagerRow2);
			this.grdSelected.GridLineBackColor = System.Drawing.Color.White;
			this.grdSelected.GridLineColor = System.Drawing.Color.LightSteelBlue;
			this.grdSelected.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.grdSelected.Location = new System.Drawing.Point(393, 32);
			this.grdSelected.Name = "grdSelected";
			this.grdSelected.ReadOnly = true;
			this.grdSelected.RowSelectorPane.Visible = false;
			this.grdSelected.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.grdSelected.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdSelected.Size = new System.Drawing.Size(272, 178);
			this.grdSelected.TabIndex = 21;
			this.grdSelected.Title = "";
			this.grdSelected.TreeLineColor = System.Drawing.Color.Gray;
			this.grdSelected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelected_MouseDoubleClick);
			// 
			// visualGridElementStyle1
			// 
			this.visualGridElementStyle1.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle2
			// 
			this.visualGridElementStyle2.BackColor = System.Drawing.Color.Beige;
			// 
			// grdAvailable
			// 
			this.grdAvailable.AllowCellNavigation = false;
			this.grdAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.grdAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdAvailable.DataRowTemplate = this.dataRow1;
			this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle3);
			this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle4);
			this.grdAvailable.FixedHeaderRows.Add(this.columnManagerRow3);
			this.grdAvailable.GridLineBackColor = System.Drawing.Color.White;
			this.grdAvailable.GridLineColor = System.Drawing.Color.LightSteelBlue;
			this.grdAvailable.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.grdAvailable.Location = new System.Drawing.Point(8, 32);
			this.grdAvailable.Name = "grdAvailable";
			this.grdAvailable.ReadOnly = true;
			this.grdAvailable.RowSelectorPane.Visible = false;
			this.grdAvailable.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.grdAvailable.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdAvailable.Size = new System.Drawing.Size(272, 178);
			this.grdAvailable.TabIndex = 16;
			this.grdAvailable.Title = "";
			this.grdAvailable.TreeLineColor = System.Drawing.Color.Gray;
			this.grdAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailable_MouseDoubleClick);
			// 
			// visualGridElementStyle3
			// 
			this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle4
			// 
			this.visualGridElementStyle4.BackColor = System.Drawing.Color.Beige;
			// 
			// lblSelected
			// 
			this.lblSelected.AssociatedLabel = null;
			this.lblSelected.BackColor = System.Drawing.Color.Transparent;
			this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelected.Location = new System.Drawing.Point(390, 13);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Required = false;
			this.lblSelected.Size = new System.Drawing.Size(272, 16);
			this.lblSelected.TabIndex = 23;
			this.lblSelected.Text = "Selected";
			this.lblSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAvailable
			// 
			this.lblAvailable.AssociatedLabel = null;
			this.lblAvailable.BackColor = System.Drawing.Color.Transparent;
			this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvailable.Location = new System.Drawing.Point(8, 13);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Required = false;
			this.lblAvailable.Size = new System.Drawing.Size(272, 16);
			this.lblAvailable.TabIndex = 22;
			this.lblAvailable.Text = "Available";
			this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.AssociatedLabel = null;
			this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
			this.btnRemoveAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
			this.btnRemoveAll.Location = new System.Drawing.Point(292, 164);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Required = false;
			this.btnRemoveAll.Size = new System.Drawing.Size(90, 23);
			this.btnRemoveAll.TabIndex = 20;
			this.btnRemoveAll.Text = "<< Re&move All";
			this.btnRemoveAll.UseVisualStyleBackColor = false;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.AssociatedLabel = null;
			this.btnRemove.BackColor = System.Drawing.Color.Transparent;
			this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
			this.btnRemove.Location = new System.Drawing.Point(292, 132);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Required = false;
			this.btnRemove.Size = new System.Drawing.Size(90, 23);
			this.btnRemove.TabIndex = 19;
			this.btnRemove.Text = "< &Remove";
			this.btnRemove.UseVisualStyleBackColor = false;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAddAll
			// 
			this.btnAddAll.AssociatedLabel = null;
			this.btnAddAll.BackColor = System.Drawing.Color.Transparent;
			this.btnAddAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
			this.btnAddAll.Location = new System.Drawing.Point(292, 84);
			this.btnAddAll.Name = "btnAddAll";
			this.btnAddAll.Required = false;
			this.btnAddAll.Size = new System.Drawing.Size(90, 23);
			this.btnAddAll.TabIndex = 18;
			this.btnAddAll.Text = "A&dd All >>";
			this.btnAddAll.UseVisualStyleBackColor = false;
			this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.AssociatedLabel = null;
			this.btnAdd.BackColor = System.Drawing.Color.Transparent;
			this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
			this.btnAdd.Location = new System.Drawing.Point(292, 52);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Required = false;
			this.btnAdd.Size = new System.Drawing.Size(90, 23);
			this.btnAdd.TabIndex = 17;
			this.btnAdd.Text = "&Add >";
			this.btnAdd.UseVisualStyleBackColor = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// pnlDetail
			// 
			this.pnlDetail.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetail.CanGrowHorizontally = false;
			this.pnlDetail.CanGrowVertically = false;
			this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetail.FixedHeight = 0F;
			this.pnlDetail.FixedWidth = 0F;
			this.pnlDetail.HeightFactor = 1F;
			this.pnlDetail.Location = new System.Drawing.Point(0, 290);
			this.pnlDetail.Name = "pnlDetail";
			this.pnlDetail.Size = new System.Drawing.Size(693, 4);
			this.pnlDetail.TabIndex = 12;
			this.pnlDetail.WidthFactor = 1F;
			// 
			// BaseSelectionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(693, 326);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlMiddle);
			this.Controls.Add(this.pnlDetail);
			this.Controls.Add(this.pnlBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseSelectionForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BaseSelectionForm";
			this.pnlBottom.ResumeLayout(false);
			this.pnlMiddle.ResumeLayout(false);
			this.grpGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
			this.ResumeLayout(false);



		}
		#endregion

		/// <summary>
		/// Method to handle the cancel button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnCancel_Click()";
		
			try
			{
				// Closing with Cancel leaves selectedCollection, the caller's own collection, as
				// the add and remove steps changed it; only the returned result differs from OK.
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}
	
		/// <summary>
		/// Method to handle the add button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnAdd_Click()";
			
			try
			{
				Add();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Handlers end the error chain: they push their own frame or wrap the error, then
				// show it instead of rethrowing.
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch (Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

		/// <summary>
		/// Method to add selected value from the grid to the settings
		/// </summary>
		private void Add()
		{
			int start;
			int len;
			string METHOD_NAME = "Add";
		
			try
			{
				// All three checks must pass: a valid position, a current item, and at least one
				// highlighted row in the grid. If any fails, the call does nothing.
				if (cmAvailable.Position >= 0 && cmAvailable.Current != null && this.grdAvailable.SelectedRows.Count > 0)
				{
					// store the currency manager value and the total count before adding 
					SelectionFormItem itemToAdd = (SelectionFormItem) cmAvailable.Current; 
					// Position and count are read before the removal because the reselect step
					// below works from the old layout.
					start = cmAvailable.Position;
					len = cmAvailable.Count;

					// The item always leaves the available list, but enters selectedCollection
					// only when no selected item has the same combined Key + DisplayId value, so a
					// duplicate is dropped instead of doubled.
					if (shouldAdd(itemToAdd))
					{
						this.selectedCollection.Add(itemToAdd);
					}
					this.AvailableCollection.Remove(itemToAdd);

					grdAvailable.BeginInit();
					// Clearing the bindings and reassigning DataSource makes the grid reread the
					// changed collection; cmAvailable is then fetched again for the same object.
					grdAvailable.DataBindings.Clear();
					grdAvailable.DataSource = this.AvailableCollection;
					cmAvailable = (CurrencyManager) this.BindingContext[this.AvailableCollection];
					cmAvailable.Refresh(); 
					grdAvailable.EndInit();
					grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
					grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
				

					// The selected grid is rebound the same way, and its DisplayId width is
					// refitted to its own data rather than matched to the available grid as in
					// BindSelectedGrid.
					grdSelected.BeginInit();
					grdSelected.DataBindings.Clear();
					grdSelected.DataSource =  this.selectedCollection;
					cmSelected = (CurrencyManager) this.BindingContext[this.selectedCollection];
					cmSelected.Refresh();
					grdSelected.EndInit();
					grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
					grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;
				
					// Reselects the row now at the removed item's index, or the one above when the
					// last row was taken. Example: with five rows, taking index 4 gives start 4 =
					// len - 1, so index 3 is selected; taking index 2 selects the new index 2. A
					// count of 0 skips this, so start - 1 never goes below 0.
					if (cmAvailable.Count > 0)
					{
						if (start == len-1)
						{
							this.grdAvailable.SelectedRows.Clear();
							this.grdAvailable.SelectedRows.Add(this.grdAvailable.DataRows[start-1]); // update the highlighted row
							this.grdAvailable.FirstVisibleRow = this.grdAvailable.DataRows[start-1]; // update the top row
							cmAvailable.Position = start-1;
						}
						else
						{
							this.grdAvailable.SelectedRows.Clear();
							this.grdAvailable.SelectedRows.Add(this.grdAvailable.DataRows[start]); // update the highlighted row
							this.grdAvailable.FirstVisibleRow = this.grdAvailable.DataRows[start]; // update the top row
							cmAvailable.Position = start;
						}
					}
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		
		/// <summary>
		/// Method to check is item should be added 
		/// </summary>		
		/// <returns>True if item is to be added</returns>
		protected virtual bool shouldAdd (SelectionFormItem item)
		{
			string METHOD_NAME = "shouldAdd()";

			try
			{
				// Compares combined Key + DisplayId values. SingleOrDefault throws when two or
				// more selected items already share the value, and the wrapper turns that into a
				// TortaraException.
				SelectionFormItem match = selectedCollection
					.Where(t => t.Key + t.DisplayId == item.Key + item.DisplayId)
					.SingleOrDefault();
				if (match != null)
				{
					return false;
				}
				return true;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		
		/// <summary>
		/// Method to check is item should be removeed
		/// </summary>		
		/// <returns>True if item is to be removed</returns>
		protected virtual bool shouldRemove (SelectionFormItem item)
		{
			string METHOD_NAME = "shouldRemove";

			try
			{
				// Checks the available list, not the selected one: false means an equal item is
				// already available, so callers skip adding it back. Overrides can change this
				// rule for both Remove and RemoveAll.
				SelectionFormItem match = AvailableCollection
					.Where(t => t.Key + t.DisplayId == item.Key + item.DisplayId)
					.SingleOrDefault();
				if (match != null)
				{
					return false;
				}
				return true;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to handle the remove button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnRemove_Click()";

			try
			{
				Remove();
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

		/// <summary>
		/// Method to remove selected value from the selected grid
		/// </summary>
		private void Remove()
		{
			int start;
			int len;
			string METHOD_NAME = "Remove";
		
			try
			{
				// Mirror of Add for the selected grid, with the same guard and the same reselect
				// rule.
				if (cmSelected.Position >= 0 && cmSelected.Current != null && this.grdSelected.SelectedRows.Count > 0)
				{
					// store the currency manager value and the total count before removing 
					SelectionFormItem itemToRemove = (SelectionFormItem) cmSelected.Current; 
					start = cmSelected.Position;
					len = cmSelected.Count;

					// The item leaves selectedCollection either way and goes back to the available
					// list only when shouldRemove finds no equal item already there.
					if (shouldRemove(itemToRemove))
					{
						this.AvailableCollection.Add(itemToRemove);
					}
					this.selectedCollection.Remove(itemToRemove);

					grdAvailable.BeginInit();
					grdAvailable.DataBindings.Clear();
					grdAvailable.DataSource = this.AvailableCollection;
					cmAvailable = (CurrencyManager) this.BindingContext[this.AvailableCollection];
					cmAvailable.Refresh(); 
					grdAvailable.EndInit();
					grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
					grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
				

					grdSelected.BeginInit();
					grdSelected.DataBindings.Clear();
					grdSelected.DataSource =  this.selectedCollection;
					cmSelected = (CurrencyManager) this.BindingContext[this.selectedCollection];
					cmSelected.Refresh();
					grdSelected.EndInit();
					grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
					grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;
				
					if (cmSelected.Count > 0)
					{
						// Only the highlighted row and the top row of grdSelected move here;
						// cmSelected.Position is not set, while Add does set cmAvailable.Position.
						if (start == len-1)
						{
							this.grdSelected.SelectedRows.Clear();
							this.grdSelected.SelectedRows.Add(this.grdSelected.DataRows[start-1]); // update the highlighted row
							this.grdSelected.FirstVisibleRow = this.grdSelected.DataRows[start-1]; // update the top row
						}
						else
						{
							this.grdSelected.SelectedRows.Clear();
							this.grdSelected.SelectedRows.Add(this.grdSelected.DataRows[start]); // update the highlighted row
							this.grdSelected.FirstVisibleRow = this.grdSelected.DataRows[start]; // update the top row
						}
					}
					// From here savedCollection and selectedCollection are the same object, so a
					// later BindAvailableGrid reads the current selection rather than the snapshot
					// from Display.
					savedCollection = this.selectedCollection;
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Method to handle the add all button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnAddAll_Click()";

			try
			{
				// Always takes index 0 and removes that item each pass, so the loop runs until the
				// list is empty. Items whose combined value already appears in the selection are
				// dropped instead of copied.
				while (AvailableCollection.Count > 0)
				{
					SelectionFormItem itemToAdd = AvailableCollection[0];

					if (shouldAdd(itemToAdd))
					{
						selectedCollection.Add(itemToAdd);
					}
					AvailableCollection.Remove(itemToAdd);
				}

				// Both grids are rebound once after the loop. No row is reselected, and the
				// available grid is now empty.
				grdAvailable.BeginInit();
				grdAvailable.DataBindings.Clear();
				grdAvailable.DataSource = this.AvailableCollection;
				cmAvailable = (CurrencyManager) this.BindingContext[this.AvailableCollection];
				cmAvailable.Refresh(); 
				grdAvailable.EndInit();
				grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
				grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;


				grdSelected.BeginInit();
				grdSelected.DataBindings.Clear();
				grdSelected.DataSource =  this.selectedCollection;
				cmSelected = (CurrencyManager) this.BindingContext[this.selectedCollection];
				cmSelected.Refresh();
				grdSelected.EndInit();
				grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
				grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

		/// <summary>
		/// Method to handle the remove all button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnRemoveAll_Click";

			try
			{
				// Mirror of AddAll: every selected item leaves selectedCollection and is added
				// back to the available list, unless shouldRemove finds an equal item already
				// there.
				while (selectedCollection.Count > 0)
				{
					SelectionFormItem itemToRemove = selectedCollection[0];

					if (shouldRemove(itemToRemove))
					{
						AvailableCollection.Add(itemToRemove);
					}
					selectedCollection.Remove(itemToRemove);
				}

				grdAvailable.BeginInit();
				grdAvailable.DataBindings.Clear();
				grdAvailable.DataSource = this.AvailableCollection;
				cmAvailable = (CurrencyManager) this.BindingContext[this.AvailableCollection];
				cmAvailable.Refresh(); 
				grdAvailable.EndInit();
				grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
				grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;


				grdSelected.BeginInit();
				grdSelected.DataBindings.Clear();
				grdSelected.DataSource =  this.selectedCollection;
				cmSelected = (CurrencyManager) this.BindingContext[this.selectedCollection];
				cmSelected.Refresh();
				grdSelected.EndInit();
				grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
				grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

		/// <summary>
		/// Method to handle the ok button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void btnOK_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnOK_Click()";

			try
			{
				// An override can check the selection before closing. Here it only sets OK and
				// closes, and the caller reads the result from its own selectedValues object.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

		/// <summary>
		/// Handle the double click of a row in the available grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdAvailable_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			string METHOD_NAME = "grdAvailable_MouseDoubleClick";

			try
			{
				// A double-click anywhere in the grid runs the same Add as the button; Add's guard
				// makes it do nothing when no row is highlighted.
				Add();
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

	
		/// <summary>
		/// Handle the double click of a row in the selected grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdSelected_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			string METHOD_NAME = "grdSelected_MouseDoubleClick";

			try
			{
				// Runs the same Remove as the Remove button, so the guard and reselect rules are
				// the same.
				Remove();
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlE)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,sqlE);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				TortaraException nex = new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
				Error.Show(nex);
			}
		}

	}
}
