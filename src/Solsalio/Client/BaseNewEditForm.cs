/*
 * Base Windows Forms class for grid-based new/edit screens that follow the main SDI window's
 * current patient and its change events. Setting one of the Is...Aware properties to true finds
 * the main form through LoadFormType and subscribes a listener to the matching event. The
 * listeners only raise refresh flags; RefreshScreen later acts on them, copying user, patient,
 * site and company from the main form and then clearing the flags. NewRow and EditRow disable the
 * main form's patient search tools and raise a document lock, and Save and Cancel re-enable the
 * tools and raise an unlock. Print loads a report definition and then its data through the remote
 * data service.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared;
using WebAPIClient = Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
	/// <summary>
	/// Most members follow one error pattern: a TortaraException gets this class and method pushed
	/// onto its CallStack, and any other exception is wrapped in a new one. Overrides rethrow,
	/// while click handlers, property setters, listeners and button-state helpers pass the error to
	/// Error.Show.
	/// </summary>
	public class BaseNewEditForm : BaseEditForm, ISolsalioForm
	{

        /// <summary>
        /// Pushed as the first entry onto every TortaraException call stack raised here.
        /// </summary>
        private const string CLASS_NAME = "BaseNewEditForm";

		/// <summary>
		/// Arguments for the report data procedure. retrieveReportData does nothing while this is
		/// null, so a subclass must fill it before printing.
		/// </summary>
		protected object[] _param;
		/// <summary>
		/// Backing store for PatientID. It is only written through the PatientID setter, which also
		/// updates the text box.
		/// </summary>
		private int _patientID;
		/// <summary>
		/// Cached main window. It is filled lazily by LoadFormType through the MainSDIForm setter.
		/// </summary>
		private MainForm _mainForm;
		/// <summary>
		/// Filled by retrieveReportDefinition. The proc_name column of its first table's first row
		/// names the procedure that retrieveReportData runs.
		/// </summary>
		protected DataSet dsReportDefinition;
		/// <summary>
		/// Result of the report data procedure. It keeps its previous value when retrieveReportData
		/// skips the call.
		/// </summary>
		protected DataSet dsReportData;
		/// <summary>
		/// Set by LoadFormType to ModalPopUpDialog when the parent form is a PopupDialog, and to
		/// IsFullFormWithinBrowser otherwise.
		/// </summary>
		private displayModes displayMode;
		/// <summary>
		/// True once the form has subscribed to the main form's PatientChanged event. The three
		/// flags below do the same for dose info, inventory and payment info.
		/// </summary>
		private bool _isPatientAware;
		private bool _isDoseInfoAware;
		private bool _isInventoryAware;
		private bool _isPaymentInfoAware;
		/// <summary>
		/// Raised by the change listeners and cleared by RefreshScreen, but only for the kinds the
		/// form is aware of.
		/// </summary>
		private bool _needsPatientRefresh;
		private bool _needsDoseInfoRefresh;
		private bool _needsInventoryRefresh;
		private bool _needsPaymentInfoRefresh;

		#region Properties

		/// <summary>
		/// The setter mirrors the value into txtBasePatientID, so 42 shows as "42". The getter
		/// never reads the text box back, so editing the box does not change this value.
		/// </summary>
		public int PatientID
		{
			get
			{
				return _patientID;
			}
			set
			{
				_patientID = value;
				txtBasePatientID.Text = value.ToString();
			}
		}

        /// <summary>
        /// Resolved on first read outside the designer. In DesignMode it stays null unless set
        /// explicitly. If ParentForm is null, the GetType call inside LoadFormType fails and the
        /// read throws a TortaraException.
        /// </summary>
        public virtual MainForm MainSDIForm
        {
            get
            {
                if (_mainForm == null && !DesignMode)
                {
                    //Retrieve the Form type
                    LoadFormType();
                }
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }

		#endregion

		#region Methods

		/// <summary>
		/// Runs the base initialization first and then, for patient-aware forms, loads the current
		/// patient ID and display name from the main form.
		/// </summary>
		protected override void InitForm()
		{

			string methodName = "InitForm()";

			try
			{
				
				// Call the base method
				base.InitForm();

				//load the standard properties
				if(IsPatientAware)
				{
					PatientID = MainSDIForm.CurrentPatientID;
					lblPatientInfo.Text = MainSDIForm.CurrentPatientDisplayName;
					// A current patient ID of 0 disables pnlNewEditDelete, so its buttons cannot
					// start a new row or an edit until RefreshScreen sees a non-zero ID.
					if(MainSDIForm.CurrentPatientID == 0)
					{
						pnlNewEditDelete.Enabled = false;
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}

		/// <summary>
		/// Applies the inactive-patient rule to every top-level control. Errors are shown here
		/// rather than rethrown, so a failure does not abort the RetrieveData call that invoked it.
		/// </summary>
		private void ButtonStateSetting()
		{
			const string methodName = "ButtonStateSetting()";

			try
			{
				foreach (Control childControl in Controls)
				{
					SetInactivePatientButtonState (childControl);
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		/// <summary>
		/// Virtual entry point used by ButtonStateSetting. A subclass can override it and call the
		/// two-argument overload with false to keep its buttons enabled.
		/// </summary>
		protected virtual void SetInactivePatientButtonState(Control control)
		{
			SetInactivePatientButtonState(control, true);
		}

		/// <summary>
		/// Recursively walks the descendants of control; the control passed in is not itself
		/// examined. The method only ever sets Enabled to false, so it never re-enables a button
		/// that some other code disabled.
		/// </summary>
		protected void SetInactivePatientButtonState(Control control, bool disableForInactivePatients)
		{
			const string methodName = "SetInactivePatientButtonState()";

			try
			{
				if(control.HasChildren)
				{
					foreach (Control childControl in control.Controls)
					{
						if (childControl is NButton)
						{
							NButton childButton = (NButton) childControl;
							// Only New, Delete, Edit and Cancel buttons are affected. Buttons with
							// any other function, such as Save or Print, are left untouched.
							if(childButton.ButtonFunction == NButton.ButtonType.New || 
								childButton.ButtonFunction == NButton.ButtonType.Delete || 
								childButton.ButtonFunction == NButton.ButtonType.Edit || 
								childButton.ButtonFunction == NButton.ButtonType.Delete || 
								childButton.ButtonFunction == NButton.ButtonType.Cancel)
							{
								// All three conditions must hold: the main form reports an
								// inactive patient, the caller asked for disabling, and the form
								// is patient-aware.
								if (MainSDIForm.isInactive && disableForInactivePatients && this.IsPatientAware)
								{
									childButton.Enabled = false;
								}
							}
						}
						
						// Recurses into every child, buttons included, so buttons inside nested
						// panels at any depth are reached.
						this.SetInactivePatientButtonState(childControl, disableForInactivePatients);
					}
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		public BaseNewEditForm()
		{
		}

		/// <summary>
		/// Does nothing while the form is locked for an edit or when NeedsRefreshing is false. A
		/// pending change is therefore applied on the first call after the lock is released.
		/// </summary>
		public override void RefreshScreen()
		{

			string methodName = "RefreshScreen()";

			try
			{

				if(!IsLocked && NeedsRefreshing)
				{
					// Both branches copy the same values. The casts to App throw if appObject
					// holds another type, and that error comes back wrapped.
					if(IsPatientAware && IsSingleInstance)
					{
                            this.UserID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;
                            this.PatientID = MainSDIForm.CurrentPatientID;
                            this.SiteID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID;
                            this.CompanyID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CompanyID;
						lblPatientInfo.Text = MainSDIForm.CurrentPatientDisplayName;
					}
					else if(IsPatientAware && !IsSingleInstance)
					{
                        this.UserID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;
                        this.PatientID = MainSDIForm.CurrentPatientID;
                        this.SiteID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID;
                        this.CompanyID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CompanyID;
						lblPatientInfo.Text = MainSDIForm.CurrentPatientDisplayName;
					}

					// Button state is set before the flags are cleared and before the panel
					// enabling below, so the panel rule has the final say over the buttons it
					// contains.
					SetButtonState();
					
					// Make sure that we clear the refresh flags
					NeedsRefreshing = false;
					// Only the flags of kinds this form is aware of are cleared; a flag set
					// externally for another kind stays raised.
					if(IsPatientAware)
					{
						NeedsPatientRefresh = false;
					}
					if(IsDoseInfoAware)
					{
						NeedsDoseInfoRefresh = false;
					}
					if(IsInventoryAware)
					{
						NeedsInventoryRefresh = false;
					}
					if (this.IsPaymentInfoAware)
					{
						NeedsPaymentInfoRefresh = false;
					}

					// Same zero-patient rule as InitForm. A form that is not patient-aware always
					// lands in the else branch and gets both panels enabled.
					if (MainSDIForm.CurrentPatientID == 0 && IsPatientAware)
					{
						pnlNewEditDelete.Enabled = false;
					}
					else
					{
						pnlGrid.Enabled = true;
						pnlNewEditDelete.Enabled = true;
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}
		
		// Override the default
		protected override void RetrieveData()
		{
			const string methodName = "RetrieveData()";

			try
			{
				base.RetrieveData();
				InitGrid();
				ButtonStateSetting();
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}

		// Override the default
		protected override void RetrieveData (params object[] parameters)
		{
			const string methodName = "RetrieveData(object[] parameters)";

			try
			{
				base.RetrieveData(parameters);
				InitGrid();
				ButtonStateSetting();
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}

		// Override the default
		protected override void RetrieveData (params SqlParameter[] parameters)
		{
			const string methodName = "RetrieveData(SqlParameter[] parameters)";

			try
			{
				base.RetrieveData(parameters);
				InitGrid();
				ButtonStateSetting();
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}

		// These should be implemented in each child form, if needed
		public virtual bool IsPatientAware
		{
			get
			{
				return _isPatientAware;
			}
			// Storing true subscribes PatientChangedListener to the main form's PatientChanged
			// event. Each true assignment adds one more subscription, and storing false keeps the
			// flag but does not unsubscribe. Errors are shown, not thrown, so the flag may already
			// be stored when subscription fails.
			set
			{
				string methodName = "IsPatientAware";
            
				try
				{
					_isPatientAware = value;
					if(value)
					{
						//Retrieve the Form type
						if (this.MainSDIForm == null)
						{
							LoadFormType();
						}
						this.MainSDIForm.PatientChanged += new EventHandler(this.PatientChangedListener);
					}
				}
				catch(TortaraException err)
				{
					err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
					Error.Show(err);
				}
				catch(SqlException err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
				catch (Exception err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
			}
		}

		/// <summary>
		/// Same subscribe-on-true pattern as IsPatientAware, for the main form's DoseInfoChanged
		/// event.
		/// </summary>
		public virtual bool IsDoseInfoAware
		{
			get
			{
				return _isDoseInfoAware;
			}
			set
			{
				string methodName = "set_IsDoseInfoAware";
            
				try
				{
					_isDoseInfoAware = value;
					if(value)
					{
						//Retrieve the Form type
						if (this.MainSDIForm == null)
						{
							LoadFormType();
						}
						this.MainSDIForm.DoseInfoChanged += new EventHandler(this.DoseInfoChangedListener);
					}
				}
				catch(TortaraException err)
				{
					err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
					Error.Show(err);
				}
				catch(SqlException err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
				catch (Exception err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
			}
		}

		/// <summary>
		/// Same subscribe-on-true pattern, for the main form's InventoryChanged event.
		/// </summary>
		public virtual bool IsInventoryAware
		{
			get
			{
				return _isInventoryAware;
			}
			set
			{
				string methodName = "set_IsInventoryAware";
            
				try
				{
					_isInventoryAware = value;
					if(value)
					{
						//Retrieve the Form type
						if (this.MainSDIForm == null)
						{
							LoadFormType();
						}
						this.MainSDIForm.InventoryChanged += new EventHandler(this.InventoryChangedListener);
					}
				}
				catch(TortaraException err)
				{
					err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
					Error.Show(err);
				}
				catch(SqlException err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
				catch (Exception err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
			}
		}

		/// <summary>
		/// Same subscribe-on-true pattern, for the main form's PaymentInfoChanged event.
		/// </summary>
		public virtual bool IsPaymentInfoAware
		{
			get
			{
				return _isPaymentInfoAware;
			}
			set
			{
				string methodName = "set_IsPaymentInfoAware";
            
				try
				{
					_isPaymentInfoAware = value;
					if(value)
					{
						//Retrieve the Form type
						if (this.MainSDIForm == null)
						{
							LoadFormType();
						}
						
						this.MainSDIForm.PaymentInfoChanged += new EventHandler(this.PaymentInfoChangedListener);
					}
				}
				catch(TortaraException err)
				{
					err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
					Error.Show(err);
				}
				catch(SqlException err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
				catch (Exception err)
				{
					Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
				}
			}
		}

		/// <summary>
		/// Plain public flags, readable and settable by other code. RefreshScreen clears them but
		/// does not otherwise act on them here.
		/// </summary>
		public bool NeedsPatientRefresh
		{
			get
			{
				return _needsPatientRefresh;
			}
			set
			{
				_needsPatientRefresh = value;
			}
		}

		public bool NeedsDoseInfoRefresh
		{
			get
			{
				return _needsDoseInfoRefresh;
			}
			set
			{
				_needsDoseInfoRefresh = value;
			}
		}

		public bool NeedsInventoryRefresh
		{
			get
			{
				return _needsInventoryRefresh;
			}
			set
			{
				_needsInventoryRefresh = value;
			}
		}

		public bool NeedsPaymentInfoRefresh
		{
			get
			{
				return _needsPaymentInfoRefresh;
			}
			set
			{
				_needsPaymentInfoRefresh = value;
			}
		}

		/// <summary>
		/// The only listener that also sets NeedsRefreshing, which is the gate RefreshScreen
		/// checks. A patient change is therefore the only event here that makes the next
		/// RefreshScreen call do work.
		/// </summary>
		protected virtual void PatientChangedListener(object sender, EventArgs e)
		{
			string methodName = "PatientChangedListener()";

			try
			{
				NeedsPatientRefresh = true;
					NeedsRefreshing = true;
            }
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		/// <summary>
		/// Raises only its own flag. A dose change alone does not open RefreshScreen's
		/// NeedsRefreshing gate; a subclass override must set that flag if it needs one.
		/// </summary>
		protected virtual void DoseInfoChangedListener(object sender, EventArgs e)
		{
			string methodName = "DoseInfoChangedListener()";

			try
			{
				NeedsDoseInfoRefresh = true;
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		/// <summary>
		/// Raises only NeedsInventoryRefresh and leaves NeedsRefreshing unchanged.
		/// </summary>
		protected virtual void InventoryChangedListener(object sender, EventArgs e)
		{
			string methodName = "InventoryChangedListener()";

			try
			{
				NeedsInventoryRefresh = true;
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		/// <summary>
		/// Raises only NeedsPaymentInfoRefresh and leaves NeedsRefreshing unchanged.
		/// </summary>
		protected virtual void PaymentInfoChangedListener(object sender, EventArgs e)
		{
			string methodName = "PaymentInfoChangedListener()";

			try
			{
				NeedsPaymentInfoRefresh = true;
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		/// <summary>
		/// Finds the main window from the hosting form and records the display mode.
		/// </summary>
		private void LoadFormType()
		{
			string methodName = "LoadFormType()";

			try
			{
				// The check compares exact types, so a parent derived from PopupDialog takes the
				// else branch. That branch uses this form's own SdiParent.
				if(typeof(PopupDialog) == this.ParentForm.GetType())
				{
					PopupDialog popup = (PopupDialog)this.ParentForm;
					// The cast throws if the SDI parent is not a MainForm, and that error comes
					// back as a TortaraException.
					this.MainSDIForm = (MainForm)(popup.SdiParent);
					this.displayMode = displayModes.ModalPopUpDialog;
				}
				else
				{
					this.MainSDIForm = (MainForm)(this.SdiParent);
					this.displayMode = displayModes.IsFullFormWithinBrowser;
				}            
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}

		#endregion
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Designer setup that hides lblPatientInfo and the grid's row selector pane. Layout is
		/// suspended around the changes and resumed afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPatientInfo
			// 
			this.lblPatientInfo.Visible = false;
			// 
			// grdDetails
			// 
			this.grdDetails.RowSelectorPane.Visible = false;
			// 
			// BaseNewEditForm
			// 
			this.Name = "BaseNewEditForm";
			this.pnlEnterCancel.ResumeLayout(false);
			this.pnlNewEditDelete.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion		

		#region New event handler for new and edit

		/// <summary>
		/// Calls base.NewRow first and then writes PatientID back into txtBasePatientID, so the new
		/// row carries the current patient.
		/// </summary>
		protected override void NewRow() 
		{
			string methodName = "NewRow";

			try
			{
				base.NewRow();
				txtBasePatientID.Text = PatientID.ToString();

				// This stays null for forms that are not patient-aware, and nothing is locked or
				// disabled then.
				LockDocEventArgs LockDocEventArgs = null;
				if(IsPatientAware)
				{
					// The lock key is the display name up to the first '-'. For example, "AB-12"
					// gives "AB", and a name with no '-' is used whole.
					LockDocEventArgs = 
						new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], MainSDIForm.CurrentPatientID);
					// The patient search, refresh-list and search-by tools stay disabled until
					// Save or Cancel re-enables them.
					MainSDIForm.toolPatientSearch.Enabled = false;
					MainSDIForm.toolRefreshList.Enabled = false;
					MainSDIForm.toolSearchBy.Enabled = false;
					// Inside a PopupDialog the tools are still disabled, but no lock is raised.
					if(this.ParentForm.GetType() != typeof(PopupDialog))
					{
						MainSDIForm.OnSystemLockDoc(btnNew, LockDocEventArgs);
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}
	
		/// <summary>
		/// Runs the base save and then unlocks only when no required field was empty and the form
		/// is still locked. A failed validation therefore keeps the tools disabled and the document
		/// locked.
		/// </summary>
		protected override void btnSave_Click(object sender, EventArgs e)
		{
			string methodName = "btnSave_Click()";

			try
			{
				base.btnSave_Click(sender, e);
				if(!requiredFieldIsNull && IsLocked)
				{
					// The unlock key is the active document's text up to the first '-', which
					// matches the key shape NewRow and EditRow build from the display name.
					UnlockDocEventArgs UnlockDocEventArgs = 
						new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);
					MainSDIForm.toolPatientSearch.Enabled = true;
					MainSDIForm.toolRefreshList.Enabled = true;
					MainSDIForm.toolSearchBy.Enabled = true;
					if(this.ParentForm.GetType() != typeof(PopupDialog))
					{
						MainSDIForm.OnUnlockDoc(this, UnlockDocEventArgs);
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		#endregion

		/// <summary>
		/// Same lock sequence as NewRow, with btnEdit as the sender and no patient ID written to
		/// the text box.
		/// </summary>
		protected override void EditRow() 
		{
			string methodName = "EditRow";

			try
			{
				base.EditRow();

				LockDocEventArgs LockDocEventArgs = null;
				if(IsPatientAware)
				{
					LockDocEventArgs = 
						new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], MainSDIForm.CurrentPatientID);
					MainSDIForm.toolPatientSearch.Enabled = false;
					MainSDIForm.toolRefreshList.Enabled = false;
					MainSDIForm.toolSearchBy.Enabled = false;
					if(this.ParentForm.GetType() != typeof(PopupDialog))
					{
						MainSDIForm.OnSystemLockDoc(btnEdit, LockDocEventArgs);
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}
		
		/// <summary>
		/// Runs the base cancel and then unlocks whenever IsLocked is true. Unlike NewRow and
		/// EditRow, this does not check IsPatientAware.
		/// </summary>
		protected override void Cancel()
		{
			string methodName = "Cancel";
			
			try
			{
				base.Cancel();

				if(IsLocked)
				{
					UnlockDocEventArgs UnlockDocEventArgs = 
						new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);
					MainSDIForm.toolPatientSearch.Enabled = true;
					MainSDIForm.toolRefreshList.Enabled = true;
					MainSDIForm.toolSearchBy.Enabled = true;
					if(this.ParentForm.GetType() != typeof(PopupDialog))
					{
						MainSDIForm.OnUnlockDoc(this, UnlockDocEventArgs);
					}
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
			}
		}
		
		/// <summary>
		/// Routes through Cancel so that subclass overrides of Cancel also run. Errors are shown
		/// because this is a click handler.
		/// </summary>
		protected override void btnCancel_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnCancel_Click()";
			
			try
			{
				Cancel();   
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

		/// <summary>
		/// The order matters: retrieveReportData reads the procedure name from the definition
		/// loaded in the step before it.
		/// </summary>
		protected override void btnPrint_Click(object sender, EventArgs e)
		{
			string methodName = "btnPrint_Click()";

			try
			{
				
				retrieveReportDefinition();
				retrieveReportData();
				printReport();
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(BaseNewEditForm.CLASS_NAME, methodName);
				Error.Show(err);
			}
			catch(SqlException err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
			}
		}

        /// <summary>
        /// Does nothing when reportID is 0, leaving any earlier definition in place. Otherwise it
        /// runs report_definition_retrieve_p with the report ID. Blocking on Result waits on the
        /// calling thread, and a task failure surfaces as an AggregateException, which the general
        /// catch wraps.
        /// </summary>
        protected void retrieveReportDefinition()
        {
            string methodName = "retrieveReportDataset()";

            try
            {
                if (this.reportID != 0)
                {
                    this.dsReportDefinition = new DataSet();
                    this.dsReportDefinition = Task.Run(() => WebAPIClient.RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p",
                       false, null, this.reportID, false)).Result;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
        }

        protected void retrieveReportData()
        {
            string methodName = "retrieveReportData()";

            try
            {
                // If reportID is 0 or _param is null, the call is skipped and dsReportData keeps
                // its earlier value.
                if (reportID != 0 && this._param != null)
                {
                    this.dsReportData = new DataSet();
                    // Only runs when a report is set and _param is non-null; it reads the
                    // procedure name from the first row of dsReportDefinition's first table, so
                    // retrieveReportDefinition must have filled it first. An empty result there
                    // throws, and the error comes back wrapped in a TortaraException.
                    this.dsReportData = Task.Run(() => WebAPIClient.RemoteDataAccessServiceWrapper.GetData(this.dsReportDefinition.Tables[0].Rows[0]["proc_name"].ToString(),
                       false, _param)).Result;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
        }

        protected void printReport()
        {
            string methodName = "printReport()";

            try
            {
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
        }    

        /// <summary>
        /// Prints the report through server based reporting
        /// </summary>
        /// <param name="reportParams"></param>
        public void PrintServerBasedReport(List<ReportParameterInfo> reportParams)
        {
            string methodName = "PrintServerBasedReport()";

            try
            {
                // Does nothing when reportID is 0.
                if (this.reportID != 0)
                {
                    // The selector receives the main form, the user's UsePDFPrintForReports
                    // preference, the report ID, the constant 3 and the parameters. The using
                    // block disposes it after Print, even if Print throws.
                    using (Tortara.Framework.Report.PrintReportSelector report = new Tortara.Framework.Report.PrintReportSelector(this.MainSDIForm, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), this.reportID, 3, reportParams))
                    {
                        report.Print();
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
        } 
	}
}
