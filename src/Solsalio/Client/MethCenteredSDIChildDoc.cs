using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using  Solsalio.Common;
using Tortara.Framework.Common;

namespace Solsalio.Client{
	/// <summary>
	/// Base screen for documents shown centred in the SDI shell. It can follow patient, dose,
	/// inventory and payment changes raised by the main form, mark itself for refresh, and on
	/// refresh set its buttons from the user's permissions and the patient's active status.
	/// </summary>
	public class MethCenteredSDIChildDoc : Tortara.Framework.Forms.CenteredSdiChildDoc , ISolsalioForm {
		private string CLASS_NAME = "MethCenteredSDIChildDoc";


		#region Private attriubtes

		

		///<summary>Required designer variable.</summary>
		protected System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the enum's default until LoadFormType runs. Only LoadFormType assigns it, and it
		/// runs only when MainSDIForm is first read while _mainForm is null.
		/// </summary>
		private Tortara.Framework.Remote.Shared.Enumerators.displayModes displayMode;
		private MainForm _mainForm;
		private int _patientID;

		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// The designer creates this form, so the constructor does nothing beyond
		/// InitializeComponent.
		/// </summary>
		public MethCenteredSDIChildDoc() {
			InitializeComponent();
			
		}
		#endregion

        #region Solsalio Form Implementation


