/*
 * Contract for creating, regenerating and deleting billing charges, scoped by case note, service
 * instance, dosing header, billing episode or a patient, payer and date range. It also reads and
 * saves per-patient basic dosing charge settings.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Billing;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;


namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillingCharges
    {
        void GenRegenChargesForCaseNote(List<BillableServiceDef> BillableServiceDefs, int PatientId, int ServiceInstanceId, int UserId);
        void DeleteChargeForServiceInstance(int ServiceInstanceId, int ServiceInstanceHdr, int UserId);
        bool MultiClaimAffected(List<BillingCharge> charges);
        /// <summary>
        /// Returns a BillingCharge, unlike the void delete calls.
        /// </summary>
        BillingCharge SaveCharge(BillingCharge Charge, int UserId);
        void DeleteCharge(BillingCharge Charge, int UserId);
        void DeleteCharges(List<BillingCharge> Charges, int UserId);
        /// <summary>
        /// PatientId and BillableServiceIds are strings here while other members take int ids;
        /// payer and both dates are nullable.
        /// </summary>
        void GenerateNewCharges(string PatientId, int? PayerId, string BillableServiceIds, DateTime? ServiceFrom, DateTime? ServiceTo, int UserId);
        void RegenerateCharge(ChargeParamsDTO ChargeParams);
        void RegenerateCharges(string PatientId, int? PayerId, string BillableServiceIds, DateTime? ServiceFrom, DateTime? ServiceTo, int userId);
        /// <summary>
        /// Takes the same filter as the generate and regenerate calls, but payer and dates are not
        /// nullable here, and the result is a string.
        /// </summary>
        string GetMissingAndInvalidChargesStr(string PatientId, int PayerId, string BillableServiceIds, DateTime ServiceFrom, DateTime ServiceTo, int userId);
        /// <summary>
        /// Takes a previous and a new episode id plus the detail ids as one string.
        /// </summary>
        void RegenerateChargesForBillingEpisodes(int PrevBillingEpisodeId, int NewBillingEpisodeId, string BillableServiceDtlIds, int userId);
        /// <summary>
        /// Unlike the two-episode call above, this returns a string and takes an isEdit flag.
        /// </summary>
        string RegenerateChargesForBillingEpisode(int BillingEpisodeId, bool isEdit, int userId);
        void DeleteChargesForBillingEpisode(int BillingEpisodeId, int userId);
        void GenChargesForDosing(int PatientId, int ServiceInstanceHdrId, int UserId);
        /// <summary>
        /// PatientId is nullable here while both payer ids are not; it takes a previous and a new
        /// payer id.
        /// </summary>
        void DeleteNGenAllCharges(int? PatientId, int PrevPayerId, int PayerId, DateTime? ServiceFrom, DateTime? ServiceTo, int UserId);

        #region Patient Basic Charges
       void SavePatientBasicDosingChargeInfo(int PatientId, BillingBasicDosingChargeInfo basicDosingChargeInfo, int UserId);
       List<BillingBasicDosingChargeInfo> GetBasicChargeInfoRecords();
       List<BillingPatientChargeInfo> GetBasicPatientOverrides(int PatientId);
        #endregion
    }
}
