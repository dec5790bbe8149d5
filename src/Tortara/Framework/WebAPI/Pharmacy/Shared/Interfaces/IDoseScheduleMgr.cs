/*
 * Contract for a patient's dose schedule. It fetches the schedule, returns raw schedule data as a
 * DataSet by schedule ID or in full, and saves it. It also answers date checks: the next clinic
 * day, whether a dose is due tomorrow, and whether the clinic is open.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IDoseScheduleMgr
    {
        DoseInformation.DoseSchedule GetDoseSchedule(int patientID);
        DataSet GetDoseScheduleData(int iScheduleID);
        DataSet GetDoseScheduleData();
        int SaveDoseSchedule(DoseInformation.DoseSchedule doseSchedule);
        string GetNextDayInClinic(DateTime dteStartDate, DoseInformation.DoseSchedule doseSchedule);
        bool DueTomorrow(DateTime dteStartDate, DoseInformation.DoseSchedule doseSchedule);
        bool IsClinicOpen(DateTime dteFinalDate);
    }
}