		#region Properties
		/// <summary>
		/// The patientID property provides access to the PatientID stored in the form object.
		/// </summary>
		public virtual int PatientID {
			get {
				return _patientID;
			}
			set {
				_patientID  = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The listener removals below run only while disposing. Each kind is removed only when
			// its Is*Aware flag is true, which matches the flags that added a subscription.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}

				// Each UnRegister call reads MainSDIForm, and that read can run LoadFormType if no
				// main form was resolved yet.
				if(this.IsPatientAware) {
					this.UnRegisterPatientListener();
				}
				if(this.IsPaymentInfoAware) {
					this.UnRegisterPaymentInfoListener();
				}
				if(this.IsDoseInfoAware) {
					this.UnRegisterDoseInfoListener();
				}
				if(this.IsInventoryAware) {
					this.UnRegisterInventoryListener();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The mainSDIForm property provides access to the main SDI form stored in the form object.
        /// </summary>
        public virtual MainForm MainSDIForm {
            get {
                // The designer has no SDI parent, so lookup is skipped in DesignMode. There this
                // getter returns null.
                if (!DesignMode && _mainForm == null) {
                    // LoadFormType assigns _mainForm through the setter below. If neither parent
                    // yields a MainForm, the value stays null and the lookup runs again on the
                    // next read.
                    LoadFormType();
                }
                return _mainForm;
            }
            set {
                // Assignments are ignored in DesignMode. This keeps the field null while the form
                // is being designed.
                if (!DesignMode) _mainForm  = value;
            }
        }

        #endregion

        #region IMMPatientInfoAware implementation
		// From IMMPatientInfo only
		/// <summary>
		/// This property is set to true if the screen is notified when the patient can be changed by one of the other screens.
		/// </summary>
		private bool _isPatientAware = false;
		/// <summary>
		/// This property is set to true if the screen is notified when the patient can be changed by one of the other screens.
		/// </summary>
		public virtual bool IsPatientAware  {
			get {
				return _isPatientAware;
			}
			set {
				string methodName = "IsPatientAware";
				try {
					// The flag is stored before subscribing. Exceptions from the subscription are
					// shown to the user and not rethrown, so the caller carries on.
					_isPatientAware = value;
					if(value) {
                        // Reading MainSDIForm already calls LoadFormType when _mainForm is null,
                        // so this check repeats that lookup once more.
                        if (MainSDIForm == null) { LoadFormType(); }                        
						// Setting the property to true twice adds the handler twice, and then a
						// single removal takes off only one of them.
						MainSDIForm.PatientChanged += new System.EventHandler(this.PatientChangedListener);
					} else {
                        // A newly built delegate removes the earlier one because delegate equality
                        // compares target and method, not the instance.
                        if (MainSDIForm != null) { MainSDIForm.PatientChanged -= new System.EventHandler(this.PatientChangedListener); }
					}
				} catch(TortaraException ie) {
					ie.CallStack.Push(CLASS_NAME, methodName);
					Error.Show(ie);
				} catch(Exception e) {
					Error.Show( new TortaraException("",CLASS_NAME, methodName,e));
				}
			}
		}
		/// <summary>
		/// This property is set to true if the screen is notified when the dose information is changed by one of the other screens.
		/// </summary>
		private bool _isDoseInfoAware = false;
		/// <summary>
		/// This property is set to true if the screen is notified when the dose information is changed by one of the other screens.
		/// </summary>
		public virtual bool IsDoseInfoAware  {
			get {
				return _isDoseInfoAware;
			}
			set {
				string methodName = "IsDoseInfoAware";
				try {
					// Same subscribe and unsubscribe pattern as IsPatientAware, applied to
					// DoseInfoChanged.
					_isDoseInfoAware = value;
					if(value) {
                        if (MainSDIForm == null) { LoadFormType(); }
                        MainSDIForm.DoseInfoChanged += new System.EventHandler(this.DoseInfoChangedListener);
					} else {
                        if (MainSDIForm != null) { MainSDIForm.DoseInfoChanged -= new System.EventHandler(this.DoseInfoChangedListener); }
					}
				} catch(TortaraException ie) {
					ie.CallStack.Push(CLASS_NAME, methodName);
					Error.Show(ie);
				} catch(Exception e) {
					Error.Show( new TortaraException("",CLASS_NAME, methodName,e));
				}
			}
		}
		/// <summary>
		/// This property is set to true if the screen is notified when the inventory is changed by one of the other screens.
		/// </summary>
		private bool _isInventoryAware = false;
		/// <summary>
		/// This property is set to true if the screen is notified when the inventory is changed by one of the other screens.
		/// </summary>
		public virtual bool IsInventoryAware  {
			get {
				return _isInventoryAware;
			}
			set {
				string methodName = "IsInventoryAware";
				try {
					// Same subscribe and unsubscribe pattern as IsPatientAware, applied to
					// InventoryChanged.
					_isInventoryAware = value;
					if(value) {
                        if (MainSDIForm == null) { LoadFormType(); }
                        MainSDIForm.InventoryChanged += new System.EventHandler(this.InventoryChangedListener);
					} else {
                        if (MainSDIForm != null) { MainSDIForm.InventoryChanged -= new System.EventHandler(this.InventoryChangedListener); }
					}
				} catch(TortaraException ie) {
					ie.CallStack.Push(CLASS_NAME, methodName);
					Error.Show(ie);
				} catch(Exception e) {
					Error.Show( new TortaraException("",CLASS_NAME, methodName,e));
				}
			}
		}
		/// <summary>
		/// This property is set to true if the screen is notified when the payment information is changed by one of the other screens.
		/// </summary>
		private bool _isPaymentInfoAware = false;
		/// <summary>
		/// This property is set to true if the screen is notified when the payment information is changed by one of the other screens.
		/// </summary>
		public virtual bool IsPaymentInfoAware  {
			get {
				return _isPaymentInfoAware;
			}
			set {
				string methodName = "IsPaymentInfoAware";
				try {
					// Same subscribe and unsubscribe pattern as IsPatientAware, applied to
					// PaymentInfoChanged.
					_isPaymentInfoAware = value;
					if(value) {
                        if (MainSDIForm == null) { LoadFormType(); }
                        MainSDIForm.PaymentInfoChanged += new System.EventHandler(this.PaymentInfoChangedListener);
					} else {
                        if (MainSDIForm != null) { MainSDIForm.PaymentInfoChanged -= new System.EventHandler(this.PaymentInfoChangedListener); }
					}
				} catch(TortaraException ie) {
					ie.CallStack.Push(CLASS_NAME, methodName);
					Error.Show(ie);
				} catch(Exception e) {
					Error.Show( new TortaraException("",CLASS_NAME, methodName,e));
				}
			}
		}

		#endregion

		#region IMMCommon Implentation

		/// <summary>
		/// The UnRegisterPatientListener() method provides a means to point reset the form to stop listening so that
		/// the form will no longer update itself when the Demographics of the patient have changed. This
		/// is useful because this will free up unnecessary resources in order to save room.
		/// </summary>
		public virtual void UnRegisterPatientListener() {
                // The main form is resolved through MainSDIForm and may be null, and a removal
                // with no matching handler has no effect on the event.
                if (MainSDIForm != null) { MainSDIForm.PatientChanged -= new System.EventHandler(this.PatientChangedListener); }
		}

		/// <summary>
		/// The UnRegisterPaymentInfoListener() method provides a means to point reset the form to stop listening so that
		/// the form will no longer update itself when the Payment Info of the patient have changed. This
		/// is useful because this will free up unnecessary resources in order to save room.
		/// </summary>
		public virtual void UnRegisterPaymentInfoListener() {
                if (MainSDIForm != null) { MainSDIForm.PaymentInfoChanged -= new System.EventHandler(this.PaymentInfoChangedListener); }
		}

		/// <summary>
		/// The UnRegisterDoseInfoListener() method provides a means to point reset the form to stop listening so that
		/// the form will no longer update itself when the dose information has changed. This
		/// is useful because this will free up unnecessary resources in order to save room.
		/// </summary>
		public virtual void UnRegisterDoseInfoListener() {
                if (MainSDIForm != null) { MainSDIForm.DoseInfoChanged -= new System.EventHandler(this.DoseInfoChangedListener); }
		}

		/// <summary>
		/// The UnRegisterInventoryListener() method provides a means to point reset the form to stop listening so that
		/// the form will no longer update itself when the Inventory of the Drugs that were prescribed have changed. This
		/// is useful because this will free up unnecessary resources in order to save room.
		/// </summary>
		public virtual void UnRegisterInventoryListener() {
                if (MainSDIForm != null) { MainSDIForm.InventoryChanged -= new System.EventHandler(this.InventoryChangedListener); }
		}

		/// <summary>
		/// If the patient is changed when the form is hidden, then set the property needsPatientRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		private bool _needsPatientRefresh;
		/// <summary>
		/// If the patient is changed when the form is hidden, then set the property needsPatientRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		public bool NeedsPatientRefresh {
			get {
				return _needsPatientRefresh;
			}
			set {
				// Any assignment runs the check below, true or false, including the clearing done
				// in RefreshScreen.
				_needsPatientRefresh = value;
				// The active-document check is made only when the screen sits directly under the
				// main form. For popup dialogs WasActiveAtRefresh is not touched here.
				if (this.displayMode == Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDIParentForm) {
					// The cast assumes ParentForm is a MainForm in this mode. Matching is done by
					// Name, so two open screens with the same Name would both count as active.
					if (this.ParentForm != null &&
						((MainForm)this.ParentForm).activeDoc.Name == this.Name) {
						WasActiveAtRefresh = true;
					}
				}
			}
		}
		/// <summary>
		/// If the dose information is changed when the form is hidden, then set the property needsDoseInfoRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		private bool _needsDoseInfoRefresh;
		/// <summary>
		/// If the dose information is changed when the form is hidden, then set the property needsDoseInfoRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		public bool NeedsDoseInfoRefresh {
			get {
				return _needsDoseInfoRefresh;
			}
			set {
				// Same active-document check as NeedsPatientRefresh.
				_needsDoseInfoRefresh = value;
				if (this.displayMode == Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDIParentForm) {
					if (this.ParentForm != null &&
						((MainForm)this.ParentForm).activeDoc.Name == this.Name) {
						WasActiveAtRefresh = true;
					}
				}
			}
		}
		/// <summary>
		/// If the inventory is changed when the form is hidden, then set the property needsInventoryRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		private bool _needsInventoryRefresh;
		/// <summary>
		/// If the inventory is changed when the form is hidden, then set the property needsInventoryRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		public bool NeedsInventoryRefresh {
			get {
				return _needsInventoryRefresh;
			}
			set {
				// Same active-document check as NeedsPatientRefresh.
				_needsInventoryRefresh = value;
				if (this.displayMode == Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDIParentForm) {
					if (this.ParentForm != null &&
						((MainForm)this.ParentForm).activeDoc.Name == this.Name) {
						WasActiveAtRefresh = true;
					}
				}
			}
		}
		/// <summary>
		/// If the payment information is changed when the form is hidden, then set the property needsPaymentInfoRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		private bool _needsPaymentInfoRefresh;
		/// <summary>
		/// If the payment information is changed when the form is hidden, then set the property needsPaymentInfoRefresh
		/// to true, so when the form is made visible again, it will refresh.
		/// </summary>
		public bool NeedsPaymentInfoRefresh {
			get {
				return _needsPaymentInfoRefresh;
			}
			set {
				// Same active-document check as NeedsPatientRefresh.
				_needsPaymentInfoRefresh = value;
				if (this.displayMode == Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDIParentForm) {
					if (this.ParentForm != null &&
						((MainForm)this.ParentForm).activeDoc.Name == this.Name) {
						WasActiveAtRefresh = true;
					}
				}
			}
		}

