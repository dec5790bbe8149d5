/*
 * Shows a patient's referral history as a paged grid and opens one referral for detail when a row
 * is double-clicked. Display sets PatientID from its first argument, shows the form, calls
 * InitForm to map the 16 result columns and name the select procedure, then calls RetrieveData
 * with page, page size and patient id, and finally InitGrid. RetrieveData fetches a DataSet
 * through the remote data service and binds it. The double-click handler reads the hidden id of
 * the selected row and passes it to a modal referral dialog. Each method pushes its name onto a
 * TortaraException, or wraps any other exception in one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
	/// <summary>
	/// The grid, panels and paging fields used here are declared in BaseHistoryForm; this class
	/// supplies only the column map, the procedure name and the row action.
	/// </summary>
	public class MakeReferralHistory : BaseHistoryForm
	{
        #region Constants
        /// <summary>
        /// Paired with each method's METHOD_NAME to tag exceptions, so a failure records which
        /// class and method it passed through.
        /// </summary>
        const string CLASS_NAME = "MakeReferralHistory";
        #endregion

        #region Container Variables
        private System.ComponentModel.IContainer components;
        #endregion

        #region Private Variables
        private bool isLoading;
        #endregion

        #region Enumerations
        /// <summary>
        /// Each value is an index into columnInfo, so the values must stay 0 to 15 with no gaps.
        /// Adding a member means raising gridColumnCount in InitForm as well, or the new index
        /// falls outside the array.
        /// </summary>
        private enum gridColumns
        {
            colID = 0,
            colPatientID = 1,
            colReferral_agency_id = 2,
            colReferral_date = 3,
            colReferral_agency_name = 4,
            colIntake = 5,
            colPsychosocial = 6,
            colTxPlan = 7,
            colOthers = 8,
            colContactInfo = 9,
            colReferralTypeIDList = 10,
            colModifiedBy = 11,
            colReferralTypeDescriptionList = 12,
            colChangeCtr = 13,
            colReferralDirectionType = 14,
            colReferralDirectionTypeDesc = 15
        }
        #endregion

        #region Constructors
        public MakeReferralHistory()
		{
			InitializeComponent();
		}
		#endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form dispose the
        /// inherited controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Only adjusts controls inherited from the base form: it hides the splitter and row
        /// selector and hooks the double-click handler. The Suspend/Resume and BeginInit/EndInit
        /// pairs group these changes into one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons.SuspendLayout();
            this.pnlPaging.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdHistory
            // 
            this.grdHistory.FixedColumnSplitter.Visible = false;
            this.grdHistory.RowSelectorPane.Visible = false;
            this.grdHistory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdHistory_MouseDoubleClick);
            // 
            // MakeReferralHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MakeReferralHistory";
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.pnlPaging.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Event Handlers
        #endregion

        #region Public Functions
		/// <summary>
		/// Entry point when the patient id arrives as text, for example "1042", which
		/// Convert.ToInt32 turns into 1042.
		/// </summary>
		public override void Display(params string[] arguments)
        {
            const string METHOD_NAME = "Display()";

            try
            {
                // Only the first argument is read, and it is parsed as the patient id. If the
                // array is empty, or the text is not a whole number, the error is rethrown as a
                // TortaraException.
                this.PatientID = Convert.ToInt32(arguments[0]);

                base.Show();

                // InitForm must run before RetrieveData, because it sets cmdSelectProc; without it
                // RetrieveData would call with no procedure name.
                InitForm();
                isLoading = false;
                // The three values go to the procedure by position: current page, page size,
                // patient id. Their order has to match what make_referral_history_retrieve_p
                // expects.
                RetrieveData(
                    currentPage, 
                    pageSize, 
                    this.PatientID);
                InitGrid();
            }
            catch (TortaraException ne)
            {
                // Adds this frame to the exception's own call stack, so one exception carries the
                // whole path through the layers.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                // Any other exception becomes a TortaraException with an empty message and the
                // original as its inner exception, so callers catch one type only.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Same sequence as the string overload; only the way PatientID is read differs.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            const string METHOD_NAME = "Display()";

            try
            {
                // An unboxing cast, so arguments[0] has to be a boxed int. A long or a string
                // throws InvalidCastException, and that is rethrown as a TortaraException.
                this.PatientID = (int) arguments[0];

                base.Show();

                InitForm();
                isLoading = false;
                RetrieveData(
                    currentPage,
                    pageSize, 
                    this.PatientID);
                InitGrid();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }
		#endregion

        #region Private Functions
        protected override void InitForm()
        {
            const string METHOD_NAME = "InitForm()";

            try
            {
                // Visual Grid
				groupByRow1.Visible=false;
				// Marks the form as bound to a patient; the procedure is always called with a
				// patient id.
				IsPatientAware = true;

                commandObjects.cmdSelectProc = "make_referral_history_retrieve_p";

                // Must equal the number of gridColumns members, because InitForm writes an entry
                // for each of them.
                this.gridColumnCount = 16;
                this.columnInfo = new ColumnInfo[this.gridColumnCount];

                // Hidden columns are still mapped by database name so their values stay in the
                // row; LaunchReferralScreen relies on the hidden "id" cell.
                columnInfo[(int) gridColumns.colID].columnDBName = 
                    "id";
                columnInfo[(int) gridColumns.colID].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colPatientID].columnDBName = 
                    "patient_id";
                columnInfo[(int)gridColumns.colPatientID].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colReferral_agency_id].columnDBName = 
                    "referral_agency_id";
                columnInfo[(int)gridColumns.colReferral_agency_id].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colReferral_date].columnDBName = 
                    "referral_date";
                columnInfo[(int)gridColumns.colReferral_date].columnVisible = 
                    true;
                // Only three columns are visible, at display positions 0, 1 and 2: date, agency
                // name and type of referral.
                columnInfo[(int)gridColumns.colReferral_date].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colReferral_date].columnLabel = "Referral Date";

                columnInfo[(int)gridColumns.colReferral_agency_name].columnDBName = 
                    "referral_agency_name";
                columnInfo[(int)gridColumns.colReferral_agency_name].columnVisible = 
                    true;
                columnInfo[(int)gridColumns.colReferral_agency_name].columnDisplayIndex = 1;
                // Agency name and referral type each get 50 percent; the date column has no width
                // percent set here.
                columnInfo[(int)gridColumns.colReferral_agency_name].columnDisplayWidthPercent = 50;
                columnInfo[(int)gridColumns.colReferral_agency_name].columnLabel = "Agency Name";

                columnInfo[(int)gridColumns.colIntake].columnDBName = 
                    "intake";
                columnInfo[(int)gridColumns.colIntake].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colPsychosocial].columnDBName = 
                    "psychosocial";
                columnInfo[(int)gridColumns.colPsychosocial].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colTxPlan].columnDBName = 
                    "treatment_plan";
                columnInfo[(int)gridColumns.colTxPlan].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colOthers].columnDBName = 
                    "others";
                columnInfo[(int)gridColumns.colOthers].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colContactInfo].columnDBName = 
                    "contact_information";
                columnInfo[(int)gridColumns.colContactInfo].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colReferralTypeIDList].columnDBName = 
                    "referral_type_id_list";
                columnInfo[(int)gridColumns.colReferralTypeIDList].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = 
                    "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = 
                    false;

                columnInfo[(int)gridColumns.colReferralTypeDescriptionList].columnDBName = 
                    "referral_type_desc_list";
                columnInfo[(int)gridColumns.colReferralTypeDescriptionList].columnVisible = 
                    true;
                columnInfo[(int)gridColumns.colReferralTypeDescriptionList].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colReferralTypeDescriptionList].columnDisplayWidthPercent = 50;
                columnInfo[(int)gridColumns.colReferralTypeDescriptionList].columnLabel = "Type of Referral";

                columnInfo[(int)gridColumns.colChangeCtr].columnDBName = 
                    "change_ctr";
                columnInfo[(int)gridColumns.colChangeCtr].columnVisible = 
                    false;

			    columnInfo[(int)gridColumns.colReferralDirectionType].columnDBName = 
				    "referral_direction_type";
			    columnInfo[(int)gridColumns.colReferralDirectionType].columnVisible = 
				    false;

			    columnInfo[(int)gridColumns.colReferralDirectionTypeDesc].columnDBName = 
				    "referral_direction_type_desc";
			    columnInfo[(int)gridColumns.colReferralDirectionTypeDesc].columnVisible = 
				    false;

                // Runs after all 16 entries are filled, so the base class gets the complete column
                // map.
                base.InitForm();

                // Set after base.InitForm, so the close button stays hidden whatever the base set
                // up.
                this.btnClose.Visible = false;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ee;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Called with the procedure's positional parameters, for example (currentPage, pageSize,
        /// PatientID) from Display.
        /// </summary>
        protected override void RetrieveData(params object[] parameters)
        {
            const string METHOD_NAME = "RetrieveData";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Keeps the last parameter array in the inherited fields and clears the
                // SQL-parameter form, so only the positional set is stored.
                savedParameters = parameters;
                savedSQLParameters = null;

                // Runs the call on the thread pool but waits for it with .Result, so the UI thread
                // stays blocked until data arrives. An error inside GetData comes back wrapped in
                // an AggregateException and reaches the general catch, not the TortaraException
                // catch.
                this.dataSet = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                    commandObjects.cmdSelectProc, false, parameters)).Result;

                // The DataSet is bound first, then the paging controls are set from it.
                BindGrid();
                SetNavigationControls();
                this.Cursor = Cursors.Arrow;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Double-clicks with no selected row do nothing; otherwise the first selected row opens.
        /// </summary>
        private void grdHistory_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            const string METHOD_NAME = "grdHistory_MouseDoubleClick";

            try
            {
                if (this.grdHistory.SelectedRows.Count > 0)
                {
                    LaunchReferralScreen();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
		}

        private void LaunchReferralScreen()
		{
			const string METHOD_NAME = "LaunchReferralScreen";

			try
			{
				// Takes the first selected row only. The id is passed on as a string, and a null
				// cell throws here and is wrapped like any other error.
				string strID = ((Xceed.Grid.DataRow)this.grdHistory.SelectedRows[0]).Cells["id"].Value.ToString();

				// The dialog gets the patient from MainSDIForm.CurrentPatientID, not from this
				// form's PatientID, plus the referral id read above.
				MainSDIForm.ShowDialogDoc(
					"Solsalio.Client.MakeReferral", // component name
					"Referral Tracking",						 // title
					42,						// menu id
					false,					// added to the menu
					0,						// image index
					0,						// Help ID
					MainSDIForm.CurrentPatientID,
					strID);	
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}
		#endregion
	}
}
