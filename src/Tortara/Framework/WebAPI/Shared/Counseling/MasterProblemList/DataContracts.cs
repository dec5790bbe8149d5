/*
 * Maps database rows into patient problem records, the master problem list entries they point to,
 * and the statuses a problem can have. Each type has a static FromDataRow that reads named columns
 * through Convert and ToString. MasterPatientProblem builds its nested
 * MasterMasterProblemListEntry from the same row, taking that entry's ID from master_problem_id
 * rather than id. The try/catch blocks rethrow with throw;, so column and conversion errors reach
 * the caller with their original stack.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList
{
    public class MasterPatientProblem
    {
        public int ID { get; set; }
        public int PatientID { get; set; }
        public DateTime DateIdentified { get; set; }
        /// <summary>
        /// default! only silences the nullable warning, so the value is still null on a new
        /// instance; FromDataRow always assigns it, but other code that builds an instance must set
        /// it too.
        /// </summary>
        public MasterMasterProblemListEntry MasterProblem { get; set; } = default!;
        public int StatusID { get; set; }
        public string? StatusDesc { get; set; }
        public DateTime? DateResolved { get; set; }
        public string? Comment { get; set; }
        public DateTime EntryDate { get; set; }
        public int EnteredBy { get; set; }
        public string? EnteredByDisplayID { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Declared nullable, but FromDataRow turns DBNull into 0, so a row-built instance never
        /// holds null here.
        /// </summary>
        public int? ModifiedBy { get; set; }
        public string? ModifiedByDisplayID { get; set; }
        /// <summary>
        /// Reads through MasterProblem, so this throws if MasterProblem was never assigned.
        /// </summary>
        public string? ProblemCode => MasterProblem.ProblemCode;
        public string? ProblemStatement => MasterProblem.ProblemStatement;
        /// <summary>
        /// FromDataRow reads this with Convert.ToBoolean, so DBNull in the deleted column throws
        /// InvalidCastException instead of giving false.
        /// </summary>
        public bool Deleted { get; set; } = default!;

        /// <summary>
        /// Expects the columns named below. A missing column throws ArgumentException, and DBNull
        /// in a non-nullable numeric or date column throws InvalidCastException.
        /// </summary>
        public static MasterPatientProblem FromDataRow(DataRow dr)
        {
            try
            {
                // Nullable text columns that use ToString() turn DBNull into an empty string, not
                // null.
                MasterPatientProblem rtn = new()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    Comment = dr["comment"].ToString(),
                    DateIdentified = Convert.ToDateTime(dr["date_identified"]),
                    DateResolved = dr["date_resolved"] == DBNull.Value ? default(DateTime?) : Convert.ToDateTime(dr["date_resolved"]),
                    EnteredBy = Convert.ToInt32(dr["entered_by"]),
                    EnteredByDisplayID = dr["entered_by_display_id"].ToString(),
                    EntryDate = Convert.ToDateTime(dr["entry_date"]),
                    PatientID = Convert.ToInt32(dr["patient_id"]),
                    StatusID = Convert.ToInt32(dr["status_id"]),
                    StatusDesc = dr["status_desc"].ToString(),
                    ModifiedDate = dr["modified_date"] == DBNull.Value ? default(DateTime?) : Convert.ToDateTime(dr["modified_date"]),
                    ModifiedBy = dr["modified_by"] != DBNull.Value ? Convert.ToInt32(dr["modified_by"]) : 0,
                    ModifiedByDisplayID = dr["modified_by_display_id"] != DBNull.Value ? dr["modified_by_display_id"].ToString() : "",
                    MasterProblem = new MasterMasterProblemListEntry()
                    {
                        ID = Convert.ToInt32(dr["master_problem_id"]),
                        ProblemCode = dr["problem_code"].ToString(),
                        ProblemStatement = dr["problem_statement"].ToString()
                    },
                    Deleted = Convert.ToBoolean(dr["deleted"])
                };

                // For a never-modified row, with DBNull in all three modified_ columns, the result
                // has ModifiedDate null, ModifiedBy 0 and ModifiedByDisplayID empty, so callers
                // should test ModifiedDate rather than ModifiedBy for null.
                return rtn;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// A standalone FromDataRow reads the entry's own id column, while the copy nested in
    /// MasterPatientProblem takes master_problem_id instead.
    /// </summary>
    public class MasterMasterProblemListEntry
    {
        public int ID { get; set; }
        public string? ProblemCode { get; set; }
        public string? ProblemStatement { get; set; }

        /// <summary>
        /// Reads only id, problem_code and problem_statement. DBNull in id throws.
        /// </summary>
        public static MasterMasterProblemListEntry FromDataRow(DataRow dr)
        {
            try
            {
                // DBNull in problem_code or problem_statement becomes an empty string here, not
                // null.
                MasterMasterProblemListEntry rtn = new()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    ProblemCode = dr["problem_code"].ToString(),
                    ProblemStatement = dr["problem_statement"].ToString()
                };

                return rtn;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// MasterPatientProblem carries status_id and status_desc as plain fields rather than holding a
    /// MasterProblemStatus object.
    /// </summary>
    public class MasterProblemStatus
    {
        public int ID { get; set; }
        public string? Description { get; set; }

        /// <summary>
        /// Needs id and description columns. A null description becomes an empty string.
        /// </summary>
        public static MasterProblemStatus FromDataRow(DataRow dr)
        {
            try
            {
                // Convert.ToInt32 throws InvalidCastException on DBNull in id.
                MasterProblemStatus rtn = new()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    Description = dr["description"].ToString()
                };

                return rtn;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