		/// <summary>
		/// Set to true when a refresh is requested while this form is the active document.
		/// </summary>
		private bool _wasActiveAtRefresh;
		/// <summary>
		/// Set to true when a refresh is requested while this form is the active document.
		/// </summary>
		public bool WasActiveAtRefresh {
			get {
				return _wasActiveAtRefresh;
			}
			set {
				_wasActiveAtRefresh = value;
			}
		}
		#endregion

		#region Event Listeners
		/// <summary>
		/// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
		/// the rest of the forms are notified that the form has changed.
		/// </summary>
		/// <param name="sender">Which form is changing the value</param>
		/// <param name="e">EventArgs</param>
		protected virtual void PatientChangedListener(object sender, System.EventArgs e) {
			// A patient change only marks the screen for refresh. Unlike the other listeners, it
			// never calls RefreshScreen directly.
			string methodName = "PatientChangedListener";
			try {
				// Set this flag to true if the derived forms
				// should refresh when the screen is made active
				this.NeedsPatientRefresh = true;

				// Set this flag to true when the form needs to run
				// every paint and header validation method to ensure
				// it is correct with the new patient
				this.NeedsRefreshing = true;
			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ie);
			} catch(Exception e1) {
				Error.Show( new TortaraException("",CLASS_NAME, methodName,e1));
			}
		}

