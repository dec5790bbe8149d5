/*
 * Records the initial and final values of four dose amounts, the takeout count, the drug type and
 * the dose type, plus two flags, and turns them into audit text. Callers set the properties and
 * then call GenerateOverrideAuditInfo. That method compares each initial value with its final
 * value and writes final-then-initial text only where they differ, leaving an empty string where
 * they match. The returned DosingOverrideAuditResult carries one string per area and reports
 * HasOverride when any of them is non-empty.
 */
using System;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class DosingAudit
    {
        #region Constants
        const string CLASS_NAME = "DosingAudit";
        #endregion    

        public double InitialDose1
        {
            get; set;
        }

        public double FinalDose1
        {
            get; set;
        }

        public double InitialDose2
        {
            get; set;
        }

        public double FinalDose2
        {
            get; set;
        }

        public double InitialDose3
        {
            get; set;
        }

        public double FinalDose3
        {
            get; set;
        }

        public double InitialDose4
        {
            get; set;
        }

        public double FinalDose4
        {
            get; set;
        }

        public int InitialNumberOfTakeouts
        {
            get; set;
        }

        public int FinalNumberOfTakeouts
        {
            get; set;
        }

        public int InitialDrugTypeID
        {
            get; set;
        }

        public string InitialDrugTypeDesc
        {
            get; set;
        }

        public int InitialDoseTypeID
        {
            get; set;
        }

        public string InitialDoseTypeDesc
        {
            get; set;
        }

        public int FinalDrugTypeID
        {
            get; set;
        }

        public string FinalDrugTypeDesc
        {
            get; set;
        }

        public int FinalDoseTypeID
        {
            get; set;
        }

        public string FinalDoseTypeDesc
        {
            get; set;
        }

        public bool CurrentDoseBreakdownWasChanged
        {
            get; set;
        }

        public bool IsDosingException
        {
            get; set;
        }        

        public DosingAudit()
        {
        }

        /// <summary>
        /// Any exception is wrapped in a TortaraException tagged with CLASS_NAME and METHOD_NAME.
        /// An exception that is already a TortaraException instead has those names pushed onto its
        /// CallStack and is rethrown.
        /// </summary>
        public DosingOverrideAuditResult GenerateOverrideAuditInfo()
        {
            const string METHOD_NAME = "GenerateOverrideAuditString";
            try
            {
                string sDosingOverrideAudit = "";
                string sDoseAmtOverrideAudit = "";
                string sDrugTypeOverrideAudit = "";
                string sDoseTypeOverrideAudit = "";
                string sCurrentDoseBreakdownAudit = "";
                string sNumTakeoutsOverrideAudit = "";
                string sDosingExceptionAudit = "";

                // Types are compared by ID only. A change prints the final description followed by
                // the initial one in brackets, so initial 'A' and final 'B' with different IDs
                // gives 'B (A)'.
                sDrugTypeOverrideAudit = (this.InitialDrugTypeID != this.FinalDrugTypeID) ? this.FinalDrugTypeDesc + " (" + this.InitialDrugTypeDesc + ")" : "";
                sDoseTypeOverrideAudit = (this.InitialDoseTypeID != this.FinalDoseTypeID) ? this.FinalDoseTypeDesc + " (" + this.InitialDoseTypeDesc + ")" : "";
                // A difference in any one of the four amounts prints all eight values, final set
                // first; initial 80/0/0/0 and final 70/0/0/0 gives '70/0/0/0 (80/0/0/0)'. The
                // doubles are compared exactly and formatted with the current culture.
                sDoseAmtOverrideAudit = (this.InitialDose1 != this.FinalDose1 ||
                                          this.InitialDose2 != this.FinalDose2 ||
                                          this.InitialDose3 != this.FinalDose3 ||
                                          this.InitialDose4 != this.FinalDose4) ? string.Format("{0}/{1}/{2}/{3} ({4}/{5}/{6}/{7})", this.FinalDose1, this.FinalDose2, this.FinalDose3, this.FinalDose4, this.InitialDose1, this.InitialDose2, this.InitialDose3, this.InitialDose4) : "";
                // An initial count of 3 and a final count of 5 gives '5 (3)'; equal counts give an
                // empty string.
                sNumTakeoutsOverrideAudit = (this.InitialNumberOfTakeouts != this.FinalNumberOfTakeouts) ? string.Format("{0} ({1})", this.FinalNumberOfTakeouts, this.InitialNumberOfTakeouts) : "";

                // Each flag produces 'Yes' or an empty string, never 'No', so a false flag adds
                // nothing to HasOverride.
                sCurrentDoseBreakdownAudit += this.CurrentDoseBreakdownWasChanged ? "Yes" : "";
                sDosingExceptionAudit = this.IsDosingException ? "Yes" : "";
                
                return new DosingOverrideAuditResult
                {
                    CurrentDoseBreakdownAuditString = sCurrentDoseBreakdownAudit,
                    DoseAmtAuditString = sDoseAmtOverrideAudit,
                    DoseTypeAuditString = sDoseTypeOverrideAudit,
                    DrugTypeAuditString = sDrugTypeOverrideAudit,
                    NumTakeoutsAuditString = sNumTakeoutsOverrideAudit,
                    DosingExceptionAuditString = sDosingExceptionAudit
                };
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME); throw nex;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }        
    }

    public class DosingOverrideAuditResult
    {
        public string DoseAmtAuditString { get; set; }
        public string DrugTypeAuditString { get; set; }
        public string DoseTypeAuditString { get; set; }
        public string NumTakeoutsAuditString { get; set; }
        public string CurrentDoseBreakdownAuditString { get; set; }
        public string DosingExceptionAuditString { get; set; }
        /// <summary>
        /// Reads Length on all six strings, so each must be non-null. The result built by
        /// GenerateOverrideAuditInfo sets all six to non-null strings.
        /// </summary>
        public bool HasOverride { get { return ((this.DoseAmtAuditString.Length > 0 || this.DrugTypeAuditString.Length > 0 || this.DoseTypeAuditString.Length > 0 || this.NumTakeoutsAuditString.Length > 0 || this.CurrentDoseBreakdownAuditString.Length > 0 || this.DosingExceptionAuditString.Length > 0) ? true : false); } }
    }
}
