/*
 * Runs a unit-dose inventory reconcile screen built on InventoryTotals, where the user picks a
 * reconcile action, enters comments and, except for Add, selects a unit in the detail grid.
 * Display loads the combos, grids and bottles, reads the comment preference and enables the
 * Reconcile button from security. btnSave_Click_1 validates, asks for confirmation and optionally
 * user validation, then calls ReturnUnitDose, AddUnitDose or SubtractUnitDose. Each of these runs
 * a stored procedure through the remote data wrapper, updates the validation log and on success
 * calls RefreshGrids. RefreshGrids edits both grids in place and shares the master currency
 * manager cm, the detail manager cm1 and the bCurrencyManageer flag with the position-changed
 * handlers.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Solsalio.Common.Forms;
using Solsalio.Client;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
	internal class ReconcileUnit : InventoryTotals, ISolsalioForm
	{
		#region Private data members
		private NLabel lblReconcile;
		private NSimpleTextBox txtComments;
		private NLabel lblComments;
		private NStandardCombo cboReconcileAction;
		private NLabel lblRequired;
		/// <summary>
		/// Result of the last required-field check in ValidateSubtractUnit; true means validation
		/// failed, and that method returns its negation.
		/// </summary>
		private bool requiredFieldIsNull;
		private string CLASS_NAME = "ReconcileUnit";
		/// <summary>
		/// One-shot flag. RefreshGrids clears it so the next master position change only clears the
		/// selection and skips the detail reload, and that handler sets it back to true.
		/// </summary>
		private bool bCurrencyManageer = true;
		/// <summary>
		/// Lowered while this form raises OnInventoryChanged, so RefreshScreen skips its reload if
		/// it runs during that window.
		/// </summary>
		private bool mbNeedsRefresh = true;
		/// <summary>
		/// Currency manager of the detail grid's data source, set in BindDetailGrid; its Position
		/// picks the unit row acted on.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cm1;
		/// <summary>
		/// Row view of the current detail record, kept in step by cm1_PositionChanged.
		/// </summary>
		private System.Data.DataRowView currentRowView1;
		private Tortara.Framework.Controls.NPanel nPanel1;
		/// <summary>
		/// Cached "RequireReconcileComment" preference, read once in Display and used by
		/// ValidateSubtractUnit to decide whether comments are mandatory.
		/// </summary>
		private bool pbrequiredComments;
		#endregion
		
		public ReconcileUnit()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer setup. Beyond layout, it wires both drug and dose combo changes to
		/// ClearControls, grdMaster clicks to a detail reload, and the Reconcile button to
		/// btnSave_Click_1. It also marks the action combo as required and hides the "* Required"
		/// label until validation shows it.
		/// </summary>
		private void InitializeComponent()
		{
            this.cboReconcileAction = new Tortara.Framework.Controls.NStandardCombo();
            this.lblReconcile = new Tortara.Framework.Controls.NLabel();
            this.lblComments = new Tortara.Framework.Controls.NLabel();
            this.txtComments = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dsInventoryBottle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryBottleDetails)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlGrids.SuspendLayout();
            this.pnlDetailGrid.SuspendLayout();
            this.pnlMasterGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpMaster.SuspendLayout();
            this.pnlMasterFooter.SuspendLayout();
            this.pnlDetailFooter.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDoseLabel
            // 
            this.btnDoseLabel.Location = new System.Drawing.Point(6, 4);
            this.btnDoseLabel.Visible = false;
            // 
            // cboDoseType
            // 
            this.cboDoseType.TabIndex = 2;
            this.cboDoseType.SelectedIndexChanged += new System.EventHandler(this.cboDoseType_SelectedIndexChanged);
            // 
            // lblTopDoseType
            // 
            this.lblTopDoseType.Location = new System.Drawing.Point(528, 6);
            // 
            // cboDrugType
            // 
            this.cboDrugType.TabIndex = 1;
            this.cboDrugType.SelectedIndexChanged += new System.EventHandler(this.cboDrugType_SelectedIndexChanged);
            // 
            // cboUnitInventoryType
            // 
            this.cboUnitInventoryType.Location = new System.Drawing.Point(85, 2);
            this.cboUnitInventoryType.TabIndex = 0;
            // 
            // lblUnitType
            // 
            this.lblUnitType.Location = new System.Drawing.Point(7, 5);
            this.lblUnitType.Size = new System.Drawing.Size(64, 13);
            // 
            // pnlTop
            // 
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.TabIndex = 3;
            this.pnlBottom.Controls.SetChildIndex(this.btnDoseLabel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.lblRequired, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnSave, 0);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.txtComments);
            this.pnlDetails.Controls.Add(this.lblComments);
            this.pnlDetails.Controls.Add(this.lblReconcile);
            this.pnlDetails.Controls.Add(this.cboReconcileAction);
            this.pnlDetails.Location = new System.Drawing.Point(8, 364);
            this.pnlDetails.Size = new System.Drawing.Size(768, 88);
            this.pnlDetails.TabIndex = 2;
            // 
            // pnlGrids
            // 
            this.pnlGrids.Size = new System.Drawing.Size(768, 326);
            this.pnlGrids.TabIndex = 1;
            // 
            // pnlDetailGrid
            // 
            this.pnlDetailGrid.Controls.Add(this.nPanel1);
            this.pnlDetailGrid.Size = new System.Drawing.Size(768, 175);
            this.pnlDetailGrid.Controls.SetChildIndex(this.nPanel1, 0);
            this.pnlDetailGrid.Controls.SetChildIndex(this.grpDetails, 0);
            // 
            // grdMaster
            // 
            this.grdMaster.FixedColumnSplitter.Visible = false;
            this.grdMaster.RowSelectorPane.Visible = false;
            this.grdMaster.Size = new System.Drawing.Size(762, 117);
            this.grdMaster.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdMaster_Click);
            // 
            // grdDetail
            // 
            this.grdDetail.FixedColumnSplitter.Visible = false;
            this.grdDetail.RowSelectorPane.Visible = false;
            this.grdDetail.Size = new System.Drawing.Size(762, 124);
            this.grdDetail.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Reconcile";
            this.btnSave.Visible = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click_1);
            // 
            // pnlMasterFooter
            // 
            this.pnlMasterFooter.Location = new System.Drawing.Point(3, 133);
            this.pnlMasterFooter.Size = new System.Drawing.Size(762, 15);
            // 
            // lblMasterFooter
            // 
            this.lblMasterFooter.Location = new System.Drawing.Point(9, 2);
            // 
            // pnlDetailFooter
            // 
            this.pnlDetailFooter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDetailFooter.Location = new System.Drawing.Point(3, 140);
            this.pnlDetailFooter.Size = new System.Drawing.Size(762, 22);
            // 
            // grpDetails
            // 
            this.grpDetails.Size = new System.Drawing.Size(768, 165);
            // 
            // cboReconcileAction
            // 
            this.cboReconcileAction.AssociatedLabel = this.lblReconcile;
            this.cboReconcileAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboReconcileAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReconcileAction.FormattingEnabled = true;
            this.cboReconcileAction.IsDirty = false;
            this.cboReconcileAction.Location = new System.Drawing.Point(125, 5);
            this.cboReconcileAction.Name = "cboReconcileAction";
            this.cboReconcileAction.Required = true;
            this.cboReconcileAction.Size = new System.Drawing.Size(179, 21);
            this.cboReconcileAction.TabIndex = 0;
            // 
            // lblReconcile
            // 
            this.lblReconcile.AssociatedLabel = null;
            this.lblReconcile.IsDataLabel = false;
            this.lblReconcile.Location = new System.Drawing.Point(15, 8);
            this.lblReconcile.Name = "lblReconcile";
            this.lblReconcile.Required = false;
            this.lblReconcile.Size = new System.Drawing.Size(100, 15);
            this.lblReconcile.TabIndex = 15;
            this.lblReconcile.Text = "Reconcile Action :\r\n";
            // 
            // lblComments
            // 
            this.lblComments.AssociatedLabel = null;
            this.lblComments.IsDataLabel = false;
            this.lblComments.Location = new System.Drawing.Point(15, 34);
            this.lblComments.Name = "lblComments";
            this.lblComments.Required = false;
            this.lblComments.Size = new System.Drawing.Size(70, 15);
            this.lblComments.TabIndex = 20;
            this.lblComments.Text = "Comments :";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.AssociatedLabel = this.lblComments;
            this.txtComments.HiddenText = "";
            this.txtComments.IsDirty = false;
            this.txtComments.Location = new System.Drawing.Point(125, 30);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Required = false;
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComments.ShowCutCopyPasteContextMenu = false;
            this.txtComments.Size = new System.Drawing.Size(632, 55);
            this.txtComments.TabIndex = 1;
            this.txtComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.All;
            this.txtComments.UnderlineYOffset = 0;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(3, 7);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(57, 13);
            this.lblRequired.TabIndex = 21;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(0, 165);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(768, 10);
            this.nPanel1.TabIndex = 3;
            this.nPanel1.WidthFactor = 1D;
            // 
            // ReconcileUnit
            // 
            this.Name = "ReconcileUnit";
            ((System.ComponentModel.ISupportInitialize)(this.dsInventoryBottle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryBottleDetails)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlGrids.ResumeLayout(false);
            this.pnlDetailGrid.ResumeLayout(false);
            this.pnlMasterGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpMaster.ResumeLayout(false);
            this.pnlMasterFooter.ResumeLayout(false);
            this.pnlDetailFooter.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		private void LoadCombos()
		{
			string METHOD_NAME = "LoadCombos";
			try
			{
				// bLoading is raised only while the action combo is being bound and is lowered
				// afterwards.
				bLoading = true;		

				ctCodeTables.BindComboBoxWithSecurityAndActiveStatus(new CodeTableItemCollection(), cboReconcileAction, (int)MethEnumerators.CodeTableTypes.ctUnitInventoryActionTypes, MainSDIForm.appObject.SecurityAccessCollection, 12);
				// Starts with no action chosen; ValidateSubtractUnit rejects an index of -1, so
				// the user must pick one explicitly.
				cboReconcileAction.SelectedIndex = -1;
				bLoading = false;							
			}
			catch(TortaraException err)
			{
				// Same pattern in every method: a TortaraException gains this class and method on
				// its call stack and is rethrown, while SQL and other exceptions are wrapped in a
				// new TortaraException.
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}						
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
			
		}

		#endregion

		#region Method Overrides

		public override void Display(params string [] arguments)
		{
			const string METHOD_NAME = "Display()";
			try
			{
				// The main panel stays hidden while data loads; the finally block shows it again
				// even if loading throws.
				pnlMain.Visible = false;
				// MainSDIForm and ctCodeTables must be set first, because LoadCombos, the security
				// check and the preference reads all go through them.
				MainSDIForm = (MainForm)SdiParent;
				ctCodeTables = MainSDIForm.appObject.CodeTables;
			
				LoadListsAndCombos();
			    LoadCombos();				
				// Grids are initialised before RetrieveBottles so the retrieved rows have columns
				// and bindings to land in.
				InitMasterGrid();
				InitDetailGrid();
				btnDoseLabel.Visible = false;
				RetrieveBottles();
				pbrequiredComments = MainSDIForm.appObject.Preferences.GetBoolPreference("RequireReconcileComment");
				// Security
				if(MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID) == true
					&& MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID) == true)
				{
					btnSave.Enabled = true;
				}
				else
				{
					btnSave.Enabled = false;
				}

				IsInventoryAware = true;
				Show();
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
			finally
			{
				pnlMain.Visible = true;
			
			}
			
		}

		/// <summary>
		/// After the base binding, grabs the detail grid's currency manager so unit selection can
		/// follow cm1.Position.
		/// </summary>
		protected override void BindDetailGrid()
		{
			const string METHOD_NAME = "BindDetailGrid";
			try
			{
				base.BindDetailGrid();
				cm1 = (System.Windows.Forms.CurrencyManager)this.BindingContext[grdDetail.DataSource,grdDetail.DataMember];
				cm1.PositionChanged  += new System.EventHandler(this.cm1_PositionChanged);
				// Clearing the selection means no unit counts as chosen until a position change
				// selects one, which the selected-row check in ValidateSubtractUnit relies on.
				grdDetail.SelectedRows.Clear();
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		}

		private void cm1_PositionChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cm1_PositionChanged()";
			try
			{
				// The bounds check skips empty grids and the -1 position a currency manager
				// reports when its list is empty.
				if ( (cm1.Position >= 0) && (grdDetail.DataRows.Count > 0) && (cm1.Position < grdDetail.DataRows.Count) )
				{
					grdDetail.SelectedRows.Clear();
					grdDetail.SelectedRows.Add(grdDetail.DataRows[cm1.Position]);
					currentRowView1 = (DataRowView)cm1.Current;
				
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// This is an event handler, so errors are shown to the user here rather than
				// rethrown.
				Error.Show(err);
			}
			catch(SqlException sql)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sql));
			}
			catch(Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		
		}
		private void btnSave_Click_1(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnSave_Click_1";
			try
			{
				// Clears highlights from a previous failed attempt before validating again.
				CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
				lblRequired.Visible = false;
			    long bottleId = 0;
				string comments;
				bool bIsUserValidated = false;
				bottleId = 0;
				// Convert turns a null SelectedValue into 0; ValidateSubtractUnit then rejects the
				// unselected index anyway.
				int reconcileAction = Convert.ToInt16(cboReconcileAction.SelectedValue);
				if(ValidateSubtractUnit()==true)
				{
					// Every action except Add needs at least one unit row; Add creates a unit and
					// can run with an empty detail grid.
					if ( (grdDetail.DataRows.Count > 0)|| (reconcileAction ==(int)MethEnumerators.InventoryActions.enuAdd) )
					{
						if (grdDetail.DataRows.Count > 0)
						{
							// Reads the bottle id from cell 1 of the detail row at cm1's position,
							// so this position must match the selected unit.
							bottleId = long.Parse(grdDetail.DataRows[cm1.Position].Cells[1].Value.ToString());
						}
						comments = txtComments.Text.Trim();
						if(reconcileAction == (int)MethEnumerators.InventoryActions.enuReturntoBulk)
						{
							DialogResult dlgResult = MessageBox.Show("You are about to Return a Unit dose from your Inventory to bulk. Are you sure you want to do this? ", "Solsalio",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(dlgResult == DialogResult.Yes)
							{
								bIsUserValidated = ValidateByUser(bottleId);
								if(bIsUserValidated == true)
								{
									ReturnUnitDose(bottleId, comments);
								}
							}
						}
						else if (reconcileAction == (int)MethEnumerators.InventoryActions.enuAdd)
						{
							DialogResult dlgResult = MessageBox.Show("You are about to Add a Unit Dose to your Unit Inventory without taking inventory from your Bulk Inventory (Reconciliation). Are you sure you want to do this? ", "Solsalio",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(dlgResult == DialogResult.Yes)
							{
								// Add does not act on an existing unit, so any bottle id picked up
								// from the grid is dropped.
								bottleId = 0;
								bIsUserValidated = ValidateByUser(bottleId);
								if(bIsUserValidated == true)
								{
									double dblAmount = 0;
									Tortara.Framework.Forms.Input input = new Tortara.Framework.Forms.Input();
									if (input.Display("Enter Dose Amount being added to your " + cboDrugType.Text + " " + cboDoseType.Text + ":", null, "Enter Dose Amount being Added", true) == true 
							            && input.InputValue != "") 
									{
										dblAmount = Convert.ToDouble(input.InputValue);
										AddUnitDose(bottleId, comments, Convert.ToInt16(cboDrugType.SelectedValue),Convert.ToInt16(cboDoseType.SelectedValue), dblAmount);
									}
								}
							}
						}
						else
						{
							// Any other action is treated as a subtraction, and the confirmation
							// names the action with its code-table description.
							DialogResult dlgResult = MessageBox.Show("You are about to " +'"' + ctCodeTables.GetCodeDescFromID((int)cboReconcileAction.SelectedValue, (int)MethEnumerators.CodeTableTypes.ctUnitInventoryActionTypes) +'"' + " Transaction for your Inventory. Are you sure you want to do this? ", "Solsalio",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(dlgResult == DialogResult.Yes)
							{
								bIsUserValidated = ValidateByUser(bottleId);
								if(bIsUserValidated == true)
								{
									SubtractUnitDose(bottleId, reconcileAction , comments);
								}
							}
						}
						// This is true whenever user validation passed, whatever result code the
						// stored procedure returned and even if the Add amount dialog was
						// cancelled. Other screens are then told the inventory changed.
						if(bIsUserValidated ==true)
						{
							mbNeedsRefresh = false;
							MainSDIForm.OnInventoryChanged();
							mbNeedsRefresh = true;
						}			
					}
					
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(err);
			}
			catch(SqlException sql)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sql));
			}
			catch(Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		}	
		#region ValidateByUser
		private bool ValidateByUser(long bottleID)
		{
			string METHOD_NAME = "ValidateByUser";
			try
			{
				// When the "RequireValidationOnInventoryReconcile" preference is off, no dialog is
				// shown and the transaction counts as validated.
				if(MainSDIForm.appObject.Preferences.GetBoolPreference("RequireValidationOnInventoryReconcile") == true)
				{
					// validate user
					using (Solsalio.Common.Forms.BaseValidationForm userValidation = new  Solsalio.Common.Forms.BaseValidationForm("Please Validate Unit Inventory Reconcile", false, MainSDIForm.appObject.UserID, MainSDIForm.appObject.UserDisplayID, 5 /* the inventory module, as the bulk reconcile passes it */, "", MainSDIForm.Server, MainSDIForm.appObject, (int)MethEnumerators.ValidationProgramAreas.InventoryUnitReconcile, -1))
					{
						DialogResult result = userValidation.ShowDialog();
						Enumerators.ValidationResults validationResult = userValidation.validationResult;
						int userId = userValidation.ValidatedUserID;
						// Both conditions must hold; for example, a dialog closed with OK whose
						// validation result is not Success returns false.
						if ((result == DialogResult.OK) &&(validationResult == Enumerators.ValidationResults.Success))
						{
							// transaction has been validated return true.
							return true;
						}
						else
						{
							// transaction has not been validated return false.
							return false;
						}
					}
				}
				else
				{
					// user validation is not necessary return true.
					return true;
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		}
		#endregion


		private void SubtractUnitDose(long plBottleId, int piInventoryTransactionTypeId, string psComments)
		{
			string METHOD_NAME = "SubtractUnitDose";
			// Positions are captured before the call; RefreshGrids reads cm and cm1 again itself.
			int position = cm.Position;
			int unitPosition = cm1.Position;
			int siteId;

			try
			{
				siteId = Convert.ToInt32(cboSiteFilter.SelectedValue);
				
				// Task.Run(...).Result blocks the UI thread until the service answers, and a
				// failure arrives wrapped in an AggregateException that the generic catch handles.
				// The trailing 0,0 are the sixth and seventh zero-based arguments, which are the
				// output indices read below.
				NetSqlParameterCollection outputParameterCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_delete_unit_bottle_p", siteId, plBottleId,
					piInventoryTransactionTypeId, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, psComments,0,0)).Result;

				// Output parameter 6 carries the validation log id and 7 carries the result code.
				// The log row is updated before the result is checked, so it is updated
				// even when the result is negative.
				using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false,
						   (int)MethEnumerators.ValidationProgramAreas.InventoryUnitReconcile, Convert.ToInt32(outputParameterCollection[6].Value), MainSDIForm.appObject.UserID)).Result)
				{
				} 

				// A negative result code means the procedure did not reconcile; the grids are then
				// left untouched.
				if (Convert.ToInt32(outputParameterCollection[7].Value) < 0)
				{
					MessageBox.Show("Unit Inventory was NOT Reconciled successfully.", "Reconciliation Failed.");
				}
				else
				{
					MessageBox.Show("Unit Inventory was Reconciled successfully.", "Reconciliation Successful.");
					RefreshGrids();
				}
				
				

			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		
		}

		private void ReturnUnitDose(long plBottleId, string psComments)
		{
			string METHOD_NAME = "ReturnUnitDose";
			int position = cm.Position;
			// This cast runs before the try block, so a null or non-int site value is not wrapped
			// with this method's name.
			int siteId = (int)cboSiteFilter.SelectedValue;
			
			try
			{
				// The trailing 0,0 are arguments five and six (zero-based), so index 5 holds the
				// validation log id and index 6 the result code.
				NetSqlParameterCollection outputParameterCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_return_unit_to_bulk_p", siteId,
					MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, plBottleId, psComments,0,0)).Result;

				using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false,
						   (int)MethEnumerators.ValidationProgramAreas.InventoryUnitReconcile, Convert.ToInt32(outputParameterCollection[5].Value), MainSDIForm.appObject.UserID)).Result)
				{
				}
				if (Convert.ToInt32(outputParameterCollection[6].Value) < 0)
				{
					MessageBox.Show("Unit Inventory did not Return to Bulk successfully.", "Reconciliation Failed.");
				}
				else
				{
					MessageBox.Show("Unit Inventory was Reconciled successfully.", "Reconciliation Successful.");
					RefreshGrids();
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		
		}

		private void AddUnitDose(long plBottleId, string psComments, int piDrugTypeID, int piDoseTypeID, double pdblAmount)
		{
			string METHOD_NAME = "AddUnitDose";

			try
			{
				// This call has nine arguments, so its two trailing output slots are indices 7 and
				// 8. Unlike the other calls, the site value is passed without conversion.
				NetSqlParameterCollection outputParameterCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_add_reconciled_unit_p", cboSiteFilter.SelectedValue,
					MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, piDrugTypeID, piDoseTypeID, pdblAmount, psComments, 0, 0)).Result;


				using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false,
						   (int)MethEnumerators.ValidationProgramAreas.InventoryUnitReconcile, Convert.ToInt32(outputParameterCollection[7].Value), MainSDIForm.appObject.UserID)).Result)
				{
				} 

				// Success reloads all bottles through RefreshGrids, because the Add action is
				// still selected.
				if (Convert.ToInt32(outputParameterCollection[8].Value) < 0)
				{
					MessageBox.Show("Unit Inventory did not get Added successfully.", "Reconciliation Failed.");
				}
				else
				{
					MessageBox.Show("Unit Inventory was Added to Inventory successfully.", "Reconciliation Successful.");					
					RefreshGrids();
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		
		}
		
		private bool ValidateSubtractUnit()
		{
			const string METHOD_NAME = "ValidateSubtractUnit";
			try
			{
				// When comments are not required, the required-field check is skipped. The action
				// and selection checks below run in both cases.
				if (pbrequiredComments == true)
				{
					txtComments.Required = true;
					// The result is treated as "a required field is empty", and the "* Required"
					// label is shown to match.
					requiredFieldIsNull = CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);
					lblRequired.Visible = requiredFieldIsNull;
					if (requiredFieldIsNull == true)
					{
						MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
						return !requiredFieldIsNull;
					}
				}
				else
				{
					txtComments.Required = false;
					requiredFieldIsNull = false;
				}
				if(cboReconcileAction.SelectedIndex==-1)
				{
					MessageBox.Show("Please select reconcile action type and try again", "Application Message");
					return false;
				}
				// Catches comments made only of spaces, which pass the label check but trim to
				// nothing. The box is emptied so the user retypes.
				if(txtComments.Required == true)
				{
					if(txtComments.Text.Trim().Length ==0)
					{
						MessageBox.Show("You must enter comments to Reconcile Unit Inventory", "Application Message");
						requiredFieldIsNull = true;
						txtComments.Text = "";
						return !requiredFieldIsNull;
					}
				}
				
				// Non-Add actions act on an existing unit, so they need master rows and a selected
				// detail row. An Add with both grids empty passes straight to the final return.
				if (Convert.ToInt16(cboReconcileAction.SelectedValue)!=(int)MethEnumerators.InventoryActions.enuAdd)
				{					
					if(this.grdMaster.DataRows.Count==0)
					{
						MessageBox.Show("There are no units available first add units to inventory from bulk and try again.", "Application Message");
						return false;
					}
					if(grdDetail.SelectedRows.Count==0)
					{
						MessageBox.Show("You must select the Unit Dose from the list of Detail grid to Reconcile Unit Inventory. ", "Application Message");
						requiredFieldIsNull = true;
						return !requiredFieldIsNull;
					}
				}			
				
				return !requiredFieldIsNull;
			
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		}
		

		private void RefreshGrids()
		{
			const string METHOD_NAME = "RefreshGrids";
			try
			{				
				// After an Add, the grids are reloaded from the server because a new row may
				// belong anywhere. Other actions remove one unit, so the grids are edited locally.
				if (Convert.ToInt16(cboReconcileAction.SelectedValue)==(int)MethEnumerators.InventoryActions.enuAdd)
				{
					RetrieveBottles();					
				}
				else
				{
					int nPosition = cm.Position;
					int nUnitPosition = cm1.Position;
					// Cell 7 of the current master row holds the unit count that is decremented
					// further down.
					int nInventoryCount = Convert.ToInt32(this.grdMaster.DataRows[cm.Position].Cells[7].Value);
					// Deleting and reselecting rows moves cm. This flag stops cm_PositionChanged
					// from reloading details mid-edit.
					bCurrencyManageer = false;

					if (nUnitPosition >= 0)
					{
						// When the last of several rows is deleted, the row before it stays
						// selected.
						if (nUnitPosition == grdDetail.DataRows.Count - 1)
						{
							//this is the last row
							Grid.SelectSingleGridRow(grdDetail, grdDetail.DataRows.Count - 1);
							Grid.DeleteGridRow(grdDetail, nUnitPosition);
						}
						else
						{							
							// Deleting a middle row shifts the next row into the same index, so
							// reselecting that index picks the following unit. For example, with
							// five rows and position 1 deleted, the old row 2 becomes row 1 and is
							// selected.
							Grid.DeleteGridRow(grdDetail, nUnitPosition);		
							Grid.SelectSingleGridRow(grdDetail, nUnitPosition);
						}

						if (nPosition >= 0)
						{
							// Once the master row's last unit is gone, the master row itself is
							// removed and the details of the row that takes its place are loaded.
							if (grdDetail.DataRows.Count == 0)
							{
								if (nPosition == grdMaster.DataRows.Count - 1)
								{
									//this is the last row
									Grid.SelectSingleGridRow(grdMaster, nPosition - 1);
									Grid.DeleteGridRow(grdMaster, nPosition);
								}
								else
								{	
									Grid.DeleteGridRow(grdMaster, nPosition);		
									Grid.SelectSingleGridRow(grdMaster, nPosition);
									cm.Position = nPosition;
									this.currentRowView = (DataRowView)cm.Current;
									RetrieveDetailBottles(Convert.ToDouble(this.currentRowView["current_amount"]));
								}
							}
							else
							{
								// If units remain, only the count cell changes; for example, 4
								// becomes "3" without a server round trip.
								Grid.SetGridValue(grdMaster, 7, nPosition, Convert.ToString(nInventoryCount - 1), cm);								
							}

						}
						else
						{
							// With no valid master position, the local edit is abandoned and
							// everything is reloaded.
							RetrieveBottles();							
						}
						
					}
					else
					{
						RetrieveBottles();					
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		
		}

		public void ClearControls()
		{
			const string METHOD_NAME = "ClearControls()";
			try
			{
				// Resets the action and comments so a choice made for one drug or dose is not
				// carried over to another.
				cboReconcileAction.SelectedValue = -1;
				txtComments.Text = "";
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		}


		public override void RefreshScreen()
		{
			string METHOD_NAME = "RefreshScreen";
			try
			{
				// Reloads only when the base class flags that inventory changed and this form is
				// not the one raising the change. The flag is then cleared so later calls do
				// nothing until the next change.
				if(NeedsInventoryRefresh && mbNeedsRefresh)
				{
					CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
					RetrieveBottles();
					NeedsInventoryRefresh = false;
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw err;
			}
			catch(SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sql);
			}
			catch(Exception err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
			}
		}


		#endregion

		private void grdMaster_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			const string METHOD_NAME = "grdMaster_Click";
			try
			{
				if(this.grdMaster.DataRows.Count > 0)
				{
					// Reloads details for the row view kept by cm_PositionChanged, so clicking the
					// current row again still refreshes its units.
					this.RetrieveDetailBottles(Convert.ToDouble(this.currentRowView["current_amount"]));
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(err);
			}
			catch(SqlException sql)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sql));
			}
			catch(Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		}

		
		protected override void cm_PositionChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cm_PositionChanged()";
			try
			{
				if ( (cm.Position >= 0) && (grdMaster.DataRows.Count > 0) && (cm.Position < grdMaster.DataRows.Count) )
				{
					grdMaster.SelectedRows.Clear();
					grdMaster.SelectedRows.Add(grdMaster.DataRows[cm.Position]);
					currentRowView = (DataRowView)cm.Current;
					// Normally a master position change loads that row's units. Right after
					// RefreshGrids, it instead clears the selection and re-arms the flag for the
					// next change.
					if (bCurrencyManageer == true)
					{
						RetrieveDetailBottles(Convert.ToDouble(this.currentRowView["current_amount"]));
					}
					else
					{
						grdMaster.SelectedRows.Clear();
						bCurrencyManageer = true;
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(err);
			}
			catch(SqlException sql)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sql));
			}
			catch(Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		}
		
		private void cboDoseType_SelectedIndexChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "cboDoseType_SelectedIndexChanged()";
			try
			{
			
				// A dose change invalidates the chosen action and comments, so both are cleared.
				ClearControls();
		
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(err);
			}
			catch(SqlException sql)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sql));
			}
			catch(Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		}
		
		private void cboDrugType_SelectedIndexChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "cboDrugType_SelectedIndexChanged()";
			try
			{
				// A drug change clears the action and comments in the same way as a dose change.
				ClearControls();		
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(err);
			}
			catch(SqlException sql)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sql));
			}
			catch(Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		}


	}
}