		/// <summary>
		/// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
		/// the rest of the forms are notified that the form has changed.
		/// </summary>
		/// <param name="sender">Which form is changing the value</param>
		/// <param name="e">EventArgs</param>
		protected virtual void DoseInfoChangedListener(object sender, System.EventArgs e) {
			// This handler raises the dose flag and refreshes at once only when the screen is
			// active. Hidden screens keep the flag until they refresh.
			string methodName = "DoseInfoChangedListener";
			try {
				// Set this flag to true if the derived forms
				// should refresh when the screen is made active
				this.NeedsDoseInfoRefresh = true;

				// If this form is the active form, we need to update the header
				// information. Only display the information if the form is active.
				if(this.IsActive) {
					// RefreshScreen rethrows. The catch blocks below turn its failure into an
					// error dialog so the event raiser is not interrupted.
					RefreshScreen();
 				}
			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ie);
			} catch(Exception e1) {
				Error.Show( new TortaraException("",CLASS_NAME, methodName,e1));
			}
		}
		/// <summary>
		/// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
		/// the rest of the forms are notified that the form has changed.
		/// </summary>
		/// <param name="sender">Which form is changing the value</param>
		/// <param name="e">EventArgs</param>
		protected virtual void InventoryChangedListener(object sender, System.EventArgs e) {
			// Same flag-then-refresh pattern as DoseInfoChangedListener, applied to inventory
			// changes.
			string methodName = "InventoryChangedListener";
			try {
				// Set this flag to true if the derived forms
				// should refresh when the screen is made active
				this.NeedsInventoryRefresh = true;

				// If this form is the active form, we need to update the header
				// information. Only display the information if the form is active.
				if(this.IsActive) {
					RefreshScreen();
				}
			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ie);
			} catch(Exception e1) {
				Error.Show( new TortaraException("",CLASS_NAME, methodName,e1));
			}
		}

		/// <summary>
		/// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
		/// the rest of the forms are notified that the form has changed.
		/// </summary>
		/// <param name="sender">Which form is changing the value</param>
		/// <param name="e">EventArgs</param>
		protected virtual void PaymentInfoChangedListener(object sender, System.EventArgs e) {
			// Same flag-then-refresh pattern as DoseInfoChangedListener, applied to payment
			// changes.
			string methodName = "PaymentInfoChangedListener";
			try {
				// Set this flag to true if the derived forms
				// should refresh when the screen is made active
				this.NeedsPaymentInfoRefresh = true;

				// If this form is the active form, we need to update the header
				// information. Only display the information if the form is active.
				if(this.IsActive) {
					RefreshScreen();
				}
			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ie);
			} catch(Exception e1) {
				Error.Show( new TortaraException("",CLASS_NAME, methodName,e1));
			}
		}
		#endregion

		#region SCREEN REFRESHING
		/// <summary>
		/// This decides where the main form comes from. A PopupDialog parent supplies its own
		/// SdiParent; otherwise this form's SdiParent is used. Failures are rethrown wrapped, and
		/// the property setters catch them and show them.
		/// </summary>
		private void LoadFormType() {
			string methodName = "LoadFormType";
			try {
				// The type is compared exactly, so a subclass of PopupDialog takes the else
				// branch.
				if(this.ParentForm != null && typeof(PopupDialog) == this.ParentForm.GetType()) {
					PopupDialog parentForm = (PopupDialog)this.ParentForm;
                    MainSDIForm = (MainForm)parentForm.SdiParent;
					this.displayMode = Tortara.Framework.Remote.Shared.Enumerators.displayModes.SDIPopupDialog;
				} 
				else {
                    MainSDIForm = (MainForm)this.SdiParent;
                    this.displayMode = Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDIParentForm;
				}
			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				throw ie;
			} catch(Exception e) {
				throw new TortaraException("",CLASS_NAME, methodName,e);
			}
		}

		/// <summary>
		/// Clears the flags only for the kinds this screen subscribes to, then recomputes button
		/// states. Exceptions propagate wrapped to the caller.
		/// </summary>
		public override void RefreshScreen() {
			string methodName = "RefreshScreen()";
			try {
				if(IsPatientAware) {
					this.NeedsPatientRefresh = false;
				}
				if(IsDoseInfoAware) {
					this.NeedsDoseInfoRefresh = false;
				}
				if(IsInventoryAware) {
					this.NeedsInventoryRefresh = false;
				}
				if(IsPaymentInfoAware) {
					this.NeedsPaymentInfoRefresh = false;
				}
				// This must come after the flags are cleared. Assigning those flags can set
				// WasActiveAtRefresh back to true through the active-document check.
				this.WasActiveAtRefresh = false;

				// Each top-level control is handed to SetButtonState, which inspects only that
				// control's children. A button placed directly on the form is therefore never
				// examined.
				foreach(Control c in this.Controls) {
					this.SetButtonState(c);
				}

			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				throw ie;
			} catch(Exception e) {
				throw new TortaraException("",CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Walks the control tree depth first. Buttons are identified by ButtonFunction, and
		/// buttons with other functions are left unchanged.
		/// </summary>
		private void SetButtonState(Control control) {
			string methodName = "SetButtonState()";
			try {
				if(control.HasChildren) {
					foreach(Control c in control.Controls) {
						if(c is Tortara.Framework.Controls.NButton) {
							Tortara.Framework.Controls.NButton button = (NButton)c;
							if(button.ButtonFunction == NButton.ButtonType.Delete) {
								// The permission result both enables and disables, so a button
								// disabled earlier is enabled again when the permission allows it.
								button.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, this.SecurityObjectID);
							}

							if(button.ButtonFunction == NButton.ButtonType.Add) {
								button.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID);
							}

							if(button.ButtonFunction == NButton.ButtonType.Edit) {
								button.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID);
							}

							if(button.ButtonFunction == NButton.ButtonType.Print) {
								button.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(1, this.SecurityObjectID);
							}

							if(button.ButtonFunction == NButton.ButtonType.Save) {
								button.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, this.SecurityObjectID);
							}

							// This runs after the permission checks so that an inactive patient
							// overrides a granted permission. Print is not included and keeps its
							// permission state.
							if(button.ButtonFunction == NButton.ButtonType.Delete || 
								button.ButtonFunction == NButton.ButtonType.Edit || 
								button.ButtonFunction == NButton.ButtonType.Add || 
								button.ButtonFunction == NButton.ButtonType.Save) {
                                // The inactive-patient rule applies only to patient-aware screens.
                                // Other screens keep their buttons as the permissions set them.
                                if (this.MainSDIForm.isInactive && IsPatientAware) {
									button.Enabled = false;
                                }
							}
						}
						// Recursion also enters buttons' own children, which ends quickly when
						// they have none.
						this.SetButtonState(c);
					}
				}
			} catch(TortaraException ie) {
				ie.CallStack.Push(CLASS_NAME, methodName);
				throw ie;
			} catch(Exception e) {
				throw new TortaraException("",CLASS_NAME, methodName, e);
			}
		}


		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// pnlLeftSizable
			// 
			this.pnlLeftSizable.BackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// pnlRightSizable
			// 
			this.pnlRightSizable.BackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// pnlTopSizable
			// 
			this.pnlTopSizable.BackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// pnlBottomSizable
			// 
			this.pnlBottomSizable.BackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// MethCenteredSDIChildDoc
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "MethCenteredSDIChildDoc";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
