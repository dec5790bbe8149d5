/*
 * A Windows Forms screen that builds one inventory order at a time from a service, lets the user
 * edit its order quantities in a grid, and on acceptance rounds, saves and optionally exports it.
 * All steps share the single order field: New Regular or New Special asks the service for a
 * generated order for the schedule date and binds the grid to its detail items, Cancel swaps in an
 * empty order and unbinds the grid, and Accept walks the order through comment entry, rounding,
 * save, export, order-number lookup and the report prompt. Service and data calls are started with
 * Task.Run and waited on with .Result from the UI thread. Button enabling follows the state: the
 * New buttons and Close with no order loaded, Accept, Cancel and View while one is loaded, and
 * View and Close after LockForm. Helper methods push their name onto a TortaraException call stack
 * and rethrow, while click handlers show the error and leave the form open.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Solsalio.Integration;
using Solsalio.Common.Forms;
using System.Collections;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using System.Data;
using Xceed.Grid;
using System.IO;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryOrdering;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// Accept and Cancel read order, which is null until a New button succeeds, so their Enabled
	/// state is what keeps them from running before an order exists.
	/// </summary>
	public class InventoryOrderPlacement : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NNicePanel nNicePanel1;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NButton btnView;
        private Tortara.Framework.Controls.NButton btnNewSpecial;
        private Tortara.Framework.Controls.NButton btnNewRegular;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NButton btnAccept;
        private Tortara.Framework.Controls.NJanusCalendar dteCurrentDate;
        private Tortara.Framework.Controls.NJanusCalendar dteScheduleDate;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NNicePanel nNicePanel2;
        private Tortara.Framework.Controls.NLabel nLabel4;
        /// <summary>
        /// Paired with each method's METHOD_NAME so every wrapped or rethrown TortaraException
        /// records which class and method it passed through.
        /// </summary>
        private const string CLASS_NAME = "InventoryOrderPlacement";
        private int miReportID = 605;
        private Tortara.Framework.Controls.NGrid grdDetails;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NLabel lblNote;
        private DataSet _reportDefinition;
        /// <summary>
        /// Starts checked from the designer; btnAccept_Click reads it after the save to decide
        /// whether ExportInventoryOrder runs.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkSendOrder;
        /// <summary>
        /// The one order the form works on. A New button replaces it with the service's generated
        /// order, BindGrid binds the grid to its OrderDetailItems, AdjustForMinimumQuantities edits
        /// those items in place, SaveInventoryOrder overwrites its ID, and btnCancel_Click replaces
        /// it with an empty InventoryOrder.
        /// </summary>
        InventoryOrder order;

		public InventoryOrderPlacement()
        {
            this.CenterVertically = true;

             InitializeComponent();
        }

        /// <summary>
        /// Has an empty body, so a refresh request leaves the loaded order and the grid as they
        /// are.
        /// </summary>
        public override void RefreshScreen()
        {
        }

        /// <summary>
        /// Both Display overloads ignore their arguments and only run InitForm, so each call resets
        /// the dates and disables Accept, Cancel and View.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                InitForm();
            }
            catch (TortaraException theProcessingException)
            {
                // A TortaraException already carries a call stack, so this method is pushed onto
                // it and the same object is rethrown; SQL and other exceptions are wrapped in a
                // new TortaraException with an empty message.
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
        /// <summary>
        /// Same body as the string overload, for callers that pass objects.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                InitForm();
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }


        /// <summary>
        /// Puts the form into its no-order state: Accept, Cancel and View off, today's date shown,
        /// and the default schedule date chosen.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";


            try
            {
                btnAccept.Enabled = false;
                btnCancel.Enabled = false;
                btnView.Enabled = false;
                // Both date controls are disabled in the designer, so the values set in code are
                // what they show and the user cannot change them.
                this.dteCurrentDate.BindableValue = System.DateTime.Now;
                // The schedule date set here is later parsed from the control's text by both order
                // creators.
                SetDefaultOrderDate();
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        private void SetDefaultOrderDate()
        {
            string METHOD_NAME = "SetDefaultOrderDate";
            DayOfWeek dayOfTheWeek;

            try
            {

                dayOfTheWeek = DateTime.Now.DayOfWeek;

                // The preference is a day number from 1 for Sunday to 7 for Saturday. Any other
                // value leaves today's weekday, so the schedule date becomes today.
                switch (((App)MainSDIForm.appObject).Preferences.GetPreference("DefaultOrderDayOfWeek").ToString())
                {
                    // Each case maps the preference text to the DayOfWeek value one below it,
                    // since DayOfWeek counts Sunday as 0. A missing preference makes ToString on
                    // the switch expression throw, and the general catch wraps it.
                    case "2":
                        dayOfTheWeek = DayOfWeek.Monday;
                        break;
                    case "3":
                        dayOfTheWeek = DayOfWeek.Tuesday;
                        break;
                    case "4":
                        dayOfTheWeek = DayOfWeek.Wednesday;
                        break;
                    case "5":
                        dayOfTheWeek = DayOfWeek.Thursday;
                        break;
                    case "6":
                        dayOfTheWeek = DayOfWeek.Friday;
                        break;
                    case "7":
                        dayOfTheWeek = DayOfWeek.Saturday;
                        break;
                    case "1":
                        dayOfTheWeek = DayOfWeek.Sunday;
                        break;
                }

                // Returns startDate itself when it already falls on the wanted day, so the default
                // can be today rather than next week.
                DateTime nextWeeksDate = GetNextDateForDay(System.DateTime.Now, dayOfTheWeek);

                // Example: if today is Wednesday and the preference is 6, GetNextDateForDay steps
                // to Thursday then Friday, and the control shows the date two days ahead with the
                // current time of day.
                this.dteScheduleDate.BindableValue = nextWeeksDate;


            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Steps forward one day at a time until desiredDay, so the result is 0 to 6 days after
        /// startDate and keeps startDate's time of day.
        /// </summary>
        public static DateTime GetNextDateForDay(DateTime startDate, DayOfWeek desiredDay)
        {
            DateTime dt = startDate;
            // Always ends within six steps because seven AddDays steps pass through every weekday.
            // From a Saturday with desiredDay Tuesday the loop visits Sunday, Monday and Tuesday
            // and returns three days later.
            while (dt.DayOfWeek != desiredDay) { dt = dt.AddDays(1); }

            return dt;
        }

        /// <summary>
        /// Designer layout. Besides positions and styles, it wires the button Click handlers and
        /// the grid's AddingDataRow event, starts Accept and Cancel disabled, leaves Send Order
        /// checked, and disables both date controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage3 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage4 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.ContainerImage containerImage3 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage5 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage6 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle3 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle3 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle5 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle6 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.InventoryOrderPlacement));
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.nNicePanel2 = new Tortara.Framework.Controls.NNicePanel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.nNicePanel1 = new Tortara.Framework.Controls.NNicePanel();
            this.chkSendOrder = new Tortara.Framework.Controls.NCheckBox();
            this.lblNote = new Tortara.Framework.Controls.NLabel();
            this.btnView = new Tortara.Framework.Controls.NButton();
            this.btnNewSpecial = new Tortara.Framework.Controls.NButton();
            this.btnNewRegular = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnAccept = new Tortara.Framework.Controls.NButton();
            this.dteCurrentDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteScheduleDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.nNicePanel2.SuspendLayout();
            this.nNicePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.nNicePanel1);
            this.pnlMain.Controls.Add(this.nGroupBox1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.CanGrowVertically = false;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.grdDetails);
            this.nGroupBox1.Controls.Add(this.nNicePanel2);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(12, 7);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(474, 453);
            this.nGroupBox1.TabIndex = 0;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Order";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = true;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.CellEditorDisplayConditions = Xceed.Grid.CellEditorDisplayConditions.CurrentCellSpecific;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(6, 48);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.SingleClickEdit = true;
            this.grdDetails.Size = new System.Drawing.Size(462, 399);
            this.grdDetails.TabIndex = 2;
            this.grdDetails.AddingDataRow += new Xceed.Grid.AddingDataRowEventHandler(this.grdDetails_AddingDataRow);
            // 
            // nNicePanel2
            // 
            this.nNicePanel2.AssociatedLabel = null;
            this.nNicePanel2.BackColor = System.Drawing.Color.Transparent;
            this.nNicePanel2.CanGrowHorizontally = false;
            this.nNicePanel2.CanGrowVertically = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            containerImage2.Image = null;
            containerImage2.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
            containerImage2.Transparency = 50;
            this.nNicePanel2.ContainerImage = containerImage2;
            this.nNicePanel2.Controls.Add(this.nLabel4);
            this.nNicePanel2.FixedHeight = 0D;
            this.nNicePanel2.FixedWidth = 0D;
            headerImage3.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            headerImage3.Image = null;
            this.nNicePanel2.FooterImage = headerImage3;
            this.nNicePanel2.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel2.FooterVisible = false;
            this.nNicePanel2.ForeColor = System.Drawing.Color.Black;
            headerImage4.ClipArt = PureComponents.NicePanel.ImageClipArt.WindowClose;
            headerImage4.Image = null;
            this.nNicePanel2.HeaderImage = headerImage4;
            this.nNicePanel2.HeaderText = "NPanelBase";
            this.nNicePanel2.HeaderVisible = false;
            this.nNicePanel2.HeightFactor = 1D;
            this.nNicePanel2.IsExpanded = true;
            this.nNicePanel2.Location = new System.Drawing.Point(6, 17);
            this.nNicePanel2.Name = "nNicePanel2";
            this.nNicePanel2.OriginalFooterVisible = false;
            this.nNicePanel2.OriginalHeight = 0;
            this.nNicePanel2.Required = false;
            this.nNicePanel2.Size = new System.Drawing.Size(462, 27);
            containerStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            containerStyle2.BaseColor = System.Drawing.Color.Transparent;
            containerStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle2.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
            containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
            containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = PureComponents.NicePanel.Shape.Rectangle;
            panelStyle2.ContainerStyle = containerStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.Thin;
            panelStyle2.FooterStyle = panelHeaderStyle3;
            panelHeaderStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle4.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalGradient;
            panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle4.Size = PureComponents.NicePanel.PanelHeaderSize.ExtraThin;
            panelStyle2.HeaderStyle = panelHeaderStyle4;
            this.nNicePanel2.Style = panelStyle2;
            this.nNicePanel2.TabIndex = 1;
            this.nNicePanel2.WidthFactor = 1D;
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(3, 4);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(407, 20);
            this.nLabel4.TabIndex = 0;
            this.nLabel4.Text = "Enter Any Changes In The Order Quantity Column";
            // 
            // nNicePanel1
            // 
            this.nNicePanel1.AssociatedLabel = null;
            this.nNicePanel1.BackColor = System.Drawing.Color.Transparent;
            this.nNicePanel1.CanGrowHorizontally = false;
            this.nNicePanel1.CanGrowVertically = false;
            containerImage3.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage3.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            containerImage3.Image = null;
            containerImage3.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
            containerImage3.Transparency = 50;
            this.nNicePanel1.ContainerImage = containerImage3;
            this.nNicePanel1.Controls.Add(this.chkSendOrder);
            this.nNicePanel1.Controls.Add(this.lblNote);
            this.nNicePanel1.Controls.Add(this.btnView);
            this.nNicePanel1.Controls.Add(this.btnNewSpecial);
            this.nNicePanel1.Controls.Add(this.btnNewRegular);
            this.nNicePanel1.Controls.Add(this.btnCancel);
            this.nNicePanel1.Controls.Add(this.btnAccept);
            this.nNicePanel1.Controls.Add(this.dteCurrentDate);
            this.nNicePanel1.Controls.Add(this.dteScheduleDate);
            this.nNicePanel1.Controls.Add(this.nLabel2);
            this.nNicePanel1.Controls.Add(this.nLabel1);
            this.nNicePanel1.FixedHeight = 0D;
            this.nNicePanel1.FixedWidth = 0D;
            headerImage5.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            headerImage5.Image = null;
            this.nNicePanel1.FooterImage = headerImage5;
            this.nNicePanel1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel1.FooterVisible = false;
            this.nNicePanel1.ForeColor = System.Drawing.Color.Black;
            headerImage6.ClipArt = PureComponents.NicePanel.ImageClipArt.WindowClose;
            headerImage6.Image = null;
            this.nNicePanel1.HeaderImage = headerImage6;
            this.nNicePanel1.HeaderText = "NPanelBase";
            this.nNicePanel1.HeaderVisible = false;
            this.nNicePanel1.HeightFactor = 1D;
            this.nNicePanel1.IsExpanded = true;
            this.nNicePanel1.Location = new System.Drawing.Point(492, 13);
            this.nNicePanel1.Name = "nNicePanel1";
            this.nNicePanel1.OriginalFooterVisible = false;
            this.nNicePanel1.OriginalHeight = 0;
            this.nNicePanel1.Required = false;
            this.nNicePanel1.Size = new System.Drawing.Size(277, 445);
            containerStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle3.BaseColor = System.Drawing.Color.Transparent;
            containerStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle3.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
            containerStyle3.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle3.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            containerStyle3.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle3.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle3.ForeColor = System.Drawing.Color.Black;
            containerStyle3.Shape = PureComponents.NicePanel.Shape.Rectangle;
            panelStyle3.ContainerStyle = containerStyle3;
            panelHeaderStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle5.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle5.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle5.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle5.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle5.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle5.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle5.Size = PureComponents.NicePanel.PanelHeaderSize.Thin;
            panelStyle3.FooterStyle = panelHeaderStyle5;
            panelHeaderStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle6.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle6.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle6.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalGradient;
            panelHeaderStyle6.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle6.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle6.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle6.Size = PureComponents.NicePanel.PanelHeaderSize.ExtraThin;
            panelStyle3.HeaderStyle = panelHeaderStyle6;
            this.nNicePanel1.Style = panelStyle3;
            this.nNicePanel1.TabIndex = 6;
            this.nNicePanel1.WidthFactor = 1D;
            // 
            // chkSendOrder
            // 
            this.chkSendOrder.AssociatedLabel = null;
            this.chkSendOrder.AutoSize = true;
            this.chkSendOrder.Checked = true;
            this.chkSendOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendOrder.IsDirty = false;
            this.chkSendOrder.Location = new System.Drawing.Point(14, 422);
            this.chkSendOrder.Name = "chkSendOrder";
            this.chkSendOrder.Required = false;
            this.chkSendOrder.Size = new System.Drawing.Size(80, 17);
            this.chkSendOrder.TabIndex = 16;
            this.chkSendOrder.Text = "Send Order";
            this.chkSendOrder.UseVisualStyleBackColor = true;
            // 
            // lblNote
            // 
            this.lblNote.AssociatedLabel = null;
            this.lblNote.IsDataLabel = false;
            this.lblNote.Location = new System.Drawing.Point(17, 201);
            this.lblNote.Name = "lblNote";
            this.lblNote.Required = false;
            this.lblNote.Size = new System.Drawing.Size(248, 147);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = resources.GetString("lblNote.Text");
            // 
            // btnView
            // 
            this.btnView.AssociatedLabel = null;
            this.btnView.AssociatedMenuName = null;
            this.btnView.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnView.Location = new System.Drawing.Point(139, 161);
            this.btnView.Name = "btnView";
            this.btnView.Required = false;
            this.btnView.Size = new System.Drawing.Size(121, 23);
            this.btnView.TabIndex = 14;
            this.btnView.Text = "View Order Edit Report";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnNewSpecial
            // 
            this.btnNewSpecial.AssociatedLabel = null;
            this.btnNewSpecial.AssociatedMenuName = null;
            this.btnNewSpecial.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnNewSpecial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewSpecial.Location = new System.Drawing.Point(139, 111);
            this.btnNewSpecial.Name = "btnNewSpecial";
            this.btnNewSpecial.Required = false;
            this.btnNewSpecial.Size = new System.Drawing.Size(121, 23);
            this.btnNewSpecial.TabIndex = 13;
            this.btnNewSpecial.Text = "New Special Order";
            this.btnNewSpecial.UseVisualStyleBackColor = true;
            this.btnNewSpecial.Click += new System.EventHandler(this.btnNewSpecial_Click);
            // 
            // btnNewRegular
            // 
            this.btnNewRegular.AssociatedLabel = null;
            this.btnNewRegular.AssociatedMenuName = null;
            this.btnNewRegular.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnNewRegular.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewRegular.Location = new System.Drawing.Point(139, 82);
            this.btnNewRegular.Name = "btnNewRegular";
            this.btnNewRegular.Required = false;
            this.btnNewRegular.Size = new System.Drawing.Size(121, 23);
            this.btnNewRegular.TabIndex = 12;
            this.btnNewRegular.Text = "New Regular Order";
            this.btnNewRegular.UseVisualStyleBackColor = true;
            this.btnNewRegular.Click += new System.EventHandler(this.btnNewRegular_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(190, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(84, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel Order";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.AssociatedLabel = null;
            this.btnAccept.AssociatedMenuName = null;
            this.btnAccept.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnAccept.Enabled = false;
            this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAccept.Location = new System.Drawing.Point(100, 418);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Required = false;
            this.btnAccept.Size = new System.Drawing.Size(84, 23);
            this.btnAccept.TabIndex = 10;
            this.btnAccept.Text = "Accept Order";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // dteCurrentDate
            // 
            this.dteCurrentDate.AssociatedLabel = null;
            this.dteCurrentDate.BindableValue = new System.DateTime(2010, 11, 19, 0, 0, 0, 0);
            this.dteCurrentDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteCurrentDate.DropDownCalendar.Name = "";
            this.dteCurrentDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteCurrentDate.DropDownCalendar.TabIndex = 0;
            this.dteCurrentDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ImmediateEdit;
            this.dteCurrentDate.Enabled = false;
            this.dteCurrentDate.IsDirty = false;
            this.dteCurrentDate.Location = new System.Drawing.Point(141, 50);
            this.dteCurrentDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteCurrentDate.Name = "dteCurrentDate";
            this.dteCurrentDate.Nullable = true;
            this.dteCurrentDate.Required = false;
            this.dteCurrentDate.Size = new System.Drawing.Size(89, 20);
            this.dteCurrentDate.TabIndex = 8;
            this.dteCurrentDate.Value = new System.DateTime(2010, 11, 19, 0, 0, 0, 0);
            // 
            // dteScheduleDate
            // 
            this.dteScheduleDate.AssociatedLabel = null;
            this.dteScheduleDate.BindableValue = new System.DateTime(2010, 11, 19, 0, 0, 0, 0);
            this.dteScheduleDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteScheduleDate.DropDownCalendar.Name = "";
            this.dteScheduleDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteScheduleDate.DropDownCalendar.TabIndex = 0;
            this.dteScheduleDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ImmediateEdit;
            this.dteScheduleDate.Enabled = false;
            this.dteScheduleDate.IsDirty = false;
            this.dteScheduleDate.Location = new System.Drawing.Point(141, 16);
            this.dteScheduleDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteScheduleDate.Name = "dteScheduleDate";
            this.dteScheduleDate.Nullable = true;
            this.dteScheduleDate.Required = false;
            this.dteScheduleDate.Size = new System.Drawing.Size(88, 20);
            this.dteScheduleDate.TabIndex = 7;
            this.dteScheduleDate.Value = new System.DateTime(2010, 11, 19, 0, 0, 0, 0);
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(17, 54);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(73, 13);
            this.nLabel2.TabIndex = 6;
            this.nLabel2.Text = "Today\'s Date:";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(17, 20);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(116, 13);
            this.nLabel1.TabIndex = 5;
            this.nLabel1.Text = "Scheduled Order Date:";
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(682, 462);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(84, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // InventoryOrderPlacement
            // 
            this.Name = "InventoryOrderPlacement";
            this.pnlMain.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.nNicePanel2.ResumeLayout(false);
            this.nNicePanel2.PerformLayout();
            this.nNicePanel1.ResumeLayout(false);
            this.nNicePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Asks for confirmation only while the grid still has rows, which holds from a New until
        /// Cancel or until Accept closes the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";

            try
            {

                // Defaults to Yes so an empty grid closes without a prompt.
                DialogResult result = DialogResult.Yes;

                // Any bound row counts as an unaccepted order. After Cancel the grid is unbound,
                // so the form closes without asking.
                if (grdDetails.DataRows.Count > 0)
                {
                    result = MessageBox.Show("You have an order that has not been Accepted.  Are you sure you want to close without Accepting this order?", "Close without Accepting Order?", MessageBoxButtons.YesNo);
                }

                if (result == DialogResult.Yes)
                {
                    // Close takes the form's Tag as a string; a null Tag makes ToString throw, the
                    // general catch shows it, and the form stays open.
                    Close(this.Tag.ToString());
                }
            }
            catch (TortaraException theProcessingException)
            {
                // Handlers sit at the top of the call chain, so they show the error with
                // Error.Show instead of rethrowing, and the form stays usable.
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Checks for an order already created today, asks the user to confirm if there is one,
        /// then switches the buttons and generates a regular order.
        /// </summary>
        private void btnNewRegular_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnNewRegular_Click";
            bool existingOrders;
            bool performActions;

            try
            {

                // The wait cursor covers both blocking service calls and is reset in finally, even
                // when an error is shown.
                this.Cursor = Cursors.WaitCursor;

                // Opening a new order while another was created today may overwrite it, so the
                // user must confirm.
                existingOrders = CheckForExistingOrderToday();
                // Starts true so that, with no earlier order today, the new one is created without
                // a prompt.
                performActions = true;

                if (existingOrders)
                {
                    if (MessageBox.Show("An Order has already been created today.  If a new order is created before the previous order has been transmitted and processed, the previous order will be overwritten.\n\nContinue with the new order?", "Continue?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        performActions = false;
                    }
                }

                if (performActions)
                {
                    // Buttons are switched before the order is generated. If generation throws,
                    // Accept, Cancel and View stay enabled without a loaded order.
                    SetButtonsOnNew();
                    CreateNewRegularOrder();
                }
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the form into its order-loaded state. Disabling both New buttons keeps a second New
        /// from replacing order while it is being edited; btnCancel_Click and LockForm each undo
        /// part of this.
        /// </summary>
        private void SetButtonsOnNew()
        {
            string METHOD_NAME = "SetButtonsOnNew";


            try
            {
                btnCancel.Enabled = true;
                btnAccept.Enabled = true;
                btnView.Enabled = true;
                btnNewSpecial.Enabled = false;
                btnNewRegular.Enabled = false;
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
        /// <summary>
        /// Generates a regular order for the schedule date using the site, user and machine from
        /// the app object, stores it in order and binds the grid.
        /// </summary>
        private void CreateNewRegularOrder()
        {
            string METHOD_NAME = "CreateNewRegularOrder";


            try
            {
                // Parses the control's displayed text with the current culture, so text that does
                // not parse throws FormatException, which is wrapped below.
                DateTime schedDate = Convert.ToDateTime(dteScheduleDate.Text);
                // Read on the UI thread and captured by the lambda, so the worker task uses these
                // values as they were here.
                App app = (App)MainSDIForm.appObject;

                // The call runs on a thread-pool task and blocks on .Result, so the UI thread does
                // not wait on its own context. Service failures arrive wrapped in
                // AggregateException and fall to the general catch.
                order = Task.Run(() => InventoryOrderServiceWrapper.GenerateNewInventoryOrder(schedDate, app.SiteID, app.UserID, app.MachineName)).Result;


                // Runs only after order has been replaced; a failed generation throws from .Result
                // first and leaves the grid as it was.
                BindGrid();

            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Recreates the grid columns and binds them to the current order's detail items.
        /// </summary>
        private void BindGrid()
        {
            string METHOD_NAME = "BindGrid";

            try
            {
                // Clearing first keeps columns from an earlier BindGrid call from being added a
                // second time.
                grdDetails.Columns.Clear();

                // Each column name must match a field of the items in OrderDetailItems for its
                // data to bind.
                DataBoundColumn columnInventoryDosesAllowedId = new Xceed.Grid.DataBoundColumn("InventoryDosesAllowedID");
                DataBoundColumn columnInventoryOrderHdrID = new Xceed.Grid.DataBoundColumn("InventoryOrderHdrID");
                DataBoundColumn columnLongDesc = new DataBoundColumn("LongDesc");
                DataBoundColumn columnQuantityOrdered = new DataBoundColumn("QuantityOrdered");
                DataBoundColumn columnQuantityReceived = new DataBoundColumn("QuantityReceived");
                DataBoundColumn columnQuantityShipped = new DataBoundColumn("QuantityShipped");
                DataBoundColumn columnShortDesc = new DataBoundColumn("ShortDesc");
                DataBoundColumn columnDrugTypeId = new DataBoundColumn("DrugTypeID");
                DataBoundColumn columnDoseTypeId = new DataBoundColumn("DoseTypeID");
                DataBoundColumn columnDosesInBottle = new DataBoundColumn("DosesInBottle");
                DataBoundColumn columnDoseAmount = new DataBoundColumn("DoseAmount");
                DataBoundColumn columnDoseFormID = new DataBoundColumn("DoseFormID");
                DataBoundColumn columnMinimumQuantity = new Xceed.Grid.DataBoundColumn("MinimumQuantity");
                DataBoundColumn columnSequenceID = new Xceed.Grid.DataBoundColumn("SequenceID");

                // These fields stay in the bound data but are hidden from the user.
                columnDoseAmount.Visible = false;
                columnDosesInBottle.Visible = false;
                columnDrugTypeId.Visible = false;
                columnDoseTypeId.Visible = false;
                columnDoseFormID.Visible = false;
                columnMinimumQuantity.Visible = false;
                columnSequenceID.Visible = false;

                // columnInventoryDosesAllowedId
                columnInventoryDosesAllowedId.Visible = false;
                columnInventoryDosesAllowedId.ReadOnly = true;

                // columnInventoryOrderHdrID
                columnInventoryOrderHdrID.Visible = false;
                columnInventoryOrderHdrID.ReadOnly = true;

                // columnLongDesc
                columnLongDesc.Visible = true;
                // The user sees Item (ShortDesc, index 0), then Description (index 1), then Order
                // Quantity (index 2).
                columnLongDesc.VisibleIndex = 1;
                columnLongDesc.Title = "Description";
                columnLongDesc.ReadOnly = true;
                columnLongDesc.Width = 240;


                // columnQuantityOrdered
                columnQuantityOrdered.Visible = true;
                columnQuantityOrdered.VisibleIndex = 2;
                columnQuantityOrdered.Title = "Order Quantity";
                // What the user types here is what AdjustForMinimumQuantities later rounds and
                // SaveInventoryOrder sends.
                columnQuantityOrdered.ReadOnly = false;
                columnQuantityOrdered.Width = 98;

                // columnQuantityReceived
                columnQuantityReceived.Visible = false;
                columnQuantityReceived.ReadOnly = true;

                // columnQuantityShipped
                columnQuantityShipped.Visible = false;
                columnQuantityShipped.ReadOnly = true;

                // columnShortDesc
                columnShortDesc.Visible = true;
                columnShortDesc.VisibleIndex = 0;
                columnShortDesc.Title = "Item";
                columnShortDesc.ReadOnly = true;




                // VisibleIndex, not the order in which columns are added here, places the three
                // visible columns.
                grdDetails.Columns.Add(columnInventoryDosesAllowedId);
                grdDetails.Columns.Add(columnInventoryOrderHdrID);
                grdDetails.Columns.Add(columnLongDesc);
                grdDetails.Columns.Add(columnQuantityOrdered);
                grdDetails.Columns.Add(columnQuantityReceived);
                grdDetails.Columns.Add(columnQuantityShipped);
                grdDetails.Columns.Add(columnShortDesc);
                grdDetails.Columns.Add(columnDosesInBottle);
                grdDetails.Columns.Add(columnDrugTypeId);
                grdDetails.Columns.Add(columnDoseTypeId);
                grdDetails.Columns.Add(columnDoseAmount);
                grdDetails.Columns.Add(columnDoseFormID);
                grdDetails.Columns.Add(columnMinimumQuantity);
                grdDetails.Columns.Add(columnSequenceID);

                // Columns must be added before the data source is set so they bind by field name.
                // Only QuantityOrdered is editable.
                grdDetails.DataSource = order.OrderDetailItems;
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Returns the service's yes or no answer; both New handlers use it only to decide whether
        /// to show the overwrite warning.
        /// </summary>
        private bool CheckForExistingOrderToday()
        {
            string METHOD_NAME = "CheckForExistingOrderToday";
            bool existingOrders;

            try
            {
                // The check is made against the current date and time, not the schedule date.
                DateTime startedDate = Convert.ToDateTime(DateTime.Now);

                // A service failure surfaces from .Result as an AggregateException, and the
                // general catch wraps it.
                existingOrders = Task.Run(() => InventoryOrderServiceWrapper.CheckForExistingOrdersCreatedFor(startedDate)).Result;

                return existingOrders;
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// A failure at any step shows the error and skips the rest. A failure after
        /// SaveInventoryOrder therefore leaves the order saved while the form stays open.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnAccept_Click";

            try
            {

                QuickText notes = new QuickText("Comment", "Enter any notes or comments for this order.");
                DataSet dsReport = new DataSet();

                // Anything but Cancel, including closing the dialog another way, counts as
                // accepting.
                if (notes.ShowDialog() != DialogResult.Cancel)
                {
                    // Set before the save so the comment is part of what AcceptInventoryOrder
                    // receives.
                    order.CommentText = notes.NoteText;

                    // Rounding must happen before SaveInventoryOrder, or the saved order and the
                    // export would hold the unrounded quantities.
                    AdjustForMinimumQuantities();

                    // The save sets order.ID. The export and the order-number lookup below both
                    // read order.ID, so they must run after it.
                    SaveInventoryOrder();

                    // The export file is written only when Send Order is checked. The order is
                    // saved either way.
                    if (chkSendOrder.Checked)
                    {
                        ExportInventoryOrder();
                    }
                    // LockForm runs only after save and export succeed. If either throws, the
                    // catch shows the error and the form stays open with the buttons enabled, so
                    // Accept can be pressed again.
                    LockForm();

                    RunReportForAccept();

                    // Parameter list for the order lookup procedure. Its one entry, @OrderHdrID,
                    // passes the header ID that SaveInventoryOrder just stored in order.ID.
                    ArrayList arrayParameters = new ArrayList();

                    arrayParameters.Clear();
                    arrayParameters.Add(CommonMethods.CreateParamObject("@OrderHdrID", SqlDbType.VarChar, 250, ParameterDirection.Input, order.ID));

                    // Rows[0] assumes the lookup returns at least one row for the order just
                    // saved. An empty result throws and is shown as an error after the order is
                    // already saved.
                    string orderNumber = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inventory_ordering_get_order_p", false, arrayParameters)).Result.Tables[0].Rows[0]["order_number"].ToString();

                    

                    // The number shown comes from the lookup's order_number column, not from
                    // order.ID.
                    MessageBox.Show("Order " + orderNumber + " has been accepted.", "Order Accepted", MessageBoxButtons.OK);

                    // ViewOrderReport rethrows its errors, so a report failure lands in this
                    // handler's catch and skips the Close below, leaving the form open with the
                    // order already saved.
                    if (MessageBox.Show("Would you like to view the Inventory Order report?", "View Report?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ViewOrderReport(orderNumber);
                    }

                    // Only an accepted order closes the form. Cancelling the comment leaves the
                    // order open for editing.
                    this.Close(this.Tag.ToString());
                }

            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }

        }

        /// <summary>
        /// Builds the export file name from the export metadata and writes the lines that the
        /// metadata's procedure returns for the saved order.
        /// </summary>
        private void ExportInventoryOrder()
        {
            string METHOD_NAME = "ExportInventoryOrder";
            string fileName = "";
            string exportPath = "";
            string fileProcedure = "";
            bool appendDate = false;
            bool prependDate = false;
            bool appendTime = false;
            bool prependTime = false;

            // dsExportFile holds the export metadata, dsExport the lines to write.
            DataSet dsExport, dsExportFile;

            try
            {
                //get meta data for this export
                dsExportFile =   Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_exports_metadata_retrieve_p", false, 51)).Result;

                // Only the first metadata row is used. An empty result throws here.
                exportPath = dsExportFile.Tables[0].Rows[0]["export_path"].ToString();
                // The procedure named here is called with the order's ID to produce the file's
                // lines.
                fileProcedure = dsExportFile.Tables[0].Rows[0]["procedure_name"].ToString();
                // Each flag column must hold text that Convert.ToBoolean accepts, such as "True"
                // or "False". Anything else, including an empty string, throws.
                appendDate = Convert.ToBoolean(dsExportFile.Tables[0].Rows[0]["append_date"].ToString());
                prependDate = Convert.ToBoolean(dsExportFile.Tables[0].Rows[0]["prepend_date"].ToString());
                appendTime = Convert.ToBoolean(dsExportFile.Tables[0].Rows[0]["append_time"].ToString());
                prependTime = Convert.ToBoolean(dsExportFile.Tables[0].Rows[0]["prepend_time"].ToString());
                
                //Create a file name
                fileName = dsExportFile.Tables[0].Rows[0]["file_name"].ToString();
                if (prependTime)
                {
                    // The parts are not zero-padded, so 9:05:03 gives "9-5-3". The time is read
                    // from DateTime.Now separately for each part, so a second rolling over between
                    // reads can mix values.
                    fileName = DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + fileName;
                }
                // Prepend date runs after prepend time, so when both are set the name starts with
                // the date, then the time, then the base name. For example, "2024-3-7" + "9-5-3" +
                // name.
                if (prependDate)
                {
                    fileName = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + fileName;
                }
                // Appended parts get no separator from the base name, and the appended date is
                // added before the appended time. With both set, the name ends with the base, the
                // date, the time, then the extension.
                if (appendDate)
                {
                    fileName = fileName + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
                }
                if (appendTime)
                {
                    fileName = fileName + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString();
                }
                // The extension comes last, after any appended date or time. The stored extension
                // must include its own dot if one is wanted.
                fileName = fileName + dsExportFile.Tables[0].Rows[0]["file_extension"].ToString();


                //get the lines
                dsExport = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(fileProcedure, false, order.ID)).Result;

                //write the export
                if (dsExport.Tables.Count > 0)
                {
                    // Reached only when the procedure returned at least one table; with none, no
                    // folder or file is created and Accept carries on. Tables with no rows still
                    // produce an empty file.
                    TextWriter tw = new StringWriter();

                    // Every row of every returned table is written as one line of the file, in
                    // table order then row order. Each row must have a "line" column.
                    for (int k = 0; k < dsExport.Tables.Count; k++)
                    {
                        foreach (System.Data.DataRow pd in dsExport.Tables[k].Rows)
                        {
                            // Write then WriteLine puts a newline after every line, including the
                            // last, and a DBNull line becomes an empty line.
                            tw.Write(pd["line"].ToString());
                            tw.WriteLine();
                        }
                    }

                    string filePath = "";

                    filePath = exportPath + "\\" + fileName;

                    //make sure the export directory exists
                    DirectoryInfo di = new DirectoryInfo(exportPath);
                    // DirectoryInfo.Create does nothing if the folder already exists.
                    di.Create();

                    // Overwrites any existing file with the same name.
                    File.WriteAllText(filePath, tw.ToString());
                }

            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        private void RunReportForAccept()
        {
        }
        /// <summary>
        /// Disables every button that could change or replace the order; View and Close stay
        /// enabled.
        /// </summary>
        private void LockForm()
        {
            string METHOD_NAME = "LockForm";


            try
            {
                btnAccept.Enabled = false;
                btnCancel.Enabled = false;
                btnNewRegular.Enabled = false;
                btnNewSpecial.Enabled = false;
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Sends the whole order, including the comment and rounded quantities, to
        /// AcceptInventoryOrder and keeps the header ID it returns.
        /// </summary>
        private void SaveInventoryOrder()
        {
            string METHOD_NAME = "SaveInventoryOrder";


            try
            {
                int hdrId = 0;

                // If the call fails, .Result throws, order.ID keeps its old value, and the wrapped
                // error ends the Accept sequence before any export.
                hdrId = Task.Run(() => InventoryOrderServiceWrapper.AcceptInventoryOrder(order)).Result;

                // The save returns the header ID, which replaces order.ID for the export and the
                // lookup that follow.
                order.ID = hdrId;
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
        /// <summary>
        /// Rounds order quantities to the OrderMultiplier preference before the order is saved,
        /// then refreshes the grid so the rounded values show.
        /// </summary>
        private void AdjustForMinimumQuantities()
        {
            string METHOD_NAME = "AdjustForMinimumQuantities";


            try
            {
                // Read on every Accept, so a preference change applies to the next order accepted.
                // A multiplier of 1 or -1 leaves every quantity unchanged, since every integer is
                // a multiple of it.
                int multi = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("OrderMultiplier");
                // Shown before any data is fetched, and shown even when no quantity ends up
                // changing.
                MessageBox.Show("The Order quantity will now be adjusted to account for the minimum quantities for the doses requested.");

                // dsMin is fetched but never read.
                DataSet dsMin = Task.Run(() => InventoryOrderServiceWrapper.RetrieveMinQuantities()).Result;

                // The rows of the first table list, by id, the items whose quantities get rounded.
                DataSet dsBottleOrders = Task.Run(() => InventoryOrderServiceWrapper.RetreiveItemsForMultiplier()).Result;
                
                // Only items returned by the multiplier query are rounded. Order lines for other
                // items keep the quantity the user typed.
                foreach (System.Data.DataRow dr in dsBottleOrders.Tables[0].Rows)
                {
                    // These columns are read but never used in the rounding, so the minimum
                    // quantity and bottle size do not affect the result. A DBNull in any of them
                    // still throws here and stops the accept.
                    int itemID = Convert.ToInt32(dr["id"]);
                    int drugType = Convert.ToInt32(dr["drug_type_id"]);
                    int doseType = Convert.ToInt32(dr["dose_type_id"]);
                    int doseAmount = Convert.ToInt32(dr["dose_amount"]);
                    int dosesInBottle = Convert.ToInt32(dr["doses_in_bottle"]);
                    int minQty = Convert.ToInt32(dr["minimum_quantity"]);

                    // Only the first order line whose InventoryDosesAllowedID matches the item is
                    // adjusted, and both branches break out. A duplicate line for the same item
                    // keeps its entered quantity.
                    foreach (Tortara.Framework.WebAPI.Inventory.Shared.InventoryOrderItem io in order.OrderDetailItems)
                    {
                        // pos and the modulo are computed only inside a match, so a zero
                        // multiplier throws only when some order line matches a returned item.
                        if (io.InventoryDosesAllowedID == itemID)
                        {
                            // pos is +1 or -1, the sign of multi. A zero OrderMultiplier
                            // preference throws DivideByZeroException here, which aborts the
                            // accept before anything is saved.
                            int pos = multi / Math.Abs(multi);

                            // A quantity that is already a multiple, including zero, is left as it
                            // is.
                            if (io.QuantityOrdered % multi == 0)
                            {
                                // Ends the inner loop only; the outer loop moves on to the next
                                // returned item.
                                break;
                            }
                            else
                            {
                                // Rounds the quantity up, away from zero, to the next multiple of
                                // multi. With multi 6: 7 becomes ((7 + 6) - 1) / 6 * 6 = 12, and
                                // 13 becomes 18. With a negative multi, pos is -1 and the same
                                // formula rounds toward the multiple on the same side.
                                io.QuantityOrdered = (((io.QuantityOrdered + multi) - pos) / multi) * multi;
                            }
                            // For a negative quantity, integer division truncates toward zero:
                            // with multi 6, -7 gives ((-7 + 6) - 1) / 6 * 6 = -2 / 6 * 6 = 0.
                            break;
                        }
                    }
                }
                // The grid is bound to order.OrderDetailItems, so it shows the changed quantities
                // only after a refresh.
                grdDetails.Refresh();
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Asks first; answering No changes nothing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";

            try
            {
                if (MessageBox.Show("Are you sure you want to cancel this order?", "Cancel Order?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // A fresh empty order replaces the old one, and unbinding the grid clears its
                    // rows, which the close check relies on.
                    order = new InventoryOrder();
                    // Unbinding leaves grdDetails with no rows, and the buttons below return to
                    // the same state that InitForm sets.
                    grdDetails.DataSource = null;
                    btnNewRegular.Enabled = true;
                    btnNewSpecial.Enabled = true;
                    btnView.Enabled = false;
                    btnAccept.Enabled = false;
                    btnCancel.Enabled = false;
                }

            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Same flow as btnNewRegular_Click, but behind the OK/Cancel approval notice, without the
        /// wait cursor, and generating a special order.
        /// </summary>
        private void btnNewSpecial_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnNewSpecial_Click";
            bool existingOrders;
            bool performActions;

            try
            {
                // The prior-approval notice must be acknowledged with OK before a special order is
                // considered at all.
                if (MessageBox.Show("Special orders require prior approval.", "Special Order", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    existingOrders = CheckForExistingOrderToday();
                    performActions = true;

                    if (existingOrders)
                    {
                        if (MessageBox.Show("An Order has already been created today.  If a new order is created before the previous order has been transmitted and processed, the previous order will be overwritten.\n\nContinue with the new order?", "Continue?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            performActions = false;
                        }
                    }

                    if (performActions)
                    {
                        // As in the regular flow, the buttons switch before generation runs.
                        SetButtonsOnNew();
                        CreateNewSpecialOrder();
                    }
                }
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Same steps as CreateNewRegularOrder, calling the special-order generator instead.
        /// </summary>
        private void CreateNewSpecialOrder()
        {
            string METHOD_NAME = "CreateNewSpecialOrder";


            try
            {
                // Same schedule-date parse as the regular order, with the same failure on text
                // that does not parse.
                DateTime schedDate = Convert.ToDateTime(dteScheduleDate.Text);
                App app = (App)MainSDIForm.appObject;

                // Unlike the regular order, no machine name is passed.
                order = Task.Run(() => InventoryOrderServiceWrapper.GenerateNewSpecialInventoryOrder(schedDate, app.SiteID, app.UserID)).Result;


                BindGrid();

            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Opens report 307 through the shared ViewReport helper; errors are shown here rather than
        /// rethrown.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnView_Click";
            int rptId = 307;

            try
            {
                App app = (App)MainSDIForm.appObject;
                // Report 307 is keyed by user ID and machine name, not by order, so it can be
                // viewed before the order is saved.
                object[] args = { System.Convert.ToString(app.UserID), app.MachineName };
                // MainSDIForm is cast to SdiForm; a main form of another type fails the cast, and
                // the error is shown.
                Solsalio.Common.Forms.Common.ViewReport(MainSDIForm.appObject, (Tortara.Framework.Forms.SdiForm)MainSDIForm, rptId, args);
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Called only from btnAccept_Click after the user asks to see the report; errors are
        /// rethrown to that handler.
        /// </summary>
        private void ViewOrderReport(string orderNumber)
        {
            string METHOD_NAME = "ViewOrderReport";
            int rptId = 605;

            try
            {
                // Report 605 takes the order number followed by two unset arguments.
                object[] args = { orderNumber, null, null };
                // Passes the app object and main form the same way btnView_Click does.
                Solsalio.Common.Forms.Common.ViewReport(MainSDIForm.appObject, (Tortara.Framework.Forms.SdiForm)MainSDIForm, rptId, args);
            }
            catch (TortaraException theProcessingException)
            {
                theProcessingException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (theProcessingException);
            }
            catch (SqlException SQLexc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, SQLexc));
            }
            catch (Exception exc)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        private void grdDetails_AddingDataRow(object sender, Xceed.Grid.AddingDataRowEventArgs e)
        {

        }
    }
}
