using System;
using System.Linq;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Shared.Holidays;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation
{
    /// <summary>
    /// Patient dosing profile: current and split doses, return dates, schedule and last dose.
    /// </summary>
    public class DoseInfo
    {
        int _iChangeCounter;
        int _iModBy;
        int _iPatientID;
        string _sIntakeDate;
        double _dblIntakeDosage;
        int _iDoseType;
        double _dblCurrentDosage;
        int _iPhaseType;
        int _iDrugType;
        string _sReturnDate;
        string _sNextReturnDate;
        bool _bMultiDoseBottle;
        bool _bSplitDose;
        double _dblDose1;
        double _dblDose2;
        double _dblDose3;
        double _dblDose4;
        bool _bDoseInClinic;
        double _dblMaxDose;
        string _sDosingMsg1;
        string _sDosingMsg2;
        string _sDosingMsg3;
        bool _bReturningPatient;
        int _iNumberOfReturns;
        string _sLatestReturnDate;
        bool _bBlindDose;
        string _sTimeInTreatmentDate;
        bool _bSplitClinicOnly;
        bool _bTrackOtherMeds;
        DoseSchedule _oSchedule;
        LastDose _oLastDose;
        bool _bHolidayTakeoutEligible;

        string CLASS_NAME = "DoseInfo";
        public DoseInfo()
        {
            
        }

        public TimeSpan DispensingTime { get; set; }
        public int iChangeCounter
        {
            get { return _iChangeCounter; }
            set { _iChangeCounter = value; }
        }

        public int iModBy
        {
            get { return _iModBy; }
            set { _iModBy = value; }
        }

        public int iPatientID
        {
            get { return _iPatientID; }
            set { _iPatientID = value; }
        }

        public string sIntakeDate
        {
            get { return _sIntakeDate; }
            set { _sIntakeDate = value; }
        }

        public double dblIntakeDosage
        {
            get { return _dblIntakeDosage; }
            set { _dblIntakeDosage = value; }
        }

        public int iDoseType
        {
            get { return _iDoseType; }
            set { _iDoseType = value; }
        }

        public double dblCurrentDosage
        {
            get { return _dblCurrentDosage; }
            set { _dblCurrentDosage = value; }
        }

        public int iPhaseType
        {
            get { return _iPhaseType; }
            set { _iPhaseType = value; }
        }

        public int iDrugType
        {
            get { return _iDrugType; }
            set { _iDrugType = value; }
        }

        public string sReturnDate
        {
            get { return _sReturnDate; }
            set { _sReturnDate = value; }
        }

        public string sNextReturnDate
        {
            get { return _sNextReturnDate; }
            set { _sNextReturnDate = value; }
        }

        public bool bMultiDoseBottle
        {
            get { return _bMultiDoseBottle; }
            set { _bMultiDoseBottle = value; }
        }

        public bool bSplitDose
        {
            get { return _bSplitDose; }
            set { _bSplitDose = value; }
        }

        public double dblDose1
        {
            get { return _dblDose1; }
            set { _dblDose1 = value; }
        }

        public double dblDose2
        {
            get { return _dblDose2; }
            set { _dblDose2 = value; }
        }

        public double dblDose3
        {
            get { return _dblDose3; }
            set { _dblDose3 = value; }
        }

        public double dblDose4
        {
            get { return _dblDose4; }
            set { _dblDose4 = value; }
        }

        public bool bDoseInClinic
        {
            get { return _bDoseInClinic; }
            set { _bDoseInClinic = value; }
        }

        public double dblMaxDose
        {
            get { return _dblMaxDose; }
            set { _dblMaxDose = value; }
        }

        public string sDosingMsg1
        {
            get { return _sDosingMsg1; }
            set { _sDosingMsg1 = value; }
        }

        public string sDosingMsg2
        {
            get { return _sDosingMsg2; }
            set { _sDosingMsg2 = value; }
        }

        public string sDosingMsg3
        {
            get { return _sDosingMsg3; }
            set { _sDosingMsg3 = value; }
        }

        public bool bReturningPatient
        {
            get { return _bReturningPatient; }
            set { _bReturningPatient = value; }
        }

        public int iNumberOfReturns
        {
            get { return _iNumberOfReturns; }
            set { _iNumberOfReturns = value; }
        }

        public string sLatestReturnDate
        {
            get { return _sLatestReturnDate; }
            set { _sLatestReturnDate = value; }
        }

        public bool bBlindDose
        {
            get { return _bBlindDose; }
            set { _bBlindDose = value; }
        }

        public string sTimeInTreatmentDate
        {
            get { return _sTimeInTreatmentDate; }
            set { _sTimeInTreatmentDate = value; }
        }

        public bool bSplitClinicOnly
        {
            get { return _bSplitClinicOnly; }
            set { _bSplitClinicOnly = value; }
        }


        public bool bTrackOtherMeds
        {
            get { return _bTrackOtherMeds; }
            set { _bTrackOtherMeds = value; }
        }

        public DoseSchedule oSchedule
        {
            get { return _oSchedule; }
            set { _oSchedule = value; }
        }


        public LastDose oLastDose
        {
            get { return _oLastDose; }
            set { _oLastDose = value; }
        }


        public bool bHolidayTakeoutEligible
        {
            get { return _bHolidayTakeoutEligible; }
            set { _bHolidayTakeoutEligible = value; }
        }
    }

    /// <summary>
    /// Schedule arithmetic for working out when a patient next comes in.
    /// </summary>
    public static class DoseInfoHelper
    {
        /// <summary>
        /// True when the schedule marks the start date's weekday as a clinic dose day.
        /// </summary>
        public static Boolean DueTomorrow(DateTime dteStartDate, DoseSchedule doseSchedule)
        {
            try
            {
                switch (dteStartDate.DayOfWeek)
                {
                    case DayOfWeek.Sunday: { return doseSchedule.bSunday; }
                    case DayOfWeek.Monday: { return doseSchedule.bMonday; }
                    case DayOfWeek.Tuesday: { return doseSchedule.bTuesday; }
                    case DayOfWeek.Wednesday: { return doseSchedule.bWednesday; }
                    case DayOfWeek.Thursday: { return doseSchedule.bThursday; }
                    case DayOfWeek.Friday: { return doseSchedule.bFriday; }
                    case DayOfWeek.Saturday: { return doseSchedule.bSaturday; }
                    default: { return false; }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the next clinic date as short-date text. The schedule type must exist in the
        /// collection, since otherwise d is null and d.days throws.
        /// </summary>
        public static string GetNextDayInClinic(DateTime dteStartDate, DoseSchedule doseSchedule, ScheduleTypeCollection scheduleTypeCollection, HolidayCollection holidayHash, Preferences pPreferences)
        {
            try
            {
                int count = 0;
                var d = scheduleTypeCollection.Where(s => s.id == doseSchedule.iScheduleType).SingleOrDefault();

                DateTime date;
                if (d.days > 0)
                {
                    // For whole-week schedules, first move forward to a scheduled day, at most 7
                    // steps so an empty schedule still ends, then add the weeks minus one week.
                    // E.g. days 14 from a scheduled Monday gives the Monday after next.
                    if (d.days % 7 == 0)
                    {
                        // Is dosing lagging behind? If so, catch up.
                        while (DueTomorrow(dteStartDate, doseSchedule) == false && count < 7)
                        {
                            count = count + 1;
                            dteStartDate = dteStartDate.AddDays(1);
                        }

                        date = dteStartDate.AddDays(d.days - 7);
                    }
                    else
                        date = dteStartDate.AddDays(d.days);
                }
                else if (doseSchedule.iScheduleType == 1)
                {
                    // Repeat yesterday's takeout
                    while (!(DueTomorrow(dteStartDate, doseSchedule)) && count < 7)
                    {
                        count = count + 1;
                        dteStartDate = dteStartDate.AddDays(1);
                    }

                    date = dteStartDate;
                }
                else
                {
                    //
                    // Every N days (take-home only)
                    //
                    date = dteStartDate.AddDays(doseSchedule.iXXDays);
                }

                // Skips closed days and holidays. If the clinic never opens, this loop does not
                // end.
                while (!Tortara.Framework.WebAPI.Shared.UtilClasses.Common.IsClinicOpen(holidayHash, pPreferences, date.ToShortDateString()))
                    date = date.AddDays(1);

                return date.ToShortDateString();

            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
