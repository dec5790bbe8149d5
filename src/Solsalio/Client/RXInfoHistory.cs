/*
 * Shows one patient's past prescriptions in a grid, fetched page by page by a stored procedure.
 * Either Display overload sets PatientID and shows the form. It then calls InitForm, which maps 23
 * column slots to result-set columns and names the select procedure. RetrieveData then passes the
 * current page, page size and patient id to that procedure, and InitGrid runs last.
 * Double-clicking a selected row opens the prescription detail dialog for that row's id. Errors
 * are wrapped in TortaraException with this class and method recorded; only the event handler
 * shows them instead of rethrowing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xceed.Grid;

using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
	public class RXInfoHistory : BaseHistoryForm
	{
        /// <summary>
        /// Each member's numeric value is its slot in columnInfo, so the order here fixes the array
        /// layout. There are 23 members, which must equal gridColumnCount in InitForm. A new member
        /// without a matching count raises IndexOutOfRangeException when its slot is assigned.
        /// </summary>
        enum gridColumns {colID,
				colPatientID,
				colRXNumber,
                colrx_drug_type_id,
				colDrugTypeDesc, 
				colStartDate, 
				colEndDate, 
				colExpirationDate, 
				colRXName, 
				colRXStrength, 
				colTotalPills, 
				colRXInstructions, 
				colnumberOfRefills, 
				colRXDoctor,
				colFilledAt, 
				colFilledAtPhoneNumber, 
				colComment,
				colNotifyOfExpiration,
				colChangeCounter,
				colRXCurrent, 
				colRXDoctorID,
				colModifiedBy,
                colSignedStatus};

		/// <summary>
		/// Display sets this to false only after InitForm has run; nothing else in this class reads
		/// or writes it.
		/// </summary>
		private bool			isLoading;

		private System.ComponentModel.IContainer components;

		#region Class methods

		public RXInfoHistory()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Passed to every TortaraException built or extended here, together with the method name.
		/// </summary>
		private const string CLASS_NAME = "RXInfoHistory";

		/// <summary>
		/// The first argument is the patient id as text; Convert.ToInt32 throws on a value that is
		/// not numeric, and an empty array throws IndexOutOfRangeException, both rethrown as
		/// TortaraException.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string METHOD_NAME = "Display()"; 

			try
			{
                // PatientID must be set before RetrieveData, because it is the third value handed
                // to the select procedure.
                this.PatientID = Convert.ToInt32(arguments[0]);
				base.Show();
                InitForm();
				isLoading = false;
				// The values go to the procedure by position as page, page size, patient id.
				// Reordering them changes what the procedure receives.
				this.RetrieveData(this.currentPage,this.pageSize,this.PatientID);
				this.InitGrid();
			}
			catch(TortaraException ex)
			{
				// An exception that is already a TortaraException only gets this frame pushed onto
				// its CallStack. It is not wrapped a second time, so the chain gets one entry per
				// method.
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME); throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				// SQL errors are wrapped exactly like any other exception, with an empty message
				// and the original as the inner exception.
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

        public override void Display(params Object[] arguments)
        {
            string METHOD_NAME = "Display()";

            try
            {
                // This is an unboxing cast, so the first argument must be a boxed Int32. A boxed
                // long or a numeric string throws InvalidCastException, and an empty array throws
                // IndexOutOfRangeException; the general catch wraps both.
                this.PatientID = (System.Int32) arguments[0];
                base.Show();
                InitForm();
                isLoading = false;
                // Runs the same steps in the same order as the string overload; only the way the
                // patient id is read differs.
                this.RetrieveData(this.currentPage, this.pageSize, this.PatientID);
                this.InitGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		protected override void InitForm()
		{
			string METHOD_NAME = "InitForm()";

			try
			{
				this.groupByRow1.Visible=false;

                IsPatientAware = true;
                // RetrieveData reads this procedure name from commandObjects, so it must be set
                // before any data is fetched.
                commandObjects.cmdSelectProc = "rx_retrieve_prescriptions_history_p";
                
				// Must equal the number of gridColumns members (23). A smaller value makes the
				// later slots fall outside the array.
				gridColumnCount=23;
                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

				this.columnInfo[(int)gridColumns.colID].columnDBName="id";
				this.columnInfo[(int)gridColumns.colID].columnVisible = false;

				this.columnInfo[(int)gridColumns.colPatientID].columnDBName="patient_id";
				this.columnInfo[(int)gridColumns.colPatientID].columnVisible = false;

				this.columnInfo[(int)gridColumns.colRXNumber].columnDBName="prescription_number";
				this.columnInfo[(int)gridColumns.colRXNumber].columnVisible = true;
				// Visible columns are ordered by display index: RX Number 0, Rx Name 1, Drug Type
				// 2, Start 3, End 4, Exp Date 5, Doctor 6.
				this.columnInfo[(int)gridColumns.colRXNumber].columnDisplayIndex = 0;
				this.columnInfo[(int)gridColumns.colRXNumber].columnLabel="RX Number";

				this.columnInfo[(int)gridColumns.colrx_drug_type_id].columnDBName="prescription_drug_type_id";
				this.columnInfo[(int)gridColumns.colrx_drug_type_id].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDBName="drug_type_description";
				this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = true;
				this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayIndex = 2;
				this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel="Drug Type";
                // Drug Type and Rx Name each get 10 percent of the width. The remaining visible
                // columns set no width here.
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidthPercent = 10;

                this.columnInfo[(int)gridColumns.colStartDate].columnDBName="start_date";
                this.columnInfo[(int)gridColumns.colStartDate].columnVisible = true;
                this.columnInfo[(int)gridColumns.colStartDate].columnDisplayIndex = 3;
                this.columnInfo[(int)gridColumns.colStartDate].columnLabel = "Start";

				this.columnInfo[(int)gridColumns.colEndDate].columnDBName="end_date";
                this.columnInfo[(int)gridColumns.colEndDate].columnVisible = true;
                this.columnInfo[(int)gridColumns.colEndDate].columnDisplayIndex = 4;
                this.columnInfo[(int)gridColumns.colEndDate].columnLabel = "End";

				this.columnInfo[(int)gridColumns.colExpirationDate].columnDBName="expiration_date";
                this.columnInfo[(int)gridColumns.colExpirationDate].columnVisible = true;
                this.columnInfo[(int)gridColumns.colExpirationDate].columnDisplayIndex = 5;
                this.columnInfo[(int)gridColumns.colExpirationDate].columnLabel = "Exp Date";

				this.columnInfo[(int)gridColumns.colRXName].columnDBName="rx_name";
                this.columnInfo[(int)gridColumns.colRXName].columnVisible = true;
                this.columnInfo[(int)gridColumns.colRXName].columnDisplayIndex = 1;
                this.columnInfo[(int)gridColumns.colRXName].columnLabel = "Rx Name";
                this.columnInfo[(int)gridColumns.colRXName].columnDisplayWidthPercent = 10;

                this.columnInfo[(int)gridColumns.colRXStrength].columnDBName="rx_strength";
                this.columnInfo[(int)gridColumns.colRXStrength].columnVisible = false;
                // Strength gets a label but stays hidden. The label only appears if columnVisible
                // is switched to true.
                this.columnInfo[(int)gridColumns.colRXStrength].columnLabel = "Strength";

				this.columnInfo[(int)gridColumns.colTotalPills].columnDBName="total_pills";
                this.columnInfo[(int)gridColumns.colTotalPills].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colRXInstructions].columnDBName="rx_instructions";
                this.columnInfo[(int)gridColumns.colRXInstructions].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colnumberOfRefills].columnDBName="number_of_refills";
                this.columnInfo[(int)gridColumns.colnumberOfRefills].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colRXDoctor].columnDBName="rx_doctor";
				this.columnInfo[(int)gridColumns.colRXDoctor].columnVisible = true;
				this.columnInfo[(int)gridColumns.colRXDoctor].columnDisplayIndex = 6;
				this.columnInfo[(int)gridColumns.colRXDoctor].columnLabel = "Doctor";

				this.columnInfo[(int)gridColumns.colFilledAt].columnDBName="filled_at";
                this.columnInfo[(int)gridColumns.colFilledAt].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colFilledAtPhoneNumber].columnDBName="filled_at_phone_number";
                this.columnInfo[(int)gridColumns.colFilledAtPhoneNumber].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colComment].columnDBName="comment";
                this.columnInfo[(int)gridColumns.colComment].columnVisible = false;
                this.columnInfo[(int)gridColumns.colComment].columnDisplayIndex = 7;
                this.columnInfo[(int)gridColumns.colComment].columnLabel = "Comment";
                // Comment has index 7, a label and 79 percent width but is hidden, so these
                // settings only apply if it is made visible. With it shown, the three widths would
                // total 99 percent.
                this.columnInfo[(int)gridColumns.colComment].columnDisplayWidthPercent = 79;

				this.columnInfo[(int)gridColumns.colNotifyOfExpiration].columnDBName="notify_of_expiration";
                this.columnInfo[(int)gridColumns.colNotifyOfExpiration].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colChangeCounter].columnDBName="change_counter";
                this.columnInfo[(int)gridColumns.colChangeCounter].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colRXCurrent].columnDBName="rx_current";
                this.columnInfo[(int)gridColumns.colRXCurrent].columnVisible = false;
				
				this.columnInfo[(int)gridColumns.colRXDoctorID].columnDBName="rx_doctor_id";
                this.columnInfo[(int)gridColumns.colRXDoctorID].columnVisible = false;
				
                // Slots are addressed by enum value, so setting SignedStatus before ModifiedBy is
                // harmless even though the enum lists them the other way round.
                this.columnInfo[(int)gridColumns.colSignedStatus].columnDBName = "signed_status";
                this.columnInfo[(int)gridColumns.colSignedStatus].columnVisible = false;

				this.columnInfo[(int)gridColumns.colModifiedBy].columnDBName="modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;

				//// Call super Initform
				base.InitForm();
				// Set after base.InitForm returns, so the close button ends up hidden whatever the
				// base call did to it.
				this.btnClose.Visible = false;
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME); throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}
		override protected void RetrieveData(params object[] parameters)
		{
			string METHOD_NAME = "RetrieveData";

			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The parameters are saved and the SQL parameters cleared before the fetch, so
                // both reflect this call even if the fetch throws.
                this.savedParameters = parameters;
                this.savedSQLParameters = null;
                // The fetch runs on a thread-pool task and .Result blocks the UI thread until it
                // finishes. Running it through Task.Run keeps the wrapper's continuations off the
                // UI context. A failure arrives as an AggregateException, which the general catch
                // wraps.
                this.dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false, parameters)).Result;
				// Binding and navigation setup only run after the data set has been replaced, so
				// the grid and paging controls show the new page together.
				this.BindGrid();
				this.SetNavigationControls();
				this.Cursor = System.Windows.Forms.Cursors.Arrow;
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME); throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}
		#endregion

		#region Event handler methods

		private void grdHistory_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string METHOD_NAME = "grdHistory_MouseDoubleClick";

			try
			{
				// With no selected row nothing happens, so double-clicking empty grid space does
				// not open the detail dialog.
				if (this.grdHistory.SelectedRows.Count>0)
				{
					this.LaunchRxInfo();
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				// An event handler has no caller here to rethrow to, so each error is shown to the
				// user instead and the form stays open.
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,sqlex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,ex));
			}
		}
		#endregion

        #region methods
        private void LaunchRxInfo()
        {
            string METHOD_NAME = "LaunchRxInfo";

            try
            {
                // Only the first selected row is used. Its "id" cell is read as text; the cast
                // throws InvalidCastException if that row is not an Xceed DataRow, and the general
                // catch wraps it.
                string ID = ((DataRow)grdHistory.SelectedRows[0]).Cells["id"].Value.ToString();
                // The patient id passed is MainSDIForm.CurrentPatientID, not this form's PatientID
                // field. The record id is passed as an object argument after it.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.RxInfo", "Prescription Information", 18, false, 0, 0, MainSDIForm.CurrentPatientID, (System.Object)ID);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region Dispose() and InitializeComponent(; methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components is disposed only when disposing is true, meaning the call came from
                // Dispose rather than from finalization.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base form's Dispose runs for both values of disposing, so its own cleanup always
            // happens.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons.SuspendLayout();
            this.pnlPaging.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            this.grdHistory.BeginInit();
            this.dataRowTemplate1.BeginInit();
            this.columnManagerRow1.BeginInit();
            this.SuspendLayout();
            // 
            // grdHistory
            // 
            this.grdHistory.FixedColumnSplitter.Visible = false;
            this.grdHistory.RowSelectorPane.Visible = false;
            this.grdHistory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdHistory_MouseDoubleClick);
            // 
            // RXInfoHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RXInfoHistory";
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.pnlPaging.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            this.grdHistory.EndInit();
            this.dataRowTemplate1.EndInit();
            this.columnManagerRow1.EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
	}
}
