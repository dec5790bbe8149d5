/*
 * Adds a random test type combo box and a checked list of test groups below the inherited patient
 * selection grids. The selection form then opens with its search filter turned off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Solsalio.Integration;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
	public class RandomTestGroupAssigments : PatientSelection
	{
		private NCheckedListBox nCheckedListBox1;
		private NLabel lblRandomTestType;
		private NLabel lblTestGroups;
		private NStandardCombo nStandardCombo1;

		public RandomTestGroupAssigments()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override DialogResult Display(string psFormTitle, Tortara.Framework.Forms.SdiForm parent, Tortara.Framework.WebAPI.Core.Shared.SelectionFormCollection AvailableValues, Tortara.Framework.WebAPI.Core.Shared.SelectionFormCollection selectedValues)
		{
			// Turns the filter off, then passes all arguments to the base form's Display and
			// returns its result.
			this.HasFilter = false;
			return base.Display (psFormTitle, parent, AvailableValues, selectedValues);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nStandardCombo1 = new Tortara.Framework.Controls.NStandardCombo();
			this.lblRandomTestType = new Tortara.Framework.Controls.NLabel();
			this.nCheckedListBox1 = new Tortara.Framework.Controls.NCheckedListBox();
			this.lblTestGroups = new Tortara.Framework.Controls.NLabel();
			this.grpSearch.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlMiddle.SuspendLayout();
			this.grpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Location = new System.Drawing.Point(0, 363);
			// 
			// pnlMiddle
			// 
			this.pnlMiddle.Controls.Add(this.lblTestGroups);
			this.pnlMiddle.Controls.Add(this.lblRandomTestType);
			this.pnlMiddle.Controls.Add(this.nStandardCombo1);
			this.pnlMiddle.Controls.Add(this.nCheckedListBox1);
			this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.None;
			this.pnlMiddle.Location = new System.Drawing.Point(0, 54);
			this.pnlMiddle.Size = new System.Drawing.Size(694, 308);
			this.pnlMiddle.Controls.SetChildIndex(this.nCheckedListBox1, 0);
			this.pnlMiddle.Controls.SetChildIndex(this.nStandardCombo1, 0);
			this.pnlMiddle.Controls.SetChildIndex(this.lblRandomTestType, 0);
			this.pnlMiddle.Controls.SetChildIndex(this.grpGrid, 0);
			this.pnlMiddle.Controls.SetChildIndex(this.lblTestGroups, 0);
			// 
			// grpGrid
			// 
			this.grpGrid.Location = new System.Drawing.Point(10, 10);
			this.grpGrid.Size = new System.Drawing.Size(673, 216);
			// 
			// grdSelected
			// 
			this.grdSelected.FixedColumnSplitter.Visible = false;
			this.grdSelected.Location = new System.Drawing.Point(393, 29);
			this.grdSelected.RowSelectorPane.Visible = false;
			// 
			// grdAvailable
			// 
			this.grdAvailable.FixedColumnSplitter.Visible = false;
			this.grdAvailable.Location = new System.Drawing.Point(8, 29);
			this.grdAvailable.RowSelectorPane.Visible = false;
			// 
			// pnlDetail
			// 
			this.pnlDetail.Location = new System.Drawing.Point(0, 359);
			// 
			// nStandardCombo1
			// 
			this.nStandardCombo1.AssociatedLabel = null;
			this.nStandardCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.nStandardCombo1.FormattingEnabled = true;
			this.nStandardCombo1.IsDirty = false;
			this.nStandardCombo1.Location = new System.Drawing.Point(125, 243);
			this.nStandardCombo1.Name = "nStandardCombo1";
			this.nStandardCombo1.Required = false;
			this.nStandardCombo1.Size = new System.Drawing.Size(165, 21);
			this.nStandardCombo1.TabIndex = 1;
			// 
			// lblRandomTestType
			// 
			this.lblRandomTestType.AssociatedLabel = null;
			this.lblRandomTestType.AutoSize = true;
			this.lblRandomTestType.IsDataLabel = false;
			this.lblRandomTestType.Location = new System.Drawing.Point(18, 246);
			this.lblRandomTestType.Name = "lblRandomTestType";
			this.lblRandomTestType.Required = false;
			this.lblRandomTestType.Size = new System.Drawing.Size(101, 13);
			this.lblRandomTestType.TabIndex = 2;
			this.lblRandomTestType.Text = "Random Test Type:";
			// 
			// nCheckedListBox1
			// 
			this.nCheckedListBox1.AssociatedLabel = null;
			this.nCheckedListBox1.CheckOnClick = true;
			this.nCheckedListBox1.Delimiter = ",";
			this.nCheckedListBox1.FormattingEnabled = true;
			this.nCheckedListBox1.IsDirty = false;
			this.nCheckedListBox1.Location = new System.Drawing.Point(434, 243);
			this.nCheckedListBox1.Name = "nCheckedListBox1";
			this.nCheckedListBox1.Required = false;
			this.nCheckedListBox1.SelectedIndicesList = "";
			this.nCheckedListBox1.Size = new System.Drawing.Size(238, 64);
			this.nCheckedListBox1.TabIndex = 3;
			// 
			// lblTestGroups
			// 
			this.lblTestGroups.AssociatedLabel = null;
			this.lblTestGroups.AutoSize = true;
			this.lblTestGroups.IsDataLabel = false;
			this.lblTestGroups.Location = new System.Drawing.Point(317, 246);
			this.lblTestGroups.Name = "lblTestGroups";
			this.lblTestGroups.Required = false;
			this.lblTestGroups.Size = new System.Drawing.Size(111, 13);
			this.lblTestGroups.TabIndex = 4;
			this.lblTestGroups.Text = "Random Test Groups:";
			// 
			// RandomTestGroupAssigments
			// 
			this.ClientSize = new System.Drawing.Size(694, 395);
			this.Name = "RandomTestGroupAssigments";
			this.grpSearch.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlMiddle.ResumeLayout(false);
			this.pnlMiddle.PerformLayout();
			this.grpGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
