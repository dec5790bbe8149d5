#region USING DIRECTIVES
using System;
using System.Data;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.Parameters;
using Tortara.Framework.WebAPI.Shared.TaskScheduler;
#endregion

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Scheduled task read from a database row, with optional parameters and output settings that
    /// are attached separately.
    /// </summary>
    public class ScheduledTask : IParameterizable, ICloneable
    {
        #region DATA ELEMENTS

        private const String CLASS_NAME = "ScheduledTask";

        #region dbo.agent_task_schedule table data elements

        /// <summary>Identifies a scheduled task object by its primary key in the dbo.agent_task_schedule table.</summary>
        public Int32 ID { get; set; }

        /// <summary>Identifies a scheduled task object by its type (i.e. Report, Transaction, or Agent).</summary>
        public Int32 TaskTypeID { get; set; }

        /// <summary>Identifies a scheduled task by its type (i.e. Report, Transaction, or Agent).</summary>
        public String TaskTypeDesc { get; set; }

        /// <summary>Identifies the report, transaction, or agent id by the scheduled item id column in the dbo.agent_task_schedule table.</summary>
        public Int32 ScheduledItemID { get; set; }

        /// <summary>Identifies the report, transaction, or agent description by the scheduled item id column in the dbo.agent_task_schedule table.</summary>
        public String ScheduledItemDesc { get; set; }

        /// <summary>Identifies the scheduled date for the scheduled task from the dbo.agent_task_schedule table.</summary>
        public String ScheduleDate { get; set; }

        /// <summary>Identifies the scheduled time from the dbo.agent_task_schedule table.</summary>
        public String ScheduleTime { get; set; }

        /// <summary>Identifies how often the scheduled task will recur (One-Time, Recurring, Daily, Weekly, Monthly) from the dbo.agent_task_schedule table.</summary>
        public Int32 ScheduleTypeID { get; set; }

        /// <summary>Identifies how often the scheduled task will recur (One-Time, Recurring, Daily, Weekly, Monthly, or As Available) by the schedule type id column in the dbo.agent_task_schedule table.</summary>
        public String ScheduleTypeDesc { get; set; }

        /// <summary>Identifies the 1-7 value of the day of the week for the scheduled task from the dbo.agent_task_schedule table.</summary>
        public Int32 DayOfWeek { get; set; }

        /// <summary>Identifies the 1-28 value of the day of the month for the scheduled task from the dbo.agent_task_schedule table.</summary>
        public Int32 DayOfMonth { get; set; }

        /// <summary>Identifies who entered the scheduled task from the dbo.agent_task_schedule table.</summary>
        public Int32 EnteredBy { get; set; }

        public String EnteredByDesc { get; set; }

        /// <summary>Identifies the date that the scheduled task was entered from the dbo.agent_task_schedule table.</summary>
        public DateTime EnteredDate { get; set; }

        /// <summary>Identifies who modified the scheduled task from the dbo.agent_task_schedule table.</summary>
        public Int32 ModifiedBy { get; set; }

        public String ModifiedByDesc { get; set; }

        /// <summary>Identifies the last time that the task was executed from the dbo.agent_task_schedule table.</summary>
        public DateTime LastCompleted { get; set; }

        public Boolean TaskRecurs { get; set; }

        public Int32 OutputTypeID { get; set; }

        public Int32 InstanceId { get; set; }

        #endregion

        public ParameterSource Source { get; set; }

        public List<DefaultParameter> DefaultParameters { get; set; }

        public ScheduledTaskOutputSettings OutputSettings { get; set; }

        public string PatientIDRetrieve { get; set; } = string.Empty;
        #endregion

        #region CONSTRUCTORS

        public ScheduledTask()
        {
        }

        #endregion

        #region HELPER METHODS

        /// <param name="dr"></param>
        /// <returns></returns>
        public static ScheduledTask FromDataRow(DataRow dr)
        {
            // ID and InstanceId both take the row's id. Nullable columns fall back to 0, an empty
            // string, null or DateTime.MinValue; the other columns must be non-null or the
            // conversion throws. ScheduleTime is reformatted as 12-hour text, for example 14:05
            // becomes "02:05 PM".
            try
            {
                return new ScheduledTask()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    InstanceId = Convert.ToInt32(dr["id"]),
                    TaskTypeID = Convert.ToInt32(dr["task_type_id"]),
                    ScheduleDate = (dr["schedule_date"] != DBNull.Value) ? dr["schedule_date"].ToString() : null,
                    ScheduleTime = (dr["schedule_time"] != DBNull.Value) ? Convert.ToDateTime(dr["schedule_time"].ToString()).ToString("hh:mm tt") : "",
                    ScheduleTypeID = Convert.ToInt32(dr["schedule_type_id"]),
                    DayOfWeek = (dr["day_of_week"] != DBNull.Value) ? Convert.ToInt32(dr["day_of_week"]) : 0,
                    DayOfMonth = (dr["day_of_month"] != DBNull.Value) ? Convert.ToInt32(dr["day_of_month"]) : 0,
                    EnteredBy = Convert.ToInt32(dr["entered_by"]),
                    EnteredDate = Convert.ToDateTime(dr["entered_date"]),
                    ModifiedBy = (dr["modified_by"] != DBNull.Value) ? Convert.ToInt32(dr["modified_by"]) : 0,
                    LastCompleted = (dr["last_completed"] != DBNull.Value) ? Convert.ToDateTime(dr["last_completed"]) : DateTime.MinValue,
                    EnteredByDesc = dr["entered_by_desc"].ToString(),
                    ModifiedByDesc = (dr["modified_by_desc"] != DBNull.Value) ? dr["modified_by_desc"].ToString() : "",
                    ScheduledItemDesc = dr["scheduled_item_desc"].ToString(),
                    ScheduledItemID = Convert.ToInt32(dr["scheduled_item_id"]),
                    ScheduleTypeDesc = dr["schedule_type_desc"].ToString(),
                    TaskTypeDesc = dr["task_type_desc"].ToString(),
                    TaskRecurs = Convert.ToBoolean(dr["task_recurs"]),
                    OutputTypeID = Convert.ToInt32(dr["output_type_id"]),
                    PatientIDRetrieve = Convert.ToString(dr["id_retrieve_procedure"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ICLONEABLE INTERFACE METHODS

        /// <summary>
        /// Value fields are copied, but DefaultParameters, OutputSettings and Source are shared by
        /// reference with the original.
        /// </summary>
        public object Clone()
        {
            try
            {
                return new ScheduledTask()
                {
                    DayOfMonth = this.DayOfMonth,
                    DayOfWeek = this.DayOfWeek,
                    DefaultParameters = this.DefaultParameters,
                    EnteredBy = this.EnteredBy,
                    EnteredByDesc = this.EnteredByDesc,
                    EnteredDate = this.EnteredDate,
                    ID = this.ID,
                    InstanceId = this.InstanceId,
                    LastCompleted = this.LastCompleted,
                    ModifiedBy = this.ModifiedBy,
                    ModifiedByDesc = this.ModifiedByDesc,
                    OutputSettings = this.OutputSettings,
                    OutputTypeID = this.OutputTypeID,
                    ScheduleDate = this.ScheduleDate,
                    ScheduledItemDesc = this.ScheduledItemDesc,
                    ScheduledItemID = this.ScheduledItemID,
                    ScheduleTime = this.ScheduleTime,
                    ScheduleTypeDesc = this.ScheduleTypeDesc,
                    ScheduleTypeID = this.ScheduleTypeID,
                    Source = this.Source,
                    TaskRecurs = this.TaskRecurs,
                    TaskTypeDesc = this.TaskTypeDesc,
                    TaskTypeID = this.TaskTypeID,
                    PatientIDRetrieve = this.PatientIDRetrieve
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
