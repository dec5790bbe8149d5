/*
 * Shows a read-only grid of treatment-plan items, with each item's text and notes, bound through a
 * BindingSource to the collection passed to the constructor. The text box below the grid holds the
 * notes of the current row. Next and Previous first write the text box back into the current
 * item's Notes, then move the grid's current row. That move raises CurrentRowChanged, which
 * reloads the text box for the new row. Edits go straight into the passed collection's items, and
 * Next on the last row closes the form.
 */
using System;
using Solsalio.Common;
using Xceed.Grid;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;

namespace Solsalio.Client
{
	public class TxPlanQuickIndividualize : System.Windows.Forms.Form
	{
		private const String CLASS_NAME = "TxPlanQuickIndividualize";

		private Tortara.Framework.Controls.NGrid grdItems;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Tortara.Framework.Controls.NLabel lblOwnWords;
		private Tortara.Framework.Controls.NSimpleTextBox txtOwnWords;
		private Tortara.Framework.Controls.NButton btnPrevious;
		private Tortara.Framework.Controls.NButton btnNext;
		private System.Windows.Forms.BindingSource bs;

		/// <summary>
		/// The grid is bound to this collection, so each Notes value written by the buttons lands
		/// in an item the caller passed in.
		/// </summary>
		private Tortara.Framework.WebAPI.Counseling.ITxPlanOwnWordsItemCollection _wordsCol;
		private Solsalio.Common.MethEnumerators.TxPlanItems _itemType;

