/*
 * Shows the result of a dosing visit and, optionally, an undo of it. Display copies its arguments
 * into fields, then LoadInitialValues sums the non-skipped doses into the labels and hands the
 * collection, drug and dose type IDs, and phase type to DosingSummaryCtrl. After that ShowDialog
 * blocks. Each button handler sets ButtonPressed before Close, and Display returns that value.
 * Undo opens UndoDose with the dose's payment information and returns Abort when that form reports
 * OK. Display must run before either handler, because only Display sets MainSDIForm and dose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Controls; 
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Report;
using Tortara.Framework.Common.Forms;

using Solsalio.Controls;

using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;


namespace Solsalio.Client
{
    /// <summary>
    /// Modal confirmation shown after dosing. The caller reads the outcome from Display: OK for a
    /// plain close, Abort when a dose was undone, and DialogResult.None if the form closes any
    /// other way.
    /// </summary>
    public class DoseSuccess : Form
	{
        /// <summary>
        /// Set only by Display. LoadInitialValues and btnUndo_Click both dereference it.
        /// </summary>
        private MainForm _mainForm;
        protected MainForm MainSDIForm { get => _mainForm; set => _mainForm = value; }


        /// <summary>
        /// Pushed onto error call stacks, or used to wrap errors, by every handler here.
        /// </summary>
        private string CLASS_NAME = "DoseSuccess";

		private int				iDrugTypeID;
		private int				iDoseTypeID;
        private string			sDrugTypeDesc = "";
        private string			sDoseTypeDesc = "";
		private DialogResult	drButtonPressed;
        /// <summary>
        /// Display replaces this with the caller's collection, so the empty instance is only what
        /// the form holds before Display runs.
        /// </summary>
        private SingleDoseCollection   singleDoseCollection = new SingleDoseCollection();
        /// <summary>
        /// Null until Display runs. LoadInitialValues reads doseInfo from it, and btnUndo_Click
        /// reads paymentInfo from it.
        /// </summary>
        private Dose            dose;

    private Tortara.Framework.Controls.NGroupBox grpDoseInformation;
    private Tortara.Framework.Controls.NLabel lblDoseAmountsDiffer;
    private Tortara.Framework.Controls.NLabel nLabel3;
    private Tortara.Framework.Controls.NLabel nLabel2;
    private Tortara.Framework.Controls.NLabel lblTotalTO;
    private Tortara.Framework.Controls.NLabel lblTotalMgs;
    private Tortara.Framework.Controls.NButton btnOK;
    private Tortara.Framework.Controls.NButton btnUndo;
    private DosingSummaryCtrl ctrlDosingSummary;
    private Tortara.Framework.Controls.NLabel lblWindowMgsGiven;
    private Tortara.Framework.Controls.NLabel nLabel4;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

		public DoseSuccess()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

        public DialogResult Display(SdiForm	SdiForm,
                                    SingleDoseCollection pSingleDoseCollection,
                                    string pDrugTypeDesc, 
                                    string pDoseTypeDesc,
                                    int pDrugTypeID,
                                    int pDoseTypeID,
                                    Dose pDose
                                   )
		{
            string sSubName = "Display";
			try
			{
				// SdiForm must be a MainForm. Any other type fails the cast, and the error is
				// rethrown as a TortaraException.
				MainSDIForm	 			= (MainForm)SdiForm;

                // The caller's collection is stored as given, and the summary control later
                // receives the same collection.
                singleDoseCollection    = pSingleDoseCollection;

				sDrugTypeDesc = pDrugTypeDesc;
				sDoseTypeDesc = pDoseTypeDesc;
				iDrugTypeID = pDrugTypeID;
				iDoseTypeID = pDoseTypeID;
                dose = pDose;

                // Runs before ShowDialog, so the labels and summary are filled before the form
                // appears. Its errors are shown inside it and do not reach the catches below.
                LoadInitialValues();

 				// Blocks until a button handler closes the form. ButtonPressed is set before each
 				// Close.
 				this.ShowDialog();

				// Read after ShowDialog returns, so it holds whatever the last handler set before
				// Close.
				return ButtonPressed;
			}
			catch(TortaraException exc)
			{
				// Adds this method to the call stack before rethrowing, so the error shows the
				// path it took.
				exc.CallStack.Push(CLASS_NAME,sSubName);
				throw exc;
			}
			catch(Microsoft.Data.SqlClient.SqlException err)
			{
				// Database and other errors are wrapped with the class and method names for Error
				// reporting.
				throw new TortaraException("",CLASS_NAME,sSubName,err);
			}
			catch(Exception err)
			{
				throw new TortaraException("",CLASS_NAME,sSubName,err);
			}

		}

        /// <summary>
        /// Sums only doses not marked SkipDose. The total includes take-home doses, but the window
        /// figure leaves them out. Example: 40, 40 (takeout), 30 gives total 110 mgs, window 70
        /// mgs, 1 takeout bottle, and the differ warning shown.
        /// </summary>
        private void LoadInitialValues()
        {
            string sSubName = "LoadInitialValues()";

            try
            {
                double iTotalMgs = 0;
                double iWindowMgs = 0;
                int iDoseCount = 0;
                int iTotalTakeout = 0;
                int iHighDoseNumber = 0;
                // The minimum search starts at 1000, so the first counted dose number below 1000
                // replaces it.
                int iLowDoseNumber = 1000;
                double iDoseAmount = 0;
                bool bAmountsDiffer = false;
                string[] sNames;

                // Doses marked SkipDose add nothing to any total, count or dose-number range.
                foreach (SingleDose oSingleDose in singleDoseCollection)
                {
                    if (oSingleDose.SkipDose == false)
                    {

                        // The first counted dose sets the reference amount for the "differ" check.
                        // A leading amount of 0 leaves the reference unset, so that dose is never
                        // flagged as differing.
                        if (iDoseAmount == 0)
                        {
                            iDoseAmount = oSingleDose.DoseAmount;
                        }

                        iDoseCount = iDoseCount + 1;

                        iTotalMgs += oSingleDose.DoseAmount;

                        // This counts take-home doses, not their mgs; lblTotalTO shows this count.
                        if (oSingleDose.TakeOut)
                        {

                            iTotalTakeout = iTotalTakeout + 1;
                        }

                        if (oSingleDose.DoseNumber > iHighDoseNumber)
                        {
                            iHighDoseNumber = oSingleDose.DoseNumber;
                        }

                        if (oSingleDose.DoseNumber < iLowDoseNumber)
                        {
                            iLowDoseNumber = oSingleDose.DoseNumber;
                        }

                        // This is an exact double comparison. Example: 40 then 40.5 sets the flag,
                        // while 40 then 40 does not.
                        if (iDoseAmount != oSingleDose.DoseAmount)
                        {
                            bAmountsDiffer = true;
                        }

                        // Only doses given at the window go into the window figure, so it equals
                        // the total minus the take-home amounts.
                        if (!oSingleDose.TakeOut)
                        {
                            iWindowMgs += oSingleDose.DoseAmount;
                        }

                    }

                }

                // The display name needs at least one '-'. Without one, sNames[1] throws,
                // Error.Show reports it, and the labels below it stay unset. Only the first two
                // parts are used.
                sNames = MainSDIForm.CurrentPatientDisplayName.Split(new char[] { '-' });
                    
                // The group box text is appended to, not replaced, so loading the same instance
                // twice would repeat the name.
                grpDoseInformation.Text += " for " + sNames[0] + " - " + sNames[1];
                // double.ToString uses the current culture, so a total of 12.5 may show as "12,5"
                // under some cultures.
                lblTotalMgs.Text    = iTotalMgs.ToString() + " mgs";
                lblTotalTO.Text     = iTotalTakeout.ToString();
                lblWindowMgsGiven.Text = iWindowMgs.ToString() + " mgs";
                // If any of the doses were in different mg amounts then warn user
                lblDoseAmountsDiffer.Visible = bAmountsDiffer;

                // Show takeout count in red if takeout given
                if (iTotalTakeout > 0)
                {
                    // Otherwise the label keeps its designer colour, so red marks only visits with
                    // take-home bottles.
                    lblTotalTO.ForeColor = Color.Red;
                }


                // dose must not be null here, because its doseInfo phase type is passed to the
                // summary.
                ctrlDosingSummary.Display(MainSDIForm, singleDoseCollection, iDrugTypeID, iDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.inventoryDispenseCollection);
            }

            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sSubName);
                // Errors are shown here rather than rethrown, so Display still opens the dialog
                // with whatever labels were filled before the failure.
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, err));

            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, err));

            }
        }

        #region ButtonPressed
        /// <summary>
        /// Display reads this after the dialog closes. btnOK_Click and btnUndo_Click set it just
        /// before each Close.
        /// </summary>
        public DialogResult ButtonPressed
        {
            get
            {
                return drButtonPressed;
            }
            set
            {
                drButtonPressed = value;
            }
        }
        #endregion

      
        private void btnOK_Click(object sender, EventArgs e)
        {
            string sSubName = "btnOK_Click";
            try
            {

                // Set before Close so that Display, still waiting in ShowDialog, returns OK.
                ButtonPressed = DialogResult.OK;
                this.Close();
            }
            
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, err));

            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, err));

            }
        }

        #region btnUndo_Click
        private void btnUndo_Click(object sender, EventArgs e)
        {
            string sSubName = "btnUndo_Click";

            try
            {
                UndoDose undo = new UndoDose();
                // The default payment method ID comes from the user's preferences. The cast
                // requires appObject to be an App, and a failed cast is shown by the catch below.
                undo.Display(MainSDIForm, 
                       "Select Dose To Undo",
                       dose.paymentInfo,
                       ((App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultPaymentMethodID")
                       );

                // undo's ButtonPressed is still read after this Dispose call.
                undo.Dispose();


                // If OK is selected from the undo dose form then we abort and close this form
                if (undo.ButtonPressed.ToString() == "OK")
                {
                    // Abort lets the caller of Display tell an undone dose apart from a plain OK.
                    ButtonPressed = DialogResult.Abort;
                    // Closing here ends the ShowDialog call inside Display, which then returns
                    // Abort.
                    this.Close();
                }

            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, err));

            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, err));

            }
        }
        #endregion
        #region Windows.Form Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only the designer components container is released here. The base Form disposes the
			// child controls.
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
        /// Designer layout. ControlBox is false, so the title bar has no close button and the
        /// buttons are the exits. btnUndo starts hidden, and the totals labels stay blank until
        /// LoadInitialValues fills them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoseSuccess));
            this.grpDoseInformation = new Tortara.Framework.Controls.NGroupBox();
            this.lblTotalTO = new Tortara.Framework.Controls.NLabel();
            this.lblTotalMgs = new Tortara.Framework.Controls.NLabel();
            this.lblDoseAmountsDiffer = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.btnUndo = new Tortara.Framework.Controls.NButton();
            this.ctrlDosingSummary = new DosingSummaryCtrl();
            this.lblWindowMgsGiven = new Tortara.Framework.Controls.NLabel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.grpDoseInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDoseInformation
            // 
            this.grpDoseInformation.AssociatedLabel = null;
            this.grpDoseInformation.CanGrowHorizontally = false;
            this.grpDoseInformation.CanGrowVertically = false;
            this.grpDoseInformation.Controls.Add(this.lblWindowMgsGiven);
            this.grpDoseInformation.Controls.Add(this.nLabel4);
            this.grpDoseInformation.Controls.Add(this.lblTotalTO);
            this.grpDoseInformation.Controls.Add(this.lblTotalMgs);
            this.grpDoseInformation.Controls.Add(this.lblDoseAmountsDiffer);
            this.grpDoseInformation.Controls.Add(this.nLabel3);
            this.grpDoseInformation.Controls.Add(this.nLabel2);
            this.grpDoseInformation.FixedHeight = 0;
            this.grpDoseInformation.FixedWidth = 0;
            this.grpDoseInformation.HeightFactor = 1D;
            this.grpDoseInformation.Location = new System.Drawing.Point(7, 1);
            this.grpDoseInformation.Name = "grpDoseInformation";
            this.grpDoseInformation.Required = false;
            this.grpDoseInformation.Size = new System.Drawing.Size(281, 99);
            this.grpDoseInformation.TabIndex = 0;
            this.grpDoseInformation.TabStop = false;
            this.grpDoseInformation.Text = "Dose Information";
            this.grpDoseInformation.WidthFactor = 1D;
            // 
            // lblTotalTO
            // 
            this.lblTotalTO.AssociatedLabel = null;
            this.lblTotalTO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalTO.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblTotalTO.IsDataLabel = false;
            this.lblTotalTO.Location = new System.Drawing.Point(148, 62);
            this.lblTotalTO.Name = "lblTotalTO";
            this.lblTotalTO.Required = false;
            this.lblTotalTO.Size = new System.Drawing.Size(116, 16);
            this.lblTotalTO.TabIndex = 9;
            // 
            // lblTotalMgs
            // 
            this.lblTotalMgs.AssociatedLabel = null;
            this.lblTotalMgs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalMgs.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblTotalMgs.IsDataLabel = false;
            this.lblTotalMgs.Location = new System.Drawing.Point(148, 38);
            this.lblTotalMgs.Name = "lblTotalMgs";
            this.lblTotalMgs.Required = false;
            this.lblTotalMgs.Size = new System.Drawing.Size(116, 16);
            this.lblTotalMgs.TabIndex = 8;
            // 
            // lblDoseAmountsDiffer
            // 
            this.lblDoseAmountsDiffer.AssociatedLabel = null;
            this.lblDoseAmountsDiffer.AutoSize = true;
            this.lblDoseAmountsDiffer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoseAmountsDiffer.ForeColor = System.Drawing.Color.Red;
            this.lblDoseAmountsDiffer.IsDataLabel = false;
            this.lblDoseAmountsDiffer.Location = new System.Drawing.Point(32, 82);
            this.lblDoseAmountsDiffer.Name = "lblDoseAmountsDiffer";
            this.lblDoseAmountsDiffer.Required = false;
            this.lblDoseAmountsDiffer.Size = new System.Drawing.Size(232, 13);
            this.lblDoseAmountsDiffer.TabIndex = 1;
            this.lblDoseAmountsDiffer.Text = "Not all doses given were the same mgs.";
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(6, 64);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(112, 13);
            this.nLabel3.TabIndex = 2;
            this.nLabel3.Text = "Total Takeout Bottles:";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(6, 40);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(88, 13);
            this.nLabel2.TabIndex = 1;
            this.nLabel2.Text = "Total Mgs Given:";
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(213, 398);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.AssociatedLabel = null;
            this.btnUndo.AssociatedMenuName = null;
            this.btnUndo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUndo.Location = new System.Drawing.Point(7, 398);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Required = false;
            this.btnUndo.Size = new System.Drawing.Size(75, 23);
            this.btnUndo.TabIndex = 2;
            this.btnUndo.Text = "&Undo";
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Visible = false;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // ctrlDosingSummary
            // 
            this.ctrlDosingSummary.BackColor = System.Drawing.Color.Transparent;
            this.ctrlDosingSummary.Location = new System.Drawing.Point(4, 100);
            this.ctrlDosingSummary.Name = "ctrlDosingSummary";
            this.ctrlDosingSummary.Size = new System.Drawing.Size(288, 299);
            this.ctrlDosingSummary.TabIndex = 3;
            // 
            // lblWindowMgsGiven
            // 
            this.lblWindowMgsGiven.AssociatedLabel = null;
            this.lblWindowMgsGiven.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowMgsGiven.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblWindowMgsGiven.IsDataLabel = false;
            this.lblWindowMgsGiven.Location = new System.Drawing.Point(148, 14);
            this.lblWindowMgsGiven.Name = "lblWindowMgsGiven";
            this.lblWindowMgsGiven.Required = false;
            this.lblWindowMgsGiven.Size = new System.Drawing.Size(116, 16);
            this.lblWindowMgsGiven.TabIndex = 11;
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(6, 16);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(103, 13);
            this.nLabel4.TabIndex = 10;
            this.nLabel4.Text = "Window Mgs Given:";
            // 
            // DoseSuccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(296, 426);
            this.Controls.Add(this.ctrlDosingSummary);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpDoseInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DoseSuccess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Patient Dose Completed Successfully";
            this.ControlBox = false;
            this.grpDoseInformation.ResumeLayout(false);
            this.grpDoseInformation.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
