/*
 * Contract for the dosing workflow. It loads a patient's dose for a system date, counts and allows
 * takeouts by drug type, validates a dose against a return date, and describes drug types. It also
 * records a dose, undoes one and reads dose flags, and these last three take DTOs rather than
 * separate arguments.
 */
using System;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IDoseMgr
    {
        Dose GetDose(int patientID, DateTime SystemDate, int iTakeOutDays);
        int  CalculateTakeOuts(DateTime dteReturnDate, int iDrugType, DateTime dteStartDate, int iFrequency);
        int GetFrequencyByDrugType(int iDrugType);
        bool AllowTakeouts(int iDrugType);
        bool ValidateDose(int iDrugType, DateTime dteReturnDate, int iTotalTakeouts, DateTime dteSystemDate, bool bDoseInClinic);
        string DrugTypeDescriptionRetrieve(int iDrugType);
        long DosePatient(DosePatientDTO dto);
        int UndoDoseSP(UndoDoseDTO dto);
        Dose GetDoseFlags(GetDoseFlagsDTO dto);
    }
}
