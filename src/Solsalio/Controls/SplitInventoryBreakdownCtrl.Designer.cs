namespace Solsalio.Controls
{
  using Tortara.Framework.Common;
  using Tortara.Framework.Controls;
  using Tortara.Framework.ExceptionManagement;
  using Tortara.Framework.Forms;
  using Tortara.Framework.WebAPI.Inventory.Shared;
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  public class SplitInventoryBreakdownCtrl: UserControl
  {
    private string CLASS_NAME = nameof (SplitInventoryBreakdownCtrl);
    private SplitInventory moSplitInventory;
    private BulkBottleInfoCollection moBulkBottleCollection;
    private DoseTypeCollection moDoseTypeCollection;
    private double moTotalDoseAmount;
    public event SplitInventoryBreakdownCtrl.TotalDoseAmountChange OnTotalDoseAmountChange;
    private SplitInventory CurrentSplitInventory;
    public event SplitInventoryBreakdownCtrl.SplitInventoryBreakdown_Changed SplitInventoryBreakdown;
    public event EventHandler SplitInventoryBreakdownCtrlClicked;
    private SdiForm _mainForm;
    private System.ComponentModel.IContainer components;
    private NGroupBox grpSplitInventory;
    private NLabel lblThird;
    private NLabel lblSecondary;
    private NLabel lblPrimary;
    private NLabel lblBulkBarcode;
    private NLabel lblAmount;
    private NLabel lblDoseType;
    private NLabel lblSplitInventoryDiscrepency;
    private NButton btnSplitOverride;
    private NLabel lblThirdBulkBarcode;
    private NLabel lblSecondaryBulkBarcode;
    private NLabel lblPrimaryBulkBarcode;
    private NLabel lblThirdAmount;
    private NLabel lblSecondaryAmount;
    private NLabel lblPrimaryAmount;
    private NLabel lblThirdDoseType;
    private NLabel lblSecondaryDoseType;
    private NLabel lblPrimaryDoseType;

    public int SiteID { get; set; }

    public SplitInventoryBreakdownCtrl()
    {
      this.InitializeComponent();
      this.Clear();
    }

    private void btnSplitOverride_Click(object sender, EventArgs e)
    {
      string CLASS_METHOD = nameof (btnSplitOverride_Click);
      try
      {
        if (this.moSplitInventory != null)
        {
          this.moTotalDoseAmount = this.moSplitInventory.TotalDoseAmount;
          this.CurrentSplitInventory = this.moSplitInventory;
          InventorySplitOverride Form = new InventorySplitOverride(this.SiteID);
          Form.OnSplitInventoryChanged += new InventorySplitOverride.SplitInventoryChangedHandler(this.RefreshSplitInventoryObject);
          Form.Display(this.MainSDIForm, this.moBulkBottleCollection, this.moSplitInventory, this.moDoseTypeCollection);
          this.TotalDoseAmount = this.moSplitInventory.TotalDoseAmount;
          this.oSplitInventory = this.moSplitInventory;
        }
        this.SplitInventoryBreakdownCtrlClicked?.Invoke(sender, e);
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(this.CLASS_NAME, CLASS_METHOD);
        Error.Show((Exception) ex);
      }
      catch (Microsoft.Data.SqlClient.SqlException ex)
      {
        Error.Show((Exception) new TortaraException("", this.CLASS_NAME, CLASS_METHOD, ex));
      }
      catch (Exception ex)
      {
        Error.Show((Exception) new TortaraException("", this.CLASS_NAME, CLASS_METHOD, ex));
      }
    }

    private void RefreshSplitInventoryObject(SplitInventory poSplitInventory)
    {
      string classMethod = nameof (RefreshSplitInventoryObject);
      try
      {
        this.SplitInventoryObject = poSplitInventory;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(this.CLASS_NAME, classMethod);
        throw ex;
      }
      catch (Microsoft.Data.SqlClient.SqlException ex)
      {
        throw new TortaraException("", this.CLASS_NAME, classMethod, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", this.CLASS_NAME, classMethod, ex);
      }
    }

    public void Clear()
    {
      string classMethod = nameof (Clear);
      try
      {
        this.lblPrimaryDoseType.Text = "";
        this.lblSecondaryDoseType.Text = "";
        this.lblThirdDoseType.Text = "";
        this.lblPrimaryAmount.Text = "";
        this.lblSecondaryAmount.Text = "";
        this.lblThirdAmount.Text = "";
        this.lblPrimaryBulkBarcode.Text = "";
        this.lblSecondaryBulkBarcode.Text = "";
        this.lblThirdBulkBarcode.Text = "";
        this.lblSplitInventoryDiscrepency.Visible = false;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(this.CLASS_NAME, classMethod);
        throw ex;
      }
      catch (Microsoft.Data.SqlClient.SqlException ex)
      {
        throw new TortaraException("", this.CLASS_NAME, classMethod, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", this.CLASS_NAME, classMethod, ex);
      }
    }

    public SplitInventory SplitInventoryObject
    {
      get
      {
        return this.moSplitInventory;
      }
      set
      {
        this.moSplitInventory = value;
        if (this.moSplitInventory != null)
        {
          this.lblPrimaryDoseType.Text = this.moSplitInventory.PrimaryDoseTypeDesc;
          this.lblSecondaryDoseType.Text = this.moSplitInventory.SecondaryDoseTypeDesc;
          this.lblThirdDoseType.Text = this.moSplitInventory.ThirdDoseTypeDesc;
          this.lblPrimaryAmount.Text = this.moSplitInventory.PrimaryAmount.ToString();
          this.lblSecondaryAmount.Text = this.moSplitInventory.SecondaryAmount.ToString();
          this.lblThirdAmount.Text = this.moSplitInventory.ThirdAmount.ToString();
          this.lblPrimaryBulkBarcode.Text = this.moSplitInventory.PrimarySourceBulkBottleId.ToString();
          this.lblSecondaryBulkBarcode.Text = this.moSplitInventory.SecondarySourceBulkBottleId.ToString();
          this.lblThirdBulkBarcode.Text = this.moSplitInventory.ThirdSourceBulkBottleId.ToString();
          this.lblSplitInventoryDiscrepency.Visible = !this.moSplitInventory.isValid;
        }
        else
          this.Clear();
      }
    }

    public BulkBottleInfoCollection BulkBottleCollection
    {
      get
      {
        return this.moBulkBottleCollection;
      }
      set
      {
        this.moBulkBottleCollection = value;
      }
    }

    public SdiForm MainSDIForm
    {
      get
      {
        return this._mainForm;
      }
      set
      {
        this._mainForm = value;
      }
    }

    public DoseTypeCollection DoseTypeCollection
    {
      get
      {
        return this.moDoseTypeCollection;
      }
      set
      {
        this.moDoseTypeCollection = value;
      }
    }

    public bool IsDiscrepant
    {
      get
      {
        return this.lblSplitInventoryDiscrepency.Visible;
      }
    }

    public double TotalDoseAmount
    {
      set
      {
        if (!value.Equals(this.moTotalDoseAmount))
          this.OnTotalDoseAmountChange?.Invoke(value);
        this.moTotalDoseAmount = value;
      }
    }

    public SplitInventory oSplitInventory
    {
      set
      {
        if (this.CurrentSplitInventory == null)
          return;
        if (!value.Equals((object) this.CurrentSplitInventory))
          this.SplitInventoryBreakdown?.Invoke();
        this.CurrentSplitInventory = this.moSplitInventory;
      }
      get
      {
        return this.moSplitInventory;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.grpSplitInventory = new NGroupBox();
      this.lblThirdBulkBarcode = new NLabel();
      this.lblSecondaryBulkBarcode = new NLabel();
      this.lblPrimaryBulkBarcode = new NLabel();
      this.lblThirdAmount = new NLabel();
      this.lblSecondaryAmount = new NLabel();
      this.lblPrimaryAmount = new NLabel();
      this.lblThirdDoseType = new NLabel();
      this.lblSecondaryDoseType = new NLabel();
      this.lblPrimaryDoseType = new NLabel();
      this.btnSplitOverride = new NButton();
      this.lblSplitInventoryDiscrepency = new NLabel();
      this.lblBulkBarcode = new NLabel();
      this.lblAmount = new NLabel();
      this.lblDoseType = new NLabel();
      this.lblThird = new NLabel();
      this.lblSecondary = new NLabel();
      this.lblPrimary = new NLabel();
      this.grpSplitInventory.SuspendLayout();
      this.SuspendLayout();
      this.grpSplitInventory.AssociatedLabel = null;
      this.grpSplitInventory.BackColor = Color.Transparent;
      this.grpSplitInventory.CanGrowHorizontally = false;
      this.grpSplitInventory.CanGrowVertically = false;
      this.grpSplitInventory.Controls.Add(this.lblThirdBulkBarcode);
      this.grpSplitInventory.Controls.Add(this.lblSecondaryBulkBarcode);
      this.grpSplitInventory.Controls.Add(this.lblPrimaryBulkBarcode);
      this.grpSplitInventory.Controls.Add(this.lblThirdAmount);
      this.grpSplitInventory.Controls.Add(this.lblSecondaryAmount);
      this.grpSplitInventory.Controls.Add(this.lblPrimaryAmount);
      this.grpSplitInventory.Controls.Add(this.lblThirdDoseType);
      this.grpSplitInventory.Controls.Add(this.lblSecondaryDoseType);
      this.grpSplitInventory.Controls.Add(this.lblPrimaryDoseType);
      this.grpSplitInventory.Controls.Add(this.btnSplitOverride);
      this.grpSplitInventory.Controls.Add(this.lblSplitInventoryDiscrepency);
      this.grpSplitInventory.Controls.Add(this.lblBulkBarcode);
      this.grpSplitInventory.Controls.Add(this.lblAmount);
      this.grpSplitInventory.Controls.Add(this.lblDoseType);
      this.grpSplitInventory.Controls.Add(this.lblThird);
      this.grpSplitInventory.Controls.Add(this.lblSecondary);
      this.grpSplitInventory.Controls.Add(this.lblPrimary);
      this.grpSplitInventory.Dock = DockStyle.Fill;
      this.grpSplitInventory.FixedHeight = 0D;
      this.grpSplitInventory.FixedWidth = 0D;
      this.grpSplitInventory.ForeColor = SystemColors.ControlText;
      this.grpSplitInventory.HeightFactor = 1D;
      this.grpSplitInventory.Location = new Point(0, 0);
      this.grpSplitInventory.Name = "grpSplitInventory";
      this.grpSplitInventory.Required = false;
      this.grpSplitInventory.Size = new Size(292, 139);
      this.grpSplitInventory.TabIndex = 0;
      this.grpSplitInventory.TabStop = false;
      this.grpSplitInventory.Text = "Split Inventory Breakdown";
      this.grpSplitInventory.WidthFactor = 1D;
      this.lblThirdBulkBarcode.AssociatedLabel = null;
      this.lblThirdBulkBarcode.AutoSize = true;
      this.lblThirdBulkBarcode.ForeColor = SystemColors.ActiveCaption;
      this.lblThirdBulkBarcode.Location = new Point(200, 87);
      this.lblThirdBulkBarcode.Name = "lblThirdBulkBarcode";
      this.lblThirdBulkBarcode.Required = false;
      this.lblThirdBulkBarcode.Size = new Size(74, 13);
      this.lblThirdBulkBarcode.TabIndex = 16;
      this.lblThirdBulkBarcode.Text = "1Z094848333";
      this.lblThirdBulkBarcode.TextAlign = ContentAlignment.MiddleLeft;
      this.lblSecondaryBulkBarcode.AssociatedLabel = null;
      this.lblSecondaryBulkBarcode.AutoSize = true;
      this.lblSecondaryBulkBarcode.ForeColor = SystemColors.ActiveCaption;
      this.lblSecondaryBulkBarcode.Location = new Point(200, 64);
      this.lblSecondaryBulkBarcode.Name = "lblSecondaryBulkBarcode";
      this.lblSecondaryBulkBarcode.Required = false;
      this.lblSecondaryBulkBarcode.Size = new Size(74, 13);
      this.lblSecondaryBulkBarcode.TabIndex = 15;
      this.lblSecondaryBulkBarcode.Text = "1Z094848333";
      this.lblSecondaryBulkBarcode.TextAlign = ContentAlignment.MiddleLeft;
      this.lblPrimaryBulkBarcode.AssociatedLabel = null;
      this.lblPrimaryBulkBarcode.AutoSize = true;
      this.lblPrimaryBulkBarcode.ForeColor = SystemColors.ActiveCaption;
      this.lblPrimaryBulkBarcode.Location = new Point(200, 40);
      this.lblPrimaryBulkBarcode.Name = "lblPrimaryBulkBarcode";
      this.lblPrimaryBulkBarcode.Required = false;
      this.lblPrimaryBulkBarcode.Size = new Size(74, 13);
      this.lblPrimaryBulkBarcode.TabIndex = 14;
      this.lblPrimaryBulkBarcode.Text = "1Z094848333";
      this.lblPrimaryBulkBarcode.TextAlign = ContentAlignment.MiddleLeft;
      this.lblThirdAmount.AssociatedLabel = null;
      this.lblThirdAmount.AutoSize = true;
      this.lblThirdAmount.ForeColor = SystemColors.ActiveCaption;
      this.lblThirdAmount.Location = new Point(154, 87);
      this.lblThirdAmount.Name = "lblThirdAmount";
      this.lblThirdAmount.Required = false;
      this.lblThirdAmount.Size = new Size(13, 13);
      this.lblThirdAmount.TabIndex = 13;
      this.lblThirdAmount.Text = "5";
      this.lblThirdAmount.TextAlign = ContentAlignment.MiddleCenter;
      this.lblSecondaryAmount.AssociatedLabel = null;
      this.lblSecondaryAmount.AutoSize = true;
      this.lblSecondaryAmount.ForeColor = SystemColors.ActiveCaption;
      this.lblSecondaryAmount.Location = new Point(154, 64);
      this.lblSecondaryAmount.Name = "lblSecondaryAmount";
      this.lblSecondaryAmount.Required = false;
      this.lblSecondaryAmount.Size = new Size(19, 13);
      this.lblSecondaryAmount.TabIndex = 12;
      this.lblSecondaryAmount.Text = "20";
      this.lblSecondaryAmount.TextAlign = ContentAlignment.MiddleCenter;
      this.lblPrimaryAmount.AssociatedLabel = null;
      this.lblPrimaryAmount.AutoSize = true;
      this.lblPrimaryAmount.ForeColor = SystemColors.ActiveCaption;
      this.lblPrimaryAmount.Location = new Point(154, 40);
      this.lblPrimaryAmount.Name = "lblPrimaryAmount";
      this.lblPrimaryAmount.Required = false;
      this.lblPrimaryAmount.Size = new Size(19, 13);
      this.lblPrimaryAmount.TabIndex = 11;
      this.lblPrimaryAmount.Text = "40";
      this.lblPrimaryAmount.TextAlign = ContentAlignment.MiddleCenter;
      this.lblThirdDoseType.AssociatedLabel = null;
      this.lblThirdDoseType.AutoSize = true;
      this.lblThirdDoseType.ForeColor = SystemColors.ActiveCaption;
      this.lblThirdDoseType.Location = new Point(83, 87);
      this.lblThirdDoseType.Name = "lblThirdDoseType";
      this.lblThirdDoseType.Required = false;
      this.lblThirdDoseType.Size = new Size(37, 13);
      this.lblThirdDoseType.TabIndex = 10;
      this.lblThirdDoseType.Text = "Tablet";
      this.lblThirdDoseType.TextAlign = ContentAlignment.MiddleCenter;
      this.lblSecondaryDoseType.AssociatedLabel = null;
      this.lblSecondaryDoseType.AutoSize = true;
      this.lblSecondaryDoseType.ForeColor = SystemColors.ActiveCaption;
      this.lblSecondaryDoseType.Location = new Point(83, 64);
      this.lblSecondaryDoseType.Name = "lblSecondaryDoseType";
      this.lblSecondaryDoseType.Required = false;
      this.lblSecondaryDoseType.Size = new Size(43, 13);
      this.lblSecondaryDoseType.TabIndex = 9;
      this.lblSecondaryDoseType.Text = "Disk-20";
      this.lblSecondaryDoseType.TextAlign = ContentAlignment.MiddleCenter;
      this.lblPrimaryDoseType.AssociatedLabel = null;
      this.lblPrimaryDoseType.AutoSize = true;
      this.lblPrimaryDoseType.ForeColor = SystemColors.ActiveCaption;
      this.lblPrimaryDoseType.Location = new Point(83, 40);
      this.lblPrimaryDoseType.Name = "lblPrimaryDoseType";
      this.lblPrimaryDoseType.Required = false;
      this.lblPrimaryDoseType.Size = new Size(43, 13);
      this.lblPrimaryDoseType.TabIndex = 8;
      this.lblPrimaryDoseType.Text = "Disk-40";
      this.lblPrimaryDoseType.TextAlign = ContentAlignment.MiddleCenter;
      this.btnSplitOverride.AssociatedLabel = null;
      this.btnSplitOverride.ButtonFunction = default (NButton.ButtonType);
      this.btnSplitOverride.Location = new Point(200, 109);
      this.btnSplitOverride.Name = "btnSplitOverride";
      this.btnSplitOverride.Required = false;
      this.btnSplitOverride.Size = new Size(82, 23);
      this.btnSplitOverride.TabIndex = 7;
      this.btnSplitOverride.Text = "Split Override";
      this.btnSplitOverride.Click += new EventHandler(this.btnSplitOverride_Click);
      this.lblSplitInventoryDiscrepency.AssociatedLabel = null;
      this.lblSplitInventoryDiscrepency.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
      this.lblSplitInventoryDiscrepency.ForeColor = Color.Red;
      this.lblSplitInventoryDiscrepency.Location = new Point(5, 111);
      this.lblSplitInventoryDiscrepency.Name = "lblSplitInventoryDiscrepency";
      this.lblSplitInventoryDiscrepency.Required = false;
      this.lblSplitInventoryDiscrepency.Size = new Size(190, 19);
      this.lblSplitInventoryDiscrepency.TabIndex = 6;
      this.lblSplitInventoryDiscrepency.Text = "Split Inventory Discrepency!";
      this.lblSplitInventoryDiscrepency.TextAlign = ContentAlignment.MiddleLeft;
      this.lblSplitInventoryDiscrepency.Visible = false;
      this.lblBulkBarcode.AssociatedLabel = null;
      this.lblBulkBarcode.AutoSize = true;
      this.lblBulkBarcode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte) (0)));
      this.lblBulkBarcode.Location = new Point(202, 16);
      this.lblBulkBarcode.Name = "lblBulkBarcode";
      this.lblBulkBarcode.Required = false;
      this.lblBulkBarcode.Size = new Size(83, 13);
      this.lblBulkBarcode.TabIndex = 5;
      this.lblBulkBarcode.Text = "Bulk Barcode";
      this.lblAmount.AssociatedLabel = null;
      this.lblAmount.AutoSize = true;
      this.lblAmount.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte) (0)));
      this.lblAmount.Location = new Point(142, 16);
      this.lblAmount.Name = "lblAmount";
      this.lblAmount.Required = false;
      this.lblAmount.Size = new Size(49, 13);
      this.lblAmount.TabIndex = 4;
      this.lblAmount.Text = "Amount";
      this.lblDoseType.AssociatedLabel = null;
      this.lblDoseType.AutoSize = true;
      this.lblDoseType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte) (0)));
      this.lblDoseType.Location = new Point(72, 16);
      this.lblDoseType.Name = "lblDoseType";
      this.lblDoseType.Required = false;
      this.lblDoseType.Size = new Size(68, 13);
      this.lblDoseType.TabIndex = 3;
      this.lblDoseType.Text = "Dose Type";
      this.lblThird.AssociatedLabel = null;
      this.lblThird.AutoSize = true;
      this.lblThird.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
      this.lblThird.Location = new Point(5, 87);
      this.lblThird.Name = "lblThird";
      this.lblThird.Required = false;
      this.lblThird.Size = new Size(50, 13);
      this.lblThird.TabIndex = 2;
      this.lblThird.Text = "Tertiary";
      this.lblSecondary.AssociatedLabel = null;
      this.lblSecondary.AutoSize = true;
      this.lblSecondary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
      this.lblSecondary.Location = new Point(5, 64);
      this.lblSecondary.Name = "lblSecondary";
      this.lblSecondary.Required = false;
      this.lblSecondary.Size = new Size(67, 13);
      this.lblSecondary.TabIndex = 1;
      this.lblSecondary.Text = "Secondary";
      this.lblPrimary.AssociatedLabel = null;
      this.lblPrimary.AutoSize = true;
      this.lblPrimary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
      this.lblPrimary.Location = new Point(5, 40);
      this.lblPrimary.Name = "lblPrimary";
      this.lblPrimary.Required = false;
      this.lblPrimary.Size = new Size(48, 13);
      this.lblPrimary.TabIndex = 0;
      this.lblPrimary.Text = "Primary";
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.Transparent;
      this.Controls.Add(this.grpSplitInventory);
      this.Name = "SplitInventoryBreakdownCtrl";
      this.Size = new Size(292, 139);
      this.grpSplitInventory.ResumeLayout(false);
      this.grpSplitInventory.PerformLayout();
      this.ResumeLayout(false);
    }

    public delegate void SplitInventoryBreakdown_Changed();

    public delegate void TotalDoseAmountChange(double e);
  }
}
