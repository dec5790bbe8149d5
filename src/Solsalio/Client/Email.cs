/*
 * A form built on BaseEmailForm that prints emails through report 152 by two paths. The toolbar
 * Print handler prints the email in the grid's current row and shows any error itself. PrintEmail
 * prints a caller-supplied email ID and rethrows errors wrapped in TortaraException. Both paths
 * fetch the site's global parameters for the report, append dynamic parameters after them and pass
 * the list to PrintReportSelector. The remaining properties hold a patient ID and refresh flags
 * for ISolsalioForm, and their values are kept only in this class's fields.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Solsalio.Integration;
using Xceed.Grid;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.EDI.Shared;

namespace Solsalio.Client
{
    public class Email : BaseEmailForm, ISolsalioForm
    {
        /// <summary>
        /// Recorded in each TortaraException and call-stack entry so errors identify this form.
        /// </summary>
        private string CLASS_NAME = "Email";
        private int _patientID;
        /// <summary>
        /// Backing values for the Is*Aware properties, whose setters discard input, so these keep
        /// their default false unless assigned within this class.
        /// </summary>
        private bool _isPaymentInfoAware;
        private bool _isPatientAware;
        private bool _isDoseInfoAware;
        private bool _isInventoryAware;
        private bool _needsPatientRefresh;
        private bool _needsDoseInfoRefresh;
        private bool _needsInventoryRefresh;
        private bool _needsPaymentInfoRefresh;
        private System.Data.DataSet _dsReportSignatureParams;
        

        public Email()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            // 
            //Email
            // 
            SuspendLayout();
            Name = "Email";
            ResumeLayout(false);
        }

        protected override void tsbtnPrint_Click(object sender, EventArgs e)
        {
            string METHOD = "tsbtnPrint_Click";
            try
            {
                // Same report ID as PrintEmail, so both print paths render one report.
                int reportID = 152;
                List<ReportParameterInfo> rpTestPrinterPortalReportParams = ReportRenderingHelperMethods.GetGlobalReportParameters(SdiParent.Server, SdiParent.appObject.SiteID, reportID, "", null);
                // Second cell of the grid's current row, converted to int, becomes dynamicParam1
                // at position Count + 1, right after the global parameters (4 globals gives
                // position 5). A null current row or a row that is not a DataRow throws here, and
                // the catch blocks below handle it.
                rpTestPrinterPortalReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), Convert.ToInt32(((DataRow)((GridControl)grdEmailGrid).CurrentRow).Cells[1].Value), rpTestPrinterPortalReportParams.Count + 1));

                // The preference picks PDF printing. The using block disposes the selector after
                // Print returns or throws.
                using (PrintReportSelector rspPharmacyPortalPrintIDCards = new PrintReportSelector(SdiParent, SdiParent.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3, rpTestPrinterPortalReportParams))
                {
                    rspPharmacyPortalPrintIDCards.Print();
                }
            }
            catch (TortaraException errNA)
            {
                // Adds this method to the existing exception's call stack instead of wrapping it,
                // then shows it to the user. This handler swallows every error.
                errNA.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(errNA);
            }
            catch (SqlException errC)
            {
                // SQL failures are wrapped with class and method names before display.
                Error.Show(new TortaraException("", CLASS_NAME, METHOD, errC));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD, err));
            }
        }

        protected override void PrintEmail(int emailID)
        {
            string METHOD = "PrintEmail";
            try
            {
                int reportID = 152;
                List<ReportParameterInfo> _ReportParams = ReportRenderingHelperMethods.GetGlobalReportParameters(SdiParent.Server, SdiParent.appObject.SiteID, reportID, "", null);
                // Each position is read from the current Count, so the six dynamic parameters get
                // consecutive positions after the globals (2 globals gives 3 to 8). Only
                // dynamicParam6 carries a value, the email ID, and the rest are passed as null.
                _ReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), null, _ReportParams.Count + 1)); //Patient ID
                _ReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 2), null, _ReportParams.Count + 1)); //Web Integration Account
                _ReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 3), null, _ReportParams.Count + 1)); //Start Date
                _ReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 4), null, _ReportParams.Count + 1)); //End Date
                _ReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 5), null, _ReportParams.Count + 1)); //Unread
                _ReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 6), emailID, _ReportParams.Count + 1)); //Email ID

                using (PrintReportSelector rspPharmacyPortalPrintIDCards = new PrintReportSelector(SdiParent, SdiParent.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3, _ReportParams))
                {
                    rspPharmacyPortalPrintIDCards.Print();
                }
            }
            catch (TortaraException errNA)
            {
                // Unlike the toolbar handler, errors go back to the caller, which decides how to
                // report them.
                errNA.CallStack.Push(CLASS_NAME, METHOD);
                throw errNA;
            }
            catch (SqlException errC)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, errC);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, err);
            }
        }

        /// <summary>
        /// Plain stored value with no validation or side effects.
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

        public virtual bool IsPatientAware
        {
            get { return _isPatientAware; }
            // The empty setter ignores assignments, so reads always return the private field.
            set { }
        }
        public virtual bool IsDoseInfoAware
        {
            get { return _isDoseInfoAware; }
            set { }
        }
        public virtual bool IsInventoryAware
        {
            get { return _isInventoryAware; }
            set { }
        }
        public virtual bool IsPaymentInfoAware
        {
            get { return _isPaymentInfoAware; }
            set { }
        }

        /// <summary>
        /// Refresh flags store exactly what is assigned. Nothing in this class reads or clears
        /// them.
        /// </summary>
        public bool NeedsPatientRefresh
        {
            get { return _needsPatientRefresh; }
            set { _needsPatientRefresh = value; }
        }
        public bool NeedsDoseInfoRefresh
        {
            get { return _needsDoseInfoRefresh; }
            set { _needsDoseInfoRefresh = value; }
        }
        public bool NeedsInventoryRefresh
        {
            get { return _needsInventoryRefresh; }
            set { _needsInventoryRefresh = value; }
        }
        public bool NeedsPaymentInfoRefresh
        {
            get { return _needsPaymentInfoRefresh; }
            set { _needsPaymentInfoRefresh = value; }
        }
    }
}
