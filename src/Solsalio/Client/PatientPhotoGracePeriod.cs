/*
 * Edits one patient photo item's grace period and visits remaining in a modal dialog. Display
 * stores the item and parent form, fills the controls through SetControls and blocks in
 * ShowDialog. Save writes the entered values back into that same item, puts it in a one-item
 * collection and sends it to UpdateGracePeriods, then closes. photoItem and parentForm are shared
 * state that only Display sets, so the form must be opened through Display. Every handler pushes
 * its class and method name onto a TortaraException, or wraps any other exception in a new one.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient.PatientPhotos;
using Tortara.Framework.WebAPI.Shared.PatientPhotos;

namespace Solsalio.Client;

/// <summary>
/// Modal dialog that edits one patient's photo grace period and visits remaining, then saves the
/// change through the patient photo service.
/// </summary>
public class PatientPhotoGracePeriod : System.Windows.Forms.Form
{
    /// <summary>
    /// True only after Save has completed the service call.
    /// </summary>
    public bool saved => _saved;

    /// <summary>
    /// Used as the class label in every TortaraException that this class builds or extends.
    /// </summary>
    private string CLASS_NAME = "PatientPhotoGracePeriod";

    /// <summary>
    /// Set by Display and edited in place by Save, so the caller sees the changes through its own
    /// reference.
    /// </summary>
    PatientPhotoItem photoItem;
    /// <summary>
    /// Rebuilt on each save attempt and holds only photoItem.
    /// </summary>
    PatientPhotoCollection photoCollection;

    /// <summary>
    /// Save reads the clinic-wide preference through this form's appObject.
    /// </summary>
    SdiForm parentForm;

    /// <summary>
    /// Backing field for saved; starts false and becomes true only in btnSave_Click.
    /// </summary>
    bool _saved;

    private System.ComponentModel.IContainer components;
    private NPanel pnlMain;
    private NPanel pnlLeftSizable;
    private NPanel pnlRightSizable;
    private NPanel pnlTopSizable;
    private NPanel pnlBottomSizable;
    private NGroupBox grpGracePeriod;
    private NLabel lblGracePeriodRemaining;
    private NLabel lblIndividualDefault;
    private NLabel lblUseClinicDefault;
    private NLabel lblRequired;
    private NButton btnSave;
    private NCheckBox chkUseClinicDefault;
    private NNumericTextBox ntbGracePeriodRemaining;
    private NNumericTextBox ntbIndividualDefault;
    private NPanel pnlButtons;
    private NButton btnCancel;

    public PatientPhotoGracePeriod()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        _saved = false;
    }

    /// <summary>
    /// Shows the dialog modally and returns the same item that was passed in. Save changes it in
    /// place; Cancel leaves it untouched.
    /// </summary>
    public PatientPhotoItem Display(SdiForm parent, PatientPhotoItem patientPhoto)
    {
        string METHOD_NAME = "Display()";

        try
        {
            parentForm = parent;

            photoItem = patientPhoto;

            SetControls();

            // Returns once the form closes, whether through Save, Cancel or the window's close
            // box.
            this.ShowDialog();

            return photoItem;
        }
        catch (TortaraException e)
        {
            // Adds this method to the exception's call stack before passing it on to the caller.
            e.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw e;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEX)
        {
            // Wrapped the same way as the general case below, with an empty message.
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEX);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    private void SetControls()
    {
        string METHOD_NAME = "SetControls()";

        try
        {
            // Changing Checked raises CheckedChanged, which sets Enabled and Required. Example: a
            // null GracePeriod checks the box, so the box is disabled and not required. Leaving it
            // unchecked raises no event, because the designer default is already unchecked.
            if (photoItem.GracePeriod == null)
                chkUseClinicDefault.Checked = true;
            else
                chkUseClinicDefault.Checked = false;

            // A null grace period shows as an empty box, because ToString on an empty nullable int
            // returns an empty string.
            ntbIndividualDefault.Text = photoItem.GracePeriod.ToString();

            // Only the disable case is handled here, because the box is enabled by default from
            // the designer.
            if (chkUseClinicDefault.Checked)
                ntbIndividualDefault.Enabled = false;

            // Needed when the box starts unchecked, because no CheckedChanged event fires to make
            // it required.
            ntbIndividualDefault.Required = !chkUseClinicDefault.Checked;

            ntbGracePeriodRemaining.Text = photoItem.VisitsRemaining.ToString();
            
        }
        catch (TortaraException e)
        {
            e.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw e;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEX)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEX);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Keeps Enabled and Required paired, so the missing-value check in Save ignores an empty box
    /// only while the clinic default is in use. The box's text is not cleared when the default is
    /// chosen.
    /// </summary>
    private void chkUseClinicDefault_CheckedChanged(object sender, EventArgs e)
    {
        string METHOD_NAME = "chkUseClinicDefault_CheckedChanged()";

        try
        {
            if (chkUseClinicDefault.Checked)
            {
                ntbIndividualDefault.Enabled = false;
                ntbIndividualDefault.Required = false;
            }
            else
            {
                ntbIndividualDefault.Required = true;
                ntbIndividualDefault.Enabled = true;
            }
            
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ex;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEX)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEX);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Checks input, copies the values into photoItem, sends them to the service and closes only if
    /// nothing throws.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnSave_Click()";

        try
        {
            // Stops the save when validation fails or a required box is empty; the dialog stays
            // open with nothing changed and "* Required" shown.
            bool missing = (ntbIndividualDefault.Required && ntbIndividualDefault.Text.Trim() == "") || ntbGracePeriodRemaining.Text.Trim() == "";
            // Set on every click, so a later valid attempt hides the label again.
            lblRequired.Visible = missing;
            // Form.Validate validates the focused control and returns false if its validation was
            // cancelled.
            if (this.Validate() == false || missing)
                return;

            // When checked, any text left in the individual box is ignored.
            if (chkUseClinicDefault.Checked)
            {
                // The clinic-wide value is read from preferences at save time, not when the dialog
                // opens.
                photoItem.GracePeriod = (int?)parentForm.appObject.Preferences.GetIntPreference("DefaultGraceVisitsforPhoto");
            }
            else
            {
                // The box accepts only non-negative integers up to 99999 and is not empty here, so
                // the value always fits in an int.
                photoItem.GracePeriod = Convert.ToInt32(ntbIndividualDefault.Text);
                
            }
            // The fields are written to the item before the service call, so a failed save still
            // leaves the edited values on the caller's item.
            photoItem.VisitsRemaining = Convert.ToInt32(ntbGracePeriodRemaining.Text);

            photoCollection = new PatientPhotoCollection();
            photoCollection.Add(photoItem);

            // Blocks the UI thread until the service call returns. Any failure comes out of Result
            // as an AggregateException, so it is wrapped by the general catch below rather than
            // the TortaraException catch.
            int rtn = Task.Run(() =>
            {
                return PatientPhotoCollectionServiceWrapper.UpdateGracePeriods(photoCollection);
            }).Result;

            // Set only after the service call returns without throwing. Cancel and closing the
            // window leave it false.
            _saved = true;
            // Closing the form ends ShowDialog, so Display returns the updated item.
            Close();

        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ex;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEX)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEX);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Closes without touching photoItem or _saved. Values from an earlier save that failed after
    /// writing to the item stay on it.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnCancel_Click";

        try
        {
            Close();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ex;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEX)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEX);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Sends an Escape keystroke instead of opening help. The event's Cancel flag is left unset.
    /// </summary>
    private void PatientPhotoGracePeriod_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        string METHOD_NAME = "PatientPhotoGracePeriod_HelpButtonClicked()";

        try
        {
            SendKeys.Send("{Esc}");
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ex;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEX)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEX);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }

    }

    /// <summary>
    /// Standard designer disposal: releases the components container when present, then the base
    /// form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. Both numeric boxes accept integers from 0 to 99999 with no negatives. The
    /// remaining-visits box is always required, while the individual box starts not required until
    /// SetControls decides. Save, Cancel and the hidden "* Required" label sit in a panel docked to
    /// the bottom. Four events are wired: the checkbox change, the two button clicks and the help
    /// button.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientPhotoGracePeriod));
        this.grpGracePeriod = new NGroupBox();
        this.ntbGracePeriodRemaining = new NNumericTextBox();
        this.lblGracePeriodRemaining = new NLabel();
        this.ntbIndividualDefault = new NNumericTextBox();
        this.lblIndividualDefault = new NLabel();
        this.chkUseClinicDefault = new NCheckBox();
        this.lblUseClinicDefault = new NLabel();
        this.lblRequired = new NLabel();
        this.btnSave = new NButton();
        this.pnlButtons = new NPanel();
        this.btnCancel = new NButton();
        this.pnlMain = new NPanel();
        this.grpGracePeriod.SuspendLayout();
        this.pnlButtons.SuspendLayout();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        //
        // grpGracePeriod
        //
        this.grpGracePeriod.AssociatedLabel = null;
        this.grpGracePeriod.CanGrowHorizontally = false;
        this.grpGracePeriod.CanGrowVertically = false;
        this.grpGracePeriod.Controls.Add(this.ntbGracePeriodRemaining);
        this.grpGracePeriod.Controls.Add(this.ntbIndividualDefault);
        this.grpGracePeriod.Controls.Add(this.chkUseClinicDefault);
        this.grpGracePeriod.Controls.Add(this.lblGracePeriodRemaining);
        this.grpGracePeriod.Controls.Add(this.lblIndividualDefault);
        this.grpGracePeriod.Controls.Add(this.lblUseClinicDefault);
        this.grpGracePeriod.FixedHeight = 0D;
        this.grpGracePeriod.FixedWidth = 0D;
        this.grpGracePeriod.HeightFactor = 1D;
        this.grpGracePeriod.Location = new System.Drawing.Point(6, 3);
        this.grpGracePeriod.Name = "grpGracePeriod";
        this.grpGracePeriod.Required = false;
        this.grpGracePeriod.Size = new System.Drawing.Size(409, 103);
        this.grpGracePeriod.TabIndex = 0;
        this.grpGracePeriod.TabStop = false;
        this.grpGracePeriod.Text = "Photo Grace Period";
        this.grpGracePeriod.WidthFactor = 1D;
        //
        // ntbGracePeriodRemaining
        //
        this.ntbGracePeriodRemaining.AllowNegative = false;
        this.ntbGracePeriodRemaining.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.ntbGracePeriodRemaining.AssociatedLabel = this.lblGracePeriodRemaining;
        this.ntbGracePeriodRemaining.ForceDecimals = false;
        this.ntbGracePeriodRemaining.HiddenText = "";
        this.ntbGracePeriodRemaining.IsDirty = false;
        this.ntbGracePeriodRemaining.Location = new System.Drawing.Point(270, 64);
        this.ntbGracePeriodRemaining.MaxValue = 99999D;
        this.ntbGracePeriodRemaining.MinValue = 0D;
        this.ntbGracePeriodRemaining.Name = "ntbGracePeriodRemaining";
        this.ntbGracePeriodRemaining.NumberOfDecimalDigits = 0;
        this.ntbGracePeriodRemaining.NumericTextBoxType = NNumericTextBox.NumType.Integer;
        this.ntbGracePeriodRemaining.Required = true;
        this.ntbGracePeriodRemaining.ShowCutCopyPasteContextMenu = false;
        this.ntbGracePeriodRemaining.Size = new System.Drawing.Size(64, 19);
        this.ntbGracePeriodRemaining.TabIndex = 6;
        this.ntbGracePeriodRemaining.UnderlineYOffset = 0;
        //
        // lblGracePeriodRemaining
        //
        this.lblGracePeriodRemaining.AssociatedLabel = null;
        this.lblGracePeriodRemaining.AutoSize = true;
        this.lblGracePeriodRemaining.IsDataLabel = false;
        this.lblGracePeriodRemaining.Location = new System.Drawing.Point(59, 67);
        this.lblGracePeriodRemaining.Name = "lblGracePeriodRemaining";
        this.lblGracePeriodRemaining.Required = false;
        this.lblGracePeriodRemaining.Size = new System.Drawing.Size(200, 13);
        this.lblGracePeriodRemaining.TabIndex = 2;
        this.lblGracePeriodRemaining.Text = "Visits Remaining in Current Grace Period:";
        //
        // ntbIndividualDefault
        //
        this.ntbIndividualDefault.AllowNegative = false;
        this.ntbIndividualDefault.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.ntbIndividualDefault.AssociatedLabel = this.lblIndividualDefault;
        this.ntbIndividualDefault.ForceDecimals = false;
        this.ntbIndividualDefault.HiddenText = "";
        this.ntbIndividualDefault.IsDirty = false;
        this.ntbIndividualDefault.Location = new System.Drawing.Point(270, 39);
        this.ntbIndividualDefault.MaxValue = 99999D;
        this.ntbIndividualDefault.MinValue = 0D;
        this.ntbIndividualDefault.Name = "ntbIndividualDefault";
        this.ntbIndividualDefault.NumberOfDecimalDigits = 0;
        this.ntbIndividualDefault.NumericTextBoxType = NNumericTextBox.NumType.Integer;
        this.ntbIndividualDefault.Required = false;
        this.ntbIndividualDefault.ShowCutCopyPasteContextMenu = false;
        this.ntbIndividualDefault.Size = new System.Drawing.Size(64, 19);
        this.ntbIndividualDefault.TabIndex = 5;
        this.ntbIndividualDefault.UnderlineYOffset = 0;
        //
        // lblIndividualDefault
        //
        this.lblIndividualDefault.AssociatedLabel = null;
        this.lblIndividualDefault.AutoSize = true;
        this.lblIndividualDefault.IsDataLabel = false;
        this.lblIndividualDefault.Location = new System.Drawing.Point(59, 42);
        this.lblIndividualDefault.Name = "lblIndividualDefault";
        this.lblIndividualDefault.Required = false;
        this.lblIndividualDefault.Size = new System.Drawing.Size(187, 13);
        this.lblIndividualDefault.TabIndex = 1;
        this.lblIndividualDefault.Text = "Individual Patient Photo Grace Period:";
        //
        // chkUseClinicDefault
        //
        this.chkUseClinicDefault.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.chkUseClinicDefault.AssociatedLabel = this.lblUseClinicDefault;
        this.chkUseClinicDefault.IsDirty = false;
        this.chkUseClinicDefault.Location = new System.Drawing.Point(270, 14);
        this.chkUseClinicDefault.Name = "chkUseClinicDefault";
        this.chkUseClinicDefault.Required = false;
        this.chkUseClinicDefault.Size = new System.Drawing.Size(18, 19);
        this.chkUseClinicDefault.TabIndex = 4;
        this.chkUseClinicDefault.CheckedChanged += new System.EventHandler(this.chkUseClinicDefault_CheckedChanged);
        //
        // lblUseClinicDefault
        //
        this.lblUseClinicDefault.AssociatedLabel = null;
        this.lblUseClinicDefault.AutoSize = true;
        this.lblUseClinicDefault.IsDataLabel = false;
        this.lblUseClinicDefault.Location = new System.Drawing.Point(59, 16);
        this.lblUseClinicDefault.Name = "lblUseClinicDefault";
        this.lblUseClinicDefault.Required = false;
        this.lblUseClinicDefault.Size = new System.Drawing.Size(122, 13);
        this.lblUseClinicDefault.TabIndex = 0;
        this.lblUseClinicDefault.Text = "Use Clinic Wide Default:";
        //
        // lblRequired
        //
        this.lblRequired.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.lblRequired.AssociatedLabel = null;
        this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
        this.lblRequired.IsDataLabel = false;
        this.lblRequired.Location = new System.Drawing.Point(2, 16);
        this.lblRequired.Name = "lblRequired";
        this.lblRequired.Required = false;
        this.lblRequired.Size = new System.Drawing.Size(64, 13);
        this.lblRequired.TabIndex = 8;
        this.lblRequired.Text = "* Required";
        this.lblRequired.Visible = false;
        //
        // btnSave
        //
        this.btnSave.AssociatedLabel = null;
        this.btnSave.AssociatedMenuName = null;
        this.btnSave.ButtonFunction = NButton.ButtonType.None;
        this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnSave.Location = new System.Drawing.Point(262, 11);
        this.btnSave.Name = "btnSave";
        this.btnSave.Required = false;
        this.btnSave.Size = new System.Drawing.Size(72, 23);
        this.btnSave.TabIndex = 12;
        this.btnSave.Text = "&Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        //
        // pnlButtons
        //
        this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
        this.pnlButtons.CanGrowHorizontally = false;
        this.pnlButtons.CanGrowVertically = false;
        this.pnlButtons.Controls.Add(this.btnCancel);
        this.pnlButtons.Controls.Add(this.btnSave);
        this.pnlButtons.Controls.Add(this.lblRequired);
        this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlButtons.FixedHeight = 0D;
        this.pnlButtons.FixedWidth = 0D;
        this.pnlButtons.HeightFactor = 1D;
        this.pnlButtons.Location = new System.Drawing.Point(0, 110);
        this.pnlButtons.Name = "pnlButtons";
        this.pnlButtons.Size = new System.Drawing.Size(423, 47);
        this.pnlButtons.TabIndex = 13;
        this.pnlButtons.WidthFactor = 1D;
        //
        // btnCancel
        //
        this.btnCancel.AssociatedLabel = null;
        this.btnCancel.AssociatedMenuName = null;
        this.btnCancel.ButtonFunction = NButton.ButtonType.None;
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnCancel.Location = new System.Drawing.Point(340, 11);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Required = false;
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 13;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        //
        // pnlMain
        //
        this.pnlMain.BackColor = System.Drawing.Color.Transparent;
        this.pnlMain.CanGrowHorizontally = false;
        this.pnlMain.CanGrowVertically = false;
        this.pnlMain.Controls.Add(this.pnlButtons);
        this.pnlMain.Controls.Add(this.grpGracePeriod);
        this.pnlMain.FixedHeight = 0D;
        this.pnlMain.FixedWidth = 0D;
        this.pnlMain.HeightFactor = 1D;
        this.pnlMain.Location = new System.Drawing.Point(0, 1);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size(423, 157);
        this.pnlMain.TabIndex = 0;
        this.pnlMain.WidthFactor = 1D;
        //
        // PatientPhotoGracePeriod
        //
        this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        this.MinimizeBox = false;
        this.MaximizeBox = false;
        this.HelpButton = true;
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PatientPhotoGracePeriod_HelpButtonClicked);
        this.ClientSize = new System.Drawing.Size(423, 158);
        this.Controls.Add(this.pnlMain);
        this.Name = "PatientPhotoGracePeriod";
        this.Text = "Photo Grace Period";
        this.grpGracePeriod.ResumeLayout(false);
        this.grpGracePeriod.PerformLayout();
        this.pnlButtons.ResumeLayout(false);
        this.pnlMain.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
