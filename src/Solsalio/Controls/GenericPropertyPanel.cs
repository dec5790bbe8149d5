/*
 * Builds and manages a panel of GenericControl editors for a GenericPropertyTree. Assigning
 * PropertyTree creates one control per property with a nonzero ControlTypeId, walking the tree
 * depth-first, and setting SelectedPropertyId lays out the selected node's children in grid rows
 * and columns. Value changes on driving controls go through IDChangedWorker, which enables or
 * disables, marks required, or refills the drop-downs that name the changed control as a driver.
 * Save validates the leaf controls, copies their values into the tree, sends it through
 * GenericPropertyServiceWrapper and flags controls the service reports back; Cancel rolls the
 * controls back. The controls collection, keyed by property id as a string, is the state every
 * step reads.
 */
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens;
using Tortara.Framework.WebAPI.Shared.GenericScreens.DTOs;

namespace Solsalio.Controls
{
    public class GenericPropertyPanel : Tortara.Framework.Controls.NPanel
    {
        #region Fields
		/// <summary>
		/// Container created by InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Host form; supplies the current client and user ids through appObject and the Server
        /// that FillBoundCombo queries.
        /// </summary>
        private Tortara.Framework.Forms.SdiForm MainSdiForm;
        /// <summary>
        /// Tree being edited; replacing it through PropertyTree rebuilds every control.
        /// </summary>
        private GenericPropertyTree propertyTree;
        private Modes currentMode;
        /// <summary>
        /// Id of the node whose children are laid out; 0 means the panel is left empty by
        /// SetPanelControls.
        /// </summary>
        private int selectedPropertyId;
        /// <summary>
        /// Set from the first output parameter of a save; OnPropertyTreeChanged only lays the panel
        /// out when this and SelectedPropertyId are both nonzero.
        /// </summary>
        private int rootId;
        /// <summary>
        /// One GenericControl per property with a nonzero ControlTypeId, filled by
        /// CreatePropertyControl and looked up by the property id as a string everywhere else.
        /// </summary>
        private GenericControlCollection controls;
        /// <summary>
        /// Control type definitions, fetched from the service on the first CreatePropertyControl
        /// call and reused for every later control and tree.
        /// </summary>
        private GenericControlTypeCollection controlTypes;
        /// <summary>
        /// Starts as the host form's current client id; passed into each new control's search
        /// criteria and used as the save's patient id when the form reports 0.
        /// </summary>
        private int currentPatientId;
        private int currentUserId;
        /// <summary>
        /// Node looked up from SelectedPropertyId; LayoutControls and DetermineColumnCount read its
        /// GridSortedChildren.
        /// </summary>
        private GenericProperty selectedProperty;
        /// <summary>
        /// Pushed together with each method's METHOD_NAME onto a TortaraException's CallStack.
        /// </summary>
        private string CLASS_NAME = "GenericPropertyPanel"; 
        #endregion

        #region Events
        public event System.EventHandler ComboClicked;
        #endregion

        #region Inherited from Control
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
 
                // Removing the generic control event because the object no longer exists.
                foreach (GenericControl cntrl in controls)
                {
                    // Both handlers are removed from every control, whichever of the two
                    // CreatePropertyControl attached to it.
                    cntrl.GenericControlIDChanged -= new System.EventHandler<GenericControlIDChangedEventArgs>(this.IDChangedHandler);
                    cntrl.GenericControlEvent -= new System.EventHandler<GenericControlEventArgs>(this.DateValueChangedHandler);
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion


        #region constructor
        /// <summary>
        /// Only the host form is needed here; the tree, the selected node and the mode are set
        /// afterwards through the properties, whose setters do the work.
        /// </summary>
        public GenericPropertyPanel(Tortara.Framework.Forms.SdiForm MainSdiForm)
        {
            this.MainSdiForm = MainSdiForm;

            controls = new GenericControlCollection();
            currentMode = Modes.View;
            selectedPropertyId = 0;
            // Default patient id for controls and for Save; CurrentPatientId can replace it before
            // the tree is assigned.
            this.currentPatientId = MainSdiForm.appObject.currentClientID;
            rootId = 0;

            InitializeComponent();
            // Fills the parent; LayoutControls later moves it to 0,0 and turns on AutoScroll.
            this.Dock = DockStyle.Fill; 
            this.AutoSize = true;
        } 
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting this rebuilds all controls from the tree's root, so CurrentPatientId and
        /// CurrentUserId must already hold their values, as each control takes them into its search
        /// criteria when created. The panel is laid out here too only when RootId and
        /// SelectedPropertyId are already nonzero.
        /// </summary>
        public GenericPropertyTree PropertyTree
        {
            get { return this.propertyTree; }
            set { this.propertyTree = value; this.OnPropertyTreeChanged(); }
        }

        /// <summary>
        /// Setting the mode re-applies enabling to the laid-out rows through SetControlSecurity,
        /// even when the value has not changed.
        /// </summary>
        public Modes CurrentMode
        {
            get { return currentMode; }
            set { currentMode = value; this.OnCurrentModeChanged(); }
        }

        /// <summary>
        /// Setting this looks up the node and lays out its children only once PropertyTree has been
        /// assigned; before that the id is just stored.
        /// </summary>
        public int SelectedPropertyId
        {
            get { return selectedPropertyId; }
            set { selectedPropertyId = value; this.OnSelectedPropertyIdChanged(); }
        }

        /// <summary>
        /// Plain setter with no side effect; the value gates OnPropertyTreeChanged and is
        /// overwritten by every successful service call in Save.
        /// </summary>
        public int RootId
        {
            get { return this.rootId; }
            set { this.rootId = value; }
        }

        /// <summary>
        /// Write-only; a change after the tree is assigned reaches only controls created later and
        /// the patient fallback in Save.
        /// </summary>
        public int CurrentPatientId
        {
            set { currentPatientId = value; }
        }

        /// <summary>
        /// Write-only; read only when CreatePropertyControl builds a control's search criteria.
        /// </summary>
        public int CurrentUserId
        {
            set { currentUserId = value; }
        }

        /// <summary>
        /// True when any control reports IsDirty. The catch pair is the pattern used throughout: a
        /// TortaraException gets this class and method pushed onto its CallStack and is rethrown,
        /// anything else is wrapped in a new TortaraException with an empty message.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                string METHOD_NAME = "IsDirty";
                try { return this.GetIsDirty(); }
                catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
                catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
            }
        } 
        #endregion

