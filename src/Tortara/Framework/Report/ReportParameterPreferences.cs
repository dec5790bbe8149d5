/*
 * Lets a user set default values for one report's parameters in a popup. Display takes the report
 * id, title and application object, loads the parameter definitions through ReportParameters, and
 * createControls puts one input for each displayed parameter into the panel slot that matches its
 * index, captioned with the parameter label. Each input's Tag records the parameter kind, and that
 * Tag is the only link between building the inputs and saving them. On Save, getControls reads
 * each filled slot into the shared Value field, getLabel puts the slot's caption into paramLabel,
 * and saveProc sends both, with the report id, to the remote service as one call per slot. The
 * data methods wrap failures in TortaraException, and only the click handler shows them to the
 * user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using System.Reflection;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Report
{
    // Tortara.Framework.App (src/Tortara/Framework/Resource) would otherwise take the name App inside this namespace.
    using App = Tortara.Framework.Common.Forms.App;
    /// <summary>
    /// Popup screen that lays out one labelled input per displayed report parameter in twelve fixed
    /// panel slots, then saves each entered value as that report's default through the remote data
    /// service.
    /// </summary>
    internal class ReportParameterPreferences : Tortara.Framework.Forms.SdiChildDoc
    {
        #region --global variables--

        /// <summary>
        /// Used as the class part of every TortaraException and call-stack entry raised in this
        /// class.
        /// </summary>
        private const string CLASS_NAME = "ReportParameterPreferences";
        /// <summary>
        /// Reset in Display and incremented once for each input that createControls builds.
        /// </summary>
        int contCount;
        /// <summary>
        /// Comes from param[0] of Display. It selects which parameter definitions are loaded and is
        /// the first argument of each save call.
        /// </summary>
        int report_id;
        /// <summary>
        /// Comes from param[1] and is used only to build the group box caption.
        /// </summary>
        string report_title;
        /// <summary>
        /// Definitions loaded in retrieveData. Position i in this list is also slot i in panelArray
        /// and controlArray.
        /// </summary>
        ReportParameters parameters;
        /// <summary>
        /// Cast from param[2] of Display. Its Server is handed to ReportParameters, so it must be
        /// set before retrieveData runs.
        /// </summary>
        private App AppObject;

        /// <summary>
        /// Twelve fixed slots. A displayed parameter at index 12 or above throws
        /// IndexOutOfRangeException in createControls, which is then wrapped, while hidden
        /// parameters at those indexes cause no error.
        /// </summary>
        NPanel[] panelArray = new NPanel[12];

        /// <summary>
        /// Sized to the parameter count in retrieveData, so a report with no parameters gets an
        /// empty array.
        /// </summary>
        object[] saveValues;
        /// <summary>
        /// Holds the value of the slot currently being saved. getControls writes it and saveProc
        /// reads it within the same loop pass.
        /// </summary>
        string Value;
        /// <summary>
        /// Written by getLabel and passed to saveProc as the parameter key. It starts empty.
        /// </summary>
        string paramLabel = "";

        /// <summary>
        /// Slot i holds the input built for parameter i, or stays null when that parameter is
        /// hidden. The input's Tag names the parameter kind that getControls switches on.
        /// </summary>
        Control[] controlArray = new Control[12];

        /// <summary>
        /// Caption is replaced in Display with the report title followed by " Report:".
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        private Tortara.Framework.Controls.NPanel nPanel10;
        private Tortara.Framework.Controls.NLabel nLblControl10;
        private Tortara.Framework.Controls.NPanel nPanel9;
        private Tortara.Framework.Controls.NLabel nLblControl9;
        private Tortara.Framework.Controls.NPanel nPanel8;
        private Tortara.Framework.Controls.NLabel nLblControl8;
        private Tortara.Framework.Controls.NPanel nPanel7;
        private Tortara.Framework.Controls.NLabel nLblControl7;
        private Tortara.Framework.Controls.NPanel nPanel6;
        private Tortara.Framework.Controls.NLabel nLblControl6;
        private Tortara.Framework.Controls.NPanel nPanel5;
        private Tortara.Framework.Controls.NLabel nLblControl5;
        private Tortara.Framework.Controls.NPanel nPanel4;
        private Tortara.Framework.Controls.NLabel nLblControl4;
        private Tortara.Framework.Controls.NPanel nPanel3;
        private Tortara.Framework.Controls.NLabel nLblControl3;
        private Tortara.Framework.Controls.NPanel nPanel2;
        private Tortara.Framework.Controls.NLabel nLblControl2;
        private Tortara.Framework.Controls.NPanel nPanel1;
        private Tortara.Framework.Controls.NLabel nLblControl1;
        /// <summary>
        /// The Save button. InitializeComponent wires its Click event to nButton1_Click.
        /// </summary>
        private Tortara.Framework.Controls.NButton nButton1;
        /// <summary>
        /// Assigned from ParentForm in Display and closed after a successful save.
        /// </summary>
        private Tortara.Framework.Forms.PopupDialog popupForm;
        private Tortara.Framework.Controls.NPanel nPanel12;
        private Tortara.Framework.Controls.NLabel nLblControl12;
        private Tortara.Framework.Controls.NPanel nPanel11;
        private Tortara.Framework.Controls.NLabel nLblControl11;

		#endregion

		#region--constructor--

		/// <summary>
		/// Only builds the designer layout. The labels stay empty and no inputs exist until Display
		/// runs.
		/// </summary>
		public ReportParameterPreferences()
		{
			InitializeComponent();
        }

		#endregion

		#region--display method--

		/// <summary>
		/// Expects param[0] to convert to an int, param[1] to be the title and param[2] to be an
		/// App. With fewer elements, an IndexOutOfRangeException is wrapped as a TortaraException.
		/// For example, Display(42, "Sales", app) loads the parameters of report 42 and sets the
		/// caption to "Sales Report:".
		/// </summary>
		public override void Display(params object[] param)
		{
			string METHOD_NAME = "Display";

			try
			{
				// Reset so that calling Display again starts counting created inputs from zero.
				contCount = 0;

				// Slot i of panelArray is filled by parameter i, so the order here must follow the
				// designer layout: left column 1-5 and 11, right column 6-10 and 12.
				panelArray[0] = nPanel1;
				panelArray[1] = nPanel2;
				panelArray[2] = nPanel3;
				panelArray[3] = nPanel4;
				panelArray[4] = nPanel5;
				panelArray[5] = nPanel6;
				panelArray[6] = nPanel7;
				panelArray[7] = nPanel8;
				panelArray[8] = nPanel9;
				panelArray[9] = nPanel10;
				panelArray[10] = nPanel11;
                panelArray[11] = nPanel12;

				//Set tag reference so this screen can be identified by other screens.
				Tag = "reportparameterprefs";

				// The screen must be hosted in a PopupDialog, because the save handler closes that
				// dialog; any other parent raises a cast error, which is wrapped below.
				popupForm = (Tortara.Framework.Forms.PopupDialog)ParentForm;

				//Store passed parameters in local variables.
				report_id = Convert.ToInt32(param[0]);
                // Convert.ToString turns a null title into an empty string, which gives the
                // caption " Report:".
                report_title = Convert.ToString(param[1]);
                nGroupBox1.Text = report_title + " Report:";
				// If param[2] is not an App, this cast throws an InvalidCastException, which is
				// wrapped below.
				AppObject = (App)param[2];

				// Controls are built before Show so the screen appears already filled.
				retrieveData();

                // Reached only when every step above succeeded. On any error the screen is not
                // shown and the exception goes to the caller.
                Show();
            }
			catch (TortaraException e)
			{
				// Adds this frame to the framework call stack and rethrows, so the outer handler
				// sees the full path.
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch (Microsoft.Data.SqlClient.SqlException mssqlex)
			{
				// SQL errors get an empty message plus this class and method name, and are thrown
				// as a new TortaraException.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion

        #region --display methods--

        /// <summary>
        /// The designer layout places twelve 30 px panels in rows 36 px apart, from y = 27 to y =
        /// 207. Left panels sit at x = 3 and are 324 px wide, and right panels sit at x = 331 and
        /// are 312 px wide. Each panel's label is the only control added here, so it is
        /// Controls[0], and createControls relies on that to set the caption.
        /// </summary>
        private void InitializeComponent()
        {
            nGroupBox1 = new NGroupBox();
            nPanel12 = new NPanel();
            nLblControl12 = new NLabel();
            nPanel11 = new NPanel();
            nLblControl11 = new NLabel();
            nButton1 = new NButton();
            nPanel10 = new NPanel();
            nLblControl10 = new NLabel();
            nPanel9 = new NPanel();
            nLblControl9 = new NLabel();
            nPanel8 = new NPanel();
            nLblControl8 = new NLabel();
            nPanel7 = new NPanel();
            nLblControl7 = new NLabel();
            nPanel6 = new NPanel();
            nLblControl6 = new NLabel();
            nPanel5 = new NPanel();
            nLblControl5 = new NLabel();
            nPanel4 = new NPanel();
            nLblControl4 = new NLabel();
            nPanel3 = new NPanel();
            nLblControl3 = new NLabel();
            nPanel2 = new NPanel();
            nLblControl2 = new NLabel();
            nPanel1 = new NPanel();
            nLblControl1 = new NLabel();
            nGroupBox1.SuspendLayout();
            nPanel12.SuspendLayout();
            nPanel11.SuspendLayout();
            nPanel10.SuspendLayout();
            nPanel9.SuspendLayout();
            nPanel8.SuspendLayout();
            nPanel7.SuspendLayout();
            nPanel6.SuspendLayout();
            nPanel5.SuspendLayout();
            nPanel4.SuspendLayout();
            nPanel3.SuspendLayout();
            nPanel2.SuspendLayout();
            nPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // nGroupBox1
            // 
            nGroupBox1.AssociatedLabel = null;
            nGroupBox1.CanGrowHorizontally = false;
            nGroupBox1.CanGrowVertically = false;
            nGroupBox1.Controls.Add(nPanel12);
            nGroupBox1.Controls.Add(nPanel11);
            nGroupBox1.Controls.Add(nButton1);
            nGroupBox1.Controls.Add(nPanel10);
            nGroupBox1.Controls.Add(nPanel9);
            nGroupBox1.Controls.Add(nPanel8);
            nGroupBox1.Controls.Add(nPanel7);
            nGroupBox1.Controls.Add(nPanel6);
            nGroupBox1.Controls.Add(nPanel5);
            nGroupBox1.Controls.Add(nPanel4);
            nGroupBox1.Controls.Add(nPanel3);
            nGroupBox1.Controls.Add(nPanel2);
            nGroupBox1.Controls.Add(nPanel1);
            nGroupBox1.FixedHeight = 0D;
            nGroupBox1.FixedWidth = 0D;
            nGroupBox1.HeightFactor = 1D;
            nGroupBox1.Location = new Point(6, 3);
            nGroupBox1.Name = "nGroupBox1";
            nGroupBox1.Required = false;
            nGroupBox1.Size = new Size(649, 273);
            nGroupBox1.TabIndex = 30;
            nGroupBox1.TabStop = false;
            nGroupBox1.Text = "nGroupBox1";
            nGroupBox1.WidthFactor = 1D;
            // 
            // nPanel12
            // 
            nPanel12.AssociatedLabel = null;
            nPanel12.BackColor = Color.Transparent;
            nPanel12.CanGrowHorizontally = false;
            nPanel12.CanGrowVertically = false;
            nPanel12.Controls.Add(nLblControl12);
            nPanel12.FixedHeight = 0D;
            nPanel12.FixedWidth = 0D;
            nPanel12.HeightFactor = 1D;
            nPanel12.Location = new Point(331, 207);
            nPanel12.Name = "nPanel12";
            nPanel12.Required = false;
            nPanel12.Size = new Size(312, 30);
            nPanel12.TabIndex = 41;
            nPanel12.WidthFactor = 1D;
            // 
            // nLblControl12
            // 
            nLblControl12.AssociatedLabel = null;
            nLblControl12.AutoSize = true;
            nLblControl12.IsDataLabel = false;
            nLblControl12.Location = new Point(3, 8);
            nLblControl12.Name = "nLblControl12";
            nLblControl12.Required = false;
            nLblControl12.Size = new Size(0, 13);
            nLblControl12.TabIndex = 10;
            // 
            // nPanel11
            // 
            nPanel11.AssociatedLabel = null;
            nPanel11.BackColor = Color.Transparent;
            nPanel11.CanGrowHorizontally = false;
            nPanel11.CanGrowVertically = false;
            nPanel11.Controls.Add(nLblControl11);
            nPanel11.FixedHeight = 0D;
            nPanel11.FixedWidth = 0D;
            nPanel11.HeightFactor = 1D;
            nPanel11.Location = new Point(3, 207);
            nPanel11.Name = "nPanel11";
            nPanel11.Required = false;
            nPanel11.Size = new Size(324, 30);
            nPanel11.TabIndex = 40;
            nPanel11.WidthFactor = 1D;
            // 
            // nLblControl11
            // 
            nLblControl11.AssociatedLabel = null;
            nLblControl11.AutoSize = true;
            nLblControl11.IsDataLabel = false;
            nLblControl11.Location = new Point(3, 8);
            nLblControl11.Name = "nLblControl11";
            nLblControl11.Required = false;
            nLblControl11.Size = new Size(0, 13);
            nLblControl11.TabIndex = 10;
            // 
            // nButton1
            // 
            nButton1.AssociatedLabel = null;
            nButton1.AssociatedMenuName = null;
            nButton1.ButtonFunction = NButton.ButtonType.Undefined;
            nButton1.FlatStyle = FlatStyle.System;
            nButton1.Location = new Point(568, 243);
            nButton1.Name = "nButton1";
            nButton1.Required = false;
            nButton1.Size = new Size(75, 23);
            nButton1.TabIndex = 31;
            nButton1.Text = "Save";
            nButton1.Click += new EventHandler(nButton1_Click);
            // 
            // nPanel10
            // 
            nPanel10.AssociatedLabel = null;
            nPanel10.BackColor = Color.Transparent;
            nPanel10.CanGrowHorizontally = false;
            nPanel10.CanGrowVertically = false;
            nPanel10.Controls.Add(nLblControl10);
            nPanel10.FixedHeight = 0D;
            nPanel10.FixedWidth = 0D;
            nPanel10.HeightFactor = 1D;
            nPanel10.Location = new Point(331, 171);
            nPanel10.Name = "nPanel10";
            nPanel10.Required = false;
            nPanel10.Size = new Size(312, 30);
            nPanel10.TabIndex = 39;
            nPanel10.WidthFactor = 1D;
            // 
            // nLblControl10
            // 
            nLblControl10.AssociatedLabel = null;
            nLblControl10.AutoSize = true;
            nLblControl10.IsDataLabel = false;
            nLblControl10.Location = new Point(3, 8);
            nLblControl10.Name = "nLblControl10";
            nLblControl10.Required = false;
            nLblControl10.Size = new Size(0, 13);
            nLblControl10.TabIndex = 10;
            // 
            // nPanel9
            // 
            nPanel9.AssociatedLabel = null;
            nPanel9.BackColor = Color.Transparent;
            nPanel9.CanGrowHorizontally = false;
            nPanel9.CanGrowVertically = false;
            nPanel9.Controls.Add(nLblControl9);
            nPanel9.FixedHeight = 0D;
            nPanel9.FixedWidth = 0D;
            nPanel9.HeightFactor = 1D;
            nPanel9.Location = new Point(331, 135);
            nPanel9.Name = "nPanel9";
            nPanel9.Required = false;
            nPanel9.Size = new Size(312, 30);
            nPanel9.TabIndex = 38;
            nPanel9.WidthFactor = 1D;
            // 
            // nLblControl9
            // 
            nLblControl9.AssociatedLabel = null;
            nLblControl9.AutoSize = true;
            nLblControl9.IsDataLabel = false;
            nLblControl9.Location = new Point(3, 8);
            nLblControl9.Name = "nLblControl9";
            nLblControl9.Required = false;
            nLblControl9.Size = new Size(0, 13);
            nLblControl9.TabIndex = 10;
            // 
            // nPanel8
            // 
            nPanel8.AssociatedLabel = null;
            nPanel8.BackColor = Color.Transparent;
            nPanel8.CanGrowHorizontally = false;
            nPanel8.CanGrowVertically = false;
            nPanel8.Controls.Add(nLblControl8);
            nPanel8.FixedHeight = 0D;
            nPanel8.FixedWidth = 0D;
            nPanel8.HeightFactor = 1D;
            nPanel8.Location = new Point(331, 99);
            nPanel8.Name = "nPanel8";
            nPanel8.Required = false;
            nPanel8.Size = new Size(312, 30);
            nPanel8.TabIndex = 37;
            nPanel8.WidthFactor = 1D;
            // 
            // nLblControl8
            // 
            nLblControl8.AssociatedLabel = null;
            nLblControl8.AutoSize = true;
            nLblControl8.IsDataLabel = false;
            nLblControl8.Location = new Point(3, 8);
            nLblControl8.Name = "nLblControl8";
            nLblControl8.Required = false;
            nLblControl8.Size = new Size(0, 13);
            nLblControl8.TabIndex = 10;
            // 
            // nPanel7
            // 
            nPanel7.AssociatedLabel = null;
            nPanel7.BackColor = Color.Transparent;
            nPanel7.CanGrowHorizontally = false;
            nPanel7.CanGrowVertically = false;
            nPanel7.Controls.Add(nLblControl7);
            nPanel7.FixedHeight = 0D;
            nPanel7.FixedWidth = 0D;
            nPanel7.HeightFactor = 1D;
            nPanel7.Location = new Point(331, 63);
            nPanel7.Name = "nPanel7";
            nPanel7.Required = false;
            nPanel7.Size = new Size(312, 30);
            nPanel7.TabIndex = 36;
            nPanel7.WidthFactor = 1D;
            // 
            // nLblControl7
            // 
            nLblControl7.AssociatedLabel = null;
            nLblControl7.AutoSize = true;
            nLblControl7.IsDataLabel = false;
            nLblControl7.Location = new Point(3, 8);
            nLblControl7.Name = "nLblControl7";
            nLblControl7.Required = false;
            nLblControl7.Size = new Size(0, 13);
            nLblControl7.TabIndex = 10;
            // 
            // nPanel6
            // 
            nPanel6.AssociatedLabel = null;
            nPanel6.BackColor = Color.Transparent;
            nPanel6.CanGrowHorizontally = false;
            nPanel6.CanGrowVertically = false;
            nPanel6.Controls.Add(nLblControl6);
            nPanel6.FixedHeight = 0D;
            nPanel6.FixedWidth = 0D;
            nPanel6.HeightFactor = 1D;
            nPanel6.Location = new Point(331, 27);
            nPanel6.Name = "nPanel6";
            nPanel6.Required = false;
            nPanel6.Size = new Size(312, 30);
            nPanel6.TabIndex = 35;
            nPanel6.WidthFactor = 1D;
            // 
            // nLblControl6
            // 
            nLblControl6.AssociatedLabel = null;
            nLblControl6.AutoSize = true;
            nLblControl6.IsDataLabel = false;
            nLblControl6.Location = new Point(3, 8);
            nLblControl6.Name = "nLblControl6";
            nLblControl6.Required = false;
            nLblControl6.Size = new Size(0, 13);
            nLblControl6.TabIndex = 10;
            // 
            // nPanel5
            // 
            nPanel5.AssociatedLabel = null;
            nPanel5.BackColor = Color.Transparent;
            nPanel5.CanGrowHorizontally = false;
            nPanel5.CanGrowVertically = false;
            nPanel5.Controls.Add(nLblControl5);
            nPanel5.FixedHeight = 0D;
            nPanel5.FixedWidth = 0D;
            nPanel5.HeightFactor = 1D;
            nPanel5.Location = new Point(3, 171);
            nPanel5.Name = "nPanel5";
            nPanel5.Required = false;
            nPanel5.Size = new Size(324, 30);
            nPanel5.TabIndex = 34;
            nPanel5.WidthFactor = 1D;
            // 
            // nLblControl5
            // 
            nLblControl5.AssociatedLabel = null;
            nLblControl5.AutoSize = true;
            nLblControl5.IsDataLabel = false;
            nLblControl5.Location = new Point(3, 8);
            nLblControl5.Name = "nLblControl5";
            nLblControl5.Required = false;
            nLblControl5.Size = new Size(0, 13);
            nLblControl5.TabIndex = 10;
            // 
            // nPanel4
            // 
            nPanel4.AssociatedLabel = null;
            nPanel4.BackColor = Color.Transparent;
            nPanel4.CanGrowHorizontally = false;
            nPanel4.CanGrowVertically = false;
            nPanel4.Controls.Add(nLblControl4);
            nPanel4.FixedHeight = 0D;
            nPanel4.FixedWidth = 0D;
            nPanel4.HeightFactor = 1D;
            nPanel4.Location = new Point(3, 135);
            nPanel4.Name = "nPanel4";
            nPanel4.Required = false;
            nPanel4.Size = new Size(324, 30);
            nPanel4.TabIndex = 33;
            nPanel4.WidthFactor = 1D;
            // 
            // nLblControl4
            // 
            nLblControl4.AssociatedLabel = null;
            nLblControl4.AutoSize = true;
            nLblControl4.IsDataLabel = false;
            nLblControl4.Location = new Point(3, 8);
            nLblControl4.Name = "nLblControl4";
            nLblControl4.Required = false;
            nLblControl4.Size = new Size(0, 13);
            nLblControl4.TabIndex = 10;
            // 
            // nPanel3
            // 
            nPanel3.AssociatedLabel = null;
            nPanel3.BackColor = Color.Transparent;
            nPanel3.CanGrowHorizontally = false;
            nPanel3.CanGrowVertically = false;
            nPanel3.Controls.Add(nLblControl3);
            nPanel3.FixedHeight = 0D;
            nPanel3.FixedWidth = 0D;
            nPanel3.HeightFactor = 1D;
            nPanel3.Location = new Point(3, 99);
            nPanel3.Name = "nPanel3";
            nPanel3.Required = false;
            nPanel3.Size = new Size(324, 30);
            nPanel3.TabIndex = 32;
            nPanel3.WidthFactor = 1D;
            // 
            // nLblControl3
            // 
            nLblControl3.AssociatedLabel = null;
            nLblControl3.AutoSize = true;
            nLblControl3.IsDataLabel = false;
            nLblControl3.Location = new Point(3, 8);
            nLblControl3.Name = "nLblControl3";
            nLblControl3.Required = false;
            nLblControl3.Size = new Size(0, 13);
            nLblControl3.TabIndex = 10;
            // 
            // nPanel2
            // 
            nPanel2.AssociatedLabel = null;
            nPanel2.BackColor = Color.Transparent;
            nPanel2.CanGrowHorizontally = false;
            nPanel2.CanGrowVertically = false;
            nPanel2.Controls.Add(nLblControl2);
            nPanel2.FixedHeight = 0D;
            nPanel2.FixedWidth = 0D;
            nPanel2.HeightFactor = 1D;
            nPanel2.Location = new Point(3, 63);
            nPanel2.Name = "nPanel2";
            nPanel2.Required = false;
            nPanel2.Size = new Size(324, 30);
            nPanel2.TabIndex = 31;
            nPanel2.WidthFactor = 1D;
            // 
            // nLblControl2
            // 
            nLblControl2.AssociatedLabel = null;
            nLblControl2.AutoSize = true;
            nLblControl2.IsDataLabel = false;
            nLblControl2.Location = new Point(3, 8);
            nLblControl2.Name = "nLblControl2";
            nLblControl2.Required = false;
            nLblControl2.Size = new Size(0, 13);
            nLblControl2.TabIndex = 10;
            // 
            // nPanel1
            // 
            nPanel1.AssociatedLabel = null;
            nPanel1.BackColor = Color.Transparent;
            nPanel1.CanGrowHorizontally = false;
            nPanel1.CanGrowVertically = false;
            nPanel1.Controls.Add(nLblControl1);
            nPanel1.FixedHeight = 0D;
            nPanel1.FixedWidth = 0D;
            nPanel1.HeightFactor = 1D;
            nPanel1.Location = new Point(3, 27);
            nPanel1.Name = "nPanel1";
            nPanel1.Required = false;
            nPanel1.Size = new Size(324, 30);
            nPanel1.TabIndex = 30;
            nPanel1.WidthFactor = 1D;
            // 
            // nLblControl1
            // 
            nLblControl1.AssociatedLabel = null;
            nLblControl1.AutoSize = true;
            nLblControl1.IsDataLabel = false;
            nLblControl1.Location = new Point(3, 8);
            nLblControl1.Name = "nLblControl1";
            nLblControl1.Required = false;
            nLblControl1.Size = new Size(0, 13);
            nLblControl1.TabIndex = 10;
            // 
            // ReportParameterPreferences
            // 
            Controls.Add(nGroupBox1);
            Name = "ReportParameterPreferences";
            Size = new Size(661, 283);
            nGroupBox1.ResumeLayout(false);
            nPanel12.ResumeLayout(false);
            nPanel12.PerformLayout();
            nPanel11.ResumeLayout(false);
            nPanel11.PerformLayout();
            nPanel10.ResumeLayout(false);
            nPanel10.PerformLayout();
            nPanel9.ResumeLayout(false);
            nPanel9.PerformLayout();
            nPanel8.ResumeLayout(false);
            nPanel8.PerformLayout();
            nPanel7.ResumeLayout(false);
            nPanel7.PerformLayout();
            nPanel6.ResumeLayout(false);
            nPanel6.PerformLayout();
            nPanel5.ResumeLayout(false);
            nPanel5.PerformLayout();
            nPanel4.ResumeLayout(false);
            nPanel4.PerformLayout();
            nPanel3.ResumeLayout(false);
            nPanel3.PerformLayout();
            nPanel2.ResumeLayout(false);
            nPanel2.PerformLayout();
            nPanel1.ResumeLayout(false);
            nPanel1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        #region---methods---

        /// <summary>
        /// Loads the report's parameter definitions from the server, then builds the inputs for
        /// them.
        /// </summary>
        private void retrieveData()
        {

            string METHOD_NAME = "retrieveData";
            try
            {
                //get a list of parameters for the report
                parameters = new ReportParameters(AppObject.Server, report_id);

                // Allocated before createControls runs. For a report with no parameters, the loop
                // below does nothing and no inputs are built.
                saveValues = new object[parameters.Count];

                // Must follow the ReportParameters load, because createControls reads parameters
                // by index.
                createControls();

            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Builds the inputs and captions for the displayed parameters. It depends on panelArray
        /// being filled by Display and on parameters being loaded.
        /// </summary>
        private void createControls()
        {
            string METHOD_NAME = "createControls";

            try
            {
                // The parameter index is used directly as the slot index. A hidden parameter
                // leaves its panel empty and its controlArray entry null, and getControls relies
                // on that null to skip it. Only indexes 0-11 have a panel.
                for (int i = 0; i < parameters.Count; i++)
                {
                    // Hidden parameters are skipped entirely. They get no input and no caption,
                    // and contCount is not incremented for them.
                    if (parameters[i].DisplayParameter == true)
                    {
                        // Controls are created by type name from the assembly that holds the controls
                        // (the program's own). If CreateInstance finds no such type it returns null,
                        // and the Width assignment below then fails and is wrapped.
                        Assembly oAssm = typeof(NSimpleTextBox).Assembly;

                        // Types are matched on the end of the stored name, so both full and short
                        // type names are accepted.
                        if (parameters[i].ControlType.EndsWith("NStandardCombo"))
                        {
                            // Assembly.CreateInstance looks the type up by its full name inside
                            // that assembly and calls its parameterless constructor.
                            controlArray[i] = (Control)oAssm.CreateInstance(parameters[i].ControlType);
                            ((Control)controlArray[i]).Tag = "NStandardCombo";

                            // The combo gets its single "ALL" item before it is placed in its
                            // panel.
                            fillCombos((NStandardCombo)controlArray[i]);
                        }
                        else if (parameters[i].ControlType.EndsWith("NCheckBox"))
                        {
                            controlArray[i] = (Control)oAssm.CreateInstance(parameters[i].ControlType);
                            ((Control)controlArray[i]).Tag = "NCheckBox";
                            // Only the exact lowercase text "true" starts the box checked; every
                            // other default, null included, leaves it unchecked.
                            if (parameters[i].DefaultValue == "true")
                            {
                                ((NCheckBox)controlArray[i]).Checked = true;
                            }
                            else
                            {
                                ((NCheckBox)controlArray[i]).Checked = false;
                            }
                        }
                        else if (parameters[i].ControlType.EndsWith("NListBox"))
                        {
                            // List box and checked list box parameters are shown as a single
                            // combo. Its Tag keeps the original kind, so the save step can tell
                            // them apart.
                            controlArray[i] = (Control)oAssm.CreateInstance("Tortara.Framework.Controls.NStandardCombo");
                            ((Control)controlArray[i]).Tag = "NListBox";

                            // The combo gets the same single "ALL" item as a standard combo. Only
                            // the Tag differs.
                            fillCombos((NStandardCombo)controlArray[i]);
                        }
                        else if (parameters[i].ControlType.EndsWith("NCheckedListBox"))
                        {
                            controlArray[i] = (Control)oAssm.CreateInstance("Tortara.Framework.Controls.NStandardCombo");
                            ((Control)controlArray[i]).Tag = "NCheckedListBox";

                            fillCombos((NStandardCombo)controlArray[i]);
                        }
                        else if (parameters[i].ControlType.EndsWith("NSimpleTextBox"))
                        {
                            // The stored default text becomes the initial content of the box.
                            controlArray[i] = (Control)oAssm.CreateInstance(parameters[i].ControlType);
                            ((Control)controlArray[i]).Tag = "NSimpleTextBox";
                            ((NSimpleTextBox)controlArray[i]).Text = parameters[i].DefaultValue;
                        }
                        else if (parameters[i].ControlType.EndsWith("NNumericTextBox"))
                        {
                            // The default is set as plain text and is not parsed here.
                            controlArray[i] = (Control)oAssm.CreateInstance(parameters[i].ControlType);
                            ((Control)controlArray[i]).Tag = "NNumericTextBox";
                            ((NNumericTextBox)controlArray[i]).Text = parameters[i].DefaultValue;
                        }
                        else if (parameters[i].ControlType.EndsWith("NJanusCalendar"))
                        {
                            // Calendar parameters become a combo of relative-date choices. The
                            // stored default is preselected by its text.
                            controlArray[i] = (Control)oAssm.CreateInstance("Tortara.Framework.Controls.NStandardCombo");
                            ((Control)controlArray[i]).Tag = "NJanusCalendar";

                            // The items must exist before the default below can select one of
                            // them.
                            fillDateCombos((NStandardCombo)controlArray[i]);
                            // A null or empty default keeps the "Null" entry that fillDateCombos
                            // preselected.
                            if (!string.IsNullOrEmpty(parameters[i].DefaultValue))
                            {
                                ((NStandardCombo)controlArray[i]).SelectedItem = parameters[i].DefaultValue;
                            }
                        }

                        // A fixed 140 px width placed at x = 140 ends at 280 px, which fits inside
                        // the narrowest panel (312 px).
                        controlArray[i].Width = 140;
                        controlArray[i].Height = 20;
                        // Centres the 20 px input vertically in the 30 px panel: (30 - 20) / 2 =
                        // 5. X = 140 leaves room for the label at x = 3.
                        controlArray[i].Location = new Point(140, (nPanel1.Height - controlArray[i].Height) / 2);
                        // Only the first slot's label is made visible here. The other labels keep
                        // their designer visibility.
                        nLblControl1.Visible = true;
                        controlArray[i].Visible = true;

                        ((NPanel)panelArray[i]).Controls.Add(controlArray[i]);

                        ((NPanel)panelArray[i]).Controls[0].Text = parameters[i].ParameterLabel;

                        // Counts only the inputs that were actually built, so it can be lower than
                        // parameters.Count.
                        contCount++;
                    }

                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Every combo-style parameter offers only "ALL", which is preselected.
        /// </summary>
        private void fillCombos(NStandardCombo Combo)
        {
            // Empty here, so call-stack entries pushed from this method carry an empty method
            // name.
            string METHOD_NAME = "";

            try
            {
                Combo.Items.Add("ALL");
                // Selecting index 0 right after the add makes "ALL" the current value.
                Combo.SelectedIndex = 0;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The first entry, "Null", is the selection when there is no default, and the save step
        /// maps it to a database null.
        /// </summary>
        private void fillDateCombos(NStandardCombo Combo)
        {
            string METHOD_NAME = "fillDateCombos";

            try
            {
                Combo.Items.Add("Null");
                Combo.Items.Add("Today");
                Combo.Items.Add("Tomorrow");
                Combo.Items.Add("Begin Current Month");
                Combo.Items.Add("End Current Month");
                Combo.Items.Add("Begin Last Month");
                Combo.Items.Add("End Last Month");
                Combo.Items.Add("Begin Next Month");
                Combo.Items.Add("End Next Month");
                // Preselecting index 0 makes "Null" the value when no default applies.
                Combo.SelectedIndex = 0;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void nBtnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The popup closes only after every row has been saved. On an error the message is shown
        /// and the popup stays open, but rows saved before the failure are kept.
        /// </summary>
        private void nButton1_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "nButton1_Click";

            try
            {
                // If saveData throws, the line below is skipped and the popup stays open.
                saveData();

                // popupForm was set in Display. Closing it also closes this screen.
                popupForm.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors are shown here rather than rethrown, because this is the end of the event
                // chain.
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                // Wrapped with this class and method name before being shown, in the same way as
                // the other exception kinds.
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Only delegates to getControls, adding its own frame to the call stack.
        /// </summary>
        private void saveData()
        {
            string METHOD_NAME = "saveData";

            try
            {
                getControls();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Walks every slot in index order and sends one save call for each input that exists, so
        /// save calls follow parameter order.
        /// </summary>
        private void getControls()
        {
            string METHOD_NAME = "getControls";

            try
            {
                // Scans all twelve slots; null entries are hidden parameters and are skipped.
                for (int i = 0; i < controlArray.Length; i++)
                {
                    if (controlArray[i] != null)
                    {
                        // Tags are compared as strings. Each tag is distinct, so at most one
                        // branch runs for each slot.
                        if ((string)((Control)controlArray[i]).Tag == "NStandardCombo")
                        {
                            // DBNull.Value.ToString() is an empty string, so combo-style
                            // parameters always save an empty value, whatever is selected.
                            Value = DBNull.Value.ToString();
                        }
                        else if ((string)((Control)controlArray[i]).Tag == "NCheckBox")
                        {
                            if (((NCheckBox)controlArray[i]).Checked)
                            {
                                // Saved as lowercase "true" or "false", which is the same text
                                // createControls compares a default against.
                                Value = "true";
                            }
                            else
                            {
                                Value = "false";
                            }
                        }
                        else if ((string)((Control)controlArray[i]).Tag == "NListBox")
                        {
                            Value = DBNull.Value.ToString();
                        }
                        else if ((string)((Control)controlArray[i]).Tag == "NCheckedListBox")
                        {
                            Value = DBNull.Value.ToString();
                        }
                        else if ((string)((Control)controlArray[i]).Tag == "NSimpleTextBox")
                        {
                            // The typed text is sent unchanged. An empty box sends an empty
                            // string, not a database null.
                            Value = ((NSimpleTextBox)controlArray[i]).Text;
                        }
                        else if ((string)((Control)controlArray[i]).Tag == "NNumericTextBox")
                        {
                            // Numeric text is sent unchanged and is not validated or parsed here.
                            Value = ((NNumericTextBox)controlArray[i]).Text;
                        }
                        else if ((string)((Control)controlArray[i]).Tag == "NJanusCalendar")
                        {
                            // SelectedItem is non-null here, because fillDateCombos always selects
                            // index 0 first.
                            if (((NStandardCombo)controlArray[i]).SelectedItem.ToString() == "Null")
                            {
                                Value = DBNull.Value.ToString();
                            }
                            else
                            {
                                // Any other choice is saved as the phrase itself, such as "Begin
                                // Last Month", which is the same text createControls later matches
                                // against SelectedItem.
                                Value = ((NStandardCombo)controlArray[i]).SelectedItem.ToString();
                            }
                        }

                        // getLabel and saveProc both work through shared fields: Value set above
                        // and paramLabel set here. They must run in this order, once per slot,
                        // before the next iteration overwrites the fields.
                        getLabel(i);
                        // The caption text, not the index, identifies the parameter on the server.
                        // For example, slot 2 captioned "Region" gives saveProc("Region", 2).
                        saveProc(paramLabel, i);

                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Saves one default through the stored procedure report_save_default_parameters_p, with
        /// the arguments report id, parameter label and value.
        /// </summary>
        private void saveProc(string label, int i)
        {
            string METHOD_NAME = "saveProc";

            try
            {
                // Argument order for the procedure: report id, parameter label, value.
                object[] param = new object[3];

                // The same report id is sent for every slot.
                param[0] = report_id;
                param[1] = label;
                // A calendar value that is empty, which is what "Null" becomes, is sent as a real
                // database null. Other kinds send their text as is, including an empty string.
                if ((string)((Control)(controlArray[i])).Tag == "NJanusCalendar" && Value == "")
                {
                    param[2] = DBNull.Value;
                }
                else
                {
                    // Examples: a checkbox sends "true", a text box sends its text, and a calendar
                    // set to "Today" sends "Today".
                    param[2] = Value;
                }

                // Runs the service call on the thread pool and blocks the UI thread on Result
                // until it finishes, so the rows are saved one after another. The returned object
                // is disposed right away because nothing is read from it.
                using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_save_default_parameters_p", false, param)).Result)
                {
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Sets paramLabel to the label text of slot i. An index outside 0-11 leaves the previous
        /// value in place.
        /// </summary>
        private void getLabel(int i)
        {

            string METHOD_NAME = "getLabel";

            try
            {
                // Slot i maps to the label named i + 1. These captions were filled from
                // ParameterLabel in createControls.
                switch (i)
                {
                    case 0:
                        paramLabel = nLblControl1.Text;
                        break;
                    case 1:
                        paramLabel = nLblControl2.Text;
                        break;
                    case 2:
                        paramLabel = nLblControl3.Text;
                        break;
                    case 3:
                        paramLabel = nLblControl4.Text;
                        break;
                    case 4:
                        paramLabel = nLblControl5.Text;
                        break;
                    case 5:
                        paramLabel = nLblControl6.Text;
                        break;
                    case 6:
                        paramLabel = nLblControl7.Text;
                        break;
                    case 7:
                        paramLabel = nLblControl8.Text;
                        break;
                    case 8:
                        paramLabel = nLblControl9.Text;
                        break;
                    case 9:
                        paramLabel = nLblControl10.Text;
                        break;
                    case 10:
                        paramLabel = nLblControl11.Text;
                        break;
                    case 11:
                        paramLabel = nLblControl12.Text;
                        break;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Pushes this frame and rethrows, so getControls, saveData and the click handler
                // add their own frames in turn.
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException mssqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, mssqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
    }
}