		private void InitializeComponent()
		{

			this.components = new System.ComponentModel.Container ();
			this.grdItems = new Tortara.Framework.Controls.NGrid ();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow ();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow ();
			this.lblOwnWords = new Tortara.Framework.Controls.NLabel ();
			this.txtOwnWords = new Tortara.Framework.Controls.NSimpleTextBox ();
			this.btnPrevious = new Tortara.Framework.Controls.NButton ();
			this.btnNext = new Tortara.Framework.Controls.NButton ();
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit ();
			this.SuspendLayout ();
			// 
			// grdItems
			// 
			this.grdItems.AllowCellNavigation = false;
			this.grdItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdItems.DataRowTemplate = this.dataRowTemplate1;
			this.grdItems.Enabled = false;
			this.grdItems.FixedColumnSplitter.Visible = false;
			this.grdItems.FixedHeaderRows.Add (this.columnManagerRow1);
			this.grdItems.Location = new System.Drawing.Point (12, 12);
			this.grdItems.Name = "grdItems";
			this.grdItems.ReadOnly = true;
			this.grdItems.RowSelectorPane.Visible = false;
			this.grdItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdItems.Size = new System.Drawing.Size (749, 181);
			this.grdItems.TabIndex = 0;
			this.grdItems.CurrentRowChanged += new System.EventHandler (this.grdItems_CurrentRowChanged);
			// 
			// lblOwnWords
			// 
			this.lblOwnWords.AssociatedLabel = null;
			this.lblOwnWords.AutoSize = true;
			this.lblOwnWords.IsDataLabel = false;
			this.lblOwnWords.Location = new System.Drawing.Point (12, 196);
			this.lblOwnWords.Name = "lblOwnWords";
			this.lblOwnWords.Required = false;
			this.lblOwnWords.Size = new System.Drawing.Size (104, 13);
			this.lblOwnWords.TabIndex = 1;
			this.lblOwnWords.Text = "Patient\'s own words:";
			// 
			// txtOwnWords
			// 
			this.txtOwnWords.AcceptsReturn = true;
			this.txtOwnWords.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOwnWords.AssociatedLabel = null;
			this.txtOwnWords.HiddenText = "";
			this.txtOwnWords.IsDirty = false;
			this.txtOwnWords.Location = new System.Drawing.Point (12, 212);
			this.txtOwnWords.Multiline = true;
			this.txtOwnWords.Name = "txtOwnWords";
			this.txtOwnWords.Required = false;
			this.txtOwnWords.ShowCutCopyPasteContextMenu = false;
			this.txtOwnWords.Size = new System.Drawing.Size (749, 65);
			this.txtOwnWords.TabIndex = 2;
			this.txtOwnWords.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Memo;
			this.txtOwnWords.UnderlineYOffset = 0;
			// 
			// btnPrevious
			// 
			this.btnPrevious.AssociatedLabel = null;
			this.btnPrevious.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
			this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPrevious.Location = new System.Drawing.Point (605, 283);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Required = false;
			this.btnPrevious.Size = new System.Drawing.Size (75, 23);
			this.btnPrevious.TabIndex = 3;
			this.btnPrevious.Text = "<Previous";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler (this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.AssociatedLabel = null;
			this.btnNext.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNext.Location = new System.Drawing.Point (686, 283);
			this.btnNext.Name = "btnNext";
			this.btnNext.Required = false;
			this.btnNext.Size = new System.Drawing.Size (75, 23);
			this.btnNext.TabIndex = 4;
			this.btnNext.Text = "Next>";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler (this.btnNext_Click);
			// 
			// TxPlanQuickIndividualize
			// 
			this.AcceptButton = this.btnNext;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size (773, 314);
			this.Controls.Add (this.btnNext);
			this.Controls.Add (this.btnPrevious);
			this.Controls.Add (this.txtOwnWords);
			this.Controls.Add (this.lblOwnWords);
			this.Controls.Add (this.grdItems);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TxPlanQuickIndividualize";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit ();
			this.ResumeLayout (false);
			this.PerformLayout ();

		}				

		public TxPlanQuickIndividualize (ref Tortara.Framework.WebAPI.Counseling.ITxPlanOwnWordsItemCollection ownWordsItemCollection, Solsalio.Common.MethEnumerators.TxPlanItems ItemType)
		{

			// InitializeComponent has to run first because InitGrid adds columns to grdItems and
			// InitForm focuses btnNext. The two fields have to be set before InitForm, since it
			// reads both of them.
			this.InitializeComponent ();
			
			this._wordsCol = ownWordsItemCollection;
			this._itemType = ItemType;			

			InitForm ();
		}

		#region Initializations

		/// <summary>
		/// Initializes the form
		/// </summary>
		private void InitForm ()
		{
			String strMethod = "InitForm";
			try
			{
				// Any other item type leaves the caption unchanged.
				switch (_itemType)
				{
					case Solsalio.Common.MethEnumerators.TxPlanItems.Problems:
						this.Text = "Individualize Problems";
						break;

					case Solsalio.Common.MethEnumerators.TxPlanItems.Goals:
						this.Text = "Individualize Goals";
						break;

					case Solsalio.Common.MethEnumerators.TxPlanItems.Methods:
						this.Text = "Individualize Methods";	
						break;

					case Solsalio.Common.MethEnumerators.TxPlanItems.Outcomes:
						this.Text = "Individualize Outcomes";
						break;
				}				
				InitGrid ();		

				// Initialize the cursor position
				this.grdItems.Focus ();
				// Focus ends on Next, which is also the AcceptButton, so Enter stores the text and
				// advances to the next item.
				this.btnNext.Focus ();
			}
			catch (TortaraException ne)
			{
				// The handler records this class and method on the exception's call stack, then
				// passes it on. Any other exception is wrapped in a TortaraException with an empty
				// message.
				ne.CallStack.Push (CLASS_NAME, strMethod);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException dbEx)
			{
				throw new TortaraException ("", CLASS_NAME, strMethod, dbEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException ("", CLASS_NAME, strMethod, ex);
			}
		}
		
		/// <summary>
		/// Initializes the Grid
		/// </summary>
		private void InitGrid ()
		{
			String strMethod = "InitGrid";
			try
			{
				// The field names must match the item properties. The Notes column shows the same
				// value that the text box edits.
				DataBoundColumn colItemText = new DataBoundColumn ("ItemText");
				DataBoundColumn colOwnWords = new DataBoundColumn ("Notes");
			
				colItemText.Width = 380;
				colItemText.Title = "Text";

				colOwnWords.Width = 380;
				colOwnWords.Title = "Patients own words";	
			
				this.grdItems.Columns.Add (colItemText);
				this.grdItems.Columns.Add (colOwnWords);				

				// The BindingSource supplies the Position and Current that the button handlers
				// use. The handlers index grdItems.DataRows by that Position, so grid row order is
				// assumed to match the binding order.
				this.bs = new System.Windows.Forms.BindingSource ();
				this.bs.DataSource = _wordsCol;

				this.grdItems.DataSource = bs;		
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push (CLASS_NAME, strMethod);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException dbEx)
			{
				throw new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					dbEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					ex);
			}
		}
				
		#endregion 

		#region Events

		/// <summary>
		/// CurrentRowChanged event handler
		/// Updates the comments
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdItems_CurrentRowChanged (object sender, EventArgs e)
		{
			String strMethod = "grdItems_CurrentRowChanged";

			try
			{
				// On an empty collection Current is null, so reading Notes fails. Unlike the
				// button handlers, this handler shows the error instead of rethrowing it.
				this.txtOwnWords.Text = ((Tortara.Framework.WebAPI.Shared.Interfaces.Counseling.ITxPlanOwnWordsItem)bs.Current).Notes;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push (CLASS_NAME, strMethod);
				Error.Show (ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException dbEx)
			{
				Error.Show (new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					dbEx));
			}
			catch (Exception ex)
			{
				Error.Show (new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					ex));
			}
		}

