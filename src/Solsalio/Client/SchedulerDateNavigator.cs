/*
 * A modal dialog that lets the user pick a date and a view for a Janus schedule. ShowDateNavigator
 * keeps the schedule in the public Schedule field, copies its date into the calendar and fills the
 * view combo from a lookup table. It then selects the combo id that matches the current view and
 * blocks in ShowDialog. btnOK_Click maps the chosen id back to a view, writes the view and date to
 * the kept schedule and disposes the form, while btnCancel_Click closes the form without writing.
 * Errors are wrapped in TortaraException with this class and method name; the public method
 * rethrows them and the handlers show them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	public class SchedulerDateNavigator : System.Windows.Forms.Form
	{
		private Tortara.Framework.Controls.NGroupBox grpDateNavigator;
		private Tortara.Framework.Controls.NButton btnOK;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NLabel lblDate;
		private Tortara.Framework.Controls.NLabel lblView;
		/// <summary>
		/// Set by ShowDateNavigator; btnOK_Click writes nothing back while it is null.
		/// </summary>
		public Janus.Windows.Schedule.Schedule Schedule;
		private Tortara.Framework.Controls.NJanusCalendar dteDate;
		private Tortara.Framework.Controls.NStandardCombo cboView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Paired with each method's name in every TortaraException raised or passed on here.
		/// </summary>
		private String CLASS_NAME = "SchedulerDateNavigator";


		public SchedulerDateNavigator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Shows the dialog modally for the given schedule; parent and schedule must not be null.
		/// </summary>
		public void ShowDateNavigator(Tortara.Framework.Forms.SdiForm parent, Janus.Windows.Schedule.Schedule schedule)
		{
			String method = "ShowDateNavigator";

			try
			{
				Schedule = schedule;
				this.dteDate.Value = schedule.Date;

				// The combo must be filled before SelectedValue is set below, or the selection
				// finds no matching item.
				CommonMethods.FillBoundCombo(parent.Server, "id", "description","meth_calendar_view_types_t", cboView);

				// A view other than these four matches no case, so no SelectedValue is set for it.
				switch (schedule.View)
				{
					// These ids must match the rows of meth_calendar_view_types_t and the reverse
					// mapping in btnOK_Click.
					case Janus.Windows.Schedule.ScheduleView.Day:
					  cboView.SelectedValue = 1;
					  break;
					case Janus.Windows.Schedule.ScheduleView.Month:
					  cboView.SelectedValue = 2;
					  break;
					case Janus.Windows.Schedule.ScheduleView.Timeline:
					  cboView.SelectedValue = 3;
					  break;
					case Janus.Windows.Schedule.ScheduleView.Week:
					  cboView.SelectedValue = 4;
					  break;
				}

				// Blocks until OK or Cancel; OK writes the view and date back to the schedule
				// before this returns.
				this.ShowDialog();
			}
			catch (TortaraException e)
			{
				// Adds this frame to the exception's call stack before rethrowing, so the chain of
				// class and method names grows as it passes up.
				e.CallStack.Push(CLASS_NAME, method);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException e)
			{
				// Both SQL and other failures are wrapped with an empty message, keeping the
				// caught exception inside the new one.
				throw new TortaraException("", CLASS_NAME, method, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, method, e);
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls; the dteDate value set here is replaced by the schedule's date in
		/// ShowDateNavigator before the form is shown.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerDateNavigator));
			this.grpDateNavigator = new Tortara.Framework.Controls.NGroupBox();
			this.cboView = new Tortara.Framework.Controls.NStandardCombo();
			this.dteDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblView = new Tortara.Framework.Controls.NLabel();
			this.lblDate = new Tortara.Framework.Controls.NLabel();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.grpDateNavigator.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDateNavigator
			// 
			this.grpDateNavigator.AssociatedLabel = null;
			this.grpDateNavigator.BackColor = System.Drawing.Color.Transparent;
			this.grpDateNavigator.CanGrowHorizontally = false;
			this.grpDateNavigator.CanGrowVertically = false;
			this.grpDateNavigator.Controls.Add(this.cboView);
			this.grpDateNavigator.Controls.Add(this.dteDate);
			this.grpDateNavigator.Controls.Add(this.lblView);
			this.grpDateNavigator.Controls.Add(this.lblDate);
			this.grpDateNavigator.FixedHeight = 0D;
			this.grpDateNavigator.FixedWidth = 0D;
			this.grpDateNavigator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpDateNavigator.HeightFactor = 1D;
			this.grpDateNavigator.Location = new System.Drawing.Point(8, 0);
			this.grpDateNavigator.Name = "grpDateNavigator";
			this.grpDateNavigator.Required = false;
			this.grpDateNavigator.Size = new System.Drawing.Size(192, 80);
			this.grpDateNavigator.TabIndex = 0;
			this.grpDateNavigator.TabStop = false;
			this.grpDateNavigator.WidthFactor = 1D;
			// 
			// cboView
			// 
			this.cboView.AssociatedLabel = null;
			this.cboView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboView.FormattingEnabled = true;
			this.cboView.IsDirty = false;
			this.cboView.Location = new System.Drawing.Point(64, 47);
			this.cboView.Name = "cboView";
			this.cboView.Required = false;
			this.cboView.Size = new System.Drawing.Size(121, 21);
			this.cboView.TabIndex = 58;
			// 
			// dteDate
			// 
			this.dteDate.AssociatedLabel = null;
			this.dteDate.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
			this.dteDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDate.DropDownCalendar.Name = "";
			this.dteDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDate.DropDownCalendar.TabIndex = 0;
			this.dteDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.AlwaysDropDown;
			this.dteDate.FlatBorderColor = System.Drawing.Color.Transparent;
			this.dteDate.IsDirty = false;
			this.dteDate.Location = new System.Drawing.Point(64, 21);
			this.dteDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDate.Name = "dteDate";
			this.dteDate.Nullable = true;
			this.dteDate.NullButtonText = "Clear";
			this.dteDate.Required = true;
			this.dteDate.ShowNullButton = true;
			this.dteDate.Size = new System.Drawing.Size(104, 20);
			this.dteDate.TabIndex = 57;
			this.dteDate.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
			// 
			// lblView
			// 
			this.lblView.AssociatedLabel = null;
			this.lblView.Location = new System.Drawing.Point(7, 49);
			this.lblView.Name = "lblView";
			this.lblView.Required = false;
			this.lblView.Size = new System.Drawing.Size(49, 16);
			this.lblView.TabIndex = 3;
			this.lblView.Text = "Show in:";
			// 
			// lblDate
			// 
			this.lblDate.AssociatedLabel = null;
			this.lblDate.Location = new System.Drawing.Point(7, 21);
			this.lblDate.Name = "lblDate";
			this.lblDate.Required = false;
			this.lblDate.Size = new System.Drawing.Size(49, 16);
			this.lblDate.TabIndex = 2;
			this.lblDate.Text = "Date:";
			// 
			// btnOK
			// 
			this.btnOK.AssociatedLabel = null;
			this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(207, 16);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(207, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SchedulerDateNavigator
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(288, 86);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpDateNavigator);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchedulerDateNavigator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Date Navigator";
			this.grpDateNavigator.ResumeLayout(false);
			this.ResumeLayout(false);

		}

  #endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			String method = "btnOK_Click";
			try
			{

				if (Schedule != null)
				{
					// A null selection converts to 0, matches no case and leaves the view
					// unchanged.
					switch (Convert.ToInt32(cboView.SelectedValue))
					{
						case 1:
							Schedule.View = Janus.Windows.Schedule.ScheduleView.Day;
							break;
						case 2:
							Schedule.View = Janus.Windows.Schedule.ScheduleView.Month;
							break;
						case 3:
							Schedule.View = Janus.Windows.Schedule.ScheduleView.Timeline;
							break;
						case 4:
							Schedule.View = Janus.Windows.Schedule.ScheduleView.Week;
							break;
					}
				
					// The date is written whether or not the view changed.
					Schedule.Date = dteDate.Value;
				}
				// Disposing also closes the form and returns from ShowDialog; this instance cannot
				// be shown again.
				this.Dispose();
			}
			catch (TortaraException nfe)
			{
				// An event handler has no caller to rethrow to, so errors are reported here.
				nfe.CallStack.Push(CLASS_NAME,method);
				Error.Show(nfe);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME,method,se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME,method,ex));
			}
		}

		/// <summary>
		/// Closes without touching Schedule, so the schedule keeps its view and date.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			String method = "btnCancel_Click";
			try
			{
				Close();
			}
			catch (TortaraException nfe)
			{
				nfe.CallStack.Push(CLASS_NAME,method);
				Error.Show(nfe);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME,method,se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME,method,ex));
			}
		}
	}
}
