/*
 * Contract listing a patient's single doses for a transaction header, with an optional day count,
 * voided filter and date.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface ISingleDoseCollectionMgr
    {
        SingleDoseCollection GetSingleDoseCollection(int iPatientID, long lTransactionHdrId, Nullable<long> lNumberofDays, Nullable<bool> bIgnoreVoided, Nullable<DateTime> SystemDate);
    }
}