		/// <summary>
		/// Click event handler for the Next button
		/// Goes to the next record
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNext_Click (object sender, EventArgs e)
		{
			String strMethod = "btnNext_Click";

			try
			{
				// With four rows, maxRow is 3. Pressing Next on position 1 selects DataRows[2],
				// and pressing it on row 3 closes the form.
				int maxRow = this.grdItems.DataRows.Count - 1;
				int currentRow = this.bs.Position;

				((Tortara.Framework.WebAPI.Shared.Interfaces.Counseling.ITxPlanOwnWordsItem)this.bs.Current).Notes = this.txtOwnWords.Text;

				// Goto next row
				if (this.grdItems.CurrentRow != this.grdItems.DataRows [maxRow])
				{
					this.grdItems.SelectedRows.Clear ();
					// Selecting the row and then making it current raises CurrentRowChanged, which
					// refreshes txtOwnWords for that item.
					this.grdItems.SelectedRows.Add (this.grdItems.DataRows [currentRow + 1]);			
					this.grdItems.CurrentRow = this.grdItems.SelectedRows [0];						
				}
				else					
					this.Close ();				
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push (CLASS_NAME, strMethod);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException dbEx)
			{
				throw new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					dbEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					ex);
			}
		}

		/// <summary>
		/// Click event handler for the Previous button
		/// Goes to the previous record
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPrevious_Click (object sender, EventArgs e)
		{
			String strMethod = "btnPrevious_Click";

			try
			{
				// The text is stored even on the first row, where the button moves nothing.
				int currentRow = this.bs.Position;

				((Tortara.Framework.WebAPI.Shared.Interfaces.Counseling.ITxPlanOwnWordsItem)this.bs.Current).Notes = this.txtOwnWords.Text;

				// Goto previous row
				if (this.grdItems.CurrentRow != this.grdItems.DataRows [0])
				{
					this.grdItems.SelectedRows.Clear ();
					// From position 2 this selects DataRows[1]. The check against DataRows[0]
					// keeps the index from reaching -1.
					this.grdItems.SelectedRows.Add (this.grdItems.DataRows [currentRow - 1]);			
					this.grdItems.CurrentRow = this.grdItems.SelectedRows [0];
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push (CLASS_NAME, strMethod);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException dbEx)
			{
				throw new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					dbEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException (
					"", 
					CLASS_NAME, 
					strMethod, 
					ex);
			}
		}

		#endregion					
	}
}
