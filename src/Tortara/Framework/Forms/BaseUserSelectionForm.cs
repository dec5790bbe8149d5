/*
 * Shows a selection dialog whose list of available users is filtered by a job-role combo.
 * LoadListsAndCombos fills the combo from the security group type table while mbLoading is set, so
 * the SelectedIndexChanged handler ignores those changes. Later index changes store the role id in
 * jobRole and call LoadAvailableGrid. That method fetches users for jobRole through the users
 * service wrapper, rebinds the available grid and then runs the base grid loading. Display and the
 * OK button hand back the base class's selectedCollection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.UI;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Email;
using System.Threading.Tasks;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Selection form for choosing users, filtered by job role.
    /// </summary>
    internal class BaseUserSelectionForm : Tortara.Framework.Forms.BaseSelectionForm
    {
        #region Initialisation.

        /// <summary>
        /// Used as the class entry in exception call stacks and as the form's Name.
        /// </summary>
        private const string CLASS_NAME = "BaseUserSelectionForm";

        private System.ComponentModel.IContainer components = null;
        private NGroupBox grpSearchCriteria;
        private NLabel lblJobRole;
        private NStandardCombo cboJobRole;

        /// <summary>
        /// Role id passed to GetUsers; it starts at 0 and is set by the combo handler, where the
        /// first entry also maps to 0.
        /// </summary>
        private int jobRole = 0;
        /// <summary>
        /// True while the combo is being filled, so index changes made by the filling do not
        /// trigger a grid reload.
        /// </summary>
        protected bool mbLoading = false;

        private string selectedString;

        #endregion

        #region Construction.

        /*------------------------------------------------------------*\
            Function :  BaseUserSelectionForm.BaseUserSelectionForm
            Purpose  :  Constructor Method.
            Params   :  None
            Throws   :  Nothing
        \*------------------------------------------------------------*/
        public BaseUserSelectionForm() : base()
        {
            //
            // Required for Windows Form Designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// This method is used to display the form to the user that 
        /// will allow a user to select users filtered by job role.
        /// </summary>
        public SelectionFormCollection Display(string psFormTitle, SdiForm parent,
            SelectionFormCollection AvailableValues,
            SelectionFormCollection selectedValues)
        {
            // The result is read from the base class's selectedCollection once base.Display has
            // returned.
            base.Display(psFormTitle, parent, 
                AvailableValues, selectedValues);

            return selectedCollection;
        }

        #endregion

        #region Display data.

        /*------------------------------------------------------------*\
            Function :  BaseUserSelectionForm.LoadAvailableGrid
            Purpose  :  Load the available grid.
            Params   :  None.
            Returns  :  None.
            Throws   :  .Net exception on error.
        \*------------------------------------------------------------*/
        protected override void LoadAvailableGrid ()
        {
            // Name pushed onto the call stack of any exception leaving this method.
            string CLASS_METHOD = "LoadAvailableGrid()";

            try
            {
                // Blocks the UI thread until the users are fetched. A failure inside the task
                // arrives wrapped in an AggregateException, so it reaches the general catch below
                // and not the TortaraException one.
                AvailableCollection = Task.Run(() =>
                {
                    // Runs on a thread-pool thread and reads jobRole when the task runs; the UI
                    // thread is blocked on Result meanwhile, so the combo handler cannot change it
                    // in between.
                    return UsersSelectionServiceWrapper.GetUsers(jobRole);

                }).Result;

                ClearAvailableGridBinding();
                BindAvailableGrid();
            }
            catch (TortaraException enf)
            {
                // The exception already carries a call stack, so this method is only added to it
                // instead of being wrapped again.
                enf.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                throw enf;
            }
            catch (SqlException e)
            {
                // SQL errors and any other error are wrapped the same way, with an empty message
                // and this method as origin.
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, e);
            }

            // Reached only when the fetch and binding succeeded, since every catch block above
            // throws.
            base.LoadAvailableGrid ();
        }

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// Places the job-role search box in the top panel above the inherited grids and hooks
        /// SelectedIndexChanged to cboJobRole_SelectedValueChange, so every index change, including
        /// those made while filling, reaches that handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSearchCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.cboJobRole = new Tortara.Framework.Controls.NStandardCombo();
            this.lblJobRole = new Tortara.Framework.Controls.NLabel();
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
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Location = new System.Drawing.Point(0, -5);
            this.pnlTop.Size = new System.Drawing.Size(694, 48);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(0, 273);
            this.pnlBottom.Size = new System.Drawing.Size(694, 32);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 44);
            this.pnlMiddle.Size = new System.Drawing.Size(694, 229);
            // 
            // grpGrid
            // 
            this.grpGrid.Location = new System.Drawing.Point(10, 3);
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
            this.lblSelected.Size = new System.Drawing.Size(62, 16);
            // 
            // lblAvailable
            // 
            this.lblAvailable.Size = new System.Drawing.Size(61, 16);
            // 
            // pnlDetail
            // 
            this.pnlDetail.Location = new System.Drawing.Point(0, 269);
            this.pnlDetail.Size = new System.Drawing.Size(694, 4);
            // 
            // grpSearchCriteria
            // 
            this.grpSearchCriteria.AssociatedLabel = null;
            this.grpSearchCriteria.CanGrowHorizontally = false;
            this.grpSearchCriteria.CanGrowVertically = false;
            this.grpSearchCriteria.Controls.Add(this.cboJobRole);
            this.grpSearchCriteria.Controls.Add(this.lblJobRole);
            this.grpSearchCriteria.FixedHeight = 0;
            this.grpSearchCriteria.FixedWidth = 0;
            this.grpSearchCriteria.HeightFactor = 1;
            this.grpSearchCriteria.Location = new System.Drawing.Point(9, 7);
            this.grpSearchCriteria.Name = "grpSearchCriteria";
            this.grpSearchCriteria.Required = false;
            this.grpSearchCriteria.Size = new System.Drawing.Size(673, 40);
            this.grpSearchCriteria.TabIndex = 1;
            this.grpSearchCriteria.TabStop = false;
            this.grpSearchCriteria.Text = "Search Criteria:";
            this.grpSearchCriteria.WidthFactor = 1;
            // 
            // cboJobRole
            // 
            this.cboJobRole.AssociatedLabel = null;
            this.cboJobRole.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboJobRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJobRole.FormattingEnabled = true;
            this.cboJobRole.IsDirty = false;
            this.cboJobRole.Location = new System.Drawing.Point(64, 15);
            this.cboJobRole.Name = "cboJobRole";
            this.cboJobRole.Required = false;
            this.cboJobRole.Size = new System.Drawing.Size(155, 21);
            this.cboJobRole.TabIndex = 12;
            this.cboJobRole.SelectedIndexChanged += new System.EventHandler(this.cboJobRole_SelectedValueChange);
            // 
            // lblJobRole
            // 
            this.lblJobRole.AssociatedLabel = null;
            this.lblJobRole.IsDataLabel = false;
            this.lblJobRole.Location = new System.Drawing.Point(8, 18);
            this.lblJobRole.Name = "lblJobRole";
            this.lblJobRole.Required = false;
            this.lblJobRole.Size = new System.Drawing.Size(52, 16);
            this.lblJobRole.TabIndex = 10;
            this.lblJobRole.Text = "Job Role:";
            this.lblJobRole.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BaseUserSelectionForm
            // 
            this.ClientSize = new System.Drawing.Size(694, 305);
            this.Name = CLASS_NAME;
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.grpSearchCriteria.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /*------------------------------------------------------------*\
            Function :  BaseUserSelectionForm.btnOK_Click
            Purpose  :  Fires when the user presses 'OK'. Closes the form
                        with an OK result.
            Params   :  None
            Returns  :  Nothing
            Throws   :  Runtime Exception.

        \*------------------------------------------------------------*/
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Overrides the inherited OK handler without calling it: the dialog simply closes with
            // an OK result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Control event method.

        /*------------------------------------------------------------*\
            Function :  BaseUserSelectionForm.LoadListsAndCombos
            Purpose  :  Loads the data in any lists or combos.
            Params   :  None.
            Returns  :  None.
            Throws   :  .Net exception on error.
        \*------------------------------------------------------------*/
        protected override void LoadListsAndCombos ()
        {
            string CLASS_METHOD = "LoadListsAndCombos()";

            try
            {
                // Set before filling so the index changes raised by FillBoundCombo are ignored by
                // the combo handler.
                mbLoading = true;
                this.Cursor = Cursors.WaitCursor;

                CommonMethods.FillBoundCombo(parentForm.Server, "id",
                    "description", "common_security_group_type_t", cboJobRole,
                    null, true, false);
                // Moves any selection past the first entry back to it; for example index 3 becomes
                // 0, while -1 (no item) is left alone. Because mbLoading is still true, this does
                // not reload the grid.
                if (cboJobRole.SelectedIndex > 0)
                {
                    cboJobRole.SelectedIndex = 0;
                }

                mbLoading = false;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, e);
            }
            finally
            {
                // Restores the cursor whether the fill succeeded or threw.
                this.Cursor = Cursors.Default;
            }
        }

        /*------------------------------------------------------------*\
            Function :  BaseUserSelectionForm.cboJobRole_SelectedValueChange
            Purpose  :  SelectedValueChange Events for JobRole Combo.
            Params   :  None.
            Returns  :  None.
            Throws   :  .Net exception on error.
        \*------------------------------------------------------------*/
        private void cboJobRole_SelectedValueChange(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "cboJobRole_SelectedValueChange";

            try
            {
                // Skips changes made while LoadListsAndCombos fills the combo.
                if (!mbLoading)
                {
                    // The first entry maps to role 0 instead of converting its SelectedValue.
                    if (cboJobRole.SelectedIndex == 0)
                    {
                        jobRole = 0;
                    }
                    else
                    {
                        jobRole = Convert.ToInt32(cboJobRole.SelectedValue);
                    }
                    // Reloads the available users for the newly chosen role.
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException en)
            {
                en.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                // Errors are shown to the user here rather than thrown on out of the event
                // handler.
                Error.Show(en);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, sqle));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on explicit disposal; the base class is
            // disposed in both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose (disposing);
        }
    }
}
