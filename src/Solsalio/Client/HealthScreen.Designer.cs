namespace Solsalio.Client
{
    using System;
    using Tortara.Framework.Controls;
    using Tortara.Framework.WebAPI.Billing.Shared;
    using Tortara.Framework.WebAPI.Core.Shared;
    using static Tortara.Framework.WebAPI.Core.Shared.Structures;
    using Tortara.Framework.WebAPI.Opio.Shared;
    using System.Resources;
    using Tortara.Framework.WebAPI.Shared;
    using System.Drawing;
    using System.Windows.Forms;
    

    public partial class HealthScreen : Solsalio.Client.MethCenteredSDIChildDoc, ISolsalioForm
	{
		public HealthScreen()
		{
			InitializeComponent();
		}

        private HealthScreen.modes currentMode;
        public String CLASS_NAME = "HealthScreen";
        private  System.Windows.Forms.CurrencyManager cmOther;
        private System.Data.DataSet dsTestResults = new System.Data.DataSet();
        private System.Data.DataSet dsOtherResults = new System.Data.DataSet();
        private Xceed.Grid.DataRow currentRow;
        protected System.Data.DataRowView currentRowView;
        protected Xceed.Grid.DetailGrid detailGrid;
        private Xceed.Grid.ColumnManagerRow columnManagerRow;        
        protected ColumnInfo[] columnInfo;
        private System.Collections.ArrayList arrayParameters = new System.Collections.ArrayList();
        private Tortara.Framework.Common.CodeTable ctCodeTables;
        private int currentRowNumber;
        private int miTestId;
        private bool isLoading;
        private bool mbHasAddPermission = true;
        private bool mbHasEditPermission = true;
        private bool mbHasDeletePermission = true;
        private System.Windows.Forms.Binding iPregnancyResultsBinding;
        private System.Windows.Forms.Binding iHIVResultsBinding;
        private System.Windows.Forms.Binding iTBResultsBinding;
        private System.Windows.Forms.Binding iHepCResults;
        private System.Windows.Forms.Binding iRPRResultsBinding;
        private System.Windows.Forms.Binding iCovidVaccineBinding;

        private Tortara.Framework.Common.Forms.Grid.ImageViewer cellImageViewer;
        private bool bVoidSignatures;
        private bool _hasEditSigningPermission;    
        private bool IsChartMode;

        private void FormatHandler(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            String METHOD_NAME = "FormatHandler()";
            try
            {
                if (e.Value == (object)System.DBNull.Value)
                {
                    e.Value = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception e1)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e1);
            }


        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		public override void Display(params System.String[] arguments)
		{
            String METHOD_NAME = "Display";
			try
			{
                if (arguments.Length != 0)
                {
                    IsChartMode = Convert.ToBoolean(arguments[0]);
                }
				isLoading = true;
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).CodeTables;
				mbHasAddPermission    = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 122);
				mbHasEditPermission   = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, 122);
				mbHasDeletePermission = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, 122);

                // --- set the date into the control 
                dteScreeningDate.Value = MainSDIForm.CurrentDate;

                object[] parameters = arguments;
                InitForm(parameters);

                LoadListsAndCombos(); // Load Lists & Combos

                grdDetails.BeginInit();
                this.detailGrid = new Xceed.Grid.DetailGrid();
                this.grdDetails.DetailGridTemplates.Add(this.detailGrid);
                grdDetails.EndInit();

                Reset();
                this.InitGrid();
                InitDetailGrid();

                isLoading = false;
                this.IsPatientAware = true;
                PatientID = MainSDIForm.CurrentPatientID;
                SetButtonState();

                if (this.IsChartMode)
                {
                    btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = btnSave.Enabled = btnCancel.Enabled = false;
                }
                
                base.Show();

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

        public override void Display(params object[] arguments)
        {
            String METHOD_NAME = "Display";
            try
            {

                if (arguments.Length != 0)
                {
                    if (this.LoadedForBatchSigning)
                    {
                        this.MainSDIForm = (MainForm)arguments[arguments.Length - 1];
                        object[] sublist = new object[arguments.Length - 1];
                        for (int i = 0; i < arguments.Length - 1; i++)
                            sublist[i] = arguments[i];
                        arguments = sublist;
                        IsPatientAware = false;
                        PatientID = System.Convert.ToInt32(arguments[0]);
                        InitForm(arguments);
                        ConfigureControlsForBatchSigning();
                    }
                    else
                    {
                        IsChartMode = Convert.ToBoolean(arguments[0]);
                    }
                } 

                isLoading = true;
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).CodeTables;
                mbHasAddPermission = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 122);
                mbHasEditPermission = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, 122);
                mbHasDeletePermission = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, 122);

                // --- set the date into the control 
                dteScreeningDate.Value = MainSDIForm.CurrentDate;

                InitForm(arguments);

                LoadListsAndCombos(); // Load Lists & Combos

                grdDetails.BeginInit();
                this.detailGrid = new Xceed.Grid.DetailGrid();
                this.grdDetails.DetailGridTemplates.Add(this.detailGrid);
                grdDetails.EndInit();

                Reset();
                this.InitGrid();
                InitDetailGrid();

                if (MainSDIForm.isInactive)
                {
                    btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = false;
                }
                else
                {
                    SetButtonState();
                }

                if (this.IsChartMode)
                {
                    btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = btnSave.Enabled = btnCancel.Enabled = false;
                }
                
                isLoading = false;
                this.IsPatientAware = true;
                base.Show();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public override void SearchDisplay(bool RefreshDisplay, params object[] arguments)
        {
            string METHOD_NAME = "SearchDisplay()";
            try
            {
                if (arguments.Length != 0)
                {
                    MainSDIForm.DisplayLoadedPatient(Convert.ToInt32(arguments[0]));
                }
                if (RefreshDisplay)
                {
                    RefreshScreen();
                }
                else
                {
                    Display(new object[0]);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception e)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

        public override void RefreshScreen()
		{
			string METHOD_NAME = "RefreshScreen";
			try
			{
                if (!base.IsLocked)
                {
                    if (IsPatientAware)
                    {
                        isLoading = true;
                        ClearDetails(); //Clear values on the forms
                        Reset();
                        InitGrid();
                        SetButtonState();
                        isLoading = false;
                    }
                    if (MainSDIForm.CurrentPatientID == 0)
                    {
                        pnlDetails.Enabled = false;
                        pnlNewEditDelete.Enabled = false;
                        pnlGrid.Enabled = false;
                    }
                    else
                    {
                        this.PatientID = MainSDIForm.CurrentPatientID;
                        pnlDetails.Enabled = true;
                        pnlNewEditDelete.Enabled = true;
                        pnlGrid.Enabled = true;
                        SetButtonState();
                        if (this.IsChartMode)
                        {
                            btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = btnSave.Enabled = btnCancel.Enabled = false;
                        }
                    }
                }
				base.RefreshScreen();
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch(Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

        private void btnClose_Click(object sender, EventArgs e)
        {
            String METHOD_NAME = "btnClose_Click";
         
            try
            {
                if (currentMode != modes.noneMode)
                {
                    if (this.dsOtherResults.HasChanges())
                        this.dsOtherResults.RejectChanges();
                    dsTestResults.RejectChanges();

                    if (currentMode == HealthScreen.modes.newMode && this.grdDetails.DataRows.Count > 0)
                    {
                        grdDetails.SelectedRows.Clear();
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[0]);
                        currentRowNumber = 0;
                        dteScreeningDate.Value = MainSDIForm.CurrentDate;
                    }
                    
                    if (this.grdDetails.DataRows.Count > 0 && currentRowNumber > -1)
                    {
                        dteScreeningDate.Value = Convert.ToDateTime(grdDetails.DataRows[currentRowNumber].Cells[2].Value.ToString());
                        cboHIV.SelectedValue = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[7].Value;
                        cboHepC.SelectedValue = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[13].Value;
                        cboPregnancy.SelectedValue = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[9].Value;
                        cboRPR.SelectedValue = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[16].Value;
                        cboTB.SelectedValue = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[8].Value;
                        cboCovidVaccine.SelectedValue = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[19].Value;
                        txtBPMax.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[5].Value.ToString();
                        txtBPMin.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[6].Value.ToString();
                        txtPulseRate.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[3].Value.ToString();
                        txtRespiratory.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[4].Value.ToString();
                        txtO2Level.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[14].Value.ToString();
                        txtBodyTemperature.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[15].Value.ToString();
                        txtComments.Text = ((Xceed.Grid.CellRow)grdDetails.DataRows[currentRowNumber]).Cells[10].Value.ToString();

                        String HeightField = this.dsTestResults.Tables[0].Rows[currentRowNumber]["height"].ToString();
                        String WeightField = this.dsTestResults.Tables[0].Rows[currentRowNumber]["weight"].ToString();
                        if (HeightField.Length > 0)
                        {
                            txtHeightFt.Text = (Math.Floor(Convert.ToInt32(HeightField) / 12.0)).ToString();
                            txtHeightIn.Text = ((Convert.ToInt32(HeightField)) % 12).ToString();
                        }
                        else
                        {
                            txtHeightFt.Text = "";
                            txtHeightIn.Text = "";
                        }
                        if (WeightField.Length > 0)
                        {
                            txtWeight.Text = (Convert.ToInt32(WeightField)).ToString();
                        }
                        else
                        {
                            txtWeight.Text = "";
                        }
                        BMI_Leave(sender, e);

                    }
                    else
                        dteScreeningDate.Value = MainSDIForm.CurrentDate;
                    Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                    lblRequired.Visible = false;
                    currentMode = HealthScreen.modes.noneMode;
                    SetButtonState();
                }
                else
                {
                    if (base.Tag.ToString() != null)
                        this.Close(base.Tag.ToString());
                    else
                        base.ParentForm.Close();
                }
                if (this.IsLocked)
                    MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                return;
            }
            catch(Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch(Exception e1)
			{
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e1));
			}
            finally
            {
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
                currentMode = HealthScreen.modes.noneMode;
                grdDetails.Enabled = true;
            }
        }

        private void SetButtonState()
        {
            String METHOD_NAME = "SetButtonState";
            try
            {
                if (MainSDIForm.CanEditInactive())
                {
                    if (currentMode == HealthScreen.modes.noneMode)
                    {
                        if (mbHasAddPermission && !this.LoadedForBatchSigning)
                            this.btnNew.Enabled = true;
                        else
                            btnNew.Enabled = false;

                        if (this.grdDetails.DataRows.Count > 0)
                        {
                            btnEdit.Enabled = (grdDetails.SelectedRows.Count > 0 && mbHasEditPermission && !this.LoadedForBatchSigning);
                            btnDelete.Enabled = (grdDetails.SelectedRows.Count > 0 && mbHasDeletePermission && !this.LoadedForBatchSigning);
                        }
                        else
                        {
                            this.btnEdit.Enabled = false;
                            this.btnDelete.Enabled = false;
                        }
                        btnCancel.Text = "&Close";
                        if (this.Parent.GetType().Assembly.FullName != "ActiproSoftware.DockableWindow, Version=2.0.207.0, Culture=neutral, PublicKeyToken=59388ae2d274679d")
                        {
                            btnCancel.Enabled = false;
                        }
                        this.btnSave.Visible = false;
                        grdOtherResults.Enabled = false;
                    }
                    else
                    {
                        this.btnNew.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnCancel.Text = "&Cancel";
                        this.btnCancel.Enabled = true;
                        this.btnSave.Visible = true;
                        grdOtherResults.Enabled = true;
                    }
                }
                else
                {
                    this.btnNew.Enabled = false;
                    this.btnEdit.Enabled = false;
                    this.btnDelete.Enabled = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        protected void ClearDetails()
        {
            string METHOD_NAME = "ClearDetails";

            try
            {
                
                // Clear Text boxes
                this.txtBPMax.Text = "0";
                this.txtBPMin.Text = "0";
                this.txtComments.Text = "";
                this.txtPulseRate.Text = "0";
                this.txtRespiratory.Text = "0";
                this.txtO2Level.Text = "0";
                this.txtBodyTemperature.Text = "0";
                this.txtHeightFt.Text = "";               
                this.txtHeightIn.Text = "";
                this.txtWeight.Text = "";
                this.txtBMI.Text = "";
                
                // Clear Combos
                this.cboHIV.SelectedIndex = -1;
                this.cboHepC.SelectedIndex = -1;
                this.cboPregnancy.SelectedIndex = -1;
                this.cboTB.SelectedIndex = -1;
                this.cboRPR.SelectedIndex = -1;
                this.cboCovidVaccine.SelectedIndex = -1;
                // Set screening date to today's date
                this.dteScreeningDate.Value = MainSDIForm.CurrentDate;
                // Clear Grids
                this.grdOtherResults.DataRows.Clear();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }


        private void InitForm(Object[] arguments)
        {
            String METHOD_NAME = "InitForm()";
            try
            {
                btnPrint.Visible = false;
                this.MainSDIForm.AcceptButton = this.btnSave;
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, true);
                groupByRow1.Visible = false;
                currentMode = HealthScreen.modes.noneMode;
                if (!MainSDIForm.isInactive)
                {
                    SetButtonState();
                }
                _hasEditSigningPermission = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 52);

                this.cellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
                InitCellImageViewer();

                columnInfo = new ColumnInfo[15];
                columnManagerRow = new Xceed.Grid.ColumnManagerRow();

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }


        #region Windows Form Designer generated code

		protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnPrint;
        protected Tortara.Framework.Controls.NButton btnDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NLabel lblVitals;
		private Tortara.Framework.Controls.NLabel lblHeight;
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NLabel lblLbs;
		private Tortara.Framework.Controls.NLabel lblFt;
		private Tortara.Framework.Controls.NNumericTextBox txtBMI;
		private Tortara.Framework.Controls.NLabel lblWeight;
		private Tortara.Framework.Controls.NNumericTextBox txtWeight;
		private Tortara.Framework.Controls.NNumericTextBox txtHeightFt;
        private Tortara.Framework.Controls.NLabel lblBMI;
		private Tortara.Framework.Controls.NLabel lblSeparator;
		private Tortara.Framework.Controls.NNumericTextBox txtBPMax;
		private Tortara.Framework.Controls.NLabel lblBP;
		private Tortara.Framework.Controls.NNumericTextBox txtBPMin;
		private Tortara.Framework.Controls.NNumericTextBox txtRespiratory;
		private Tortara.Framework.Controls.NLabel lblRPM;
		private Tortara.Framework.Controls.NNumericTextBox txtPulseRate;
		private Tortara.Framework.Controls.NLabel lblBPM;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBasePatientID;
		private Tortara.Framework.Controls.NLabel lblIn;
		protected Tortara.Framework.Controls.NPanel pnlTop;
		protected Tortara.Framework.Controls.NCheckBox chkShowGroupByRow;
		private Tortara.Framework.Controls.NNumericTextBox txtHeightIn;
		private Tortara.Framework.Controls.NStandardCombo cboHepC;
		private Tortara.Framework.Controls.NLabel lblHepC;
		private Tortara.Framework.Controls.NNumericTextBox txtBodyTemperature;
		private Tortara.Framework.Controls.NLabel lblBodyTemperature;
		private Tortara.Framework.Controls.NNumericTextBox txtO2Level;
		private Tortara.Framework.Controls.NLabel lblO2Level;
		private Tortara.Framework.Controls.NLabel lblRPR;
		private Tortara.Framework.Controls.NStandardCombo cboRPR;
        private NSimpleTextBox txtComments;
        private NLabel lblAdditionalComments;
        private NLabel lblScreeningDate;
        private NJanusCalendar dteScreeningDate;
        private NGroupBox grpVitals;
        private NLabel lblOtherResults;
        private NStandardCombo cboPregnancy;
        private NStandardCombo cboTB;
        private NStandardCombo cboHIV;
        private NLabel lblPregnancy;
        private NLabel lblTB;
        private NLabel lblHIV;
		protected Tortara.Framework.Controls.NButton btnDeleteCurrent;
        protected Tortara.Framework.Controls.NButton btnEditCurrent;
        protected NButton btnAddNew;
        private NGrid grdDetails;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NGrid grdOtherResults;
        private Xceed.Grid.DataRow dataRowTemplate3;
        private Xceed.Grid.GroupByRow groupByRow3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow3;
        private System.ComponentModel.IContainer components;

        private NLabel nCovidVaccinated;
        private NStandardCombo cboCovidVaccine;

        #endregion
	}
}
