/*
 * Contract for reading and saving a patient's dose schedule and for date questions about it, such
 * as the next clinic day and whether a dose is due tomorrow.
 */
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public interface IDoseScheduleMgr
    {
        DoseSchedule GetDoseSchedule(int patientID);
        DataSet GetDoseScheduleData(int iScheduleID);
        DataSet GetDoseScheduleData();
        int SaveDoseSchedule(DoseSchedule doseSchedule);
        string GetNextDayInClinic(System.DateTime dteStartDate, DoseSchedule doseSchedule);
        bool DueTomorrow(System.DateTime dteStartDate, DoseSchedule doseSchedule);
        bool IsClinicOpen(System.DateTime dteFinalDate);
    }
}
