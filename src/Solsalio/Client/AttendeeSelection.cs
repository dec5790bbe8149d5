/*
 * A Windows Forms dialog, built on a base selection form, for picking attendees from an available
 * grid into a selected grid. LoadListsAndCombos fills the type, group and site combos, then
 * attaches their change handlers and preselects the first entries while mbLoading is set. A change
 * of group, site, filter text or the inactive checkbox rebuilds the available list in
 * LoadAvailableGrid. That method fetches attendees from a service wrapper, drops ones already
 * selected, applies the text filter and rebinds the grid. Changing the type refills the group
 * combo from a different stored procedure. Errors are wrapped in TortaraException with this class
 * and method pushed on its call stack; event handlers show them and the other methods rethrow
 * them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using System.ComponentModel;
using System.Drawing;

using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
    public class AttendeeSelection : Tortara.Framework.Forms.BaseSelectionForm
    {
        private System.ComponentModel.IContainer components;
        private NGroupBox grpSearchCriteria;
        private NStandardCombo cboAttendeeGroup;
        private NStandardCombo cboAttendeeType;
        private NLabel lblGroup;
        private NLabel lblAttendeeType;
        private NLabel lblSite;
        private NLabel lblFilter;
        private NSimpleTextBox txtAttendeeFilter;
        private NStandardCombo cboAttendeeSite;
        /// <summary>
        /// Passed to the attendee service so the fetched list can include inactive patients;
        /// whether the user can toggle it is set by the second constructor.
        /// </summary>
        protected NCheckBox chkIncludeInactive;
        /// <summary>
        /// Set for the duration of LoadListsAndCombos so the group, site and filter handlers skip
        /// reloading the available grid while combos are being filled and preselected.
        /// </summary>
        protected bool mbLoading;

        /// <summary>
        /// Used together with each method's sMethodName to tag exceptions as they are rethrown or
        /// shown.
        /// </summary>
        private string CLASS_NAME = "AttendeeSelection";

        /// <summary>
        /// Compared with the type combo's SelectedValue in cboAttendeeType_SelectedValueChanged;
        /// patient takes the value 2 by following user = 1.
        /// </summary>
        private enum attendeeType
        {
            user = 1,
            patient
        }

        public AttendeeSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() creates the controls first, so the checkbox exists before its Enabled
        /// state is set from the argument.
        /// </summary>
        public AttendeeSelection(bool allowInactivePatients): this()
        {
            this.chkIncludeInactive.Enabled = allowInactivePatients;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Combos are filled before their handlers are attached, so filling them does not trigger
        /// reloads; the group combo starts out with patient groups.
        /// </summary>
        protected override void LoadListsAndCombos()
        {
            string sMethodName = "LoadListsAndCombos()";

            try
            {
                mbLoading = true;
                this.Cursor = Cursors.WaitCursor;

                // The two FillBoundCombo overloads take their arguments in different orders: this
                // one puts the server and the value and display columns first and the combo last.
                CommonMethods.FillBoundCombo(parentForm.Server, "id", "description",
                                             "meth_attendee_types_t", cboAttendeeType);

                CommonMethods.FillBoundCombo(cboAttendeeGroup, parentForm.Server,
                                             "meth_patient_attendee_group_p",
                                             "description", "id");

                // Preselects the user's default site from the list of home sites.
                parentForm.appObject.SiteList.FillBoundCombo(cboAttendeeSite, 
                                                             parentForm.appObject.UserDefaultSiteID,
                                                             parentForm.appObject.SiteList.AllHomeSitesAfterSecurity);
                //Set events
                cboAttendeeGroup.SelectedValueChanged +=
                            new EventHandler(cboAttendeeGroup_SelectedValueChanged);

                cboAttendeeType.SelectedValueChanged +=
                            new EventHandler(cboAttendeeType_SelectedValueChanged);

                cboAttendeeSite.SelectedValueChanged +=
                            new EventHandler(cboAttendeeSite_SelectedValueChanged);

                // The guard is on the group list; setting SelectedIndex to 0 on an empty combo
                // would throw ArgumentOutOfRangeException.
                if (cboAttendeeGroup.Items.Count > 0)
                {
                    cboAttendeeType.SelectedIndex = 0;
                    cboAttendeeGroup.SelectedIndex = 0;
                }

                // Reached only on success; the finally block restores the cursor but does not
                // reset this flag.
                mbLoading = false;
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                throw mErr;
            }
            catch (SqlException mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }
            catch (Exception mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds and lays out the controls. The search criteria sit in the top panel and the
        /// inactive checkbox in the bottom panel. The filter box forces upper case, which matters
        /// for the comparison in LoadAvailableGrid.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.AttendeeSelection));
            this.grpSearchCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.txtAttendeeFilter = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFilter = new Tortara.Framework.Controls.NLabel();
            this.lblSite = new Tortara.Framework.Controls.NLabel();
            this.cboAttendeeSite = new Tortara.Framework.Controls.NStandardCombo();
            this.cboAttendeeGroup = new Tortara.Framework.Controls.NStandardCombo();
            this.cboAttendeeType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblGroup = new Tortara.Framework.Controls.NLabel();
            this.lblAttendeeType = new Tortara.Framework.Controls.NLabel();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.grpSearchCriteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grpSearchCriteria);
            this.pnlTop.Size = new System.Drawing.Size(694, 91);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkIncludeInactive);
            this.pnlBottom.Location = new System.Drawing.Point(0, 327);
            this.pnlBottom.Size = new System.Drawing.Size(694, 32);
            this.pnlBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.chkIncludeInactive, 0);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Location = new System.Drawing.Point(0, 91);
            this.pnlMiddle.Size = new System.Drawing.Size(694, 232);
            // 
            // btnOK
            // 
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ok;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.cancel;
            // 
            // grdSelected
            // 
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.RowSelectorPane.Visible = false;
            // 
            // grdAvailable
            // 
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.RowSelectorPane.Visible = false;
            // 
            // lblSelected
            // 
            this.lblSelected.Location = new System.Drawing.Point(390, 16);
            this.lblSelected.Size = new System.Drawing.Size(275, 16);
            this.lblSelected.Text = "Selected Attendees";
            this.lblSelected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAvailable
            // 
            this.lblAvailable.Location = new System.Drawing.Point(8, 16);
            this.lblAvailable.Text = "Available Attendees";
            this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Location = new System.Drawing.Point(0, 323);
            this.pnlDetail.Size = new System.Drawing.Size(694, 4);
            // 
            // grpSearchCriteria
            // 
            this.grpSearchCriteria.AssociatedLabel = null;
            this.grpSearchCriteria.CanGrowHorizontally = false;
            this.grpSearchCriteria.CanGrowVertically = false;
            this.grpSearchCriteria.Controls.Add(this.txtAttendeeFilter);
            this.grpSearchCriteria.Controls.Add(this.lblFilter);
            this.grpSearchCriteria.Controls.Add(this.lblSite);
            this.grpSearchCriteria.Controls.Add(this.cboAttendeeSite);
            this.grpSearchCriteria.Controls.Add(this.cboAttendeeGroup);
            this.grpSearchCriteria.Controls.Add(this.cboAttendeeType);
            this.grpSearchCriteria.Controls.Add(this.lblGroup);
            this.grpSearchCriteria.Controls.Add(this.lblAttendeeType);
            this.grpSearchCriteria.FixedHeight = 0;
            this.grpSearchCriteria.FixedWidth = 0;
            this.grpSearchCriteria.HeightFactor = 1;
            this.grpSearchCriteria.Location = new System.Drawing.Point(10, 4);
            this.grpSearchCriteria.Name = "grpSearchCriteria";
            this.grpSearchCriteria.Required = false;
            this.grpSearchCriteria.Size = new System.Drawing.Size(675, 75);
            this.grpSearchCriteria.TabIndex = 0;
            this.grpSearchCriteria.TabStop = false;
            this.grpSearchCriteria.Text = "Search Criteria:";
            this.grpSearchCriteria.WidthFactor = 1;
            // 
            // txtAttendeeFilter
            // 
            this.txtAttendeeFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.txtAttendeeFilter.AssociatedLabel = null;
            this.txtAttendeeFilter.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAttendeeFilter.HiddenText = "";
            this.txtAttendeeFilter.IsDirty = false;
            this.txtAttendeeFilter.Location = new System.Drawing.Point(62, 46);
            this.txtAttendeeFilter.Name = "txtAttendeeFilter";
            this.txtAttendeeFilter.Required = false;
            this.txtAttendeeFilter.ShowCutCopyPasteContextMenu = false;
            this.txtAttendeeFilter.Size = new System.Drawing.Size(155, 19);
            this.txtAttendeeFilter.TabIndex = 16;
            this.txtAttendeeFilter.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.alphaNumeric;
            this.txtAttendeeFilter.UnderlineYOffset = 0;
            this.txtAttendeeFilter.TextChanged += new System.EventHandler(this.TxtAttendeeFilter_TextChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.AssociatedLabel = null;
            this.lblFilter.AutoSize = true;
            this.lblFilter.IsDataLabel = false;
            this.lblFilter.Location = new System.Drawing.Point(24, 46);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Required = false;
            this.lblFilter.Size = new System.Drawing.Size(32, 13);
            this.lblFilter.TabIndex = 13;
            this.lblFilter.Text = "Filter:";
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            this.lblSite.IsDataLabel = false;
            this.lblSite.Location = new System.Drawing.Point(443, 18);
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
            this.lblSite.Size = new System.Drawing.Size(53, 16);
            this.lblSite.TabIndex = 15;
            this.lblSite.Text = "Site:";
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboAttendeeSite
            // 
            this.cboAttendeeSite.AssociatedLabel = this.lblSite;
            this.cboAttendeeSite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboAttendeeSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAttendeeSite.FormattingEnabled = true;
            this.cboAttendeeSite.IsDirty = false;
            this.cboAttendeeSite.Location = new System.Drawing.Point(502, 15);
            this.cboAttendeeSite.Name = "cboAttendeeSite";
            this.cboAttendeeSite.Required = false;
            this.cboAttendeeSite.Size = new System.Drawing.Size(155, 21);
            this.cboAttendeeSite.TabIndex = 14;
            // 
            // cboAttendeeGroup
            // 
            this.cboAttendeeGroup.AssociatedLabel = null;
            this.cboAttendeeGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboAttendeeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAttendeeGroup.FormattingEnabled = true;
            this.cboAttendeeGroup.IsDirty = false;
            this.cboAttendeeGroup.Location = new System.Drawing.Point(282, 15);
            this.cboAttendeeGroup.Name = "cboAttendeeGroup";
            this.cboAttendeeGroup.Required = false;
            this.cboAttendeeGroup.Size = new System.Drawing.Size(155, 21);
            this.cboAttendeeGroup.TabIndex = 13;
            // 
            // cboAttendeeType
            // 
            this.cboAttendeeType.AssociatedLabel = null;
            this.cboAttendeeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboAttendeeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAttendeeType.FormattingEnabled = true;
            this.cboAttendeeType.IsDirty = false;
            this.cboAttendeeType.Location = new System.Drawing.Point(62, 15);
            this.cboAttendeeType.Name = "cboAttendeeType";
            this.cboAttendeeType.Required = false;
            this.cboAttendeeType.Size = new System.Drawing.Size(155, 21);
            this.cboAttendeeType.TabIndex = 12;
            // 
            // lblGroup
            // 
            this.lblGroup.AssociatedLabel = null;
            this.lblGroup.IsDataLabel = false;
            this.lblGroup.Location = new System.Drawing.Point(223, 18);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Required = false;
            this.lblGroup.Size = new System.Drawing.Size(53, 16);
            this.lblGroup.TabIndex = 11;
            this.lblGroup.Text = "Group:";
            this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAttendeeType
            // 
            this.lblAttendeeType.AssociatedLabel = null;
            this.lblAttendeeType.IsDataLabel = false;
            this.lblAttendeeType.Location = new System.Drawing.Point(8, 18);
            this.lblAttendeeType.Name = "lblAttendeeType";
            this.lblAttendeeType.Required = false;
            this.lblAttendeeType.Size = new System.Drawing.Size(48, 16);
            this.lblAttendeeType.TabIndex = 10;
            this.lblAttendeeType.Text = "Type:";
            this.lblAttendeeType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.AutoSize = true;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(18, 10);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(173, 17);
            this.chkIncludeInactive.TabIndex = 14;
            this.chkIncludeInactive.Text = "Include Inactive Patients in List";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // AttendeeSelection
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(694, 359);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AttendeeSelection";
            this.Text = "Attendee Selection";
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.grpSearchCriteria.ResumeLayout(false);
            this.grpSearchCriteria.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reloads the available attendees for the newly chosen group unless the form is still
        /// loading.
        /// </summary>
        private void cboAttendeeGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            string sMethodName = "cboAttendeeGroup_SelectedValueChanged";

            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(mErr);
            }
            catch (SqlException mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
            catch (Exception mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
        }

        /// <summary>
        /// Reloads the available attendees for the newly chosen site unless the form is still
        /// loading.
        /// </summary>
        private void cboAttendeeSite_SelectedValueChanged(object sender, EventArgs e)
        {
            string sMethodName = "cboAttendeeGroup_SelectedValueChanged";

            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(mErr);
            }
            catch (SqlException mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
            catch (Exception mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
        }

        /// <summary>
        /// Called by the handlers for group, site, filter and checkbox changes; it rebuilds
        /// AvailableCollection and rebinds the grid before running the base behaviour.
        /// </summary>
        protected override void LoadAvailableGrid()
        {
            string sMethodName = "LoadAvailableGrid()";

            try
            {
                // Convert turns a null selection into 0 for the group and into an empty string for
                // the site.
                int nAttendeeGroup = Convert.ToInt32(this.cboAttendeeGroup.SelectedValue);
                string sSite = Convert.ToString(this.cboAttendeeSite.SelectedValue);
                // Task.Run(...).Result blocks the UI thread until the service returns; a failure
                // arrives as an AggregateException and lands in the general catch.
                SelectionFormCollection availableCollection = Task.Run(() => AttendeesServiceWrapper.GetAttendees(
                                                             nAttendeeGroup, sSite, chkIncludeInactive.Checked)).Result;
                // A fresh collection is built each time, so earlier filtering never carries over.
                AvailableCollection = new Attendees();
                AvailableCollection.AddRange(availableCollection.ConvertAll<SelectionFormItem>(Attendee.FromSelectionFormItem));

                //remove items already selected - this needs to occur for scheduling events - should not have same attendee twice for a date
                if (selectedCollection.Count > 0)
                {
                    // Items are matched on Description concatenated with DisplayId, so "SMITH, J"
                    // plus "1042" matches only another "SMITH, J1042". After a removal the index
                    // is stepped back, so the item that shifted into that slot is still checked,
                    // and the inner loop stops.
                    for (int nIndex = 0; nIndex < AvailableCollection.Count; nIndex++)
                    {
                        for (int nSelectedIndex = 0; nSelectedIndex < selectedCollection.Count; nSelectedIndex++)
                        {
                            string merged = AvailableCollection[nIndex].Description + AvailableCollection[nIndex].DisplayId;                            
                            string selected = selectedCollection[nSelectedIndex].Description + selectedCollection[nSelectedIndex].DisplayId;
                            if (merged == selected)
                            {
                                AvailableCollection.RemoveAt(nIndex);
                                nIndex--;
                                break;
                            }
                        }
                    }
                }
                //filter list if something is entered in filter field
                string sFilter = txtAttendeeFilter.Text;

                // Description is upper-cased before comparing, and the filter box forces upper
                // case, so typing "SM" keeps "Smith". DisplayId is compared as stored, with
                // String.Contains, which is case-sensitive.
                if (sFilter != String.Empty)
                {
                    for (int nIndex = 0; nIndex < AvailableCollection.Count; nIndex++)
                    {
                        SelectionFormItem item = AvailableCollection[nIndex];
                        if (!item.Description.ToUpper().Contains(sFilter) &&
                            !item.DisplayId.Contains(sFilter))
                        {
                            AvailableCollection.RemoveAt(nIndex);
                            nIndex--;
                        }
                    }
                }

                // The old binding is cleared before binding the rebuilt collection.
                this.ClearAvailableGridBinding();
                this.BindAvailableGrid();
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                throw mErr;
            }
            catch (SqlException mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }
            catch (Exception mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }

            base.LoadAvailableGrid();
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check mbLoading. Each type change clears
        /// the group combo's bindings and refills it from the user or patient procedure. A value
        /// other than 1 or 2 leaves the group list as it was. Setting SelectedIndex then throws if
        /// the list is empty, and the error is shown.
        /// </summary>
        private void cboAttendeeType_SelectedValueChanged(object sender, EventArgs e)
        {
            string sMethodName = "cboAttendeeType_SelectedValueChanged()";

            try
            {
                cboAttendeeGroup.DataBindings.Clear();
                switch (Convert.ToInt32(this.cboAttendeeType.SelectedValue))
                {
                    case (int)attendeeType.user:
                        CommonMethods.FillBoundCombo(cboAttendeeGroup, parentForm.Server,
                                                     "meth_user_attendee_group_p",
                                                     "description", "id");
                        break;
                    case (int)attendeeType.patient:
                        CommonMethods.FillBoundCombo(cboAttendeeGroup, parentForm.Server,
                                                     "meth_patient_attendee_group_p",
                                                     "description", "id");
                        break;

                }
                cboAttendeeGroup.SelectedIndex = 0;
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(mErr);
            }
            catch (SqlException mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
            catch (Exception mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
        }

        /// <summary>
        /// Adds no rule of its own beyond the base check; it only tags errors with this method.
        /// </summary>
        protected override bool shouldAdd(SelectionFormItem item)
        {
            string sMethodName = "shouldAdd()";

            try
            {
                return base.shouldAdd(item);
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                throw mErr;
            }
            catch (SqlException mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }
            catch (Exception mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }
        }

        /// <summary>
        /// An item may be removed only if the base allows it and its GroupDetailID equals the group
        /// now selected. For example, with group 5 selected, an attendee from group 3 stays. The
        /// cast through object throws InvalidCastException for items that are not Attendee, and
        /// that exception is wrapped.
        /// </summary>
        protected override bool shouldRemove(SelectionFormItem item)
        {
            string sMethodName = "shouldRemove()";

            try
            {
                return base.shouldRemove(item) && 
                       ((Attendee)(object)item).GroupDetailID == Convert.ToInt32(this.cboAttendeeGroup.SelectedValue);
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                throw mErr;
            }
            catch (SqlException mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }
            catch (Exception mErr)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, mErr);
            }

        }

        /// <summary>
        /// Every keystroke runs the full reload, service call included.
        /// </summary>
        private void TxtAttendeeFilter_TextChanged(object sender, EventArgs e)
        {
            string sMethodName = "TxtAttendeeFilter_TextChanged";

            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException mErr)
            {
                mErr.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(mErr);
            }
            catch (SqlException mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
            catch (Exception mErr)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, mErr));
            }
        }

        /// <summary>
        /// This handler has no mbLoading check and no catch, so an exception from LoadAvailableGrid
        /// propagates out of the event.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadAvailableGrid();
        }
    }
}
