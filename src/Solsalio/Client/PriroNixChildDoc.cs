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
    /// Base screen for SDI child documents. It follows the same change events as the centred
    /// variant, but its refresh flags and button handling are simpler.
    /// </summary>
    public class PriroNixChildDoc : Tortara.Framework.Forms.SdiChildDoc, ISolsalioForm
    {
        private string CLASS_NAME = "PriroNixChildDoc";


        #region Private attriubtes
        private System.ComponentModel.Container components;
        /// <summary>
        /// Assigned by LoadFormType but not read anywhere in this class.
        /// </summary>
        private Tortara.Framework.Remote.Shared.Enumerators.displayModes displayMode;
        private MainForm _mainForm;
        private int _patientID;

        #endregion

        #region Constructor/Destructor
        public PriroNixChildDoc() {
			InitializeComponent();
		}
		#endregion

        #region Solsalio Form Implementation

        #region Properties
        /// <summary>
        /// The patientID property provides access to the PatientID stored in the form object.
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
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The listener removals below run only while disposing, and only for kinds whose
            // Is*Aware flag is true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (this.IsPatientAware)
                {
                    this.UnRegisterPatientListener();
                }
                if (this.IsPaymentInfoAware)
                {
                    this.UnRegisterPaymentInfoListener();
                }
                if (this.IsDoseInfoAware)
                {
                    this.UnRegisterDoseInfoListener();
                }
                if (this.IsInventoryAware)
                {
                    this.UnRegisterInventoryListener();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The mainSDIForm property provides access to the main SDI form stored in the form object.
        /// </summary>
        protected virtual MainForm MainSDIForm
        {
            get
            {
                // There is no DesignMode guard in this class. A read in the designer also calls
                // LoadFormType.
                if (_mainForm == null)
                {
                    // LoadFormType stores its result through the setter below. A null result
                    // leaves _mainForm null, so the lookup runs again on the next read.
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

        #region IMMPatientInfoAware implementation
        // From IMMPatientInfo only
        /// <summary>
        /// This property is set to true if the screen is notified when the patient can be changed by one of the other screens.
        /// </summary>
        private bool _isPatientAware = false;
        /// <summary>
        /// This property is set to true if the screen is notified when the patient can be changed by one of the other screens.
        /// </summary>
        public virtual bool IsPatientAware
        {
            get
            {
                return _isPatientAware;
            }
            set
            {
                string methodName = "IsPatientAware";
                try
                {
                    // The flag is stored before subscribing. Errors are shown to the user and not
                    // rethrown.
                    _isPatientAware = value;
                    if (value)
                    {
                        // The getter has already tried LoadFormType when the value was null, so
                        // this is a second attempt.
                        if (MainSDIForm == null) { LoadFormType(); }
                        // Setting the property to true twice adds the handler twice, and then a
                        // single removal takes off only one of them.
                        MainSDIForm.PatientChanged += new System.EventHandler(this.PatientChangedListener);
                    }
                    else
                    {
                        // A new delegate instance removes the earlier one because delegates
                        // compare by target and method.
                        if (MainSDIForm != null) { MainSDIForm.PatientChanged -= new System.EventHandler(this.PatientChangedListener); }
                    }
                }
                catch (TortaraException ie)
                {
                    ie.CallStack.Push(CLASS_NAME, methodName);
                    Error.Show(ie);
                }
                catch (Exception e)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, methodName, e));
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
        public virtual bool IsDoseInfoAware
        {
            get
            {
                return _isDoseInfoAware;
            }
            set
            {
                string methodName = "IsDoseInfoAware";
                try
                {
                    // Same subscribe and unsubscribe pattern as IsPatientAware, applied to
                    // DoseInfoChanged.
                    _isDoseInfoAware = value;
                    if (value)
                    {
                        if (MainSDIForm == null) { LoadFormType(); }
                        MainSDIForm.DoseInfoChanged += new System.EventHandler(this.DoseInfoChangedListener);
                    }
                    else
                    {
                        if (MainSDIForm != null) { MainSDIForm.DoseInfoChanged -= new System.EventHandler(this.DoseInfoChangedListener); }
                    }
                }
                catch (TortaraException ie)
                {
                    ie.CallStack.Push(CLASS_NAME, methodName);
                    Error.Show(ie);
                }
                catch (Exception e)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, methodName, e));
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
        public virtual bool IsInventoryAware
        {
            get
            {
                return _isInventoryAware;
            }
            set
            {
                string methodName = "IsInventoryAware";
                try
                {
                    // Same subscribe and unsubscribe pattern as IsPatientAware, applied to
                    // InventoryChanged.
                    _isInventoryAware = value;
                    if (value)
                    {
                        if (MainSDIForm == null) { LoadFormType(); }
                        MainSDIForm.InventoryChanged += new System.EventHandler(this.InventoryChangedListener);
                    }
                    else
                    {
                        if (MainSDIForm != null) { MainSDIForm.InventoryChanged -= new System.EventHandler(this.InventoryChangedListener); }
                    }
                }
                catch (TortaraException ie)
                {
                    ie.CallStack.Push(CLASS_NAME, methodName);
                    Error.Show(ie);
                }
                catch (Exception e)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, methodName, e));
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
        public virtual bool IsPaymentInfoAware
        {
            get
            {
                return _isPaymentInfoAware;
            }
            set
            {
                string methodName = "IsPaymentInfoAware";
                try
                {
                    // Same subscribe and unsubscribe pattern as IsPatientAware, applied to
                    // PaymentInfoChanged.
                    _isPaymentInfoAware = value;
                    if (value)
                    {
                        if (MainSDIForm == null) { LoadFormType(); }
                        MainSDIForm.PaymentInfoChanged += new System.EventHandler(this.PaymentInfoChangedListener);
                    }
                    else
                    {
                        if (MainSDIForm != null) { MainSDIForm.PaymentInfoChanged -= new System.EventHandler(this.PaymentInfoChangedListener); }
                    }
                }
                catch (TortaraException ie)
                {
                    ie.CallStack.Push(CLASS_NAME, methodName);
                    Error.Show(ie);
                }
                catch (Exception e)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, methodName, e));
                }
            }
        }

        #endregion

        #region IMMCommon Implentation

        /// <summary>
        /// If the patient is changed when the form is hidden, then set the property needsPatientRefresh
        /// to true, so when the form is made visible again, it will refresh.
        /// </summary>
        private bool _needsPatientRefresh;
        /// <summary>
        /// If the patient is changed when the form is hidden, then set the property needsPatientRefresh
        /// to true, so when the form is made visible again, it will refresh.
        /// </summary>
        public bool NeedsPatientRefresh
        {
            get
            {
                return _needsPatientRefresh;
            }
            set
            {
                // Unlike the centred variant, this setter never touches WasActiveAtRefresh. In
                // this class only RefreshScreen assigns it, and it assigns false.
                _needsPatientRefresh = value;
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
        /// <summary>
        /// If the inventory is changed when the form is hidden, then set the property needsInventoryRefresh
        /// to true, so when the form is made visible again, it will refresh.
        /// </summary>
        private bool _needsInventoryRefresh;
        /// <summary>
        /// If the inventory is changed when the form is hidden, then set the property needsInventoryRefresh
        /// to true, so when the form is made visible again, it will refresh.
        /// </summary>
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
        /// <summary>
        /// If the payment information is changed when the form is hidden, then set the property needsPaymentInfoRefresh
        /// to true, so when the form is made visible again, it will refresh.
        /// </summary>
        private bool _needsPaymentInfoRefresh;
        /// <summary>
        /// If the payment information is changed when the form is hidden, then set the property needsPaymentInfoRefresh
        /// to true, so when the form is made visible again, it will refresh.
        /// </summary>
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
        /// Disconnects this form from the patient changed event so that it no longer
        /// receives any notifications from it.
        /// </summary>
        public virtual void UnRegisterPatientListener()
        {
            // The main form is resolved through MainSDIForm, which may run LoadFormType and may be
            // null. Removing a handler that is not attached has no effect on the event.
            if (MainSDIForm != null) { MainSDIForm.PatientChanged -= new System.EventHandler(this.PatientChangedListener); }
        }

        /// <summary>
        /// Disconnects this form from the payment info changed event so that it no longer
        /// receives any notifications from it.
        /// </summary>
        public virtual void UnRegisterPaymentInfoListener()
        {
            if (MainSDIForm != null) { MainSDIForm.PaymentInfoChanged -= new System.EventHandler(this.PaymentInfoChangedListener); }
        }

        /// <summary>
        /// Disconnects this form from the dose info changed event so that it no longer
        /// receives any notifications from it.
        /// </summary>
        public virtual void UnRegisterDoseInfoListener()
        {
            if (MainSDIForm != null) { MainSDIForm.DoseInfoChanged -= new System.EventHandler(this.DoseInfoChangedListener); }
        }

        /// <summary>
        /// Disconnects this form from the inventory changed event so that it no longer
        /// receives any notifications from it.
        /// </summary>
        public virtual void UnRegisterInventoryListener()
        {
            if (MainSDIForm != null) { MainSDIForm.InventoryChanged -= new System.EventHandler(this.InventoryChangedListener); }
        }

        /// <summary>
        /// Indicates whether the form was the active document when a refresh was requested.
        /// </summary>
        private bool _wasActiveAtRefresh;
        /// <summary>
        /// Indicates whether the form was the active document when a refresh was requested.
        /// </summary>
        public bool WasActiveAtRefresh
        {
            get
            {
                return _wasActiveAtRefresh;
            }
            set
            {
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
        protected virtual void PatientChangedListener(object sender, System.EventArgs e)
        {
            // A patient change only marks the screen for refresh. It never calls RefreshScreen
            // directly.
            string methodName = "PatientChangedListener";
            try
            {
                // Set this flag to true if the derived forms
                // should refresh when the screen is made active
                this.NeedsPatientRefresh = true;

                // Set this flag to true when the form needs to run
                // every paint and header validation method to ensure
                // it is correct with the new patient
                this.NeedsRefreshing = true;
            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ie);
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, e1));
            }
        }

        /// <summary>
        /// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
        /// the rest of the forms are notified that the form has changed.
        /// </summary>
        /// <param name="sender">Which form is changing the value</param>
        /// <param name="e">EventArgs</param>
        protected virtual void DoseInfoChangedListener(object sender, System.EventArgs e)
        {
            // This handler raises the dose flag and refreshes at once only when the screen is
            // active. Hidden screens keep the flag until they refresh.
            string methodName = "DoseInfoChangedListener";
            try
            {
                // Set this flag to true if the derived forms
                // should refresh when the screen is made active
                this.NeedsDoseInfoRefresh = true;

                // If this form is the active form, we need to update the header
                // information. Only display the information if the form is active.
                if (this.IsActive)
                {
                    // RefreshScreen rethrows. The catch blocks below show the error instead of
                    // passing it to the event raiser.
                    RefreshScreen();
                }
            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ie);
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, e1));
            }
        }

        /// <summary>
        /// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
        /// the rest of the forms are notified that the form has changed.
        /// </summary>
        /// <param name="sender">Which form is changing the value</param>
        /// <param name="e">EventArgs</param>
        protected virtual void InventoryChangedListener(object sender, System.EventArgs e)
        {
            // Same flag-then-refresh pattern as DoseInfoChangedListener, applied to inventory
            // changes.
            string methodName = "InventoryChangedListener";
            try
            {
                // Set this flag to true if the derived forms
                // should refresh when the screen is made active
                this.NeedsInventoryRefresh = true;

                // If this form is the active form, we need to update the header
                // information. Only display the information if the form is active.
                if (this.IsActive)
                {
                    RefreshScreen();
                }
            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ie);
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, e1));
            }
        }

        /// <summary>
        /// This method aleviates some of the work that the forms have to encounter. If one form changed the patient,
        /// the rest of the forms are notified that the form has changed.
        /// </summary>
        /// <param name="sender">Which form is changing the value</param>
        /// <param name="e">EventArgs</param>
        protected virtual void PaymentInfoChangedListener(object sender, System.EventArgs e)
        {
            // Same flag-then-refresh pattern as DoseInfoChangedListener, applied to payment
            // changes.
            string methodName = "PaymentInfoChangedListener";
            try
            {
                // Set this flag to true if the derived forms
                // should refresh when the screen is made active
                this.NeedsPaymentInfoRefresh = true;

                // If this form is the active form, we need to update the header
                // information. Only display the information if the form is active.
                if (this.IsActive)
                {
                    RefreshScreen();
                }
            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ie);
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, e1));
            }
        }
        #endregion

        #region SCREEN REFRESHING
        /// <summary>
        /// A PopupDialog parent supplies the main form through its own SdiParent; any other parent,
        /// or none, uses this form's SdiParent. Errors are rethrown wrapped.
        /// </summary>
        private void LoadFormType()
        {
            string methodName = "LoadFormType";
            try
            {
                // The type is compared exactly, so a PopupDialog subclass takes the else branch.
                if (this.ParentForm != null && typeof(PopupDialog) == this.ParentForm.GetType())
                {
                    PopupDialog parentForm = (PopupDialog)this.ParentForm;
                    MainSDIForm = (MainForm)parentForm.SdiParent;
                    this.displayMode = Tortara.Framework.Remote.Shared.Enumerators.displayModes.SDIPopupDialog;
                }
                else
                {
                    MainSDIForm = (MainForm)this.SdiParent;
                    this.displayMode = Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDIParentForm;
                }
            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                throw ie;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Only ever disables buttons. No permissions are checked here, so a button disabled by
        /// this method stays disabled until something else enables it.
        /// </summary>
        private void SetInactivePatientButtonState(Control control)
        {
            string methodName = "SetInactivePatientButtonState()";
            try
            {
                if (control.HasChildren)
                {
                    foreach (Control c in control.Controls)
                    {
                        if (c is Tortara.Framework.Controls.NButton)
                        {
                            Tortara.Framework.Controls.NButton button = (NButton)c;

                            // Edit appears twice in this condition, which does not change the
                            // result. Print is never affected.
                            if (button.ButtonFunction == NButton.ButtonType.Delete ||
                                button.ButtonFunction == NButton.ButtonType.Edit ||
                                button.ButtonFunction == NButton.ButtonType.Add ||
                                button.ButtonFunction == NButton.ButtonType.Edit ||
                                button.ButtonFunction == NButton.ButtonType.Save)
                            {
                                // Buttons are disabled only when the main form reports an inactive
                                // patient and this screen is patient-aware.
                                if (this.MainSDIForm.isInactive && IsPatientAware)
                                {
                                    button.Enabled = false;
                                }
                            }
                        }
                        // Recurses into every child, whether it is a button or not, so nested
                        // panels are covered.
                        this.SetInactivePatientButtonState(c);
                    }
                }
            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                throw ie;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }


        /// <summary>
        /// Clears the flags only for subscribed kinds, then applies the inactive-patient rule.
        /// Exceptions propagate wrapped to the caller.
        /// </summary>
        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen";
            try
            {
                if (IsPatientAware)
                {
                    this.NeedsPatientRefresh = false;
                }
                if (IsDoseInfoAware)
                {
                    this.NeedsDoseInfoRefresh = false;
                }
                if (IsInventoryAware)
                {
                    this.NeedsInventoryRefresh = false;
                }
                if (IsPaymentInfoAware)
                {
                    this.NeedsPaymentInfoRefresh = false;
                }
                this.WasActiveAtRefresh = false;

                // The form itself is passed in, so buttons placed directly on the form and
                // those in nested controls are both examined.
                this.SetInactivePatientButtonState(this);

            }
            catch (TortaraException ie)
            {
                ie.CallStack.Push(CLASS_NAME, methodName);
                throw ie;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PriroNixChildDoc
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Name = "PriroNixChildDoc";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
