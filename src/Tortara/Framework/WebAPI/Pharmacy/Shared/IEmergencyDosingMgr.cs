/*
 * Contract for saving, deleting and listing a patient's emergency dosing records, and for checking
 * whether one exists on a given take-on date.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public interface IEmergencyDosingMgr
    {
        int SaveEmergencyDose(EmergencyDosing.EmergencyDosingRecord emrRecord);
        bool DeleteEmergencyDose(EmergencyDosing.EmergencyDosingRecord emrRecord);
        List<EmergencyDosing.EmergencyDosingRecord> GetEmergencyDosingRecordsForPatient(int patientID);
        bool EmergencyDoseExistsForPatientOnDate(int patientID, DateTime takeOnDate);
    }
}
