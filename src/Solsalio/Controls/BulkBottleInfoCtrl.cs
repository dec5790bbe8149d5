/*
 * Shows one bulk bottle's drug type, lot, bottle number, status and current amount in a captioned
 * group box, along with the amount the bottle would hold after an inventory action. The values
 * come either from a BulkBottleInfo passed to the second constructor or from separate arguments to
 * CalculateNewVolume, which can refill the labels of an existing control. Both paths compute the
 * new amount from the current amount and the action, then write it through NewBottleVolume, whose
 * getter reads it back as text. Failures in either path propagate as a TortaraException carrying
 * this class name and a method name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement.Forms;
using Keyoti.RapidSpell;
using Xceed.Editors;
using Xceed.Grid;
using Tortara.Framework.WebAPI.Client;

namespace Solsalio.Controls
{
  public class BulkBottleInfoCtrl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Value labels sit at x 115 and their Desc caption labels at x 6; rows step 21 pixels down
    /// from y 20, so drug type is at 20 and the new amount at 125.
    /// </summary>
    protected NLabel lblNewMgsUnits;
    protected NLabel lblNewMgsUnitsDesc;
    protected NLabel lblCurrentMgsUnits;
    protected NLabel lblCurrentStatus;
    protected NLabel lblBottleNumber;
    protected NLabel lblLotNumber;
    protected NLabel lblDrugDoseType;
    protected NLabel lblCurrentMgsUnitsDesc;
    protected NLabel lblCurrentStatusDesc;
    protected NLabel lblBottleNumberDesc;
    protected NLabel lblLotNumberDesc;
    protected NLabel lblDrugDoseTypeDesc;
    private NGroupBox grpBulkBottleInfo;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Recorded with each exception frame pushed or wrapped by the two methods below.
    /// </summary>
    private string CLASS_NAME = "BulkBottleInfoCtrl";
    public BulkBottleInfoCtrl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // This control has a transparent BackColor
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      // This control's painting is double-buffered
      SetStyle(ControlStyles.DoubleBuffer, true);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; the labels and group box are children in
      // Controls and are disposed by base.Dispose.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.lblNewMgsUnits = new NLabel();
			this.lblNewMgsUnitsDesc = new NLabel();
			this.lblCurrentMgsUnits = new NLabel();
			this.lblCurrentStatus = new NLabel();
			this.lblBottleNumber = new NLabel();
			this.lblLotNumber = new NLabel();
			this.lblDrugDoseType = new NLabel();
			this.lblCurrentMgsUnitsDesc = new NLabel();
			this.lblCurrentStatusDesc = new NLabel();
			this.lblBottleNumberDesc = new NLabel();
			this.lblLotNumberDesc = new NLabel();
			this.lblDrugDoseTypeDesc = new NLabel();
			this.grpBulkBottleInfo = new NGroupBox();
			this.grpBulkBottleInfo.SuspendLayout();
			this.SuspendLayout();
			//
			// lblNewMgsUnits
			//
			this.lblNewMgsUnits.AssociatedLabel = null;
			this.lblNewMgsUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNewMgsUnits.IsDataLabel = false;
			this.lblNewMgsUnits.Location = new System.Drawing.Point(115, 125);
			this.lblNewMgsUnits.Name = "lblNewMgsUnits";
			this.lblNewMgsUnits.Required = false;
			this.lblNewMgsUnits.Size = new System.Drawing.Size(78, 13);
			this.lblNewMgsUnits.TabIndex = 23;
			//
			// lblNewMgsUnitsDesc
			//
			this.lblNewMgsUnitsDesc.AssociatedLabel = null;
			this.lblNewMgsUnitsDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNewMgsUnitsDesc.IsDataLabel = false;
			this.lblNewMgsUnitsDesc.Location = new System.Drawing.Point(6, 125);
			this.lblNewMgsUnitsDesc.Name = "lblNewMgsUnitsDesc";
			this.lblNewMgsUnitsDesc.Required = false;
			this.lblNewMgsUnitsDesc.Size = new System.Drawing.Size(100, 13);
			this.lblNewMgsUnitsDesc.TabIndex = 12;
			this.lblNewMgsUnitsDesc.Text = "New Mgs:";
			//
			// lblCurrentMgsUnits
			//
			this.lblCurrentMgsUnits.AssociatedLabel = null;
			this.lblCurrentMgsUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentMgsUnits.IsDataLabel = false;
			this.lblCurrentMgsUnits.Location = new System.Drawing.Point(115, 104);
			this.lblCurrentMgsUnits.Name = "lblCurrentMgsUnits";
			this.lblCurrentMgsUnits.Required = false;
			this.lblCurrentMgsUnits.Size = new System.Drawing.Size(78, 13);
			this.lblCurrentMgsUnits.TabIndex = 22;
			//
			// lblCurrentStatus
			//
			this.lblCurrentStatus.AssociatedLabel = null;
			this.lblCurrentStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentStatus.IsDataLabel = false;
			this.lblCurrentStatus.Location = new System.Drawing.Point(115, 83);
			this.lblCurrentStatus.Name = "lblCurrentStatus";
			this.lblCurrentStatus.Required = false;
			this.lblCurrentStatus.Size = new System.Drawing.Size(78, 13);
			this.lblCurrentStatus.TabIndex = 21;
			//
			// lblBottleNumber
			//
			this.lblBottleNumber.AssociatedLabel = null;
			this.lblBottleNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBottleNumber.IsDataLabel = false;
			this.lblBottleNumber.Location = new System.Drawing.Point(115, 62);
			this.lblBottleNumber.Name = "lblBottleNumber";
			this.lblBottleNumber.Required = false;
			this.lblBottleNumber.Size = new System.Drawing.Size(78, 13);
			this.lblBottleNumber.TabIndex = 20;
			//
			// lblLotNumber
			//
			this.lblLotNumber.AssociatedLabel = null;
			this.lblLotNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLotNumber.IsDataLabel = false;
			this.lblLotNumber.Location = new System.Drawing.Point(115, 41);
			this.lblLotNumber.Name = "lblLotNumber";
			this.lblLotNumber.Required = false;
			this.lblLotNumber.Size = new System.Drawing.Size(78, 13);
			this.lblLotNumber.TabIndex = 19;
			//
			// lblDrugDoseType
			//
			this.lblDrugDoseType.AssociatedLabel = null;
			this.lblDrugDoseType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDrugDoseType.IsDataLabel = false;
			this.lblDrugDoseType.Location = new System.Drawing.Point(115, 20);
			this.lblDrugDoseType.Name = "lblDrugDoseType";
			this.lblDrugDoseType.Required = false;
			this.lblDrugDoseType.Size = new System.Drawing.Size(78, 13);
			this.lblDrugDoseType.TabIndex = 18;
			//
			// lblCurrentMgsUnitsDesc
			//
			this.lblCurrentMgsUnitsDesc.AssociatedLabel = null;
			this.lblCurrentMgsUnitsDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentMgsUnitsDesc.IsDataLabel = false;
			this.lblCurrentMgsUnitsDesc.Location = new System.Drawing.Point(6, 104);
			this.lblCurrentMgsUnitsDesc.Name = "lblCurrentMgsUnitsDesc";
			this.lblCurrentMgsUnitsDesc.Required = false;
			this.lblCurrentMgsUnitsDesc.Size = new System.Drawing.Size(100, 13);
			this.lblCurrentMgsUnitsDesc.TabIndex = 17;
			this.lblCurrentMgsUnitsDesc.Text = "Current Mgs:";
			//
			// lblCurrentStatusDesc
			//
			this.lblCurrentStatusDesc.AssociatedLabel = null;
			this.lblCurrentStatusDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentStatusDesc.IsDataLabel = false;
			this.lblCurrentStatusDesc.Location = new System.Drawing.Point(6, 83);
			this.lblCurrentStatusDesc.Name = "lblCurrentStatusDesc";
			this.lblCurrentStatusDesc.Required = false;
			this.lblCurrentStatusDesc.Size = new System.Drawing.Size(100, 13);
			this.lblCurrentStatusDesc.TabIndex = 16;
			this.lblCurrentStatusDesc.Text = "Current Status:";
			//
			// lblBottleNumberDesc
			//
			this.lblBottleNumberDesc.AssociatedLabel = null;
			this.lblBottleNumberDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBottleNumberDesc.IsDataLabel = false;
			this.lblBottleNumberDesc.Location = new System.Drawing.Point(6, 62);
			this.lblBottleNumberDesc.Name = "lblBottleNumberDesc";
			this.lblBottleNumberDesc.Required = false;
			this.lblBottleNumberDesc.Size = new System.Drawing.Size(100, 13);
			this.lblBottleNumberDesc.TabIndex = 15;
			this.lblBottleNumberDesc.Text = "Bottle Number:";
			//
			// lblLotNumberDesc
			//
			this.lblLotNumberDesc.AssociatedLabel = null;
			this.lblLotNumberDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLotNumberDesc.IsDataLabel = false;
			this.lblLotNumberDesc.Location = new System.Drawing.Point(6, 41);
			this.lblLotNumberDesc.Name = "lblLotNumberDesc";
			this.lblLotNumberDesc.Required = false;
			this.lblLotNumberDesc.Size = new System.Drawing.Size(100, 13);
			this.lblLotNumberDesc.TabIndex = 14;
			this.lblLotNumberDesc.Text = "Lot Number:";
			//
			// lblDrugDoseTypeDesc
			//
			this.lblDrugDoseTypeDesc.AssociatedLabel = null;
			this.lblDrugDoseTypeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDrugDoseTypeDesc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDrugDoseTypeDesc.IsDataLabel = false;
			this.lblDrugDoseTypeDesc.Location = new System.Drawing.Point(6, 20);
			this.lblDrugDoseTypeDesc.Name = "lblDrugDoseTypeDesc";
			this.lblDrugDoseTypeDesc.Required = false;
			this.lblDrugDoseTypeDesc.Size = new System.Drawing.Size(100, 13);
			this.lblDrugDoseTypeDesc.TabIndex = 13;
			this.lblDrugDoseTypeDesc.Text = "Drug Type:";
			//
			// grpBulkBottleInfo
			//
			this.grpBulkBottleInfo.AssociatedLabel = null;
			this.grpBulkBottleInfo.CanGrowHorizontally = false;
			this.grpBulkBottleInfo.CanGrowVertically = false;
			this.grpBulkBottleInfo.Controls.Add(this.lblDrugDoseTypeDesc);
			this.grpBulkBottleInfo.Controls.Add(this.lblNewMgsUnits);
			this.grpBulkBottleInfo.Controls.Add(this.lblLotNumberDesc);
			this.grpBulkBottleInfo.Controls.Add(this.lblNewMgsUnitsDesc);
			this.grpBulkBottleInfo.Controls.Add(this.lblBottleNumberDesc);
			this.grpBulkBottleInfo.Controls.Add(this.lblCurrentMgsUnits);
			this.grpBulkBottleInfo.Controls.Add(this.lblCurrentStatusDesc);
			this.grpBulkBottleInfo.Controls.Add(this.lblCurrentStatus);
			this.grpBulkBottleInfo.Controls.Add(this.lblCurrentMgsUnitsDesc);
			this.grpBulkBottleInfo.Controls.Add(this.lblBottleNumber);
			this.grpBulkBottleInfo.Controls.Add(this.lblDrugDoseType);
			this.grpBulkBottleInfo.Controls.Add(this.lblLotNumber);
			this.grpBulkBottleInfo.FixedHeight = 0;
			this.grpBulkBottleInfo.FixedWidth = 0;
			this.grpBulkBottleInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpBulkBottleInfo.HeightFactor = 1;
			this.grpBulkBottleInfo.Location = new System.Drawing.Point(0, 0);
			this.grpBulkBottleInfo.Name = "grpBulkBottleInfo";
			this.grpBulkBottleInfo.Required = false;
			this.grpBulkBottleInfo.Size = new System.Drawing.Size(204, 141);
			this.grpBulkBottleInfo.TabIndex = 24;
			this.grpBulkBottleInfo.TabStop = false;
			this.grpBulkBottleInfo.Text = "Caption";
			this.grpBulkBottleInfo.WidthFactor = 1;
			//
			// BulkBottleInfoCtrl
			//
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.grpBulkBottleInfo);
			this.Name = "BulkBottleInfoCtrl";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(211, 161);
			this.grpBulkBottleInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Write-only: there is no getter, so callers cannot read the caption back through this
		/// property.
		/// </summary>
		public string Caption
    {
      set
      {
        // Null is ignored so the designer's "Caption" text stays until a real caption is set.
        if (value != null)
          grpBulkBottleInfo.Text = value;
      }
    }

		public string NewBottleVolume
		{
			get
			{
				// Returns the label's current text, which is the formatted number last written by
				// either calculation path.
				return lblNewMgsUnits.Text;
			}
			set
			{
				// A null value leaves the previous amount in place rather than clearing it.
				if (value != null)
					lblNewMgsUnits.Text = value;
			}
    }

    /// <summary>
    /// Fills every label, then sets the new amount from the action: Return subtracts pdAmount,
    /// Restock adds it. For example 500 current and 120 returned shows 380. For the default action
    /// it returns early and leaves the previous new amount on screen.
    /// </summary>
    public void CalculateNewVolume(string psDrugDoseType, string psLotNumber, string psBottleNumber, 
      string psCurrentStatus, double pdCurrentAmount, double pdAmount, InventoryActionTypes peInventoryActionType)
    {
      // The frame pushed and wrapped below is recorded under "Refresh", not this method's name.
      string METHOD_NAME = "Refresh";
      try
      {
        // Any action not matched below, other than the default value, leaves this at 0, so the new
        // amount shows 0.
        double dNewBottleVolume = 0;
        lblDrugDoseType.Text = psDrugDoseType;
				lblLotNumber.Text = psLotNumber;
        lblBottleNumber.Text = psBottleNumber;
        lblCurrentStatus.Text = psCurrentStatus;
        // Amounts are shown with the current culture's default double formatting, so the decimal
        // separator follows the machine's settings.
        lblCurrentMgsUnits.Text = pdCurrentAmount.ToString();

        // AdjustReconcile replaces the amount outright: with current 500 and pdAmount 450 the new
        // amount is 450, not 950 or 50.
        if (peInventoryActionType == InventoryActionTypes.enuSubtract)
        {
          dNewBottleVolume = pdCurrentAmount - pdAmount;
				}
				else
          if (peInventoryActionType == InventoryActionTypes.enuAdd)
						dNewBottleVolume = pdCurrentAmount + pdAmount; 
          else if (peInventoryActionType == InventoryActionTypes.AdjustReconcile)
            dNewBottleVolume = pdAmount;
          else if (peInventoryActionType == default(InventoryActionTypes))
            return;

        // Double.ToString never yields null, so this always replaces the label text.
        NewBottleVolume = dNewBottleVolume.ToString();
			}
      catch (TortaraException eTortaraExc)
      {
        // The same exception is rethrown after its call stack is extended, so callers see one
        // TortaraException carrying this method's frame.
        eTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
    	  throw eTortaraExc;
      }
      catch (SqlException eDBExc)
      {
        // Wrapped with an empty message, this class name and the method name, with the original
        // exception passed as the last argument.
        throw (new TortaraException("", this.CLASS_NAME, METHOD_NAME, eDBExc));
      }
      catch (Exception exc)
      {
        throw (new TortaraException("", this.CLASS_NAME, METHOD_NAME, exc));
      }
		}


    /// <summary>
    /// Unlike CalculateNewVolume, this shows 0 as the new amount when pbottleInfo is null or the
    /// action is neither Return nor Restock. The two checks are independent, so both are evaluated.
    /// </summary>
    public BulkBottleInfoCtrl(BulkBottleInfo pbottleInfo, double pdAmount, InventoryActionTypes peInventoryActionType)
    {
      // Unlike CalculateNewVolume, frames from this constructor are recorded under the class name.
      string METHOD_NAME = "BulkBottleInfoCtrl";
      try
      {
        double dNewBottleVolume = 0;
        // The labels must exist before they are filled below, so this call comes first inside the
        // try, and a failure here is wrapped like any other.
        InitializeComponent();
  
        if (pbottleInfo != null)
        {
				  // Each field is dereferenced, so a null field inside pbottleInfo throws and is
				  // wrapped below.
				  lblDrugDoseType.Text = pbottleInfo.DrugTypeDesc.ToString();
				  lblLotNumber.Text = pbottleInfo.LotNumber.ToString();
				  lblBottleNumber.Text = pbottleInfo.BottleNumber.ToString();
				  lblCurrentStatus.Text = pbottleInfo.BottleStatusDesc.ToString();
				  lblCurrentMgsUnits.Text = pbottleInfo.CurrentAmount.ToString();

				  if (peInventoryActionType == InventoryActionTypes.enuSubtract)
				  {
					  // With CurrentAmount 500 and pdAmount 120, Subtract shows 380 and Add would
					  // show 620; no lower bound is applied, so an amount above the current one
					  // gives a negative value.
					  dNewBottleVolume = pbottleInfo.CurrentAmount - pdAmount; 
				  }

				  if (peInventoryActionType == InventoryActionTypes.enuAdd)
				  {
					  dNewBottleVolume = pbottleInfo.CurrentAmount + pdAmount; 
				  }
        }

				// Runs even when pbottleInfo is null, writing 0, so this constructor never leaves
				// the new amount label unset.
				NewBottleVolume = dNewBottleVolume.ToString(); 
          
        // This control has a transparent BackColor
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        // This control's painting is double-buffered
        SetStyle(ControlStyles.DoubleBuffer, true);
      }
      catch (TortaraException eTortaraExc)
      {
        // The parameterless constructor has no such wrapping; this one pushes its frame and
        // rethrows the same exception.
        eTortaraExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
        throw eTortaraExc;
      }
      catch (Exception exc)
      {
        throw (new TortaraException("", this.CLASS_NAME, METHOD_NAME, exc));
      }
    }
  
  }
}
