using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Controls;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Client
{
	/// <summary>
	/// Modal view of one scanned bottle that the scanning screen could not offer for selection:
	/// its drug/dose type, lot, bottle number, status and current amount, read by the bottle's id
	/// (BulkBottleInfoServiceWrapper.GetBottleInfo).
	/// </summary>
	internal class InventoryBottleInfo : System.Windows.Forms.Form
	{
		private const string CLASS_NAME = "InventoryBottleInfo";

		private BulkBottleInfoCtrl ctrlBottleInfo;
		private NButton btnOK;

		public InventoryBottleInfo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads the bottle and shows it until the user closes the window. unitTypeId is the
		/// inventory unit type of the scanned id as the screens pass it (1, a bulk bottle, as for
		/// InventorySelectBottle); bulk bottles are the kind read by id.
		/// </summary>
		public DialogResult Display(string server, int bottleId, int unitTypeId)
		{
			string METHOD_NAME = "Display";
			try
			{
				BulkBottleInfo bottleInfo = Task.Run(() => BulkBottleInfoServiceWrapper.GetBottleInfo(bottleId)).Result;

				// The control fills its labels from the bottle when it is built, so it is replaced
				// by one made from the bottle just read.
				BulkBottleInfoCtrl filled = new BulkBottleInfoCtrl(bottleInfo, 0, default(InventoryActionTypes));
				filled.Location = this.ctrlBottleInfo.Location;
				filled.Size = this.ctrlBottleInfo.Size;
				filled.Caption = "Scanned Bottle Information";
				this.Controls.Remove(this.ctrlBottleInfo);
				this.ctrlBottleInfo.Dispose();
				this.ctrlBottleInfo = filled;
				this.Controls.Add(this.ctrlBottleInfo);

				return this.ShowDialog();
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ctrlBottleInfo = new Solsalio.Controls.BulkBottleInfoCtrl();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.SuspendLayout();
			// 
			// ctrlBottleInfo
			// 
			this.ctrlBottleInfo.Location = new System.Drawing.Point(12, 12);
			this.ctrlBottleInfo.Size = new System.Drawing.Size(360, 180);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(297, 202);
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// InventoryBottleInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(384, 237);
			this.Controls.Add(this.ctrlBottleInfo);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InventoryBottleInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bottle Information";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
