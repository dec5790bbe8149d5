/*
 * Holds data for report parameters, report settings and patient-specific report data.
 * ReportPreference and PatientSpecificReportData are filled from a System.Data.DataRow by their
 * static FromDataRow methods. ReportPreference reads each column through
 * AssignReportPreferenceValue, which turns null and DBNull into an empty string, and keeps most
 * values as text. ReportDefaultParameter and ReportParameterInfo only hold values.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Strings start as null and numbers as 0, and nothing here fills them.
    /// </summary>
    public class ReportDefaultParameter
    {
        public int ID { get; set; }
        public int ObjectID { get; set; }
        public int ParameterTypeID { get; set; }
        public int ParameterSequence { get; set; }
        public int Location { get; set; }
        public string DataType { get; set; }
        public string ParameterLabel { get; set; }
        public bool DisplayParam { get; set; }
        public string ValueColumn { get; set; }
        public string DisplayColumn { get; set; }
        public string TableName { get; set; }
        public string SearchCriteria { get; set; }
        public string DefaultValue { get; set; }
        public string SortBy { get; set; }
    }

    public class ReportParameterInfo
    {
        #region Properties
        public int ParamSequenceNumber { get; set; }
        public object ParameterValue { get; set; }
        public string ParameterName { get; set; }
        public string DefaultValue { get; set; }
        public string ParameterLabel { get; set; }
        #endregion

        /// <summary>
        /// DefaultValue and ParameterLabel are not set here and stay null.
        /// </summary>
        public ReportParameterInfo(string parameterName, object parameterValue, int parameterSequence)
        {
            ParameterName = parameterName;
            ParameterValue = parameterValue;
            ParamSequenceNumber = parameterSequence;
        }

        public ReportParameterInfo() { }

        /// <summary>
        /// Returns the name so lists and string formatting show a parameter by name; this is null
        /// when no name was set.
        /// </summary>
        public override string ToString()
        {
            return ParameterName;
        }
    }

    public class ReportPreference
    {
        public ReportPreference() { }

        public Int32 ReportID { get; set; }
        public String ReportTitle { get; set; }
        public String ReportDescription { get; set; }
        public String ReportAssemblyName { get; set; }
        public String ProcedureName { get; set; }
        public String DefaultSortByValue { get; set; }
        public String DefaultSortOrder { get; set; }
        /// <summary>
        /// Columns such as margins, sizes and flags keep the text the row gave, or "" for null, so
        /// callers must convert them themselves.
        /// </summary>
        public String SignatureCount { get; set; }
        public String TypeID { get; set; }
        public String TopMargin { get; set; }
        public String BottomMargin { get; set; }
        public String LeftMargin { get; set; }
        public String RightMargin { get; set; }
        public String PageWidth { get; set; }
        public String PageHeight { get; set; }
        public String IsLandscape { get; set; }
        /// <summary>
        /// FromDataRow has no entry for SystemReport, so it stays null on objects built there.
        /// </summary>
        public String SystemReport { get; set; }
        public String ShowCriteria { get; set; }
        public String PartialHelpURL { get; set; }
        public String ItemStatus { get; set; }
        public String Interactive { get; set; }
        public String Signable { get; set; }
        public String DocumentSubtypeID { get; set; }
        public String DocumentSubtypeDescription { get; set; }
        public Boolean Schedulable { get; set; }

        /// <summary>
        /// Every named column must exist in the row's table, or the indexer throws
        /// ArgumentException. ReportID and Schedulable are converted from the helper's text, so a
        /// null report_id gives an empty string that throws FormatException. Schedulable accepts
        /// only text that Boolean.Parse reads: a bit column ("True") works, while a value of 1
        /// ("1") throws FormatException.
        /// </summary>
        public static ReportPreference FromDataRow(System.Data.DataRow r)
        {
            try
            {
                return new ReportPreference()
                {
                    ReportID = Convert.ToInt32(AssignReportPreferenceValue(r, "report_id")),
                    ReportTitle = AssignReportPreferenceValue(r, "report_title"),
                    ReportDescription = AssignReportPreferenceValue(r, "report_description"),
                    ReportAssemblyName = AssignReportPreferenceValue(r, "report_assembly_name"),
                    ProcedureName = AssignReportPreferenceValue(r, "proc_name"),
                    DefaultSortByValue = AssignReportPreferenceValue(r, "default_sort_by_value"),
                    DefaultSortOrder = AssignReportPreferenceValue(r, "default_order"),
                    SignatureCount = AssignReportPreferenceValue(r, "signatureCount"),
                    TypeID = AssignReportPreferenceValue(r, "type_id"),
                    TopMargin = AssignReportPreferenceValue(r, "top_margin"),
                    BottomMargin = AssignReportPreferenceValue(r, "bottom_margin"),
                    LeftMargin = AssignReportPreferenceValue(r, "left_margin"),
                    RightMargin = AssignReportPreferenceValue(r, "right_margin"),
                    PageWidth = AssignReportPreferenceValue(r, "page_width"),
                    PageHeight = AssignReportPreferenceValue(r, "page_height"),
                    IsLandscape = AssignReportPreferenceValue(r, "is_landscape"),
                    ShowCriteria = AssignReportPreferenceValue(r, "show_criteria"),
                    PartialHelpURL = AssignReportPreferenceValue(r, "partial_help_url"),
                    ItemStatus = AssignReportPreferenceValue(r, "item_status"),
                    Interactive = AssignReportPreferenceValue(r, "interactive"),
                    Signable = AssignReportPreferenceValue(r, "signable"),
                    DocumentSubtypeID = AssignReportPreferenceValue(r, "document_subtype_id"),
                    DocumentSubtypeDescription = AssignReportPreferenceValue(r, "document_subtype_description"),
                    Schedulable = Convert.ToBoolean(AssignReportPreferenceValue(r, "schedulable"))
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the column's value as text through ToString, so an int 5 becomes "5" and dates
        /// follow the current culture; null and DBNull give String.Empty.
        /// </summary>
        private static String AssignReportPreferenceValue(System.Data.DataRow r, String preferenceName)
        {
            String value = String.Empty;

            // The != tests compare references on object, which is enough for DBNull because
            // DBNull.Value is its single instance.
            if (r[preferenceName] != null && r[preferenceName] != DBNull.Value)
            {
                value = r[preferenceName].ToString();
            }

            return value;
        }
    }

    /// <summary>
    /// Links a report to a field title and to a text value read from id_retrieve_procedure.
    /// </summary>
    public class PatientSpecificReportData
    {
        public Int32 ReportID { get; set; }
        public String FieldTitle { get; set; }
        public String PatientIDRetrieve { get; set; }

        public PatientSpecificReportData()
        { }

        /// <summary>
        /// Convert.ToInt32 throws InvalidCastException if report_id is DBNull, while the two text
        /// columns turn DBNull into an empty string.
        /// </summary>
        public static PatientSpecificReportData FromDataRow(System.Data.DataRow dr)
        {
            try
            {
                return new PatientSpecificReportData()
                {
                    ReportID = Convert.ToInt32(dr["report_id"]),
                    FieldTitle = Convert.ToString(dr["field_title"]),
                    PatientIDRetrieve = Convert.ToString(dr["id_retrieve_procedure"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
