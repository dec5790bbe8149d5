/*
 * Lets the user choose one bulk bottle. Display sends the drug, dose and unit type, the site, the
 * machine name and two open-bottle flags to a stored procedure. It drops bottles holding less than
 * the amount needed and shows the rest in a read-only grid. Select, Enter or a double-click go
 * through SelectBottle, which records the row's bulk_bottle_id and OK; Cancel or Escape record 0
 * and Cancel. Display resets both fields first and returns ButtonPressed after the dialog closes.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using DataRow = System.Data.DataRow;

namespace Solsalio.Client
{
	/// <summary>
	/// Modal list of the bulk bottles of one drug name and dose form at a site (from
	/// inv_bulk_bottle_inventory_retrieve_p, the list the open/close bottle screen shows). The user
	/// picks the bottle to open or draw from; Display returns OK and BottleId holds its id. When an
	/// amount is needed, only bottles holding at least that amount are listed.
	/// </summary>
	internal class InventorySelectBottle : System.Windows.Forms.Form
	{
		private const string CLASS_NAME = "InventorySelectBottle";

		private System.ComponentModel.IContainer components = null;
		private GridControl grdBottles;
		private NButton btnSelect;
		private NButton btnCancel;
		private NLabel lblInstructions;

		/// <summary>
		/// Starts as Cancel, so closing the window from its title bar, which runs no handler here,
		/// reports Cancel.
		/// </summary>
		private DialogResult _meButtonPressed = DialogResult.Cancel;
		private long _bottleId;
		/// <summary>
		/// Kept as a field because the grid is bound to it and Dispose releases it with the form.
		/// </summary>
		private DataTable dtBottles;

		public InventorySelectBottle()
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>The id of the chosen bulk bottle (0 until one is chosen).</summary>
		public long BottleId
		{
			get { return this._bottleId; }
		}

		public DialogResult ButtonPressed
		{
			get { return this._meButtonPressed; }
			set { this._meButtonPressed = value; }
		}

		/// <summary>
		/// Lists the bottles of the drug name/dose form/unit type at the site and waits for the
		/// user's choice. The two flags go to the procedure as @include_workstation_opened_bottles
		/// and @include_all_open_bottles; amountNeeded greater than 0 leaves out the bottles whose
		/// current amount is less.
		/// </summary>
		public DialogResult Display(Tortara.Framework.Forms.SdiForm SDIForm, long unitTypeId, long drugTypeId, long doseTypeId, string title,
			bool includeWorkstationOpenedBottles, bool includeAllOpenBottles, double amountNeeded, int siteID)
		{
			string METHOD_NAME = "Display";
			try
			{
				this.Text = title;
				// Cleared on each call so a reused form never returns the previous choice.
				this._bottleId = 0;
				this._meButtonPressed = DialogResult.Cancel;

				ArrayList arrayParameters = new ArrayList();
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, drugTypeId));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, doseTypeId));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, unitTypeId));
				// Fixed at 0 here; only the two open-bottle flags vary between callers.
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_all_bottles", SqlDbType.Bit, 1, ParameterDirection.Input, 0));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_workstation_opened_bottles", SqlDbType.Bit, 1, ParameterDirection.Input, includeWorkstationOpenedBottles));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_all_open_bottles", SqlDbType.Bit, 1, ParameterDirection.Input, includeAllOpenBottles));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@workstation_id", SqlDbType.VarChar, 25, ParameterDirection.Input, SDIForm.appObject.MachineName));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.VarChar, 25, ParameterDirection.Input, siteID));

				// Task.Run(...).Result blocks the UI thread until the data arrives; only the first
				// table of the result is used.
				DataSet dsBottles = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters)).Result;
				// With amountNeeded 30 and bottles holding 25, 30 and 50, the bottles holding 30
				// and 50 remain.
				dtBottles = BottlesHolding(dsBottles.Tables[0], amountNeeded);

				// With nothing left to pick, the dialog is never shown and the caller gets Cancel.
				if (dtBottles.Rows.Count == 0)
				{
					MessageBox.Show("There are no bulk bottles of this Drug Name/Dose Form/Strength" + (amountNeeded > 0 ? " holding " + amountNeeded.ToString() + " or more" : "") + " at this site.", title);
					return DialogResult.Cancel;
				}

				grdBottles.DataSource = dtBottles;
				// Run after binding so the Select button matches whether the grid already has a
				// current row.
				SetButtonState();
				// ShowDialog's own return value is ignored; the handlers set ButtonPressed before
				// closing.
				this.ShowDialog();
				return this.ButtonPressed;
			}
			catch (TortaraException meEx)
			{
				meEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw meEx;
			}
			catch (SqlException meEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, meEx);
			}
			catch (Exception meEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, meEx);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The bottles of the result whose current amount covers the amount needed (all of them
		/// when no amount is needed).
		/// </summary>
		internal static DataTable BottlesHolding(DataTable bottles, double amountNeeded)
		{
			// Clone copies only the columns, so ImportRow fills a table with the same schema.
			DataTable holding = bottles.Clone();
			foreach (DataRow row in bottles.Rows)
			{
				if (amountNeeded <= 0 || Convert.ToDouble(row["current_amt"]) >= amountNeeded)
					holding.ImportRow(row);
			}
			return holding;
		}

		private void SetButtonState()
		{
			btnSelect.Enabled = grdBottles.CurrentRow != null;
		}

		private void SelectBottle()
		{
			// A double-click also lands here, so without a current row the form stays open and the
			// result is left unchanged.
			if (grdBottles.CurrentRow == null)
				return;
			this._bottleId = Convert.ToInt64(grdBottles.CurrentRow.Cells["bulk_bottle_id"].Value);
			this._meButtonPressed = DialogResult.OK;
			this.Close();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// Errors are shown rather than rethrown because nothing that calls an event handler
			// would catch them; the dialog stays open.
			string METHOD_NAME = "btnSelect_Click()";
			try
			{
				SelectBottle();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void grdBottles_DoubleClick(object sender, System.EventArgs e)
		{
			// Reuses the Select path, including its error handling.
			btnSelect_Click(sender, e);
		}

		private void grdBottles_CurrentRowChanged(object sender, System.EventArgs e)
		{
			SetButtonState();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this._bottleId = 0;
			this._meButtonPressed = DialogResult.Cancel;
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				// The grid is bound to this table, so it is disposed only together with the form.
				if (dtBottles != null)
					dtBottles.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton maps Enter to Select and CancelButton maps Escape to Cancel; the grid
		/// stretches with the form while the buttons stay at the bottom right.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdBottles = new Xceed.Grid.GridControl();
			this.btnSelect = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.lblInstructions = new Tortara.Framework.Controls.NLabel();
			this.SuspendLayout();
			// 
			// lblInstructions
			// 
			this.lblInstructions.Location = new System.Drawing.Point(12, 9);
			this.lblInstructions.Size = new System.Drawing.Size(560, 20);
			this.lblInstructions.Text = "Select the bulk bottle and click Select.";
			// 
			// grdBottles
			// 
			this.grdBottles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdBottles.Location = new System.Drawing.Point(12, 32);
			this.grdBottles.ReadOnly = true;
			this.grdBottles.Size = new System.Drawing.Size(560, 260);
			this.grdBottles.DoubleClick += new System.EventHandler(this.grdBottles_DoubleClick);
			this.grdBottles.CurrentRowChanged += new System.EventHandler(this.grdBottles_CurrentRowChanged);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(416, 302);
			this.btnSelect.Size = new System.Drawing.Size(75, 25);
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(497, 302);
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// InventorySelectBottle
			// 
			this.AcceptButton = this.btnSelect;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 337);
			this.Controls.Add(this.grdBottles);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblInstructions);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InventorySelectBottle";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