        #region Public Methods

        /// <summary>
        /// Rolls every control back with RejectChanges, then returns to View mode, which disables
        /// the laid-out rows. Tree values are left as they are, as only Save writes them.
        /// </summary>
        public void Cancel()
        {
            string METHOD_NAME = "Cancel";
            try
            {
				foreach (GenericControl cntrl in controls) { cntrl.RejectChanges(); }
                this.CurrentMode = Modes.View;
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Returns false without calling the service when any leaf control fails validation.
        /// Otherwise leaf values are copied into the tree and the whole tree is sent; output
        /// parameter 0 becomes RootId and parameter 3 holds a comma list of property ids the
        /// service could not render.
        /// </summary>
        public bool Save()
        {
            string METHOD_NAME = "Save";
            try
            {
				string[] renderingErrors;
				// Position of the error list among the service's output parameters.
				const int RENDERING_ERROR_LIST_INDEX = 3;
                
                if (!this.ValidateControls()) { return false; }
                this.UpdatePropertyTreeValues(this.PropertyTree);

                // The user id always comes from the host form; the patient id may be replaced just
                // below.
                GenericPropertyDTO dto = new GenericPropertyDTO
                {
                    PropertyTree = this.PropertyTree,
                    UserID = MainSdiForm.appObject.UserID,
                    PatientID = MainSdiForm.appObject.currentClientID
                };

                // Falls back to the panel's own patient id only when the form has no current
                // client and the panel was given a positive one.
                if (dto.PatientID == 0 && this.currentPatientId > 0)
                {
                    dto.PatientID = this.currentPatientId;
                }


				//Microservice
                NetSqlParameterCollection outputParams = (NetSqlParameterCollection)Task.Run(() =>
                        GenericPropertyServiceWrapper.SavePropertyTree(dto)).Result;

                // Task.Run(...).Result above blocks the calling thread until the service answers,
                // so these values are ready here.
                this.RootId = Convert.ToInt32(outputParams[0].Value);
                // Example: " 12,15, " trims to "12,15" and splits into ["12","15"]. A value that
                // is empty or only spaces and commas becomes a one-element array holding "", which
                // the check below reads as success.
                if (Convert.ToString(outputParams[RENDERING_ERROR_LIST_INDEX].Value).Trim(' ', ',') != "")
                {
                    renderingErrors = Convert.ToString(outputParams[RENDERING_ERROR_LIST_INDEX].Value).Trim(' ', ',').Split(',');
                }
                else { renderingErrors = new string[] { "" }; }

				// On success the mode goes to View and every control accepts its changes, so
				// IsDirty is false afterwards.
				if(renderingErrors.Length == 1 && renderingErrors[0] == "")
                {
                    this.CurrentMode = Modes.View;
                    foreach (GenericControl cntrl in controls) { cntrl.AcceptChanges(); }

                    return true;
                }
                else
                {
                    // Each reported id that has a control marks that control invalid; ids without
                    // a control are ignored. The mode is left unchanged so the user can correct
                    // the flagged fields.
                    for(int i=0; i<renderingErrors.Length; i++)
                    {
                        if (controls[renderingErrors[i]] != null)
                        {
                            controls[renderingErrors[i]].Valid = false;
                        }
                    }
                    return false;
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Runs Validate on the control of every leaf node and carries on after a failure, so all
        /// invalid controls are flagged in one pass. Each leaf must have a control under its
        /// property id, since the indexer result is used without a null check.
        /// </summary>
        private bool ValidateControls()
        {
            string METHOD_NAME = "ValidateControls";
            try
            {
                bool isValid = true;
                for (int i = 0; i < this.propertyTree.LeafNodes.Count; i++)
                {
                    // dynamically change control validation status for outbreak screen to avoid error thrown on screen
                    if (this.PropertyTree.Root.PropertyId == 1100)// outbreak
                    {
                        // For root 1100, each leaf's control first takes its Required flag from
                        // the node with the same id; Single expects exactly one such node, and any
                        // exception it raises leaves through the wrapping catch.
                        if (this.PropertyTree.Nodes.Where(p => p.PropertyId == this.PropertyTree.LeafNodes[i].PropertyId).Any())
                        {
                            this.controls[this.PropertyTree.LeafNodes[i].PropertyId.ToString()].Required = this.PropertyTree.Nodes.Where(p => p.PropertyId == this.PropertyTree.LeafNodes[i].PropertyId).Single().IsRequired;
                        }
                    }

                    if (!this.controls[this.PropertyTree.LeafNodes[i].PropertyId.ToString()].Validate())
                    {
                        isValid = false;
                    }
                }

                return isValid;
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Copies each leaf control's Value into the leaf, then into the node in Nodes with the
        /// same PropertyId when one exists; a leaf with no matching node is skipped.
        /// </summary>
        private void UpdatePropertyTreeValues(GenericPropertyTree PropertyTree)
        {
            string METHOD_NAME = "UpdatePropertyValue";
            try
            {
                for (int i = 0; i < this.propertyTree.LeafNodes.Count; i++)
                {
                    GenericProperty leafProperty = PropertyTree.LeafNodes[i];
                    leafProperty.Value = this.controls[PropertyTree.LeafNodes[i].PropertyId.ToString()].Value;
                    GenericProperty found = this.propertyTree.Nodes.Where(p=> p.PropertyId== this.propertyTree.LeafNodes[i].PropertyId).SingleOrDefault() ;
                    if (found != null)
                    {
                        found.Value = PropertyTree.LeafNodes[i].Value;
                    }
                } 
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Walks the property and all its descendants; only properties that have a control
        /// reporting IsDirty get that control's value and are flagged IsDirty, so unchanged values
        /// stay as loaded.
        /// </summary>
        private void UpdatePropertyValue(GenericProperty Property)
        {
            string METHOD_NAME = "UpdatePropertyValue";
            try
            {
                if (Property.ControlTypeId != 0)
                {
                    if (controls[Property.PropertyId.ToString()].IsDirty)
                    {
                        Property.IsDirty = true;
                        Property.Value = controls[Property.PropertyId.ToString()].Value;
                    }
                }
                
                for (int i = 0; i < Property.Children.Count; i++)
                {
                    UpdatePropertyValue(Property.Children[i]);
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }
        #endregion 

        #region Private Methods
        #region EventHandlers
        /// <summary>
        /// Rebuilds the controls and, when RootId and SelectedPropertyId are both nonzero,
        /// re-selects the node and lays it out again so the new controls replace those on screen.
        /// </summary>
        private void OnPropertyTreeChanged()
        {
            string METHOD_NAME = "OnPropertyTreeChanged";
            try
            {
                this.CreateTreeControls();
                if (this.SelectedPropertyId != 0 &&
                    this.RootId != 0)
                {
                    // The node is found by its id as a string key in the tree's Nodes.
                    this.selectedProperty = this.propertyTree.Nodes[this.selectedPropertyId.ToString()];
                    this.SetPanelControls();
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        private void CreateTreeControls()
        {
            string METHOD_NAME = "CreateTreeControls";
            try
            {
                // Clearing first keeps one control per property when a new tree is assigned.
                this.controls.Clear();

                this.CreatePropertyControl(this.PropertyTree.Root);
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }
        #endregion
     
        /// <summary>
        /// Depth-first and pre-order: a property's control is made before its children's. Driver
        /// values come only from controls already in the collection, so a driver must come earlier
        /// in the traversal than the control it drives to be seen here.
        /// </summary>
        private void CreatePropertyControl(GenericProperty Property)
        {
            string METHOD_NAME = "CreatePropertyControl";
            try
            {
                List<object> driverValues = new List<object>();
                bool drivingControlFound = false;
                if (this.controlTypes == null)
                {
                    // Task.Run(...).Result blocks until the service returns the type list.
                    this.controlTypes = (GenericControlTypeCollection)Task.Run(() =>
                    GenericPropertyServiceWrapper.GetControlTypes()).Result;
                }

                if (Property.ControlTypeId != 0)
                {
                    // A null driver list becomes one empty entry, which matches no property id
                    // because a number's text is never empty.
                    string[] enableDriverId = new string[] { "" };
                    if (Property.EnableDrivingControlId != null)
                    {
                        enableDriverId = Property.EnableDrivingControlId.Split(',');
                    }
                    foreach (GenericControl cntrl in this.controls)
                    {
                        // Values are gathered in collection order, not driver-list order: with
                        // EnableDrivingControlId "40,20" and control 20 made first, the list is
                        // [value of 20, value of 40].
                        drivingControlFound = enableDriverId.Where(drivingID => cntrl.PropertyId.ToString() == drivingID).Any();
                        if (cntrl.PropertyId == Property.CascadeDrivingControlId ||
                            cntrl.PropertyId == Property.RequireDrivingControlId ||
                            drivingControlFound )
                        {
                            // Empty values are normalised on the driver control itself: a date box
                            // gets null and any other type gets 0, so no DBNull reaches the new
                            // control.
                            if ((cntrl.Value == System.DBNull.Value ||
                                cntrl.Value == null) && cntrl.ControlTypeId == (int)ControlTypes.DateBox)
                            {
                                cntrl.Value = null;
                            }
                            else if (cntrl.Value == System.DBNull.Value ||
                                cntrl.Value == null)
                            {
                                cntrl.Value = 0;
                            }
                            
                            driverValues.Add(cntrl.Value);
                        }
                    }

                    // The new control gets search criteria from the current patient and user ids,
                    // its type definition and the gathered driver values.
                    GenericControl newControl = new GenericControl(Property, new GenericSearchCriteria(this.currentPatientId, this.currentUserId), this.controlTypes.GetTypeByID(Property.ControlTypeId), driverValues, this.MainSdiForm);
                    this.controls.Add(newControl);

                    // Date boxes report changes through GenericControlEvent and every other type
                    // through GenericControlIDChanged; both handlers end in IDChangedWorker.
                    if (newControl.ControlTypeId == (int)ControlTypes.DateBox)
                    {
                        newControl.GenericControlEvent += new System.EventHandler<GenericControlEventArgs>(this.DateValueChangedHandler);
                    }
                    else
                    {
                        newControl.GenericControlIDChanged += new System.EventHandler<GenericControlIDChangedEventArgs>(this.IDChangedHandler);
                    }
                    
                }

                // Children are visited even when the property itself has no control.
                for (int i = 0; i < Property.Children.Count; i++) { CreatePropertyControl(Property.Children[i]); }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }
        
        #region Event Handlers
        /// <summary>
        /// Only the sender is passed on; SetPanelControls calls IDChangedWorker directly with a
        /// control and no event data.
        /// </summary>
        private void IDChangedHandler(object sender, GenericControlIDChangedEventArgs eventArgs)
        {
            // make "eventArgs" not mandatory for all of this to run
            string NewID = eventArgs.NewID;
            string OldID = eventArgs.OldID;
            this.IDChangedWorker(sender);
        }

        private void DateValueChangedHandler(object sender, GenericControlEventArgs eventArgs)
        {
            DateTime newDate = eventArgs.newDate;
            // make "eventArgs" not mandatory for all of this to run
            this.IDChangedWorker(sender);
        }
        #endregion

        /// <summary>
        /// Applies a driver control's current value to every control that depends on it. A
        /// drop-down driver with a selection updates enabling, required state and cascaded lists; a
        /// date-box driver refills the lists that name the date among their enable drivers. Other
        /// senders, and drop-downs with nothing selected, change nothing.
        /// </summary>
        private void IDChangedWorker(object sender)
        {
            long enableDriverValue;
            long requireDriverValue;
            string METHOD_NAME = "IDChangedWorker";
            string[] dcIds = new string[] { "" };
            List<object> drivingControlValues = new List<object>();
            bool drivingControlFound = false;
            bool enablingControlFound = false;

            try
            {
                // The sender must be a driving control of drop-down type 1, 2 or 3, whose Control
                // is an NStandardCombo bound to a DataTable.
                if (((GenericControl)sender).IsDrivingControl &&
                    (((GenericControl)sender).ControlTypeId == (int)ControlTypes.ComboBox ||
                    ((GenericControl)sender).ControlTypeId == (int)ControlTypes.ListBox ||
                    ((GenericControl)sender).ControlTypeId == (int)ControlTypes.GridLookup))
                {
                    if(((NStandardCombo)((GenericControl)sender).Control).SelectedItem != null)
                    {
                        // The enabling value is read from the selected row's third item, by
                        // position, when a column named enabling_value exists; a DBNull item
                        // leaves the previous EnablingValue in place, and a missing column resets
                        // it to 0.
                        if (((DataTable)((NStandardCombo)((GenericControl)sender).Control).DataSource).Columns.Contains("enabling_value"))
                        {
                            if (((DataRowView)((NStandardCombo)((GenericControl)sender).Control).SelectedItem).Row.ItemArray[2] != System.DBNull.Value)
                            {
                                ((GenericControl)sender).EnablingValue = long.Parse(((DataRowView)((NStandardCombo)((GenericControl)sender).Control).SelectedItem).Row.ItemArray[2].ToString());
                            }
                        }
                        else
                        {
                            ((GenericControl)sender).EnablingValue = 0;
                        }
                        // Same rule for the requiring value, read from the fourth item of the
                        // selected row.
                        if (((DataTable)((NStandardCombo)((GenericControl)sender).Control).DataSource).Columns.Contains("requiring_value"))
                        {
                            if (((DataRowView)((NStandardCombo)((GenericControl)sender).Control).SelectedItem).Row.ItemArray[3] != System.DBNull.Value)
                            {
                                ((GenericControl)sender).RequiringValue = long.Parse(((DataRowView)((NStandardCombo)((GenericControl)sender).Control).SelectedItem).Row.ItemArray[3].ToString());
                            }
                        }
                        else
                        {
                            ((GenericControl)sender).RequiringValue = 0;
                        }
                        
                        // In this branch the sender's value, or 0 when it is null or DBNull, is
                        // the only entry in the driver values list.
                        if (((GenericControl)sender).Value != null && ((GenericControl)sender).Value != System.DBNull.Value)
                        {
                            drivingControlValues.Add(((GenericControl)sender).Value);
                        }
                        else
                        {
                            drivingControlValues.Add(0);
                        }

                        // A null or 0 EnablingValue yields 0; anything else is parsed from its
                        // text as a long.
                        if (((GenericControl)sender).EnablingValue != null &&
                            ((GenericControl)sender).EnablingValue != 0)
                        {
                            enableDriverValue = long.Parse(((GenericControl)sender).EnablingValue.ToString());
                        }
                        else { enableDriverValue = 0; }

                        // Same rule for the requiring value.
                        if (((GenericControl)sender).RequiringValue != null &&
                            ((GenericControl)sender).RequiringValue != 0)
                        {
                            requireDriverValue = long.Parse(((GenericControl)sender).RequiringValue.ToString());
                        }
                        else { requireDriverValue = 0; }

                        foreach (GenericControl cntrl in this.controls)
                        {
                            // enablingControlFound is reset for each control; drivingControlFound
                            // is recomputed only when the control names enable drivers, and is
                            // only read in that case.
                            enablingControlFound = false;
                            if (!string.IsNullOrWhiteSpace(cntrl.EnableDrivingControlId))
                            {
                                dcIds = cntrl.EnableDrivingControlId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                drivingControlFound = dcIds.Where(drivingID => ((GenericControl)sender).PropertyId.ToString() == drivingID).Any();
                            }

                            // A control with no enable driver is marked found but left as it is,
                            // because enabling and disabling happen only in the next branch; a
                            // control whose drivers exclude the sender is also left alone.
                            if (string.IsNullOrWhiteSpace(cntrl.EnableDrivingControlId))
                            {
                                enablingControlFound = true;
                            }
                            else if (drivingControlFound && !string.IsNullOrWhiteSpace(cntrl.EnableDrivingControlId))
                            {
                                // Comma list of the driver values that enable this control.
                                string[] enablingValues = cntrl.EnablingValuesFromDriver.Split(',');

                                foreach (string enablingValue in enablingValues)
                                {
                                    // With a lookup, each listed value is compared to the selected
                                    // row's enabling value: a list "5,9" and an enabling value of
                                    // 9 enables the control. Without one, each is compared to the
                                    // sender's own value. Entries that do not parse as a long
                                    // never match.
                                    if (((GenericControl)sender).HasEnablingLookup)// Enablingvalue in database matches value in control
                                    {
                                        // Test if enablingValue of control is long
                                        if (!long.TryParse(enablingValue, out long lEnablingValue))
                                        {
                                            continue;
                                        }

                                        if (lEnablingValue == enableDriverValue)
                                        {
                                            enablingControlFound = true;
                                            break;
                                        }
                                    }
                                    else// value in control matches control PropertyId for external table
                                    {
                                        // Test if enablingValue of control is long
                                        if (long.TryParse(enablingValue, out long lEnablingValue))
                                        {
                                            foreach (object drivingControlValue in drivingControlValues)
                                            {
                                                if (drivingControlValue != null && long.TryParse(drivingControlValue.ToString(), out long lDrivingControlValue) && lDrivingControlValue == lEnablingValue)
                                                {
                                                    enablingControlFound = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (enablingControlFound)
                                        { break; }
                                    }
                                }

                                // A match enables the control; no match disables it.
                                if (enablingControlFound)
                                {
                                    cntrl.Control.Enabled = true;
                                }
                                else
                                {

                                    // In Edit mode a control being disabled is emptied first:
                                    // drop-downs lose their selection, and the three simple text
                                    // box types and the numeric box lose their text; check box,
                                    // date, text area, yes/no and linked block types keep their
                                    // value. In View mode it is only disabled.
                                    if (currentMode == Modes.Edit)
                                    {
                                        switch (cntrl.ControlTypeId)
                                        {
                                            case (int)ControlTypes.BooleanTextBox:
                                            case (int)ControlTypes.DateBox:
                                            case (int)ControlTypes.BooleanComboBox:
                                            case (int)ControlTypes.TextArea:
                                            case (int)ControlTypes.LinkedBlockControl:
                                                break;
                                            case (int)ControlTypes.ComboBox:
                                            case (int)ControlTypes.ListBox:
                                            case (int)ControlTypes.GridLookup:
                                                ((NStandardCombo)cntrl.Control).SelectedIndex = -1;
                                                break;
                                            case (int)ControlTypes.TextBox:
                                            case (int)ControlTypes.IntegerTextBox:
                                            case (int)ControlTypes.MoneyTextBox:
                                                ((NSimpleTextBox)cntrl.Control).Text = "";
                                                break;
                                            case (int)ControlTypes.NumericTextBox:
                                                ((NNumericTextBox)cntrl.Control).Text = "";
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    cntrl.Control.Enabled = false;
                                }
                            }

                            // Required state uses the same matching as enabling, with
                            // RequiringValuesFromDriver and the selected row's requiring value,
                            // but only for controls whose RequireDrivingControlId is the sender.
                            if (((GenericControl)sender).PropertyId == cntrl.RequireDrivingControlId)
                            {
                                string[] requiringValues = cntrl.RequiringValuesFromDriver.Split(',');
                                bool requiringControlFound = false;

                                foreach (string requiringValue in requiringValues)
                                {
                                    if (((GenericControl)sender).HasRequiringLookup)// Requiringvalue in database matches value in control
                                    {
                                        // Test if requiringValue of control is long
                                        if (!long.TryParse(requiringValue, out long lRequiringValue))
                                        {
                                            continue;
                                        }

                                        if (lRequiringValue == requireDriverValue)
                                        {
                                            requiringControlFound = true;
                                            break;
                                        }
                                    }
                                    else// value in control matches control PropertyId for external table
                                    {
                                        // Test if requiringValue of control is long
                                        if (long.TryParse(requiringValue, out long lRequiringValue))
                                        {
                                            // Without a lookup the match is made on text: the
                                            // listed value is parsed and printed again, so "07"
                                            // compares as "7" against the sender's value.
                                            if (drivingControlValues.Where(drivingControlValue => lRequiringValue.ToString() == drivingControlValue.ToString()).Any())
                                            {
                                                requiringControlFound = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (requiringControlFound)
                                {
                                    // Hack to make the GenericControl object required and
                                    // the visual indicator of required on the form control
                                    ((Tortara.Framework.Controls.ITortaraControlBase)cntrl.Control).Required = true;
                                    cntrl.Required = true;
                                    // IsRequired is also read by the FillBoundCombo calls in this
                                    // method, where it decides whether a refilled list gets a
                                    // blank entry.
                                    cntrl.IsRequired = true;
                                }
                                else
                                {
                                    // Hack to make the GenericControl object NOT required and
                                    // the visual indicator of required removed on the form control
                                    ((Tortara.Framework.Controls.ITortaraControlBase)cntrl.Control).Required = false;
                                    cntrl.Required = false;
                                    cntrl.IsRequired = false;
                                }
                            }

                            // Only drop-down dependants whose CascadeDrivingControlId is the
                            // sender are considered, and a list is refilled only when its
                            // IsCascadedSelect is set.
                            if (((GenericControl)sender).PropertyId == cntrl.CascadeDrivingControlId)
                            {
                                switch (cntrl.ControlTypeId)
                                {
                                    case (int)ControlTypes.ComboBox:
                                    case (int)ControlTypes.ListBox:
                                    case (int)ControlTypes.GridLookup:
                                        // ParameterTypeIds lists one code per procedure parameter.
                                        // Code 1 passes the property id, 2 the patient, 3 the
                                        // user, and 4 the driver value. Any
                                        // other code leaves that parameter null.
                                        string[] parameterTypeArray = cntrl.ParameterTypeIds.Split(',');
                                        // One slot per code; a slot whose code is not handled
                                        // stays null.
                                        object[] dsParameterList = new object[parameterTypeArray.Length];
                                        object[] psParameterList = drivingControlValues.ToArray();

                                        // Slots are filled only for stored-procedure sources; for
                                        // any other source type every slot is null. Example: codes
                                        // "1,2,4" give [property id, patient id, sender value].
                                        if (cntrl.BoundSourceTypeId == (int)SourceTypes.StoredProcedure)
                                        {
                                            for (int i = 0; i < parameterTypeArray.Length; i++)
                                            {
                                                switch (parameterTypeArray[i])
                                                {
                                                    case "1":
                                                        dsParameterList[i] = cntrl.PropertyId;
                                                        break;
                                                    case "2":
                                                        dsParameterList[i] = cntrl.Criteria.PatientId;
                                                        break;
                                                    case "3":
                                                        dsParameterList[i] = cntrl.Criteria.UserId;
                                                        break;
                                                    case "4":
                                                        // The driver values list holds only the sender's
                                                        // value here, so code 4 at any position takes it.
                                                        dsParameterList[i] = psParameterList[0];
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }

                                        if (cntrl.IsCascadedSelect)
                                        {
                                            // The current selection is saved before the refill and
                                            // put back afterwards when it was nonzero.
                                            long storedSelectedValue = 0;
                                            if (((NStandardCombo)cntrl.Control).SelectedValue != null &&
                                                ((NStandardCombo)cntrl.Control).SelectedValue != DBNull.Value)
                                            {
                                                storedSelectedValue = long.Parse(((NStandardCombo)cntrl.Control).SelectedValue.ToString());
                                            }
                                            else { storedSelectedValue = 0; }

                                            // After the column names come IncludeAll, a blank
                                            // entry only when the control is neither required nor
                                            // shows an All entry, a fixed true, and the parameter
                                            // list.
                                            CommonMethods.FillBoundCombo((NStandardCombo)cntrl.Control,
                                                this.MainSdiForm.Server,
                                                cntrl.BoundSource,
                                                cntrl.DisplayColumn,
                                                cntrl.ValueColumn,
                                                cntrl.IncludeAll,
                                                !cntrl.IsRequired && !cntrl.IncludeAll,
                                                true,
                                                dsParameterList);

                                            if (storedSelectedValue != 0)
                                            {
                                                ((NStandardCombo)cntrl.Control).SelectedValue = storedSelectedValue;
                                            }
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                else if (((GenericControl)sender).IsDrivingControl &&
                        ((GenericControl)sender).ControlTypeId == (int)ControlTypes.DateBox)
                {
                    // Date-box driver branch: each control that lists the date among its enable
                    // drivers has its Control refilled as an NStandardCombo, using the current
                    // values of all its listed drivers, not only the date.
                    foreach (GenericControl cntrl in this.controls)
                    {
                        if (cntrl.EnableDrivingControlId != null)
                        {
                            dcIds = cntrl.EnableDrivingControlId.Split(',');
                            drivingControlFound = dcIds.Where(drivingID => drivingID == ((GenericControl)sender).PropertyId.ToString()).Any();
                        }

                        if (drivingControlFound)
                        {
                            long storedSelectedValue = 0;
                            if (((NStandardCombo)cntrl.Control).SelectedValue != null &&
                                ((NStandardCombo)cntrl.Control).SelectedValue != DBNull.Value)
                            {
                                storedSelectedValue = long.Parse(((NStandardCombo)cntrl.Control).SelectedValue.ToString());
                            }
                            else { storedSelectedValue = 0; }
                            
                            // Reset so that the next control, if it has no driver list, does not
                            // reuse this match.
                            drivingControlFound = false;
                            string[] parameterTypeArray = cntrl.ParameterTypeIds.Split(',');
                            object[] dsParameterList = new object[parameterTypeArray.Length];
                            // The current value of every driver listed for this control is
                            // collected, in the order they are listed. Ids that are missing are
                            // skipped, which moves later values to earlier positions. The values
                            // list is cleared for each control.
                            drivingControlValues.Clear();
                            foreach (string dcId in dcIds)
                            {
                                // Each id goes through Convert.ToInt64, so a non-numeric id raises
                                // and ends the whole loop through the catch below.
                                GenericControl temp = this.controls.Where(c => c.PropertyId == Convert.ToInt64(dcId)).FirstOrDefault();
                                if (temp != null)
                                    drivingControlValues.Add(temp.Value);
                            }
                            object[] psParameterList = drivingControlValues.ToArray();

                            if (cntrl.BoundSourceTypeId == (int)SourceTypes.StoredProcedure)
                            {
                                for (int i = 0; i < parameterTypeArray.Length; i++)
                                {
                                    switch (parameterTypeArray[i])
                                    {
                                        case "1":
                                            dsParameterList[i] = cntrl.PropertyId;
                                            break;
                                        case "2":
                                            dsParameterList[i] = cntrl.Criteria.PatientId;
                                            break;
                                        case "3":
                                            dsParameterList[i] = cntrl.Criteria.UserId;
                                            break;
                                        case "4":
                                            // Here code 4 at position i takes the i-th collected
                                            // value: with codes "2,4" and drivers "30,31", slot 1
                                            // gets control 31's value.
                                            dsParameterList[i] = psParameterList[i];
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            
                            CommonMethods.FillBoundCombo((NStandardCombo)cntrl.Control,
                                this.MainSdiForm.Server,
                                cntrl.BoundSource,
                                cntrl.DisplayColumn,
                                cntrl.ValueColumn,
                                cntrl.IncludeAll,
                                !cntrl.IsRequired && !cntrl.IncludeAll,
                                true,
                                dsParameterList);
                            
                            // The saved selection is put back only when it was nonzero.
                            if (storedSelectedValue != 0)      
                            {
                                ((NStandardCombo)cntrl.Control).SelectedValue = storedSelectedValue;
                            }

                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                // Errors are shown with Error.Show instead of rethrown, so a failure while
                // reacting to one control does not carry an exception out of the event handler or
                // the SetPanelControls loop.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Exception ex) { Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex)); }
        }

        /// <summary>
        /// Places the selected node's children in one NPanel per grid row, stacked top to bottom,
        /// each child at its column's x offset. Children are taken in GridSortedChildren order and
        /// a new row starts only when Row rises, so that order must group children by row.
        /// </summary>
        private void LayoutControls()
        {
            string METHOD_NAME = "LayoutControls";
            try
            {
                Tortara.Framework.Controls.NPanel rowPanel = new Tortara.Framework.Controls.NPanel();
                int rowHeight = 0;
                int totalHeight = 0;
                int previousRow = 0;

                // 1. Move panel control to 0, 0
                this.Location = new Point(0, 0);
                this.AutoScroll = true;

                // 2. Determine number of columns
                int numberOfColumns = this.DetermineColumnCount();
                // Example: a width of 620 with three columns gives (620 - 20) / 3 = 200 pixels per
                // column.
                int columnWidth = (this.Width - 20) / numberOfColumns;

                // 3. Determine control widths and heights.
                int[] columnWidthArray = new int[numberOfColumns];

                // Label widths are capped at this value divided by the column count: with three
                // columns the cap is 100, so a widest label of 80 stays 80 and one of 140 becomes
                // 100.
                int acceptableLabelWidth = 300;

                for (int i = 0; i < columnWidthArray.Length; i++)
                {
                    columnWidthArray[i] = 0;
                }

                // First pass records, for each column, the widest label among its controls;
                // children without a control are skipped.
                for (int i = 0; i < this.selectedProperty.GridSortedChildren.Count; i++)
                {
                    GenericControl cntrl = this.controls[this.selectedProperty.GridSortedChildren[i].PropertyId.ToString()];
                    int col = this.selectedProperty.GridSortedChildren[i].Column;

                    if (cntrl != null)
                    {
                        if (cntrl.LabelWidth > columnWidthArray[col])
                        {
                            if (cntrl.LabelWidth < acceptableLabelWidth / numberOfColumns)
                            {
                                columnWidthArray[col] = cntrl.LabelWidth;
                            }
                            else
                            {
                                columnWidthArray[col] = acceptableLabelWidth / numberOfColumns;
                            }
                        }
                    }
                }

                // 4. Layout controls on panel
                for (int i = 0; i < this.selectedProperty.GridSortedChildren.Count; i++)
                {
                    GenericControl cntrl = this.controls[this.selectedProperty.GridSortedChildren[i].PropertyId.ToString()];
                    int col = this.selectedProperty.GridSortedChildren[i].Column;
                    int row = this.selectedProperty.GridSortedChildren[i].Row;

                    if (cntrl != null)
                    {
                        // New row in layout
                        if (row > previousRow)
                        {
                            // When the row number rises, the finished row panel is sized to the
                            // full grid width and its tallest control, placed below the earlier
                            // rows, and a fresh panel is started.
                            rowPanel.Visible = true;
                            rowPanel.Width = columnWidth * numberOfColumns;
                            rowPanel.Height = rowHeight;
                            rowHeight = 0;
                            rowPanel.Location = new Point(0, totalHeight);
                            totalHeight += rowPanel.Height;
                            this.Controls.Add(rowPanel);

                            rowPanel = new Tortara.Framework.Controls.NPanel();
                        }
                        previousRow = row;

                        // Every control in a column gets that column's label width so their labels
                        // line up.
                        cntrl.LabelWidth = columnWidthArray[col];

                        rowHeight = (rowHeight < cntrl.Height) ? cntrl.Height : rowHeight;
                        cntrl.LabelWidth = columnWidthArray[col];

                        // Position inside the row panel: column 2 at 200 pixels per column starts
                        // at x = 400.
                        cntrl.Location = new Point(col * columnWidth, 0);
                        rowPanel.Controls.Add(cntrl);
                    }
                }
                // Adds the final row, which the loop never closes because no higher row follows
                // it.
                if (rowPanel != null && rowPanel.Controls.Count > 0)
                {
                    rowPanel.Visible = true;
                    rowPanel.Width = columnWidth * numberOfColumns;
                    rowPanel.Height = rowHeight;
                    rowPanel.Location = new Point(0, totalHeight);
                    this.Controls.Add(rowPanel);
                    this.Height = totalHeight;
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Returns the highest Column among the selected node's children plus one, so columns 0 to
        /// 2 give 3; with no children it returns 1, which keeps LayoutControls from dividing by
        /// zero.
        /// </summary>
        private int DetermineColumnCount()
        {
            string METHOD_NAME = "DetermineColumnCount";
            try
            {
                int numberOfColumns = 0;
                for (int i = 0; i < this.selectedProperty.GridSortedChildren.Count; i++)
                {
                    if (this.selectedProperty.GridSortedChildren[i].Column > numberOfColumns)
                    {
                        numberOfColumns = this.selectedProperty.GridSortedChildren[i].Column;
                    }
                }

                return numberOfColumns + 1;
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Without a tree the id is only stored; it is applied later by OnPropertyTreeChanged,
        /// provided RootId is nonzero by then.
        /// </summary>
        private void OnSelectedPropertyIdChanged()
        {
            string METHOD_NAME = "OnSelectedPropertyIdChanged";
            try
            {
                if (this.PropertyTree != null)
                {
                    this.selectedProperty = this.propertyTree.Nodes[this.selectedPropertyId.ToString()];
                    this.SetPanelControls();
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Clears the panel and stops for id 0; otherwise lays the node out again and then runs
        /// IDChangedWorker for every control, so enabling, required flags and cascaded lists match
        /// the values already loaded.
        /// </summary>
        private void SetPanelControls()
        {
            string METHOD_NAME = "SetPanelControls";
            try
            {
                if (this.SelectedPropertyId == 0)
                {
                    this.Controls.Clear();
                    return;
                }

                this.Controls.Clear();
                this.LayoutControls();

                foreach (GenericControl cntrl in controls)
                {
                    IDChangedWorker(cntrl);
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        private void OnCurrentModeChanged()
        {
            string METHOD_NAME = "OnCurrentModeChanged";
            try
            {
                this.SetControlSecurity();
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Enables or disables the panel's direct children, which after LayoutControls are the row
        /// panels; a disabled row panel also makes the controls in it unusable. IDChangedWorker
        /// sets Enabled on the controls themselves, so the two work at different levels.
        /// </summary>
        private void SetControlSecurity()
        {
            string METHOD_NAME = "SetControlSecurity";
            try
            {
                switch (this.CurrentMode)
                {
                    case Modes.View:
                        foreach (Control ctrl in this.Controls)
                        {
                            ctrl.Enabled = false;
                        }
                        break;
                    case Modes.Edit:
                        foreach (Control ctrl in this.Controls)
                        {
                            ctrl.Enabled = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// Stops at the first dirty control; an empty collection gives false.
        /// </summary>
        private bool GetIsDirty()
        {
            string METHOD_NAME = "GetIsDirty";
            try
            {
                foreach (GenericControl cntrl in controls)
                {
                    if (cntrl.IsDirty)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw ex; }
            catch (Exception ex) { throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex); }
        }
        #endregion

        #region Enums
        /// <summary>
        /// View disables every row panel and Edit enables them through SetControlSecurity; Edit
        /// also lets IDChangedWorker empty the controls it disables.
        /// </summary>
        public enum Modes : int
        {
            View = 0,
            Edit = 1,
        }

        /// <summary>
        /// GenericProperty.ControlTypeId values, as GenericControl builds them: 1-3 drop-downs
        /// (NStandardCombo), 4-6 text boxes (NSimpleTextBox), 7 the numeric box, 8 the check box,
        /// 12 the calendar. The text area, the yes/no drop-down and the linked block are made by no
        /// control here; they take the ids after the ones GenericControl makes.
        /// </summary>
        public enum ControlTypes : int
        {
            ComboBox = 1,
            ListBox = 2,
            GridLookup = 3,
            TextBox = 4,
            IntegerTextBox = 5,
            MoneyTextBox = 6,
            NumericTextBox = 7,
            BooleanTextBox = 8,
            DateBox = 12,
            TextArea = 13,
            BooleanComboBox = 14,
            LinkedBlockControl = 15
        }

        /// <summary>
        /// GenericProperty.BoundSourceTypeId values: 3, a stored procedure called with the
        /// property's parameters (as GenericControl fills it).
        /// </summary>
        public enum SourceTypes : int
        {
            StoredProcedure = 3
        }
        #endregion
    }
}
